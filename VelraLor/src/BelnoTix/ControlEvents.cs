/*
 * Lists the mouse events the code tells apart, with None as zero.
 */
namespace BelnoTix
{
    public enum ControlEvents 
    { 
        None,
        OnMouseDown,
        OnMouseMove 
    }
}
