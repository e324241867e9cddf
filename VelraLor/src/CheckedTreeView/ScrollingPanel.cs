/*
 * Hosts a tree view whose own scrolling is off, and scrolls it by moving the whole tree inside
 * this control. The vertical bar fennoRex1 counts rows and places the tree at Y =
 * -Value*ItemHeight. horizontalScrollBar1 counts pixels and places it at X = -Value.
 * _settingScrollBars recomputes both bars on resize and on row-count changes. Selection and the
 * mouse wheel only set fennoRex1.Value, then go through fennoRex1_ScrollEvent to clamp it and move
 * the tree.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

namespace CheckedTreeView
{
	public class ScrollingPanel : System.Windows.Forms.UserControl
	{
		private FennoRex.FennoRex fennoRex1;
		private System.Windows.Forms.ImageList imageList1;
		private TalvetraCheckedTreeView talvetraCheckedTreeView1;
		private BelnoTix.HorizontalScrollBar horizontalScrollBar1;
		private System.Windows.Forms.Panel panel1;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public TalvetraCheckedTreeView CheckedTreeView { get{ return talvetraCheckedTreeView1; } }

		public ScrollingPanel(IContainer container)
		{
			container.Add(this);
			InitializeComponent();
			init();
      
		}

		public ScrollingPanel()
		{
			InitializeComponent();
			init();
		}

		DisablePanel disablePanel = new DisablePanel();

		private void init()
		{
			// Turns off the base control's own scrollbars, so only the two custom bars scroll the
			// tree.
			VScroll = false;
			HScroll = false;
      
			SetStyle(ControlStyles.DoubleBuffer,true);

			ScrollingPanel_Resize(this,EventArgs.Empty);

			fennoRex1.SmallChange = 1;
			fennoRex1.Minimum     = 0;
			fennoRex1.BringToFront();
			fennoRex1.Visible = false;

			horizontalScrollBar1.SmallChange = 1;
			horizontalScrollBar1.Minimum     = 0;
			horizontalScrollBar1.Visible     = false;
			horizontalScrollBar1.BringToFront();
			
			fennoRex1.ScrollEvent   += new EventHandler(fennoRex1_ScrollEvent);
			talvetraCheckedTreeView1.ChangeRowCount += new ChangeRowCountHandler(treeView_ChangeRowCount);
			Resize             += new EventHandler(ScrollingPanel_Resize);
			talvetraCheckedTreeView1.AfterSelect    += new TreeViewEventHandler(talvetraCheckedTreeView1_AfterSelect);
			talvetraCheckedTreeView1.MouseWheel += new MouseEventHandler(talvetraCheckedTreeView1_MouseWheel);

			disablePanel.Location = new Point(0,0);
			disablePanel.Size     = Size;
			Controls.Add(disablePanel);

			talvetraCheckedTreeView1.Location = new Point(0,0);
			talvetraCheckedTreeView1.Size     = new Size(10,Height);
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
      this.components = new System.ComponentModel.Container();
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ScrollingPanel));
      this.fennoRex1 = new FennoRex.FennoRex(this.components);
      this.talvetraCheckedTreeView1 = new TalvetraCheckedTreeView(this.components);
      this.imageList1 = new System.Windows.Forms.ImageList(this.components);
      this.horizontalScrollBar1 = new BelnoTix.HorizontalScrollBar(this.components);
      this.panel1 = new System.Windows.Forms.Panel();
      this.SuspendLayout();
      // 
      // fennoRex1
      // 
      this.fennoRex1.ArrowDown = ((System.Drawing.Image)(resources.GetObject("fennoRex1.ArrowDown")));
      this.fennoRex1.ArrowUp = ((System.Drawing.Image)(resources.GetObject("fennoRex1.ArrowUp")));
      this.fennoRex1.DownArrovDown = ((System.Drawing.Image)(resources.GetObject("fennoRex1.DownArrovDown")));
      this.fennoRex1.DownArrovUp = ((System.Drawing.Image)(resources.GetObject("fennoRex1.DownArrovUp")));
      this.fennoRex1.LargeChange = 2;
      this.fennoRex1.Location = new System.Drawing.Point(461, 3);
      this.fennoRex1.Maximum = 100;
      this.fennoRex1.Minimum = 0;
      this.fennoRex1.Name = "fennoRex1";
      this.fennoRex1.OverArrowDown = ((System.Drawing.Image)(resources.GetObject("fennoRex1.OverArrowDown")));
      this.fennoRex1.OverArrowUp = ((System.Drawing.Image)(resources.GetObject("fennoRex1.OverArrowUp")));
      this.fennoRex1.Size = new System.Drawing.Size(17, 376);
      this.fennoRex1.SmallChange = 1;
      this.fennoRex1.TabIndex = 0;
      this.fennoRex1.Value = 0;
      // 
      // talvetraCheckedTreeView1
      // 
      this.talvetraCheckedTreeView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.talvetraCheckedTreeView1.ImageList = this.imageList1;
      this.talvetraCheckedTreeView1.Location = new System.Drawing.Point(32, 40);
      this.talvetraCheckedTreeView1.Name = "talvetraCheckedTreeView1";
      this.talvetraCheckedTreeView1.Scrollable = false;
      this.talvetraCheckedTreeView1.Size = new System.Drawing.Size(3572, 152);
      this.talvetraCheckedTreeView1.TabIndex = 0;
      // 
      // imageList1
      // 
      this.imageList1.ImageSize = new System.Drawing.Size(14, 14);
      this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
      this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // horizontalScrollBar1
      // 
      this.horizontalScrollBar1.ArrowDown = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar1.ArrowDown")));
      this.horizontalScrollBar1.ArrowUp = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar1.ArrowUp")));
      this.horizontalScrollBar1.DownArrovDown = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar1.DownArrovDown")));
      this.horizontalScrollBar1.DownArrovUp = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar1.DownArrovUp")));
      this.horizontalScrollBar1.LargeChange = 2;
      this.horizontalScrollBar1.Location = new System.Drawing.Point(32, 328);
      this.horizontalScrollBar1.Maximum = 100;
      this.horizontalScrollBar1.Minimum = 0;
      this.horizontalScrollBar1.Name = "horizontalScrollBar1";
      this.horizontalScrollBar1.OverArrowDown = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar1.OverArrowDown")));
      this.horizontalScrollBar1.OverArrowUp = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar1.OverArrowUp")));
      this.horizontalScrollBar1.Size = new System.Drawing.Size(384, 17);
      this.horizontalScrollBar1.SmallChange = 1;
      this.horizontalScrollBar1.TabIndex = 1;
      this.horizontalScrollBar1.Value = 0;
      this.horizontalScrollBar1.ScrollEvent += new System.EventHandler(this._horizontalScroll);
      // 
      // panel1
      // 
      this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
      this.panel1.Location = new System.Drawing.Point(8, 248);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(17, 17);
      this.panel1.TabIndex = 2;
      // 
      // ScrollingPanel
      // 
      this.BackColor = System.Drawing.SystemColors.Window;
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.horizontalScrollBar1);
      this.Controls.Add(this.talvetraCheckedTreeView1);
      this.Controls.Add(this.fennoRex1);
      this.Name = "ScrollingPanel";
      this.Size = new System.Drawing.Size(32, 808);
      this.ResumeLayout(false);

    }
		#endregion

		private void ScrollingPanel_Resize(object sender, EventArgs e)
		{
			// Runs twice because each bar's size depends on whether the other is visible. The
			// vertical part runs before the horizontal bar's visibility is updated, so the second
			// pass recomputes the vertical bar with the new horizontal visibility.
			_settingScrollBars();
			_settingScrollBars(); //For double driving
		}

		private void treeView_ChangeRowCount(object sender,ChangeRowCountEventArg arg)
		{
			_settingScrollBars();
			_settingScrollBars(); //For double driving
		}

		private void _settingScrollBars()
		{
			//Vertical
			fennoRex1.Location = new Point(Width-fennoRex1.Width,0);
			fennoRex1.Height   = Height-_horizontalBarHeight;
			fennoRex1.Visible  = _visibleVerticalScroll;
			// LargeChange is the page in rows and Maximum is the total rows, so the top-row index
			// runs from 0 to RowCount - VisibleRowCount; for example, 50 rows with 20 visible give
			// values 0..30.
			fennoRex1.LargeChange = VisibleRowCount;
			fennoRex1.Maximum  = talvetraCheckedTreeView1.RowCount;
			if(fennoRex1.Visible)
			{
				fennoRex1_ScrollEvent(this,EventArgs.Empty);
			}
			_checkVerticalScrollValue();
			fennoRex1.Invalidate();

			//Horizontal
			horizontalScrollBar1.Location = new Point(0,Height-horizontalScrollBar1.Height);
			horizontalScrollBar1.Width   = Width-_verticalScrollWidth;
			horizontalScrollBar1.Visible  = _horizontalScrollVisible;
			// Horizontal units are pixels: the page is the view width left of the vertical bar and
			// the maximum is the tree width, so a 400-wide tree in a 283-wide view gives offsets
			// 0..117.
			horizontalScrollBar1.LargeChange = Width-_verticalScrollWidth;
			horizontalScrollBar1.Maximum  = talvetraCheckedTreeView1.Width;
			_checkHorizontalScrollValue();
			horizontalScrollBar1.Invalidate();

			//Panel on right down side with image
			panel1.Visible = horizontalScrollBar1.Visible && fennoRex1.Visible;
			panel1.Location = new Point(Width-panel1.Width,Height-panel1.Height);
		}

		private void _checkHorizontalScrollValue()
		{
			if(horizontalScrollBar1.Visible)
			{
				if(horizontalScrollBar1.Value > horizontalScrollBar1.Maximum-horizontalScrollBar1.LargeChange)
				{
					horizontalScrollBar1.Value = horizontalScrollBar1.Maximum-horizontalScrollBar1.LargeChange;
				}
				if(horizontalScrollBar1.Value < 0)
				{
					horizontalScrollBar1.Value = 0;
				}
				_horizontalScroll(this,EventArgs.Empty);
			}			
		}

		private void _checkVerticalScrollValue()
		{
			if(fennoRex1.Visible)
			{
				if(fennoRex1.Value > fennoRex1.Maximum-fennoRex1.LargeChange)
				{
					fennoRex1.Value = fennoRex1.Maximum-fennoRex1.LargeChange;
				}
				if(fennoRex1.Value < 0)
				{
					fennoRex1.Value = 0;
				}
				fennoRex1_ScrollEvent(this,EventArgs.Empty);
			}			
		}

		private bool _visibleVerticalScroll
		{
			get
			{
				// Reading this also resets the bar to 0 and moves the tree back to the top when
				// every row fits, so a hidden bar never leaves the tree shifted.
				bool visible = talvetraCheckedTreeView1.RowCount > VisibleRowCount ;
				if(visible == false)
				{
					fennoRex1.Value = 0;
					scrolling();
				}
				return visible;
			}
		}

		private int VisibleRowCount
		{
			get
			{
				// Integer division counts only whole rows: Height 100 with a 17-pixel horizontal
				// bar and ItemHeight 16 gives 83/16 = 5.
				return (Height-_horizontalBarHeight)/talvetraCheckedTreeView1.ItemHeight;
			}
		}

		private void fennoRex1_ScrollEvent(object sender, EventArgs e)
		{
			int rowCount = talvetraCheckedTreeView1.RowCount;
			if(fennoRex1.Value > rowCount-VisibleRowCount )
			{
				fennoRex1.Value = rowCount-VisibleRowCount;
			}
			scrolling();
		}

		private void scrolling()
		{
			// A negative offset moves the tree up: Value 30 with ItemHeight 17 places it at Y =
			// -510. The location is only set when it changes.
			int position = -fennoRex1.Value*talvetraCheckedTreeView1.ItemHeight;
			if(talvetraCheckedTreeView1.Location.Y != position)
			{
				talvetraCheckedTreeView1.Location = new Point(talvetraCheckedTreeView1.Location.X,position);
			}
		}

		private void talvetraCheckedTreeView1_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// Scrolls only when the selected node's top is above this control or its bottom is
			// below the area above the horizontal bar. Both sides are compared in screen
			// coordinates because node bounds are relative to the moved tree.
			if(talvetraCheckedTreeView1.PointToScreen(e.Node.Bounds.Location).Y < this.PointToScreen(new Point(0,0)).Y
				||	talvetraCheckedTreeView1.PointToScreen(e.Node.Bounds.Location).Y + e.Node.Bounds.Height >
				this.PointToScreen(new Point(0, Height - _horizontalBarHeight)).Y)
			{
        
				Point p = PointToScreen(new Point(0,talvetraCheckedTreeView1.ItemHeight/2));
				p = talvetraCheckedTreeView1.PointToClient(p);

				TalvetraTreeNode node = talvetraCheckedTreeView1.NodeAt(p.Y);
				// Compares against the node in the first visible row, found half a row below this
				// control's top. If that row ends above the selected node, the node becomes the
				// last visible row; otherwise it becomes the first. With ItemHeight 16, Bottom 320
				// (row 20) and 10 visible rows, the value is 10 or 19.
				if(node.Bounds.Bottom < e.Node.Bounds.Bottom)
				{
					fennoRex1.Value = e.Node.Bounds.Bottom / 
						talvetraCheckedTreeView1.ItemHeight - VisibleRowCount;
				}
				else
				{
					fennoRex1.Value = e.Node.Bounds.Bottom / 
					talvetraCheckedTreeView1.ItemHeight - 1;       
				}
        
				fennoRex1.Invalidate();
				fennoRex1_ScrollEvent(this,EventArgs.Empty);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
		}

		/// <summary>
		/// Reports and sets only the tree's enabled state. Disabling greys the tree and panel
		/// backgrounds and disables both bars; enabling restores white.
		/// </summary>
		public bool Enabled
		{
			get
			{
				return talvetraCheckedTreeView1.Enabled;
			}
			set
			{
				if(value == false)
				{
					talvetraCheckedTreeView1.BackColor = Color.FromArgb(212, 208, 200);
					BackColor = Color.FromArgb(212, 208, 200);
					fennoRex1.Enabled = false;
					horizontalScrollBar1.Enabled = false;
				}
				else
				{
					horizontalScrollBar1.Enabled = true;
					fennoRex1.Enabled = true;
					talvetraCheckedTreeView1.BackColor = Color.White;
					BackColor = Color.White;
				}

				talvetraCheckedTreeView1.Enabled = value;
			}
		}

		private void talvetraCheckedTreeView1_MouseWheel(object sender, MouseEventArgs e)
		{
			if(fennoRex1.Visible)
			{
				// Each wheel event moves three rows whatever Delta's size, and a positive Delta
				// scrolls toward the top.
				int mousewheel = 3;
				if(e.Delta > 0)
				{
					mousewheel = -mousewheel;
				}
				fennoRex1.Value += mousewheel;
				if(fennoRex1.Value < 0)
				{
					fennoRex1.Value = 0;
				}
				fennoRex1.Invalidate();
				fennoRex1_ScrollEvent(this,EventArgs.Empty);
			}
		}

		private void _horizontalScroll(object sender, EventArgs e)
		{
			// The horizontal offset is in pixels, so Value 117 places the tree at X = -117 and
			// keeps its vertical position.
			talvetraCheckedTreeView1.Location = new Point(
				-horizontalScrollBar1.Value,
				talvetraCheckedTreeView1.Location.Y);
		}

		private int _verticalScrollWidth
		{
			get
			{
				int width = 0;
				if(fennoRex1.Visible)
				{
					width = fennoRex1.Width;
				}
				return width;
			}
		}

		private int _horizontalBarHeight
		{
			get
			{
				int height = 0;
				if(horizontalScrollBar1.Visible)
				{
					height = horizontalScrollBar1.Height;
				}
				return height;
			}
		}

		private bool _horizontalScrollVisible
		{
			get
			{
				// Like _visibleVerticalScroll, reading this also resets the offset to 0 and moves
				// the tree back to the left edge when it fits.
				int width = Width - _verticalScrollWidth;
				bool visible = width < talvetraCheckedTreeView1.Width;
				if(visible == false)
				{
					horizontalScrollBar1.Value = 0;
					_horizontalScroll(this,EventArgs.Empty);
				}
				return visible;
			}
		}
	}
}
