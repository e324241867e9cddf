using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

namespace Grid
{
	/// <summary>
	/// File grid: a sortable, resizable Header over a ListViewEx in details or thumbnail view, with
	/// the skinned scroll bars laid over the list's edges. The list scrolls itself; it reports its
	/// scroll state through SetScrollParams, and the skinned bars move it back through Scroll.
	/// </summary>
	public class TalvetraGridEx : Panel, ISizeChange
	{
		/// <summary>
		/// Width and height of the thumbnails in thumbnail view.
		/// </summary>
		public const int WidthImage = 80;

		public delegate void QueryDragEventHandler(object sender, QueryContinueDragEventArgs e);
		public delegate void GridItemClickEventHandler(object sender, EventArgs e, ListViewElement element);

		/// <summary>
		/// Raised while items dragged out of the grid are in flight; a handler may cancel the drag.
		/// </summary>
		public event QueryDragEventHandler QueryDrag;
		/// <summary>
		/// Raised when an item is double-clicked, with that item.
		/// </summary>
		public event GridItemClickEventHandler GridItemClick;
		public event MouseEventHandler Wheel;

		private System.ComponentModel.IContainer components;
		private ListViewEx _listView;
		private Header _header;
		private SizeSet _setter;
		private FennoRex.FennoRex _verticalScrollBar;
		private BelnoTix.HorizontalScrollBar _horizontalScrollBar;
		private Panel panel1;
		private Panel _resizeLine;

		public TalvetraGridEx()
		{
			InitializeComponent();
			init();
		}

		public TalvetraGridEx(IContainer container)
		{
			container.Add(this);
			InitializeComponent();
			init();
		}

		private void init()
		{
			this.SetStyle(ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
			_setter = new SizeSet();
			_header = new Header();
			_header.Setter = _setter;
			_header.Font = this.Font;
			this.Controls.Add(_header);
			_listView = new ListViewEx(components);
			this.Controls.Add(_listView);
			_resizeLine = new Panel();
			_resizeLine.BackColor = Color.FromArgb(161, 161, 161);
			_resizeLine.Width = 1;
			_resizeLine.Visible = false;
			this.Controls.Add(_resizeLine);

			_listView.Wheel += new MouseEventHandler(_wheel);
			_listView.DoubleClick += new EventHandler(_doubleClick);
			_listView.QueryContinueDrag += new QueryContinueDragEventHandler(_queryContinueDrag);
			_verticalScrollBar.ScrollEvent += new EventHandler(this.Scroll);
			_horizontalScrollBar.ScrollEvent += new EventHandler(this.Scroll);
			this.Resize += new EventHandler(_resize);

			_resizeLine.BringToFront();
			_verticalScrollBar.BringToFront();
			_horizontalScrollBar.BringToFront();
			panel1.BringToFront();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			ResourceManager resources = new ResourceManager(typeof(TalvetraGridEx));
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
			this._verticalScrollBar.Maximum = 100;
			this._verticalScrollBar.Minimum = 0;
			this._verticalScrollBar.Name = "_verticalScrollBar";
			this._verticalScrollBar.OverArrowDown = ((System.Drawing.Image)(resources.GetObject("_verticalScrollBar.OverArrowDown")));
			this._verticalScrollBar.OverArrowUp = ((System.Drawing.Image)(resources.GetObject("_verticalScrollBar.OverArrowUp")));
			this._verticalScrollBar.Size = new System.Drawing.Size(17, 192);
			this._verticalScrollBar.SmallChange = 1;
			this._verticalScrollBar.Value = 0;
			this._verticalScrollBar.Visible = false;
			// 
			// _horizontalScrollBar
			// 
			this._horizontalScrollBar.ArrowDown = ((System.Drawing.Image)(resources.GetObject("_horizontalScrollBar.ArrowDown")));
			this._horizontalScrollBar.ArrowUp = ((System.Drawing.Image)(resources.GetObject("_horizontalScrollBar.ArrowUp")));
			this._horizontalScrollBar.DownArrovDown = ((System.Drawing.Image)(resources.GetObject("_horizontalScrollBar.DownArrovDown")));
			this._horizontalScrollBar.DownArrovUp = ((System.Drawing.Image)(resources.GetObject("_horizontalScrollBar.DownArrovUp")));
			this._horizontalScrollBar.LargeChange = 2;
			this._horizontalScrollBar.Maximum = 100;
			this._horizontalScrollBar.Minimum = 0;
			this._horizontalScrollBar.Name = "_horizontalScrollBar";
			this._horizontalScrollBar.OverArrowDown = ((System.Drawing.Image)(resources.GetObject("_horizontalScrollBar.OverArrowDown")));
			this._horizontalScrollBar.OverArrowUp = ((System.Drawing.Image)(resources.GetObject("_horizontalScrollBar.OverArrowUp")));
			this._horizontalScrollBar.Size = new System.Drawing.Size(216, 17);
			this._horizontalScrollBar.SmallChange = 1;
			this._horizontalScrollBar.Value = 0;
			this._horizontalScrollBar.Visible = false;
			// 
			// panel1
			// 
			this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(17, 17);
			this.panel1.Visible = false;
			// 
			// TalvetraGridEx
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this._horizontalScrollBar);
			this.Controls.Add(this._verticalScrollBar);
			this.Name = "TalvetraGridEx";
			this.ResumeLayout(false);
		}

