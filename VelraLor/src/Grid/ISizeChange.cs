/*
 * A single parameterless Change notification, which IMoving builds on.
 */
namespace Grid
{
    public interface ISizeChange
    {
        void Change();

    }
}
