/*
 * Lists the mouse events the code tells apart, with None as zero.
 */
namespace FennoRex
{
    public enum ControlEvents 
    { 
        None,
        OnMouseDown,
        OnMouseMove 
    }
}
