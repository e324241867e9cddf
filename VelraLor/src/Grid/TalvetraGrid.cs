/*
 * A scrollable grid panel that stacks a header strip above a ListViewEx and scrolls by moving the
 * list view's location instead of using the list view's own scrolling. Column widths live in a
 * SizeSet shared with the header. _resize places the header and list, Change copies the widths
 * into the list's columns, and _scrollBarsSetting recomputes the ranges, visibility and positions
 * of the two custom scroll bars. Vertical scrolling shifts the list up 16 pixels per row, and
 * horizontal scrolling shifts both header and list left by the bar value in pixels.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using FennoRex;
using System.Drawing;
using System.Resources;

namespace Grid
{
	public class TalvetraGrid : Panel,ISizeChange
	{
		private ListViewEx myListView1;
		private FennoRex.FennoRex _verticalScrollBar;
		private BelnoTix.HorizontalScrollBar _horizontalScrollBar;
		private Panel panel1;
		private System.Drawing.Graphics gridGraphics;
		private Header _header;	
		
		public override Font Font
		{
			get
			{
				return base.Font;
			}
			set
			{
				base.Font = value;
				// The null check covers calls made before init has created the header.
				if(_header!=null)
				{
					_header.Font = value;
				}
			}
		}

		private System.ComponentModel.IContainer components = new System.ComponentModel.Container();
		
		public TalvetraGrid()
		{
			InitializeComponent();
			init();
			// Only this constructor copies Font into the header; the container constructor below
			// does not.
			_header.Font = this.Font;
		}

		/// <summary>
		/// Handlers are attached straight to the list view, so the sender they receive is the list
		/// view, not this panel.
		/// </summary>
		public event EventHandler SelectedIndexChanged
		{
			add
			{
				myListView1.SelectedIndexChanged += value;
			}
			remove
			{
				myListView1.SelectedIndexChanged -= value;
			}
		}
		public ListView.SelectedIndexCollection SelectedIndexs
		{
			get
			{
				return myListView1.SelectedIndices;
			}
		}		 
		
		public TalvetraGrid(IContainer container)
		{
			container.Add(this);
			InitializeComponent();
			init();
		}

		/// <summary>
		/// Must run after InitializeComponent, which creates the scroll bars configured here. The
		/// wheel handler is hooked on both the panel and the list view because either may hold
		/// focus.
		/// </summary>
		private void init()
		{
			this.SetStyle(ControlStyles.DoubleBuffer|ControlStyles.AllPaintingInWmPaint|ControlStyles.ResizeRedraw,true);
			setter = new SizeSet();
			_header = new Header();
			_header.Setter = setter;
			this.Controls.Add(_header);
			// Registered in the container built by InitializeComponent, so Dispose releases it
			// along with the scroll bars.
			myListView1 = new ListViewEx(components);
			this.Controls.Add(myListView1);
			gridGraphics = myListView1.CreateGraphics();
			myListView1.SelectedIndexChanged += new EventHandler(_selectedIndexChanged);
			
			this.Resize += new EventHandler(_resize);
			
			//Scroll bar settings
			_verticalScrollBar.Minimum = 0;
			_verticalScrollBar.SmallChange = 1;			
			_verticalScrollBar.ScrollEvent += new System.EventHandler(_scroll);
			 
			_verticalScrollBar.Visible = false;
				 
			_horizontalScrollBar.Minimum = 0;
			_horizontalScrollBar.SmallChange = 1;
			_horizontalScrollBar.ScrollEvent += new EventHandler(_horizontalScroll);
			_horizontalScrollBar.Visible = false;
			
			this.MouseWheel += new MouseEventHandler(_while);
			myListView1.MouseWheel += new MouseEventHandler(_while);
		}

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
		
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            ResourceManager resources = new ResourceManager(typeof(TalvetraGrid));
            this._verticalScrollBar = new FennoRex.FennoRex(this.components);
            this._horizontalScrollBar = new BelnoTix.HorizontalScrollBar(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // _verticalScrollBar
            // 
            this._verticalScrollBar.ArrowDown = ((System.Drawing.Image)(resources.GetObject("_verticalScrollBar.ArrowDown")));
            this._verticalScrollBar.ArrowUp = ((System.Drawing.Image)(resources.GetObject("_verticalScrollBar.ArrowUp")));
            this._verticalScrollBar.DownArrovDown = ((System.Drawing.Image)(resources.GetObject("_verticalScrollBar.DownArrovDown")));
            this._verticalScrollBar.DownArrovUp = ((System.Drawing.Image)(resources.GetObject("_verticalScrollBar.DownArrovUp")));
            this._verticalScrollBar.LargeChange = 2;
            this._verticalScrollBar.Location = new System.Drawing.Point(584, 64);
            this._verticalScrollBar.Maximum = 100;
            this._verticalScrollBar.Minimum = 0;
            this._verticalScrollBar.Name = "_verticalScrollBar";
            this._verticalScrollBar.OverArrowDown = ((System.Drawing.Image)(resources.GetObject("_verticalScrollBar.OverArrowDown")));
            this._verticalScrollBar.OverArrowUp = ((System.Drawing.Image)(resources.GetObject("_verticalScrollBar.OverArrowUp")));
            this._verticalScrollBar.Size = new System.Drawing.Size(17, 192);
            this._verticalScrollBar.SmallChange = 1;
            this._verticalScrollBar.TabIndex = 0;
            this._verticalScrollBar.Value = 0;
            // 
            // _horizontalScrollBar
            // 
            this._horizontalScrollBar.ArrowDown = ((System.Drawing.Image)(resources.GetObject("_horizontalScrollBar.ArrowDown")));
            this._horizontalScrollBar.ArrowUp = ((System.Drawing.Image)(resources.GetObject("_horizontalScrollBar.ArrowUp")));
            this._horizontalScrollBar.DownArrovDown = ((System.Drawing.Image)(resources.GetObject("_horizontalScrollBar.DownArrovDown")));
            this._horizontalScrollBar.DownArrovUp = ((System.Drawing.Image)(resources.GetObject("_horizontalScrollBar.DownArrovUp")));
            this._horizontalScrollBar.LargeChange = 2;
            this._horizontalScrollBar.Location = new System.Drawing.Point(192, 688);
            this._horizontalScrollBar.Maximum = 100;
            this._horizontalScrollBar.Minimum = 0;
            this._horizontalScrollBar.Name = "_horizontalScrollBar";
            this._horizontalScrollBar.OverArrowDown = ((System.Drawing.Image)(resources.GetObject("_horizontalScrollBar.OverArrowDown")));
            this._horizontalScrollBar.OverArrowUp = ((System.Drawing.Image)(resources.GetObject("_horizontalScrollBar.OverArrowUp")));
            this._horizontalScrollBar.Size = new System.Drawing.Size(216, 17);
            this._horizontalScrollBar.SmallChange = 1;
            this._horizontalScrollBar.TabIndex = 1;
            this._horizontalScrollBar.Value = 0;
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
            this.panel1.Location = new System.Drawing.Point(592, 704);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(17, 17);
            this.panel1.TabIndex = 2;
            this.panel1.Visible = false;
            // 
            // TalvetraGrid
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this._horizontalScrollBar);
            this.Controls.Add(this._verticalScrollBar);
            this.Name = "TalvetraGrid";
            this.Size = new System.Drawing.Size(624, 736);
            this.ResumeLayout(false);
        }
		/// <summary>
		/// On the first Resize only, the panel width becomes the total column width; later resizes
		/// keep that stored total.
		/// </summary>
		private bool isFist = true;
		private SizeSet setter;
		 
		private void _resize(object sender,EventArgs e)
		{
			SuspendLayout();
			if(isFist)
			{
				setter.AllWidth = Width;
			}
			_resize();
			ResumeLayout(false);
			isFist = false;
		}

		public void _resize()
		{
			_header.Location = new Point(0,0);
			_header.Size = new Size(setter.AllWidth,24);
			// Offsetting by -1 on both axes lets the list's border overlap the panel edge and the
			// header's bottom pixel.
			myListView1.Location = new Point(-1,_headerHeight-1);
			Change();
			_header.ControlResize();
		}
		/// <summary>
		/// Vertical range is counted in rows (items) and horizontal range in pixels (list width).
		/// Each bar's visibility depends on the other: _visibleRow subtracts the horizontal bar's
		/// height, and the horizontal test subtracts the vertical bar's width. That is why callers
		/// run this twice, so the second pass sees the visibility set by the first.
		/// </summary>
		private void _scrollBarsSetting()
		{
			_verticalScrollBar.Maximum = myListView1.Items.Count;
			_horizontalScrollBar.Maximum = myListView1.Width;

			_verticalScrollBar.Visible = _verticalScrollVisible;
			_horizontalScrollBar.Visible = _horizontalScrollVisible;
			

			int minWidth = Width - _verticalScrollBarWidth;
			int maxHeight = Height-_horizontalBarHeight;
			
			// With Maximum 20 and 17 visible rows, the top row can go up to 20-17=3.
			_verticalScrollBar.LargeChange = _visibleRow;
			_checkScrollValue();
			_verticalScrollBar.Invalidate();
			
			_horizontalScrollBar.LargeChange = minWidth;
			_checkHorizontalScrollValue();
			_horizontalScrollBar.Invalidate();
			
			_verticalScrollBar.Location = new Point(Width-_verticalScrollBar.Width,0);
			_verticalScrollBar.Height = maxHeight;
			
			_horizontalScrollBar.Location = new Point(0,Height-_horizontalScrollBar.Height);
			_horizontalScrollBar.Width = minWidth;
			
			// The corner square shows only when both bars are, filling the gap where they meet.
			panel1.Visible = _horizontalScrollBar.Visible && _verticalScrollBar.Visible;
			panel1.Location = new Point(Width-panel1.Width,Height-panel1.Height);
		}
		 
		private void _sortChange(object sender,EventArgs e)
		{
			myListView1.SortBy(_header.SortBy,_header.isAsc);
		}

		public void AddItem(ListViewElement element)
		{
			myListView1.AddItem(element);
			_scrollBarsSetting();
			_scrollBarsSetting();
		}
		public void Add(object[] text)
		{			
			myListView1.Add(text);
			_scrollBarsSetting();
			_scrollBarsSetting();
		}
		
		/// <summary>
		/// Columns are sorted by ColumnIndex, and the count is the last index plus one, so indices
		/// 0, 2, 5 give 6 columns. An empty array throws. Detaching the sort handler first keeps
		/// repeated calls from subscribing it twice.
		/// </summary>
		public void SetColumn(Pair[] columns)
		{
			_header.SortChange-=new EventHandler(_sortChange);
			PairSorter pSorter = new PairSorter(columns);
			pSorter.Sort();
			int n = columns[columns.Length-1].ColumnIndex+1;
			setter.ColumnsCount = n;
			setter.AllWidth = this.Width;
			myListView1.ColumnsCount = n;
			_header.ColumnsCount = n;
			_header.SetColumnName(columns);
			_header.SortChange+=new EventHandler(_sortChange);
			_resize();
		}		

		private void _scroll(object sender,EventArgs e)
		{
			// Value 3 with a 24-pixel header gives y = 24-1-48 = -25.
			myListView1.Location = new Point(myListView1.Location.X,_headerHeight-1-_verticalScrollBar.Value*16);
		}
		
		
		/// <summary>
		/// Clamps to the range 0..Maximum-LargeChange. When Maximum is below LargeChange, the upper
		/// clamp goes negative and the lower one then sets 0. It then reapplies the list position.
		/// </summary>
		private void _checkScrollValue()
		{
			if(_verticalScrollBar.Visible)
			{
				if(_verticalScrollBar.Value>_verticalScrollBar.Maximum-_verticalScrollBar.LargeChange)
				{
					_verticalScrollBar.Value = _verticalScrollBar.Maximum-_verticalScrollBar.LargeChange;  
				}
				if(_verticalScrollBar.Value<0)
				{
					_verticalScrollBar.Value = 0;
				}
				_scroll(this,EventArgs.Empty);
			}
		}
		private void _checkHorizontalScrollValue()
		{
			if(_horizontalScrollBar.Visible)
			{
				if(_horizontalScrollBar.Value>_horizontalScrollBar.Maximum-_horizontalScrollBar.LargeChange)
				{
					_horizontalScrollBar.Value = _horizontalScrollBar.Maximum-_horizontalScrollBar.LargeChange;  
				}
				if(_horizontalScrollBar.Value<0)
				{
					_horizontalScrollBar.Value = 0;
				}
				_horizontalScroll(this,EventArgs.Empty);
			}
		}
		private bool _verticalScrollVisible
		{
			get
			{
				return _visibleRow<_verticalScrollBar.Maximum;
			}
		}

		/// <summary>
		/// Height 300 with a 24-pixel header and no horizontal bar gives 276/16 = 17 rows.
		/// </summary>
		private int _visibleRow
		{
			get
			{
				int visiableHeigth = Height - _headerHeight - _horizontalBarHeight;
				int row = visiableHeigth/16;
				return row;
			}
		}

		/// <summary>
		/// This getter has a side effect: when no horizontal scrolling is needed, it resets the
		/// offset to 0 and moves the header and list back.
		/// </summary>
		private bool _horizontalScrollVisible
		{
			get
			{
				bool r;
				int minWidth = Width;
				if(_verticalScrollBar.Visible)
				{
					minWidth -= _verticalScrollBar.Width;
				}
				r = minWidth < myListView1.Width;
				if(!r)
				{
					_horizontalScrollBar.Value = 0;
					_horizontalScroll(this,EventArgs.Empty);
				}
				return r;
			}
		}

		private void _horizontalScroll(object sender,EventArgs e)
		{
			_header.Location = new Point(-_horizontalScrollBar.Value,_header.Location.Y);
			myListView1.Location = new Point(-1-_horizontalScrollBar.Value,myListView1.Location.Y);
		}
		
		public void Change()
		{
			// Pending window messages are processed before sizing, so layout reads sizes that are
			// up to date.
			Application.DoEvents();
			SuspendLayout();
			// Until the setter reports IsInitialize, neither column widths nor scroll bars are
			// touched.
			if(setter.IsInitialize)
			{
				_resizeListView();
				_scrollBarsSetting();
			}
			ResumeLayout(false);
		}
		
		private void _resizeListView()
		{
			// Assumes the list view already has at least ColumnsCount columns, which SetColumn
			// sets.
			for(int i = 0; i<setter.ColumnsCount; i++)
			{
				myListView1.Columns[i].Width = setter.GetColumnWidth(i);
			}
			myListView1.Width = setter.AllWidth;
		}

		private int _horizontalBarHeight
		{
			get
			{
				int height=0;
				if(_horizontalScrollBar.Visible)
				{
					height = _horizontalScrollBar.Height;
				}
				return height;
			}
		}

		private int _verticalScrollBarWidth
		{
			get
			{
				int width= 0;
				if(_verticalScrollBar.Visible)
				{
					width = _verticalScrollBar.Width;
				}
				return width;
			}
		}

		public bool IsBitmapDrawingMode
		{
			get
			{
				return myListView1.BitmapDrawingMode;
			}
			set
			{
				myListView1.BitmapDrawingMode = value;
			}
		}

		private int _headerHeight
		{
			get
			{
				int header=0;
				if(_header.Visible)
				{
					header = _header.Height;
				}
				return header;
			}
		}
		public bool HeaderVisible
		{
			get
			{
				return _header.Visible;
			}
			set
			{
				_header.Visible = value;
				if(setter.IsInitialize)
				_resize();
			}
		}
		public int RowCount
		{
			get
			{
				return myListView1.Items.Count;
			}
		}
 
		
		public void DeleteAt(int index)
		{
			myListView1.Items.RemoveAt(index);
			_scrollBarsSetting();
			_scrollBarsSetting();
		}
		public void DeleteAll()
		{
			myListView1.DeleteAll();
			_scrollBarsSetting();
			_scrollBarsSetting();
		}

		/// <summary>
		/// Keeps the first selected row in view. If it is above the top row, delay is negative and
		/// the view scrolls up to it. If it is below, the view scrolls just enough to make it the
		/// last visible row. With Value 0, 17 visible rows and row 20 selected, delay 20 becomes
		/// 20-16=4, so rows 4 to 20 show.
		/// </summary>
		private void _selectedIndexChanged(object sender,EventArgs e)
		{
			if(_verticalScrollBar.Visible && (this.myListView1.SelectedIndices.Count>0))
			{
				int delay = myListView1.SelectedIndices[0] - _verticalScrollBar.Value;
				if(delay>0)
				{
					
					
					delay -= this._visibleRow-1;
					if(delay<0)
					{
						delay = 0;
					}

				}
				_verticalScrollBar.Value = _verticalScrollBar.Value+delay;
				this._scroll(this,EventArgs.Empty);
				_verticalScrollBar.Invalidate();
			}
		}

		/// <summary>
		/// Each wheel notch moves three rows, and a positive Delta scrolls back toward the top. The
		/// clamp afterwards keeps the value in range.
		/// </summary>
		private void _while(object sender,MouseEventArgs e)
		{
			if(_verticalScrollBar.Visible)
			{
				int dalay = 3;
				if(e.Delta>0)
				{
					dalay = -dalay;
				}
				_verticalScrollBar.Value += dalay;	
				_checkScrollValue();
				_verticalScrollBar.Invalidate();
			}
		}
	}
} 
