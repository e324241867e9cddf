/*
 * A two-state header strip: `_explorerVisible` decides which of two bitmap buttons is shown, the
 * label suffix, and the background images taken from `map`. A click on either button flips that
 * flag, refreshes images and buttons through `_setSetting`, then raises `Change`. Painting builds
 * the background as one left image followed by repeated tiles on an offscreen bitmap, then copies
 * it in one draw. Resizing moves the buttons and label to fixed positions.
 */
namespace ExplorerPanel
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
    using FBCore = TalleMex;
	using ButtonsEx;

	/// <summary>
	/// Header bar with one toggle: exactly one of the two buttons is visible at a time, matching
	/// ExplorerVisible.
	/// </summary>
	public class TalvetraExplorerPanel : System.Windows.Forms.UserControl
	{
		public event EventHandler Change;

        public const int width = 632;
        public const int height = 36;

        private IContainer components;
        private bool _explorerVisible = false;

        /// <summary>
        /// Read only inside `_setSetting`, so assigning a new map takes effect at the next toggle
        /// or `ExplorerVisible` assignment.
        /// </summary>
        public ImageMap map = new ImageMap();
        private BitmapButton unVisibleButton;
        private BitmapButton visibleButton;
        private Label labelExplorer;
        /// <summary>
        /// Both images are null until `_setSetting` runs, and `MyPaint` draws nothing while either
        /// is null.
        /// </summary>
        private Image _backgroundLeft;
        private Image _backgroundTile;
        
        public TalvetraExplorerPanel(IContainer container)
        {
            // Registers the control with the container, which then disposes it along with its
            // other components.
            container.Add(this);
            InitializeComponent();
            _init();
        }

        public TalvetraExplorerPanel()
        {
            InitializeComponent();
            _init();
        }

        public bool ExplorerVisible
        {
            get { return _explorerVisible; }
            set 
            { 
                // Setting the property refreshes the images and label but does not raise Change;
                // only a button click does.
                _explorerVisible = value; 
                _setSetting(); 
            }
        }

        public bool VisibleButtonEnabled
        {
            get 
            {
                BitmapButton temp = null;
                // Acts only on the button shown now; the hidden one keeps its own Enabled value,
                // which appears after the next toggle.
                if(_explorerVisible)
                    temp = visibleButton;
                else
                    temp = unVisibleButton;
                return temp.Enabled;
                
            }
            set 
            {
                BitmapButton temp = null;
                if(_explorerVisible)
                    temp = visibleButton;
                else
                    temp = unVisibleButton;
                temp.Enabled = value;
            }
        }
       
        private void _init()
        {
            // All drawing happens in MyPaint with no separate background erase, which avoids
            // flicker over the tiled image.
            SetStyle(ControlStyles.DoubleBuffer
                | ControlStyles.UserPaint
                | ControlStyles.AllPaintingInWmPaint, true);
            UpdateStyles();
            // Uses the buttons and label made by InitializeComponent, so it must run after it.
            _setSetting();
            this.Resize += new EventHandler(_resize);
            this.Paint  += new System.Windows.Forms.PaintEventHandler(this.MyPaint);
        }

        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// `components` holds the two `BitmapButton`s created with it in
				// `InitializeComponent`, so this disposes them.
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TalvetraExplorerPanel));
            this.unVisibleButton = new ButtonsEx.BitmapButton(this.components);
            this.visibleButton = new ButtonsEx.BitmapButton(this.components);
            this.labelExplorer = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // unVisibleButton
            // 
            this.unVisibleButton.BackColor = System.Drawing.Color.Transparent;
            this.unVisibleButton.Image = ((System.Drawing.Image)(resources.GetObject("unVisibleButton.Image")));
            this.unVisibleButton.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("unVisibleButton.ImageButtonDisabled")));
            this.unVisibleButton.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("unVisibleButton.ImageButtonMouseDown")));
            this.unVisibleButton.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("unVisibleButton.ImageButtonMouseEnter")));
            this.unVisibleButton.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("unVisibleButton.ImageButtonNormal")));
            this.unVisibleButton.Location = new System.Drawing.Point(456, 24);
            this.unVisibleButton.Name = "unVisibleButton";
            this.unVisibleButton.Size = new System.Drawing.Size(16, 16);
            this.unVisibleButton.TabIndex = 1;
            this.unVisibleButton.TextPoint = new System.Drawing.Point(0, 0);
            this.unVisibleButton.Click += new System.EventHandler(this._click);
            // 
            // visibleButton
            // 
            this.visibleButton.BackColor = System.Drawing.Color.Transparent;
            this.visibleButton.Image = ((System.Drawing.Image)(resources.GetObject("visibleButton.Image")));
            this.visibleButton.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("visibleButton.ImageButtonDisabled")));
            this.visibleButton.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("visibleButton.ImageButtonMouseDown")));
            this.visibleButton.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("visibleButton.ImageButtonMouseEnter")));
            this.visibleButton.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("visibleButton.ImageButtonNormal")));
            this.visibleButton.Location = new System.Drawing.Point(344, 96);
            this.visibleButton.Name = "visibleButton";
            this.visibleButton.Size = new System.Drawing.Size(16, 16);
            this.visibleButton.TabIndex = 2;
            this.visibleButton.TextPoint = new System.Drawing.Point(0, 0);
            this.visibleButton.Click += new System.EventHandler(this._click);
            // 
            // labelExplorer
            // 
            this.labelExplorer.BackColor = System.Drawing.Color.Transparent;
            this.labelExplorer.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelExplorer.ForeColor = System.Drawing.Color.White;
            this.labelExplorer.Location = new System.Drawing.Point(104, 0);
            this.labelExplorer.Name = "labelExplorer";
            this.labelExplorer.Size = new System.Drawing.Size(216, 32);
            this.labelExplorer.TabIndex = 3;
            this.labelExplorer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TalvetraExplorerPanel
            // 
            this.Controls.Add(this.labelExplorer);
            this.Controls.Add(this.visibleButton);
            this.Controls.Add(this.unVisibleButton);
            this.Name = "TalvetraExplorerPanel";
            this.Size = new System.Drawing.Size(640, 208);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Both buttons share this handler, and `sender` is ignored because only the shown button
        /// can be clicked.
        /// </summary>
        private void _click(object sender, EventArgs e)
        {
            // State and visuals are updated before Change is raised, so handlers read the new
            // value.
            _explorerVisible = !_explorerVisible;
            _setSetting();
            if (Change != null)
                Change(this, EventArgs.Empty);
        }

        private void _setSetting()
        {
            // The images are fetched again on every state change rather than cached per state.
            _backgroundLeft = map.BackGroundLeft(_explorerVisible);
            _backgroundTile = map.BackGroundTile(_explorerVisible);
            _setVisibleButtons();
        }
       
        private void _setVisibleButtons()
        {
            this.visibleButton.Visible = _explorerVisible;
            this.unVisibleButton.Visible = !_explorerVisible;
            // The localized word gets " >>" when visible and a single space otherwise, for example
            // "Explorer >>" after a toggle from hidden.
            string text = FBCore.Util.Localization.Localizer.GetString("Explorer");
            text += _explorerVisible ? " >>" : " ";
            this.labelExplorer.Text = text;
        }

        private void _resize(object sender, EventArgs e)
        {
            // Replaces the designer positions on every resize; both buttons share one spot because
            // only one is shown.
            Point point = new Point(10, 10);
            this.visibleButton.Location = point;
            this.unVisibleButton.Location = point;
            // The label starts at x = 90, just right of the 10-pixel button spot.
            this.labelExplorer.Location = new System.Drawing.Point(90, 0);
        }

        #region Paint
        protected void MyPaint(Object Sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            if (_backgroundLeft != null && _backgroundTile != null)
            {
                // Bitmap construction throws when the client width or height is zero.
                Bitmap off = new Bitmap(this.ClientRectangle.Width, this.ClientRectangle.Height);
                // Composing off-screen and drawing once keeps the tiles from appearing piece by
                // piece.
                Graphics workCanvas = Graphics.FromImage(off);
                workCanvas.DrawImage(_backgroundLeft, 0, 0);
                // Example: left image 100 px wide, tile 50 px, width 632: tiles start at 100, 150
                // … 600, and the last is clipped at 632.
                int current_x = _backgroundLeft.Width;
                // Tiling starts where the left image ends; if the left image is already as wide as
                // the client area, no tile is drawn.
                while (current_x < this.ClientRectangle.Width)
                {
                    workCanvas.DrawImage(_backgroundTile, current_x, 0);
                    current_x += _backgroundTile.Width;
                }
                g.DrawImage(off, 0, 0);
                // The canvas and bitmap are new on every paint, so both are released here after
                // the single copy to the screen.
                workCanvas.Dispose();
                off.Dispose();

            }
        }
        #endregion
    }
}