		public override Font Font
		{
			get { return base.Font; }
			set
			{
				base.Font = value;
				if (_header != null)
				{
					_header.Font = value;
				}
			}
		}

		#region Layout
		private void _resize(object sender, EventArgs e)
		{
			SuspendLayout();
			_layout();
			Change();
			ResumeLayout(false);
		}

		/// <summary>
		/// The header spans the top, the list fills the rest; the skinned bars cover the list's
		/// right and bottom edges where the list's own bars are.
		/// </summary>
		private void _layout()
		{
			int headerHeight = _headerHeight;
			_header.Height = Header.height;
			_listView.Location = new Point(0, headerHeight);
			_listView.Size = new Size(Width, Math.Max(0, Height - headerHeight));
			_resizeLine.Height = Height;

			int barWidth = _verticalScrollBar.Visible ? _verticalScrollBar.Width : 0;
			int barHeight = _horizontalScrollBar.Visible ? _horizontalScrollBar.Height : 0;
			_verticalScrollBar.Location = new Point(Width - _verticalScrollBar.Width, headerHeight);
			_verticalScrollBar.Height = Math.Max(0, Height - headerHeight - barHeight);
			_horizontalScrollBar.Location = new Point(0, Height - _horizontalScrollBar.Height);
			_horizontalScrollBar.Width = Math.Max(0, Width - barWidth);
			panel1.Location = new Point(Width - panel1.Width, Height - panel1.Height);
			panel1.Visible = _verticalScrollBar.Visible && _horizontalScrollBar.Visible;
		}

		private int _headerHeight
		{
			get { return _header.Visible ? Header.height : 0; }
		}
		#endregion

		#region Columns
		public void SetColumn(Pair[] columns)
		{
			// Detached while the columns are rebuilt, so that setting the header does not sort.
			_header.SortChange -= new EventHandler(_sortChange);
			PairSorter pSorter = new PairSorter(columns);
			pSorter.Sort();
			int n = columns[columns.Length - 1].ColumnIndex + 1;
			_setter.ColumnsCount = n;
			_setter.AllWidth = this.Width;
			_listView.ColumnsCount = n;
			_header.ColumnsCount = n;
			_header.SetColumnName(columns);
			_header.SortChange += new EventHandler(_sortChange);
			_layout();
			Change();
		}

		private void _sortChange(object sender, EventArgs e)
		{
			_listView.SortBy(_header.SortBy, _header.isAsc);
		}

		/// <summary>
		/// Applies the column widths of the header to the list, after a column was resized or the
		/// view changed.
		/// </summary>
		public void Change()
		{
			SuspendLayout();
			if (_setter.IsInitialize)
			{
				for (int i = 0; i < _setter.ColumnsCount; i++)
				{
					_listView.Columns[i].Width = _setter.GetColumnWidth(i);
				}
				_header.Width = _setter.AllWidth;
				_header.ControlResize();
			}
			ResumeLayout(false);
		}

		/// <summary>
		/// The guide line shown while a column border is dragged.
		/// </summary>
		public bool ResizeLineVisible
		{
			get { return _resizeLine.Visible; }
			set { _resizeLine.Visible = value; }
		}

		public int ResizeLineX
		{
			get { return _resizeLine.Left; }
			set
			{
				_resizeLine.Left = value + _header.Left;
				_resizeLine.Visible = true;
			}
		}
		#endregion

