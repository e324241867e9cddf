/*
 * A user-drawn vertical scroll bar that stores its own range and value and hands layout,
 * hit-testing and drawing to a Controller. Every range or value setter raises isFirst, and the
 * next OnPaint replaces the Controller with a new one built from the current state, carrying over
 * its SmallStep. A mouse press asks the Controller which way to move and starts the pageUp timer;
 * its first tick waits 500 ms and later ticks come every 50 ms until the button is released or the
 * cursor leaves. Subscribers to ScrollEvent are notified only when Inform is called.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace FennoRex
{
    public class FennoRex : UserControl, IScrollBar, IScroll
    {
        Controller controller;
        /// <summary>
        /// Backing delegate for ScrollEvent; only Inform raises it.
        /// </summary>
        private event EventHandler scroll;
        public event EventHandler ScrollEvent
        {
            add
            {
                this.scroll += value;
            }
            remove
            {
                this.scroll -= value;
            }
        }
        Timer pageUp = new Timer();
        Timer pageDown = new Timer();
        /// <summary>
        /// Direction returned by the last mouse press and read by each timer tick.
        /// </summary>
        MoveType moveType = MoveType.None;
        System.ComponentModel.Container components = null;
        int maximum = 100;
        int smallChange = 1;
        /// <summary>
        /// minimum and value are stored as floats but read back through int properties, which
        /// truncate toward zero.
        /// </summary>
        float minimum = 0;
        float value = 0;
        int largeChange = 2;

        private ArrowInfo upArrow;
        private ArrowInfo downArrow;
             

        /// <summary>
        /// Registers with a designer container before the usual initialization.
        /// </summary>
        public FennoRex(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
            init();
        }

        public FennoRex()
        {
            InitializeComponent();
            init();
        }

        private void init()
        {
            // Opaque skips erasing the background before OnPaint, and DoubleBuffer draws off
            // screen before showing the result.
            SetStyle(ControlStyles.Opaque | ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            // The first repeat waits half a second; pageUp_Tick then shortens the interval.
            pageUp.Interval = 500;
            pageUp.Tick += new EventHandler(pageUp_Tick);
            upArrow = new ArrowInfo();
            downArrow = new ArrowInfo(); 
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Name = "FennoRex";
            this.Size = new System.Drawing.Size(72, 608);
        
        }
        #endregion
        #region methods
        /// <summary>
        /// Starts true so that the first paint builds the Controller; every setter below sets it
        /// again to force a rebuild.
        /// </summary>
        bool isFirst = true;

        #region Properties
        public int Maximum
        {
            get { return this.maximum; }
            // Setters only record the value and mark isFirst without invalidating, so the new
            // state shows at the next repaint.
            set
            {
                maximum = value;
                isFirst = true;
            }
        }
        public int SmallChange
        {
            get { return this.smallChange; }
            set
            {
                smallChange = value;
                isFirst = true;
            }
        }
        public int Minimum
        {
            get { return (int)this.minimum; }
            set
            {
                minimum = value;
                isFirst = true;
            }
        }
        public int Value
        {
            get { return (int)this.value; }
            set
            {
                this.value = value;
                isFirst = true;
            }
        }
        public int LargeChange
        {
            get { return this.largeChange; }
            set
            {
                largeChange = value;
                isFirst = true;
            }
        }


        /// <summary>
        /// Through IScroll this is the area in which ControlInitialize places arrows, shaft and
        /// thumb.
        /// </summary>
        public Rectangle ClientArea
        {
            get
            {
                return this.ClientRectangle;
            }
        }
        #endregion

        /// <summary>
        /// Raises ScrollEvent with this control as sender; does nothing when there are no
        /// subscribers.
        /// </summary>
        public void Inform()
        {
            if (scroll != null)
                scroll(this, EventArgs.Empty);
        }
        #endregion


        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics gr = e.Graphics;
            if (isFirst)
            {
                // Copies the old Controller's pixel offset into the new one, so a rebuild keeps
                // the thumb's drag remainder.
                int smallStep = 0;
                if (controller != null)
                    smallStep = controller.SmallStep;
                controller = new Controller(this);
                controller.SmallStep = smallStep;
            }
            isFirst = false;
            controller.ReDraw(gr);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Before the first paint there is no Controller to resize.
            if (this.controller != null)
            {
                this.controller.Resize();
            }
        }

        
        #region for arrows image
        /// <summary>
        /// Up arrow painting over ScrollBar.Down event  
        /// </summary>
        [Browsable(true),DefaultValue(null), 
         Category("ScrollBar Bitmaps"), RefreshProperties(RefreshProperties.Repaint)]
        public Image DownArrovUp
        {
            // Each bitmap property forwards to an ArrowInfo: Up-named ones to upArrow and
            // Down-named ones to downArrow, with Down, Simple and Over as the pressed, normal and
            // hover images.
            get { return upArrow.Down; }
            set { upArrow.Down = value; }
        }
 
        /// <summary>
        /// Up arrow painting at State = None
        /// </summary>
        [Browsable(true), DefaultValue(null), 
         Category("ScrollBar Bitmaps"), RefreshProperties(RefreshProperties.Repaint)]
        public Image ArrowUp
        {
            get { return upArrow.Simple; }
            set { upArrow.Simple = value; }
        }
        /// <summary>
        /// Up arrow painting at State = Over
        /// </summary>
        [Browsable(true), DefaultValue(null), 
         Category("ScrollBar Bitmaps"), RefreshProperties(RefreshProperties.Repaint)]
        public Image OverArrowUp
        {
            get { return upArrow.Over; }
            set { upArrow.Over = value; }
        }

        /// <summary>
        /// Down arrow painting over ScrollBar.Down event  
        /// </summary>
        [Browsable(true), DefaultValue(null), 
         Category("ScrollBar Bitmaps"), RefreshProperties(RefreshProperties.Repaint)]
        public Image DownArrovDown
        {
            get { return downArrow.Down; }
            set { downArrow.Down = value; }
        }
        
        /// <summary>
        /// Down arrow painting at State = None
        /// </summary>
        [Browsable(true), DefaultValue(null), 
         Category("ScrollBar Bitmaps"), RefreshProperties(RefreshProperties.Repaint)]
        public Image ArrowDown
        {
            get { return downArrow.Simple; }
            set { downArrow.Simple = value; }
        }

        /// <summary>
        /// Down arrow painting at State = Over
        /// </summary>
        [Browsable(true), DefaultValue(null), 
         Category("ScrollBar Bitmaps"), RefreshProperties(RefreshProperties.Repaint)]
        public Image OverArrowDown
        {
            get { return downArrow.Over; }
            set { downArrow.Over = value; }
        }

        #endregion for arrows image

        #region Mouse Events
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Needs a paint to have created controller first; the hit test uses the cursor's
            // current position in client coordinates, not e.Location.
            using (Graphics g = CreateGraphics())
                moveType = controller.MouseDown(PointToClient(Cursor.Position), g);
            // Reset to the long initial delay on each press, since ticks shorten it to 50 ms.
            pageUp.Interval = 500;
            pageUp.Enabled = true;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (this.controller != null)
            {
                using (Graphics g = CreateGraphics())
                    controller.MouseMove(PointToClient(Cursor.Position), g);
            }

        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Stops auto-repeat before the Controller handles the release.
            pageUp.Enabled = false;
            if (this.controller != null)
            {
                using (Graphics g = CreateGraphics())
                    this.controller.MouseUp(g);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Clears the Controller's state and repaints at once, then stops auto-repeat.
            this.controller.Reset();
            using (Graphics g = CreateGraphics())
                this.controller.ReDraw(g);
            pageUp.Enabled = false;
        }
        #endregion



        private void pageUp_Tick(object sender, EventArgs e)
        {
            using (Graphics g = CreateGraphics())
            {
                // Only Up and Down repeat; any other move type lets the timer tick without effect.
                if (moveType == MoveType.Up)
                    controller.Up(g);
                else if (moveType == MoveType.Down)
                    controller.Down(g);
            }
            // After the first tick, repeats come every 50 ms.
            pageUp.Interval = 50;
        }

        /// <summary>
        /// Give direct access to the same ArrowInfo instances that the bitmap properties edit.
        /// </summary>
        public ArrowInfo UpArrow
        {
            get { return this.upArrow; }
        }

        public ArrowInfo DownArrow
        {
            get { return this.downArrow; }
        }
    }
}
