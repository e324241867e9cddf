/*
 * Shows a tooltip over a MyDataGrid with the Name of the MediaItemDisplay stored in column 3 of
 * the hovered row, but only over column 1 and only when that cell's text differs from the name. It
 * listens to the grid's MouseMove and remembers the last row and column, so the text is set once
 * per cell rather than on every move.
 */
using System.Windows.Forms;
using System.Drawing;

namespace SlingShotMusicPlugIn.CheckBoxList
{
    /// <summary>
    /// Summary description for ToolTiper.
    /// </summary>
    public class ToolTiper
    {
        private ToolTip _toolTip;
        private MyDataGrid _grid;
        /// <summary>
        /// -1 in both marks that no cell is remembered, so the next hit on any row counts as new.
        /// </summary>
        private int _oldRow = -1;
        private int _oldCol = -1;

        public ToolTiper(MyDataGrid grid)
        {
            _grid = grid;
            grid.MouseMove += new MouseEventHandler(_mouseMove);
            _toolTip = new ToolTip();
        }

        private string _text
        {
            set { _toolTip.SetToolTip(_grid, value); _toolTip.Active = true; }
        }

        private void _mouseMove(Point mousePosition)
        {
            DataGrid.HitTestInfo cell = _grid.HitTest(mousePosition);
            // Off the rows the tip is turned off and the remembered cell cleared.
            if (cell.Row == -1)
            {
                _toolTip.Active = false;
                _oldRow = -1;
                _oldCol = -1;
                return;
            }
            if (_isNewValue(cell))
            {
                _setToolTipText(cell);
                _oldRow = cell.Row;
                _oldCol = cell.Column;
            }
        }

        private void _setToolTipText(DataGrid.HitTestInfo cell)
        {
            // Column 3 must hold a MediaItemDisplay; the cast throws on any other value.
            MediaItemDisplay muzon = (MediaItemDisplay)_grid[cell.Row, 3];
            // Turned off first, so for other columns, or when the text already equals the name,
            // the tip stays hidden for this cell.
            _toolTip.Active = false;
            if (cell.Column == 1)
                if (_grid[cell.Row, cell.Column].ToString() != muzon.Name)
                    _text = muzon.Name;
        }

        private bool _isNewValue(DataGrid.HitTestInfo cell)
        {
            return (cell.Row != _oldRow || cell.Column != _oldCol);
        }

        private void _mouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            Point p = new Point(e.X, e.Y);
            _mouseMove(p);
        }
    }
}