		#region Scrolling
		/// <summary>
		/// Takes the list's scroll state; a skinned bar shows when the list holds more than a page.
		/// The header follows the horizontal position.
		/// </summary>
		public void SetScrollParams(int max, int min, int pos, int page, scrollBarsType sType)
		{
			bool visible = page > 0 && max - min + 1 > page;
			if (sType == scrollBarsType.SB_VERT)
			{
				_verticalScrollBar.Minimum = min;
				_verticalScrollBar.Maximum = max + 1;
				_verticalScrollBar.LargeChange = page;
				_verticalScrollBar.Value = pos;
				_verticalScrollBar.Visible = visible;
				_verticalScrollBar.Invalidate();
			}
			else
			{
				_horizontalScrollBar.Minimum = min;
				_horizontalScrollBar.Maximum = max + 1;
				_horizontalScrollBar.LargeChange = page;
				_horizontalScrollBar.Value = pos;
				_horizontalScrollBar.Visible = visible;
				_horizontalScrollBar.Invalidate();
				_header.Left = -pos;
			}
			_layout();
		}

		/// <summary>
		/// Moves the list to the skinned bars' positions.
		/// </summary>
		public new void Scroll(object sender, EventArgs e)
		{
			if (_verticalScrollBar.Visible)
			{
				_listView.ScrollToPosition(_verticalScrollBar.Value, scrollBarsType.SB_VERT);
			}
			if (_horizontalScrollBar.Visible)
			{
				_listView.ScrollToPosition(_horizontalScrollBar.Value, scrollBarsType.SB_HORZ);
			}
		}

		private void _wheel(object sender, MouseEventArgs e)
		{
			if (Wheel != null)
			{
				Wheel(this, e);
			}
		}
		#endregion

		#region Items
		public event EventHandler SelectedIndexChanged
		{
			add { _listView.SelectedIndexChanged += value; }
			remove { _listView.SelectedIndexChanged -= value; }
		}

		public ListView.SelectedIndexCollection SelectedIndexs
		{
			get { return _listView.SelectedIndices; }
		}

		public bool IsBitmapDrawingMode
		{
			get { return _listView.BitmapDrawingMode; }
			set { _listView.BitmapDrawingMode = value; }
		}

		public void AddItem(ListViewElement element)
		{
			_listView.AddItem(element);
		}

		public void DeleteAll()
		{
			_listView.DeleteAll();
		}

		public int GetItemCount()
		{
			return _listView.Items.Count;
		}

		/// <summary>
		/// The element of the row at index, in the order shown.
		/// </summary>
		public ListViewElement GetItem(int index)
		{
			return _listView.GetItemByID((int)_listView.Items[index].Tag);
		}

		public string[] GetSelectedItemsPath()
		{
			string[] paths = new string[_listView.SelectedItems.Count];
			for (int i = 0; i < paths.Length; i++)
			{
				paths[i] = _listView.GetItemByID((int)_listView.SelectedItems[i].Tag).FullPath;
			}
			return paths;
		}

		public void SelectFirstRow()
		{
			if (_listView.Items.Count > 0)
			{
				_listView.SelectedIndices.Clear();
				_listView.Items[0].Selected = true;
			}
		}

		public void SetGridElementImage(int index, Image image)
		{
			_listView.SetElementImage(index, image);
		}

		/// <summary>
		/// Sets the text of a further column of a row; subItem 0 is the column after the name.
		/// </summary>
		public void SetItemProp(int item, int subItem, string value)
		{
			_listView.Items[item].SubItems[subItem + 1].Text = value;
		}

		public void SetNameByIndex(int index, string name)
		{
			_listView.Items[index].Text = name;
		}

		private void _doubleClick(object sender, EventArgs e)
		{
			if (GridItemClick != null && _listView.SelectedItems.Count > 0)
			{
				GridItemClick(this, e, _listView.GetItemByID((int)_listView.SelectedItems[0].Tag));
			}
		}

		private void _queryContinueDrag(object sender, QueryContinueDragEventArgs e)
		{
			if (QueryDrag != null)
			{
				QueryDrag(this, e);
			}
		}
		#endregion

		/// <summary>
		/// Draws the image scaled to fit a width x width square, centred on the back colour.
		/// </summary>
		public static Image RangingImage(Image image, int width, Color back)
		{
			Bitmap result = new Bitmap(width, width);
			using (Graphics g = Graphics.FromImage(result))
			{
				g.Clear(back);
				if (image != null && image.Width > 0 && image.Height > 0)
				{
					float scale = Math.Min((float)width / image.Width, (float)width / image.Height);
					int w = Math.Max(1, (int)(image.Width * scale));
					int h = Math.Max(1, (int)(image.Height * scale));
					g.DrawImage(image, (width - w) / 2, (width - h) / 2, w, h);
				}
			}
			return result;
		}
	}
}
