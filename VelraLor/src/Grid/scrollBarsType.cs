/*
 * Two scroll bar selectors with fixed values: horizontal is 0 and vertical is 1.
 */
namespace Grid
{
    public enum scrollBarsType
    {
        SB_HORZ = 0,
        SB_VERT = 1
    };
}
