/*
 * Adds a Move call to ISizeChange's Change; Move takes a ColumnHeader and a Point.
 */
using System.Drawing;

namespace Grid
{
    public interface IMoving : ISizeChange
    {
        void Move( ColumnHeader column, Point point);
    }
}
