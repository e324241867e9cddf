/*
 * Draws a hover frame around the check-box cell in column 0 under the mouse pointer. Check is
 * called with the pointer position and the Graphics to paint on. The row it frames is remembered
 * in overRow, so when the pointer leaves that row the old cell can be invalidated and repainted
 * without its frame.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SlingShotMusicPlugIn.CheckBoxList
{
    /// <summary>
    /// Frames the check box under the mouse pointer and clears the frame when the pointer moves to
    /// another row.
    /// </summary>
    public class MouseOverChecker
    {
        private static readonly Pen OverPen = new Pen(Color.FromArgb(109, 207, 246));
        private DataGrid grid;
        private int overRow = -1;

        public MouseOverChecker(DataGrid grid)
        {
            this.grid = grid;
        }

        public void Check(Point point, Graphics graphics)
        {
            DataGrid.HitTestInfo hit = grid.HitTest(point);
            // Only cells in the check-box column count; any other hit maps to -1, meaning no row.
            int row = (hit.Type == DataGrid.HitTestType.Cell && hit.Column == 0) ? hit.Row : -1;
            if (row != overRow)
            {
                if (overRow != -1)
                {
                    // Runs before overRow is overwritten because the old row's bounds are needed
                    // to invalidate it.
                    grid.Invalidate(grid.GetCellBounds(overRow, 0));
                }
                overRow = row;
            }
            if (overRow != -1)
            {
                Rectangle bounds = grid.GetCellBounds(overRow, 0);
                // Shrinks the rectangle by 3 pixels on every side, so a 20×16 cell gets a 14×10
                // frame.
                bounds.Inflate(-3, -3);
                graphics.DrawRectangle(OverPen, bounds);
            }
        }
    }
}
