/*
 * Gives each scroll bar region a fixed value, from Thumb at 0 to None at 5.
 */
namespace FennoRex
{
    public enum ControlType 
    { 
        Thumb = 0,
        ShaftAbove = 1,
        ShaftBelow = 2,
        ArrowDown = 3,
        ArrowUp = 4,
        None = 5
    }
}
