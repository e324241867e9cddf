/*
 * Hosts a CheckedTreeViewEx together with two custom scroll bars, a vertical FennoRex and a
 * BelnoTix.HorizontalScrollBar, laid over the tree's own native scroll bars. After each resize,
 * expand or collapse, ScrollsPlacing asks Windows through GetScrollBarInfo whether the tree's
 * native bars are showing. It then sizes the tree and shows, sizes and places the matching custom
 * bars on top. SetScrollParams copies range, position and page values into a custom bar. When the
 * user moves a custom bar, its handler forwards the position to the tree, using RadicalScroll at
 * either end. The image properties pass arrow bitmaps through to the two bars.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace CheckedTreeView
{
	/// <summary>
	/// Summary description for AdvanceTreeView.
	/// </summary>
	public class AdvanceTreeView : System.Windows.Forms.UserControl
	{
		#region Infrastructure
        private FennoRex.FennoRex _vScrollBar;

		private BelnoTix.HorizontalScrollBar _hScrollBar;
		private CheckedTreeViewEx _treeView;
		/// <summary>
		/// Exposes the inner tree so callers can fill and query it directly.
		/// </summary>
		public CheckedTreeViewEx CheckedTreeView
		{
			get{return _treeView;}
		}

		private System.Windows.Forms.ImageList imageList1;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Both constructors must call InitializeComponent before init, since init configures the
		/// bars and tree that InitializeComponent creates.
		/// </summary>
		public AdvanceTreeView(System.ComponentModel.IContainer container)
		{
			container.Add(this);
            InitializeComponent();
            init();
		}

        public AdvanceTreeView()
        {
            InitializeComponent();
            init();
        }

        private void init()
        {
            SetStyle(ControlStyles.DoubleBuffer, true); 
           
			_vScrollBar.SmallChange = 1;
			_vScrollBar.Minimum = 0;

			// BringToFront keeps each custom bar above the tree, which ScrollsPlacing later sizes
			// to reach under them; both bars start hidden until ScrollsPlacing finds the matching
			// native bar visible.
			_vScrollBar.BringToFront();
			_vScrollBar.Visible = false;
            
			_hScrollBar.SmallChange = 1;
			_hScrollBar.Minimum = 0;

			_hScrollBar.Visible = false;
			_hScrollBar.BringToFront();

			_vScrollBar.ScrollEvent += new EventHandler(this._vScrollBar_ScrollEvent);
			_hScrollBar.ScrollEvent += new EventHandler(this._hScrollBar_ScrollEvent);

			// Overrides the designer's Scrollable = false: the tree keeps its own native scroll
			// bars, because ScrollsPlacing reads their state to decide which custom bars to show.
			_treeView.Scrollable = true;
			
			_treeView.AfterExpand += new TreeViewEventHandler(this._treeView_AfterExpand);
			_treeView.AfterCollapse += new TreeViewEventHandler(this._treeView_AfterCollapse);

			_treeView.Location = new Point(0, 0);
			// A provisional size; the real tree size comes from ScrollsPlacing on resize, expand
			// or collapse.
			_treeView.Size = new Size(10, this.Height);

			_vScrollBar.Location = new Point(this.Width - _vScrollBar.Width, 0);
			_vScrollBar.Height = this.Height;

			_hScrollBar.Location = new Point(0, this.Height - _hScrollBar.Height);
			_hScrollBar.Width= this.Width;            
        }

		/// <summary>
		/// Reports whether one native scroll bar of the tree is shown. cbSize must be set before
		/// GetScrollBarInfo reads the struct, and the two hex values select which bar is queried.
		/// Any type other than SB_HORZ or SB_VERT returns false without a query, and only an exact
		/// STATE_SYSTEM_INVISIBLE in rgstate[0] counts as hidden.
		/// </summary>
		private bool GetScrolVisibility(Grid.scrollBarsType sType)
		{
            Grid.APILoader.SCROLLBARINFO scrollBarInfo;
		
			scrollBarInfo = new Grid.APILoader.SCROLLBARINFO();
			scrollBarInfo.cbSize = Marshal.SizeOf(scrollBarInfo);

			switch(sType)
			{
                case Grid.scrollBarsType.SB_HORZ:
					Grid.APILoader.GetScrollBarInfo(_treeView.Handle, 0xFFFFFFFA, ref scrollBarInfo);
					break;
                case Grid.scrollBarsType.SB_VERT:
					Grid.APILoader.GetScrollBarInfo(_treeView.Handle, 0xFFFFFFFB, ref scrollBarInfo);
					break;
				default:
					return false;
			}

			if(scrollBarInfo.rgstate[0] == Grid.APILoader.STATE_SYSTEM_INVISIBLE)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Resizes the tree and the custom bars to one of four layouts. When a native bar is
		/// visible, the tree is grown by GetSystemMetrics(2) past the space left for the custom
		/// bar, so it reaches under that bar. Example: a 200 by 100 control with a 17 pixel wide
		/// vertical bar gets a tree 183 plus that metric wide, with the bar at x = 183. When both
		/// bars show, each stops short of the other so they don't overlap in the corner.
		/// </summary>
		public void ScrollsPlacing()
		{
			bool hScrollIsVisible;
			bool vScrollIsVisible;

			hScrollIsVisible = GetScrolVisibility(Grid.scrollBarsType.SB_HORZ);
			vScrollIsVisible = GetScrolVisibility(Grid.scrollBarsType.SB_VERT);

            	
			// SuspendLayout and ResumeLayout batch all the size changes below into one layout
			// pass.
			SuspendLayout();
			if( !hScrollIsVisible && !vScrollIsVisible)
			{
				_treeView.Size = this.Size;
			}
			else if(vScrollIsVisible && hScrollIsVisible)
			{
                _treeView.Size = new Size(this.Width - _vScrollBar.Width + Grid.APILoader.GetSystemMetrics(2), this.Height - _hScrollBar.Height + Grid.APILoader.GetSystemMetrics(2));
	
                _vScrollBar.Left = this.Width - _vScrollBar.Width;
				_vScrollBar.Height = this.Height - _hScrollBar.Height;

                _hScrollBar.Top = this.Height - _hScrollBar.Height;				
                _hScrollBar.Width = this.Width - _vScrollBar.Width;
             }
			 else if(vScrollIsVisible)
			 {
                 _treeView.Size = new Size(this.Width - _vScrollBar.Width + Grid.APILoader.GetSystemMetrics(2), this.Height);
				
                 _vScrollBar.Left = this.Width - _vScrollBar.Width;
				 _vScrollBar.Height = this.Height;               
             }
             else
             {	
                 _treeView.Size = new Size(this.Width, this.Height - _hScrollBar.Height + Grid.APILoader.GetSystemMetrics(2));

                 _hScrollBar.Top = this.Height - _hScrollBar.Height;
                 _hScrollBar.Width = this.Width;
            }

			// Visibility is set after sizing and copies the native bars' state.
			_vScrollBar.Visible = vScrollIsVisible;
			_hScrollBar.Visible = hScrollIsVisible;

			ResumeLayout();
		}

		/// <summary>
		/// Copies a scroll range into the chosen custom bar. LargeChange is one less than pages
		/// when pages exceeds 1: pages 10 gives 9, pages 1 gives 1 and pages 0 gives 0. Any type
		/// other than SB_VERT or SB_HORZ leaves both bars unchanged.
		/// </summary>
		public void SetScrollParams(int max, int min, int current, int pages, 
            Grid.scrollBarsType scType)
		{
			switch(scType)
			{
                case Grid.scrollBarsType.SB_VERT:
				{
					_vScrollBar.Maximum = max;
					_vScrollBar.Minimum = min;
					_vScrollBar.Value = current;
					if(pages > 1)
						_vScrollBar.LargeChange = pages - 1;
					else
						_vScrollBar.LargeChange = pages;
					_vScrollBar.Invalidate();
				}
					break;
                case Grid.scrollBarsType.SB_HORZ:
				{
					_hScrollBar.Maximum = max;
					_hScrollBar.Minimum = min;
					_hScrollBar.Value = current;
					if(pages > 1)
						_hScrollBar.LargeChange = pages - 1;
					else
						_hScrollBar.LargeChange = pages;
					_hScrollBar.Invalidate();
				}
					break;
				default:
					return;	

			}
		}

		/// <summary>
		/// Maps the custom bar position onto the tree. The bottom test comes first, so when Maximum
		/// minus LargeChange equals Minimum, the bottom scroll wins. Example: Maximum 100 and
		/// LargeChange 9 send SB_BOTTOM at Value 91 and SB_TOP at Value 0; any other value goes to
		/// VScrollToPosition unchanged.
		/// </summary>
		private void _vScrollBar_ScrollEvent(object sender, EventArgs e)
		{
			if(_vScrollBar.Value == _vScrollBar.Maximum - _vScrollBar.LargeChange)
			{
                _treeView.RadicalScroll(Grid.scrollBarsType.SB_VERT,
                    Grid.APILoader.SB_BOTTOM);
				return;
			}
			if(_vScrollBar.Value == _vScrollBar.Minimum)
			{                
                _treeView.RadicalScroll(Grid.scrollBarsType.SB_VERT,
                    Grid.APILoader.SB_TOP);
                return;
			}
				
			_treeView.VScrollToPosition(_vScrollBar.Value);
		}

		/// <summary>
		/// Same rules as the vertical handler, applied to the horizontal bar and HScrollToPosition.
		/// </summary>
		private void _hScrollBar_ScrollEvent(object sender, EventArgs e)
		{
			if(_hScrollBar.Value == _hScrollBar.Maximum - _hScrollBar.LargeChange)
			{                			
                _treeView.RadicalScroll(Grid.scrollBarsType.SB_HORZ, 
                    Grid.APILoader.SB_BOTTOM);
				return;
			}
			if(_hScrollBar.Value == _hScrollBar.Minimum)
			{
                _treeView.RadicalScroll(Grid.scrollBarsType.SB_HORZ,
                    Grid.APILoader.SB_TOP);
                return;
			}
				
			_treeView.HScrollToPosition(_hScrollBar.Value);
		}

        /// <summary>
        /// Relayout after the base class has raised Resize.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            ScrollsPlacing();
        }
		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Disposes the container made in InitializeComponent; base.Dispose then disposes the child
		/// controls held in Controls.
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

		/// <summary>
		/// These twelve properties pass arrow images straight through to the UpArrow and DownArrow
		/// members of the vertical and horizontal bars, under two designer categories; nothing is
		/// stored in this class.
		/// </summary>
		[Browsable(true), Category("vScrollBar Bitmaps"), DefaultValue(null),
		 RefreshProperties(RefreshProperties.All)]
		public Image DownArrovUp
		{
			get{return _vScrollBar.UpArrow.Down;}
			set
			{
				_vScrollBar.UpArrow.Down = value;
			}
		}

		[Browsable(true), Category("vScrollBar Bitmaps"), DefaultValue(null),
		RefreshProperties(RefreshProperties.All)]
		public Image ArrowUp
		{
			get{return _vScrollBar.UpArrow.Simple;}
			set
			{
				_vScrollBar.UpArrow.Simple = value;
			}
		}

		[Browsable(true), Category("vScrollBar Bitmaps"), DefaultValue(null),
		RefreshProperties(RefreshProperties.All)]
		public Image OverArrowUp
		{
			get{return _vScrollBar.UpArrow.Over;}
			set
			{
				_vScrollBar.UpArrow.Over = value;
			}
		}

		[Browsable(true), Category("vScrollBar Bitmaps"), DefaultValue(null),
		RefreshProperties(RefreshProperties.All)]
		public Image DownArrovDown
		{
			get{return _vScrollBar.DownArrow.Down;}
			set
			{
				_vScrollBar.DownArrow.Down = value;
			}
		}

		[Browsable(true), Category("vScrollBar Bitmaps"), DefaultValue(null),
		RefreshProperties(RefreshProperties.All)]
		public Image ArrowDown
		{
			get{return _vScrollBar.DownArrow.Simple;}
			set
			{
				_vScrollBar.DownArrow.Simple = value;
			}
		}

		[Browsable(true), Category("vScrollBar Bitmaps"), DefaultValue(null),
		RefreshProperties(RefreshProperties.All)]
		public Image OverArrowDown
		{
			get{return _vScrollBar.DownArrow.Over;}
			set
			{
				_vScrollBar.DownArrow.Over = value;
			}
		}

		[Browsable(true), Category("hScrollBar Bitmaps"), DefaultValue(null),
		RefreshProperties(RefreshProperties.All)]
		public Image hDownArrovUp
		{
			get{return _hScrollBar.UpArrow.Down;}
			set
			{
				_hScrollBar.UpArrow.Down = value;
			}
		}

		[Browsable(true), Category("hScrollBar Bitmaps"), DefaultValue(null),
		RefreshProperties(RefreshProperties.All)]
		public Image hArrowUp
		{
			get{return _hScrollBar.UpArrow.Simple;}
			set
			{
				_hScrollBar.UpArrow.Simple = value;
			}
		}

		[Browsable(true), Category("hScrollBar Bitmaps"), DefaultValue(null),
		RefreshProperties(RefreshProperties.All)]
		public Image hOverArrowUp
		{
			get{return _hScrollBar.UpArrow.Over;}
			set
			{
				_hScrollBar.UpArrow.Over = value;
			}
		}

		[Browsable(true), Category("hScrollBar Bitmaps"), DefaultValue(null),
		RefreshProperties(RefreshProperties.All)]
		public Image hDownArrovDown
		{
			get{return _hScrollBar.DownArrow.Down;}
			set
			{
				_hScrollBar.DownArrow.Down = value;
			}
		}

		[Browsable(true), Category("hScrollBar Bitmaps"), DefaultValue(null),
		RefreshProperties(RefreshProperties.All)]
		public Image hArrowDown
		{
			get{return _hScrollBar.DownArrow.Simple;}
			set
			{
				_hScrollBar.DownArrow.Simple = value;
			}
		}

		[Browsable(true), Category("hScrollBar Bitmaps"), DefaultValue(null),
		RefreshProperties(RefreshProperties.All)]
		public Image hOverArrowDown
		{
			get{return _hScrollBar.DownArrow.Over;}
			set
			{
				_hScrollBar.DownArrow.Over = value;
			}
		}

		/// <summary>
		/// Images load from the resources of ScrollingPanel, not of this class, and the locations
		/// and sizes set here are replaced by init and ScrollsPlacing.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ScrollingPanel));
			this._vScrollBar = new FennoRex.FennoRex(components);
			this._treeView = new CheckedTreeViewEx(components);
			this.imageList1 = new System.Windows.Forms.ImageList(components);
			this._hScrollBar = new BelnoTix.HorizontalScrollBar(components);
			this.SuspendLayout();
			// 
			// _vScrollBar
			// 
			this._vScrollBar.ArrowDown = ((System.Drawing.Image)(resources.GetObject("_vScrollBar.ArrowDown")));
			this._vScrollBar.ArrowUp = ((System.Drawing.Image)(resources.GetObject("_vScrollBar.ArrowUp")));
			this._vScrollBar.DownArrovDown = ((System.Drawing.Image)(resources.GetObject("_vScrollBar.DownArrovDown")));
			this._vScrollBar.DownArrovUp = ((System.Drawing.Image)(resources.GetObject("_vScrollBar.DownArrovUp")));
			this._vScrollBar.LargeChange = 2;
			this._vScrollBar.Location = new System.Drawing.Point(461, 3);
			this._vScrollBar.Maximum = 100;
			this._vScrollBar.Minimum = 0;
			this._vScrollBar.Name = "_vScrollBar";
			this._vScrollBar.OverArrowDown = ((System.Drawing.Image)(resources.GetObject("_vScrollBar.OverArrowDown")));
			this._vScrollBar.OverArrowUp = ((System.Drawing.Image)(resources.GetObject("_vScrollBar.OverArrowUp")));
			this._vScrollBar.Size = new System.Drawing.Size(17, 376);
			this._vScrollBar.SmallChange = 1;
			this._vScrollBar.TabIndex = 0;
			this._vScrollBar.Value = 0;
			// 
			// _treeView
			// 
			this._treeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this._treeView.ImageList = this.imageList1;
			this._treeView.Location = new System.Drawing.Point(32, 40);
			this._treeView.Name = "_treeView";
			this._treeView.Scrollable = false;
			this._treeView.Size = new System.Drawing.Size(3572, 152);
			this._treeView.TabIndex = 0;
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(14, 14);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// _hScrollBar
			// 
			this._hScrollBar.ArrowDown = ((System.Drawing.Image)(resources.GetObject("_hScrollBar.ArrowDown")));
			this._hScrollBar.ArrowUp = ((System.Drawing.Image)(resources.GetObject("_hScrollBar.ArrowUp")));
			this._hScrollBar.DownArrovDown = ((System.Drawing.Image)(resources.GetObject("_hScrollBar.DownArrovDown")));
			this._hScrollBar.DownArrovUp = ((System.Drawing.Image)(resources.GetObject("_hScrollBar.DownArrovUp")));
			this._hScrollBar.LargeChange = 2;
			this._hScrollBar.Location = new System.Drawing.Point(32, 328);
			this._hScrollBar.Maximum = 100;
			this._hScrollBar.Minimum = 0;
			this._hScrollBar.Name = "_hScrollBar";
			this._hScrollBar.OverArrowDown = ((System.Drawing.Image)(resources.GetObject("_hScrollBar.OverArrowDown")));
			this._hScrollBar.OverArrowUp = ((System.Drawing.Image)(resources.GetObject("_hScrollBar.OverArrowUp")));
			this._hScrollBar.Size = new System.Drawing.Size(384, 17);
			this._hScrollBar.SmallChange = 1;
			this._hScrollBar.TabIndex = 1;
			this._hScrollBar.Value = 0;
			// 
			// ScrollingPanel
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this._treeView);
			this.Controls.Add(this._hScrollBar);
			this.Controls.Add(this._vScrollBar);
			this.Name = "ScrollingPanel";
			this.Size = new System.Drawing.Size(32, 808);
			this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Hides Control.Enabled rather than overriding it, so only calls made through an
        /// AdvanceTreeView reference reach it. The getter reads the tree's state. The setter sets a
        /// fixed RGB colour or white on the tree and on this control, toggles both bars, and
        /// changes the tree's Enabled last.
        /// </summary>
        public bool Enabled
        {
            get { return _treeView.Enabled; }
            set
            {
                if (!value)
                {
                    _treeView.BackColor = Color.FromArgb(212, 208, 200);
                    this.BackColor = Color.FromArgb(212, 208, 200);
                    _vScrollBar.Enabled = false;
                    _hScrollBar.Enabled = false;
                }
                else
                {
                    _hScrollBar.Enabled = true;
                    _vScrollBar.Enabled = true;
                    _treeView.BackColor = Color.White;
                    this.BackColor = Color.White;
                }
                    
                _treeView.Enabled = value;

            }
        }

		#region anComponents events

		/// <summary>
		/// Expanding or collapsing changes the tree's content size and can change which native bars
		/// show, so the custom bars are placed again to match.
		/// </summary>
		private void _treeView_AfterExpand(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			ScrollsPlacing();
		}

        private void _treeView_AfterCollapse(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			ScrollsPlacing();
		}
		#endregion
        
	}
}
