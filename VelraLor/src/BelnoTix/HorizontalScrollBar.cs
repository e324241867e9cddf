/*
 * A user control that draws a scroll bar through a Controller and turns mouse input into repeated
 * scroll steps. The range properties only store their values and set isFirst, and the next OnPaint
 * then builds a fresh Controller from this control, carrying over its SmallStep. A mouse press
 * asks the controller for a MoveType and starts the pageUp timer. Its ticks keep calling Up or
 * Down until mouse-up or mouse-leave disables it. Inform raises ScrollEvent with empty EventArgs
 * when any handler is attached.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
namespace BelnoTix
{
	public class HorizontalScrollBar :System.Windows.Forms.UserControl,IScrollBar,IScroll
	{
		/// <summary>
		/// Auto-repeat timer for both directions: which way each tick moves comes from moveType,
		/// not from the timer's name.
		/// </summary>
		private System.Windows.Forms.Timer pageUp = new System.Windows.Forms.Timer();
		private System.Windows.Forms.Timer pageDown = new System.Windows.Forms.Timer();
		private System.EventHandler m_OnScrollEvent;
		public event System.EventHandler ScrollEvent{
			add{m_OnScrollEvent += value;}
			remove{m_OnScrollEvent -= value;}
		}
		public System.Drawing.Graphics Graphics{get{return graphics;}}
		private System.Drawing.Graphics graphics;
		private Controller controller;
		private ArrowInfo upArrow;
		private ArrowInfo downArrow;
		/// <summary>
		/// Set on each mouse press from the controller's answer and read by every timer tick.
		/// </summary>
		private MoveType moveType = MoveType.None;
		private System.ComponentModel.Container components = null;
		public HorizontalScrollBar(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			InitializeComponent();
	
			init();
		}
		public HorizontalScrollBar()
		{
			InitializeComponent();
			init();
		}
		private void init()
		{
			// Opaque skips background erasing, so every paint must cover the whole client area or
			// old pixels show through. No double buffer: the parts draw through the Graphics kept
			// below, straight onto the window, and a paint buffer would be copied over them.
			this.SetStyle(ControlStyles.Opaque,true);
			graphics = this.CreateGraphics();
			// First repeat delay. OnMouseDown sets it again on each press because pageUp_Tick
			// shortens it.
			pageUp.Interval = 500;
			pageUp.Tick +=new EventHandler(pageUp_Tick);
			upArrow = new ArrowInfo();
			downArrow = new ArrowInfo();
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
			this.Name="FennoRex";
			this.Size = new System.Drawing.Size(1128,640);
		}
		/// <summary>
		/// Each setter below stores its value and sets isFirst, so the next paint rebuilds the
		/// controller from the new range. None of them repaints right away.
		/// </summary>
		int maximum = 100;
		public int Maximum{get{return maximum;}set{maximum = value;isFirst = true;}}
		int smallChange = 1;
		public int SmallChange{get{return smallChange;}set{smallChange = value;isFirst = true;}}
		/// <summary>
		/// minimum and value are floats behind int properties: the getters truncate, and the
		/// setters only ever store whole numbers.
		/// </summary>
		float minimum = 0;
		public int Minimum{get {return (int)minimum;}set{minimum = value;isFirst = true;}}
		float value = 0;
		public int Value{get{return (int)value;}set{this.value = value;isFirst = true;}}
		int largeChange = 2;
		public int LargeChange{get{return largeChange;}set{largeChange = value;isFirst = true;}}
		public System.Drawing.Rectangle ClientArea{get{return this.ClientRectangle;}}
		public void Inform()
		{
			if(m_OnScrollEvent!=null)
			{
				System.EventArgs args = new System.EventArgs();
				m_OnScrollEvent(this,args);
			}
		}
		/// <summary>
		/// True until the first paint and again after any range setter runs; it makes OnPaint
		/// create a new Controller.
		/// </summary>
		bool isFirst = true;
		protected override void OnPaint(PaintEventArgs e)
		{
			// SmallStep lives in the old controller, so it is read before the controller is
			// replaced and then copied across. On the very first paint there is no old controller,
			// so it starts at 0.
			if(isFirst)
			{
				int smallStep = 0;
				if(controller!=null)
					smallStep = controller.SmallStep;
				controller = new Controller(this);
				controller.SmallStep = smallStep;
			}
			isFirst = false;
			controller.ReDraw();
		}
		[Category("ScrollBar Bitmaps")]
		[Browsable(true)]
		[RefreshProperties(RefreshProperties.All)]
		[DefaultValue(null)]
		public System.Drawing.Image DownArrovUp{get{return upArrow.Down;}set{upArrow.Down=value;}}
		[Category("ScrollBar Bitmaps")]
		[Browsable(true)]
		[RefreshProperties(RefreshProperties.All)]
		[DefaultValue(null)]
		public System.Drawing.Image ArrowUp{get{return upArrow.Simple;}set{upArrow.Simple = value;}}
		[Category("ScrollBar Bitmaps")]
		[Browsable(true)]
		[RefreshProperties(RefreshProperties.All)]
		[DefaultValue(null)]
		public System.Drawing.Image OverArrowUp{get{return upArrow.Over;}set{upArrow.Over=value;}}
		[Category("ScrollBar Bitmaps")]
		[Browsable(true)]
		[RefreshProperties(RefreshProperties.All)]
		[DefaultValue(null)]
		public System.Drawing.Image DownArrovDown{get{return downArrow.Down;}set{downArrow.Down = value;}}
		[Category("ScrollBar Bitmaps")]
		[Browsable(true)]
		[RefreshProperties(RefreshProperties.All)]
		[DefaultValue(null)]
		public System.Drawing.Image ArrowDown{get{return downArrow.Simple;}set{downArrow.Simple = value;}}
		[Category("ScrollBar Bitmaps")]
		[Browsable(true)]
		[RefreshProperties(RefreshProperties.All)]
		[DefaultValue(null)]
		public System.Drawing.Image OverArrowDown{get{return downArrow.Over;}set{downArrow.Over=value;}}
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			// controller is created only in OnPaint, so it exists only after the control has
			// painted once. The cursor position is read from Cursor.Position here, not from e.
			moveType = controller.MouseDown(this.PointToClient(Cursor.Position));
			// Set again on every press because each tick drops the interval to 50 ms.
			pageUp.Interval = 500;
			pageUp.Enabled = true;
		}
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if(controller!=null)
				controller.MouseMove(this.PointToClient(Cursor.Position));
		}
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			pageUp.Enabled = false;
			if(controller!=null)
				controller.MouseUp();
		}
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			// Clears the hover and press state, repaints all parts in their plain look, then stops
			// the repeat.
			controller.Reset();
			controller.ReDraw();
			pageUp.Enabled = false;
		}
		private void pageUp_Tick(object sender, EventArgs e)
		{
			// With MoveType.None the tick does nothing but still shortens the interval. Holding
			// the button for one second gives the first repeat at about 500 ms, then one about
			// every 50 ms, so roughly ten more before the second ends.
			if(moveType == MoveType.Up)
				controller.Up();
			else if(moveType == MoveType.Down)
				controller.Down();
			pageUp.Interval = 50;
		}
		public ArrowInfo UpArrow{get{return upArrow;}}
		public ArrowInfo DownArrow{get{return downArrow;}}
	}
}
