using System.Drawing;
using VelraLor.Preview.CustomControls;

namespace VelraLor.Preview
{
    /// <summary>
    /// What the painted preview elements share: the surface they paint on, the grid's columns,
    /// the mouse position of the event being handled and the element that handles it.
    /// </summary>
    public class Utilite
    {
        private Graphics _graphics;
        private GridInformation _gridInformation;
        private Point _mousePosition;
        private CustomControl _currentControl;

        public Utilite(Graphics graphics, GridInformation gridInformation)
        {
            _graphics = graphics;
            _gridInformation = gridInformation;
        }

        public Graphics Graphics
        {
            get { return _graphics; }
        }

        public GridInformation GridInformation
        {
            get { return _gridInformation; }
        }

        public Point MousePosition
        {
            get { return _mousePosition; }
            set { _mousePosition = value; }
        }

        public CustomControl CurrentControl
        {
            get { return _currentControl; }
            set { _currentControl = value; }
        }
    }

    /// <summary>
    /// The columns of the preview grid and the font its rows are written in.
    /// </summary>
    public class GridInformation
    {
        private ColumnInformation[] _columns;
        private Font _gridFont;

        public GridInformation(ColumnInformation[] columns, Font gridFont)
        {
            _columns = columns;
            _gridFont = gridFont;
        }

        public int ColumnCount
        {
            get { return _columns.Length; }
        }

        /// <summary>
        /// From the left edge to the right edge of the last column.
        /// </summary>
        public int Width
        {
            get
            {
                ColumnInformation last = _columns[_columns.Length - 1];
                return last.LocationX + last.Width;
            }
        }

        public Font GridFont
        {
            get { return _gridFont; }
        }

        public ColumnInformation GetColumnsInfo(int index)
        {
            return _columns[index];
        }
    }

    /// <summary>
    /// Left edge and width of one column of the preview grid.
    /// </summary>
    public class ColumnInformation
    {
        public int LocationX;
        public int Width;
    }
}
