/*
 * States a composite button can be drawn in, with Default as zero.
 */
namespace ButtonsEx
{
    public enum CompositeButtonStates {Default, MouseMove, Pressed, Grayed};
}
