/*
 * Builds a read-only DataGrid with one fixed table style whose five columns map to data columns
 * named "1" to "5": a check column, a text column that stretches with the grid, a fixed-width text
 * column and two zero-width columns. Clicking or double-clicking the check cell of the current row
 * flips its value, then calls the Informer and raises ChangeCheckColumnEvent. That event is also
 * raised when the data source changes. Painting adds vertical separator lines, and mouse moves go
 * to a MouseOverChecker and a ToolTiper. Sort and ResetSort work on the DefaultView of the
 * DataTable that must be the DataSource.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using System.Drawing.Text;
using System.Drawing.Drawing2D;

namespace SlingShotMusicPlugIn.CheckBoxList
{
	/// <summary>
	/// Summary description for MyDataGrid.
	/// </summary>
	public class MyDataGrid : System.Windows.Forms.DataGrid
	{
        /// <summary>
        /// Colour of the separator lines drawn by drawColumn.
        /// </summary>
        public static readonly Pen ColumnPen = new Pen(Color.FromArgb(161, 161,
            161));
        /// <summary>
        /// Widths of the first and third columns; the second column gets whatever width the grid
        /// leaves, see MyDataGrid_Resize.
        /// </summary>
        public const int firstColumnWidth = 25;
        public const int thirdColumnWidth = 115;
        /// <summary>
        /// Made once in init with CreateGraphics and handed to the MouseOverChecker on every mouse
        /// move.
        /// </summary>
        Graphics graphics;
        MouseOverChecker overChecker;
        CheckedChangeInformer informer;
        private ToolTiper _toolTiper = null;

        public event EventHandler ChangeCheckColumnEvent;

        public CheckedChangeInformer Informer
        {
            set { informer = value; }
        }
        
        /// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        private DataGridColoredTextBoxColumn reSizeColumn;
        private int selRow = 0;

        #region Constructors

        public MyDataGrid(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
            init();
        }

		public MyDataGrid()
		{
			InitializeComponent();
            init();
		}

        private void init()
        {
              // Size is set before the Resize handler is attached, so this does not resize the
              // columns; the middle column keeps 231 until the next resize.
              this.Size = new Size(200,400);
              graphics = CreateGraphics();
              overChecker = new MouseOverChecker(this);

              SetStyle( ControlStyles.DoubleBuffer |
                  ControlStyles.AllPaintingInWmPaint |
                    ControlStyles.UserPaint,
                    true );

            DataGridTableStyle y = new DataGridTableStyle();
            y.GridLineColor = ColorSelector.Light;
            y.RowHeadersVisible = false;
            y.PreferredRowHeight = 20;

            DataGridColoredBoolColumn id = new DataGridColoredBoolColumn();
            id.MappingName = "1";
            id.AllowNull = false;
            id.Width = firstColumnWidth;
            y.GridColumnStyles.Add(id);

            reSizeColumn = new DataGridColoredTextBoxColumn();
            reSizeColumn.MappingName = "2";
            reSizeColumn.Width = 231;
            y.GridColumnStyles.Add(reSizeColumn);

            DataGridColoredTextBoxColumn remoteDevice = new DataGridColoredTextBoxColumn();
            remoteDevice.MappingName = "3";
            remoteDevice.Width = thirdColumnWidth;
            y.GridColumnStyles.Add(remoteDevice);

            DataGridColoredTextBoxColumn hashString = new DataGridColoredTextBoxColumn();
            hashString.MappingName = "4";
            // Zero width keeps columns "4" and "5" in the style without showing them; Sort can
            // still order by column "5".
            hashString.Width = 0;
            y.GridColumnStyles.Add(hashString);

            DataGridColoredTextBoxColumn locationString = new DataGridColoredTextBoxColumn();
            locationString.MappingName = "5";
            locationString.Width = 0;
            y.GridColumnStyles.Add(locationString);

            // Clearing first leaves this style as the only one, so TableStyles[0] used by
            // changeValue and Sort is this style.
            base.TableStyles.Clear();
            base.TableStyles.Add(y);

            this.AllowDrop = false;
            base.ReadOnly = true;
            base.CaptionVisible = false;
            base.ColumnHeadersVisible = false;
            base.BorderStyle = BorderStyle.None;
            base.SelectionBackColor = Color.FromArgb(109,207,246);

            DataSourceChanged += new EventHandler(MyDataGrid_DataSourceChanged);

            // A zero size takes the built-in vertical bar out of view; ScrollToRow moves the view
            // instead.
            VertScrollBar.Size = new Size(0,0);

            this.Resize += new EventHandler(MyDataGrid_Resize);
            MouseMove += new MouseEventHandler(MyDataGrid_MouseMove);

            _toolTiper = new ToolTiper(this);
        }
        #endregion

        #region Dispose
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
		}
		#endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        #region OnClick/Paint event
        /// <summary>
        /// Base OnClick is not called, so Click subscribers are not notified; a click only toggles
        /// through changeValue.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            changeValue();
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            changeValue();
        }

        /// <summary>
        /// Toggles the check cell only when the mouse is over the current cell's row and left of
        /// the first column's width minus 1, that is x below 24 with the default width of 25.
        /// informer is used without a null check, so Informer must be set before the first toggle.
        /// </summary>
        private void changeValue()
        {
            Point dataGridCoord = this.PointToClient(Control.MousePosition);
            DataGrid.HitTestInfo test = HitTest(dataGridCoord);
            if (test.Row == this.CurrentCell.RowNumber)
            {
                // Compares client coordinates with the column width, so the test matches the
                // column edge wherever the grid sits in its parent.
                if (dataGridCoord.X < this.TableStyles[0].GridColumnStyles[0].Width -
                    1)
                {
                    // The stored value is read with Convert.ToBoolean, negated and written back;
                    // the column does not allow null.
                    this[this.CurrentCell.RowNumber, 0] =
                        !Convert.ToBoolean((this[this.CurrentCell.RowNumber, 0]));

                    informer.Inform();
                    inform();
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Draws the right edges of columns 0 and 1, taking the x from row 0's bounds; any
            // exception is swallowed, leaving the base painting as drawn.
            try
            {
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                Rectangle firstRowBound = this.GetCellBounds(0,0);
                drawColumn(e.Graphics, firstRowBound);
                firstRowBound = this.GetCellBounds(0,1);
                drawColumn(e.Graphics, firstRowBound);
            }catch
            {
            }
        }

        /// <summary>
        /// attempt to get cell
        /// </summary>
        private int lowerY
        {
            // Scans upward from the client height, hit testing at x = 5, and returns the first y
            // that falls on a row, so separator lines stop at the last row. Returns -1 when no y
            // hits a row. Each call can make up to Height hit tests, and OnPaint calls it twice.
            get
            {
                int y = this.Size.Height;
                DataGrid.HitTestInfo hit;
                while (y>0)
                {
                    hit = this.HitTest(5, y);
                    if(hit.Row != -1)
                        return y;
                                        
                    y--;
                }
                return -1;
            }
        }
        
        private void drawColumn(Graphics g, Rectangle columnBound)
        {
            // x is the right edge of the given cell.
            int x = columnBound.X + columnBound.Width;
            g.DrawLine(ColumnPen, x, 0, x, this.lowerY);
        }
        #endregion

        #region Events
        private void MyDataGrid_DataSourceChanged(object sender, EventArgs e)
        {
            inform();
        }

        private void inform()
        {
            if (ChangeCheckColumnEvent != null)
                ChangeCheckColumnEvent(this, new EventArgs());
        }
        #endregion

        /// <summary>
        /// Only stored here; nothing in this class reads or changes it.
        /// </summary>
        public int SelectedRow
        {
            get { return selRow; }
            set { selRow = value; }
        }

        /// <summary>
        /// Gives the second column the rest of the width: a 400 pixel grid gets 400 - 25 - 115 - 1
        /// = 259.
        /// </summary>
        private void MyDataGrid_Resize(object sender, EventArgs e)
        {
            reSizeColumn.Width = (this.Size.Width - firstColumnWidth -
                thirdColumnWidth) - 1;
            this.Invalidate();                
        }

        private void MyDataGrid_MouseMove(object sender, MouseEventArgs e)
        {
            Point dataGridCoord = this.PointToClient(Cursor.Position);
            overChecker.Check(dataGridCoord, graphics);
        }

        public int FistVisibleRow
        {
            get
            {
                // Hit test near the top of the second column, since x 30 lies past the 25 pixel
                // first column; returns -1 when no row is there.
                DataGrid.HitTestInfo firstvisiblerowinfo = HitTest(30, 3);
                return firstvisiblerowinfo.Row;
            }
        }

        public void Sort(int index, bool isAsc)
        {
            // DataSource must be a DataTable; the cast throws otherwise.
            DataTable tempTable = (DataTable) this.DataSource;
            DataView tempView = tempTable.DefaultView;

            string columnMappingName;

            // Index 2 sorts by column style 4, mapped "5", instead of the third column. Example:
            // Sort(2, true) sets "5 ASC" and Sort(1, false) sets "2 DESC".
            if (index == 2)
                columnMappingName = TableStyles[0].GridColumnStyles[4].MappingName;
            else
                columnMappingName = TableStyles[0].GridColumnStyles[index].MappingName;
            
            if (isAsc)
                columnMappingName += " ASC";
            else
                columnMappingName += " DESC";

            tempView.Sort = columnMappingName;
            tempView.ApplyDefaultSort = true;            
        }

        /// <summary>
        /// Clears the sort expression that Sort set.
        /// </summary>
        public void ResetSort()
        {
            DataTable tempTable = (DataTable) this.DataSource;
            DataView tempView = tempTable.DefaultView;
            tempView.Sort = "";            
        }

        /// <summary>
        /// Passes row as the new value to DataGrid's protected vertical scroll handler, which moves
        /// the view even though the built-in bar has zero size.
        /// </summary>
        public void ScrollToRow(int row)
        {
            GridVScrolled(this, new ScrollEventArgs(ScrollEventType.LargeIncrement, row));
        }
    }
}
