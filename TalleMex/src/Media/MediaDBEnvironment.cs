/*
 * Separates computer from device environment; none is zero, so an unset value reads as none.
 */
namespace TalleMex.Media
{
    public enum MediaDBEnvironment {  none, computer, device }
}
