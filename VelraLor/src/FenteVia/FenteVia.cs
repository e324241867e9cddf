/*
 * A progress indicator that paints a segmented bar from images and a spinning circle image on a
 * transparent background. OnPaint draws the bar first through drawBluePart, then rotates and moves
 * the Graphics to draw the chosen circle image around its centre. Because the bar comes before the
 * transform, it stays level. The timer created in InitializeComponent runs from construction, adds
 * 4 degrees per tick and invalidates; RotateCircle starts or stops it.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace FenteVia
{
    public class FenteVia : UserControl
    {
        #region - Members -

        float angle = 0;
        float translateX = 32;
        float translateY = 32.5f;
        bool useDefaultImageCircle = true;

        Image imageCircle;
        Image imageCircleAlt;

        Image imageBarLeft;
        Image imageBarRight;
        Image imageBarCenter;
        Image imageBarEnd;

        int progressValue = 0;

        /// <summary>
        /// Bar placement in pixels: the left cap starts at cursorStartX, the right cap ends at
        /// cursorEndX, and all images sit at row cursorY.
        /// </summary>
        int cursorY = 20;
        int cursorStartX = 65;
        int cursorEndX = 428;
        #endregion
        private System.Windows.Forms.Timer timerRedraw;
        private System.ComponentModel.IContainer components;
		public bool UseDefaultImageCircle{get{return useDefaultImageCircle;}set{useDefaultImageCircle = value; Invalidate();}}
		public bool RotateCircle{get{return timerRedraw.Enabled;}set{timerRedraw.Enabled = value;}}
        /// <summary>
        /// The image and position setters only store the value and show up at the next repaint.
        /// Value and UseDefaultImageCircle, by contrast, invalidate.
        /// </summary>
        [Browsable(true)]public Image ImageCircle { get { return imageCircle; } set { imageCircle = value; } }
		[Browsable(true)]public Image ImageCircleAlt { get { return imageCircleAlt; } set { imageCircleAlt = value; } }
        [Browsable(true)]public Image ImageBarLeft { get { return imageBarLeft; } set { imageBarLeft = value; } }
        [Browsable(true)]public Image ImageBarRight { get { return imageBarRight; } set { imageBarRight = value; } }
        [Browsable(true)]public Image ImageBarCenter { get { return imageBarCenter; } set { imageBarCenter = value; } }
        [Browsable(true)]public Image ImageBarEnd { get { return imageBarEnd; } set { imageBarEnd = value; } }
        [Browsable(true)]public int Value { get { return progressValue; } set { progressValue = value; Invalidate(); } }
		[Browsable(true)]
		public float TranslateX
		{
			get{return translateX;}
			set{translateX = value;}
		}
		[Browsable(true)]
		public float TranslateY
		{
			get{return translateY;}
			set{translateY = value;}
		}

		[Browsable(true)]
		public int CursorY
		{
			get{return cursorY;}
			set{cursorY = value;}
		}

		[Browsable(true)]
		public int CursorStartX
		{
			get{return cursorStartX;}
			set{cursorStartX = value;}
		}

		[Browsable(true)]
		public int CursorEndX
		{
			get{return cursorEndX;}
			set{cursorEndX = value;}
		}

        public FenteVia()
        {
            InitializeComponent();

            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);

            this.BackColor = Color.Transparent;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            // The background is painted first so every image is drawn over it.
            base.OnPaintBackground(e);
            
			drawBluePart(e.Graphics);
            if( (UseDefaultImageCircle == true && ImageCircle != null) || (UseDefaultImageCircle == false && ImageCircleAlt != null))
            {
                e.Graphics.PixelOffsetMode      = PixelOffsetMode.HighQuality;
                e.Graphics.InterpolationMode    = InterpolationMode.Bilinear;
                e.Graphics.CompositingMode      = CompositingMode.SourceOver;
                e.Graphics.CompositingQuality   = CompositingQuality.HighQuality;
                // Rotation is applied first and the translation is appended after it. The image
                // therefore turns about its own centre, which lands at (TranslateX, TranslateY),
                // by default (32, 32.5).
                e.Graphics.RotateTransform(angle);
                e.Graphics.TranslateTransform(TranslateX, TranslateY, System.Drawing.Drawing2D.MatrixOrder.Append);
                if(UseDefaultImageCircle)
				{
					e.Graphics.DrawImage(ImageCircle, -((float)ImageCircle.Width / 2), -((float)ImageCircle.Height / 2));
				}
				else
				{
					e.Graphics.DrawImage(ImageCircleAlt, -((float)ImageCircleAlt.Width / 2), -((float)ImageCircleAlt.Height / 2));
				}
            }
        }
        #region - Timer - Rotating red circle

        /// <summary>
        /// Rotates the loader circle a little on each timer tick and repaints.
        /// </summary>
        private void timerRedraw_Tick(object sender, EventArgs e)
        {
            angle = angle + 4;

            // Keeps the angle in range: 364 becomes 4.
            if (angle > 360)
                angle = angle - 360;

            Invalidate();
        }

        #endregion
		private void drawBluePart(Graphics g)
		{
			// ImageBarEnd is not checked here; it is checked where it is drawn, for any Value from 2 to 99.
			if(ImageBarLeft!=null&&ImageBarCenter!=null&&ImageBarRight!=null)
			{
				// A Value of 0 or below draws nothing; 1 draws only the left cap.
				if(Value > 0)
				{
					g.DrawImage(ImageBarLeft,CursorStartX,CursorY,ImageBarLeft.Width,ImageBarLeft.Height);
					if(Value > 1)
					{
						int lenz = CursorEndX - CursorStartX - ImageBarLeft.Width - ImageBarRight.Width;
						// The number of whole centre tiles that fit between the caps. With start
						// 65, end 428, caps 10 wide and tiles 5 wide: 363 - 20 = 343, giving 68
						// tiles.
						int countCenter = lenz / ImageBarCenter.Width;
						// Tiles grow with (Value - 1)/98: Value 50 draws 68*49/98 = 34 tiles and
						// 99 draws all 68. Value 100 also gives 68, since 6732/98 rounds down.
						for(int i = 0 ; i < (countCenter * (Value - 1)) / 98 ; i++)
						{
							g.DrawImage(ImageBarCenter,CursorStartX + ImageBarLeft.Width +  ImageBarCenter.Width * i,CursorY,ImageBarCenter.Width,ImageBarCenter.Height);
						}	
						// Only exactly 100 puts the right cap at the bar's end; any other Value
						// above 1 places the end image right after the last tile.
						if(Value == 100)
						{
							g.DrawImage(ImageBarRight,(CursorEndX - ImageBarRight.Width),CursorY,ImageBarRight.Width,ImageBarRight.Height);
						}
						else if(ImageBarEnd != null)
						{
							g.DrawImage(ImageBarEnd,(CursorStartX + ImageBarLeft.Width + ImageBarCenter.Width* ((countCenter * (Value - 1)) / 98)),CursorY,ImageBarEnd.Width,ImageBarEnd.Height);
						}
					}
				}
			}
		}
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.timerRedraw = new System.Windows.Forms.Timer(this.components);
            this.timerRedraw.Enabled = true;
            this.timerRedraw.Interval = 2;
            this.timerRedraw.Tick += new System.EventHandler(this.timerRedraw_Tick);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Name = "FenteVia";
            this.Size = new System.Drawing.Size(408, 64);

		}
    }
}
