/*
 * Draws a button entirely from caller-supplied images, one for each state: normal, mouse down,
 * mouse enter and disabled. The mouse and enabled-state handlers copy the matching state image
 * into the hidden Image property and invalidate the control. OnPaint then draws whatever Image
 * resolves to, placed by ImageAlign through imageRectangle, with the text on top. The Image getter
 * is the shared fallback: when it is read while the stored image is null, it fills in the normal
 * or disabled image according to Enabled, so a missing state image shows one of those instead. The
 * tooltip lives in the components container, which Dispose releases.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;

namespace ButtonsEx
{
	/// <summary>
	/// BitmapButton class
	/// </summary>
	public class BitmapButton : Button
	{
        #region Fields
        /// <summary>
        /// State images stay null until set. Only the normal and disabled images serve as fallbacks
        /// in the Image getter, so a button with neither set paints only its background and no
        /// text.
        /// </summary>
        private System.Drawing.Image imageButtonNormal = null;
        private System.Drawing.Image imageButtonMouseDown = null;
        private System.Drawing.Image imageButtonMouseEnter = null;
        private System.Drawing.Image imageButtonDisabled = null;

        /// <summary>
        /// Created in InitializeComponent inside components, so it has to exist before the ToolTip
        /// property is read or written, and it is disposed with that container.
        /// </summary>
        private ToolTip toolTip;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Point.Empty means no fixed text position, and OnPaint computes one from the image
        /// rectangle instead. Because (0,0) is the empty value, setting it also selects the
        /// computed position rather than the top-left corner.
        /// </summary>
        private Point textPoint = Point.Empty;
        #endregion Fields

        #region Properties

        #region Normal State
        /// <summary>
        /// Normal bitmap.
        /// </summary>
        [Description("Image Button Normal"),
        RefreshProperties(RefreshProperties.All),
        DefaultValue(null),
        Category("Button Bitmaps"),
        Browsable(true)]
        public System.Drawing.Image ImageButtonNormal
        {
            get
            {
                return this.imageButtonNormal;
            }
            set
            {
                this.imageButtonNormal = value;
            }
        }
        #endregion Normal State

        #region Mouse Down State
        /// <summary>
        /// Mouse down bitmap.
        /// </summary>
        [Description("Image Button Mouse Down"),
        RefreshProperties(RefreshProperties.All),
        DefaultValue(null),
        Category("Button Bitmaps"),
        Browsable(true)]
        public System.Drawing.Image ImageButtonMouseDown
        {
            get
            {
                return this.imageButtonMouseDown;
            }
            set
            {
                this.imageButtonMouseDown = value;
            }
        }
        #endregion Mouse Down State

        #region Mouse Enter State
        /// <summary>
        /// Mouse enter bitmap.
        /// </summary>
        [Description("Image Button Mouse Enter"),
        RefreshProperties(RefreshProperties.All),
        DefaultValue(null),
        Category("Button Bitmaps"),
        Browsable(true)]
        public System.Drawing.Image ImageButtonMouseEnter
        {
            get
            {
                return this.imageButtonMouseEnter;
            }
            set
            {
                this.imageButtonMouseEnter = value;
            }
        }
        #endregion Mouse Enter State

        #region Disabled State
        /// <summary>
        /// Disabled bitmap.
        /// </summary>
        [Description("Image Button Disabled"),
        RefreshProperties(RefreshProperties.All),
        DefaultValue(null),
        Category("Button Bitmaps"),
        Browsable(true)]
        public System.Drawing.Image ImageButtonDisabled
        {
            get
            {
                return this.imageButtonDisabled;
            }
            set
            {
                this.imageButtonDisabled = value;
            }
        }
        #endregion Disabled State

        #region OtherBitmaps
        /// <summary>
        /// Image
        /// </summary>
        [Browsable(false)]
        public new System.Drawing.Image Image
        {
            get
            {
                // Lazy fallback: a null image is replaced by the normal or disabled image
                // according to Enabled, and the result is stored. The image may be null because it
                // was never set or because a handler assigned a null state image. The stored image
                // is returned on later reads until a handler replaces it.
                if (base.Image == null)
                {
                    base.Image = this.Enabled ? ImageButtonNormal : ImageButtonDisabled;
                }

                return base.Image;
            }
            set
            {
                base.Image = value;
            }
        }

        /// <summary>
        /// Not applicable, use ImageButton* properties instead.
        /// </summary>
        /// <exclude/>
        [Browsable(false)]
        public new System.Windows.Forms.ImageList ImageList
        {
			get
			{
				return base.ImageList;
			}
			set
			{
				base.ImageList = value;
			}
		}

        /// <summary>
        /// Not applicable, use ImageButton* properties instead.
        /// </summary>
        /// <exclude/>
        [Browsable(false)]
		public new int ImageIndex
        {
			get
			{
				return base.ImageIndex;
			}
			set
			{
				base.ImageIndex = value;
			}
		}
        #endregion OtherBitmaps

        #region ToolTip
		[RefreshProperties(RefreshProperties.All)]
		[DefaultValue("")]
        [Browsable(true)]
        public string ToolTip
        {
            get
            {
                // Reads and writes go straight to the ToolTip component, keyed on this control;
                // nothing is cached here.
                return this.toolTip.GetToolTip(this);
            }
            set
            {
                this.toolTip.SetToolTip(this, value);
            }
        }
        #endregion ToolTip

        #region TextPoint
        /// <summary>
        /// Text Point of text of Button
		/// </summary>
        [Description("Text Point"), Category("TextPoint"), RefreshProperties(RefreshProperties.All), Browsable(true)]
        public Point TextPoint
        {
            get
            {
                return this.textPoint;
            }
            set
            {
                this.textPoint = value;
            }
        }
        #endregion TextPoint
        #endregion Properties

        #region Constructors
		public BitmapButton(System.ComponentModel.IContainer container)
		{
			// Adding this button to the container means disposing that container also disposes the
			// button.
			container.Add(this);
			// Must run before anything touches the ToolTip property, because it creates the
			// tooltip.
			InitializeComponent();
			initializeBitmapButton();
		}

		public BitmapButton()
		{
			InitializeComponent();
			initializeBitmapButton();
		}
        
        private void initializeBitmapButton()
        {
            // UserPaint hands all drawing to OnPaint, and AllPaintingInWmPaint with DoubleBuffer
            // paint in one buffered pass to reduce flicker. SupportsTransparentBackColor must be
            // on before the next line, because WinForms rejects a transparent BackColor on
            // controls without that style.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.BackColor = Color.Transparent;
        }
        #endregion Constructors

        /// <exclude/>
        protected override void Dispose(bool disposing)
        {
            // Disposing components also disposes the tooltip created inside it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose (disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
        }

        #region OnEvents

        /// <exclude/>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // Only the background comes from the base class; base.OnPaint is not called, so the
            // stock button face and text are not drawn.
            base.OnPaintBackground(e);
            
            // Reading Image may store the fallback image as a side effect. If it still resolves to
            // null, neither the image nor the text is drawn.
            if (this.Image != null)
            {
                Rectangle rect = imageRectangle(this.Image, this.ClientRectangle, this.ImageAlign);
                g.DrawImage(this.Image, rect);
                if ((this.Text != null) && (this.Text.Length > 0))
                {
                    PointF Point;
                    if (TextPoint.IsEmpty)
                    {
                        // Default position: a quarter of the image width in from its left edge,
                        // and vertically centred by subtracting half of Font.Size. Example: an
                        // image rect of (10,5,80,40) with a 9pt font gives x = 10+20 = 30 and y =
                        // 5+20-(int)4.5 = 21.
                        Point = new PointF(rect.Left + (rect.Width / 4), rect.Top + (rect.Height / 2) - (int) (this.Font.Size / 2));
                    }
                    else
                    {
                        // An explicit TextPoint is absolute in client coordinates and ignores
                        // where the image was placed.
                        Point = this.TextPoint;
                    }
                    Brush brush = new SolidBrush(this.ForeColor);
                    // If the control is disabled, change the text's color to 'gray'
                    if (!this.Enabled)
                    {
                        brush = new SolidBrush(Color.Gray);
                    }
                    g.DrawString(this.Text, this.Font, brush, Point);
                }
            }
        }
        #endregion OnEvents

        /// <exclude/>
        protected override void OnEnabledChanged(EventArgs e)
        {
            // Picks the image for the new Enabled state directly. If that image is null, the
            // getter makes the same choice again, so a disabled button without a disabled image
            // shows only its background.
            Image = this.Enabled ? ImageButtonNormal : ImageButtonDisabled;
            Invalidate();
            base.OnEnabledChanged(e);
        }

        /// <exclude/>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // While the button is disabled, the image is left alone so the disabled image keeps
            // showing; Invalidate runs either way.
            if (this.Enabled)
            {
                // A null mouse-down image clears Image, and the getter then falls back to the
                // normal image.
                Image = ImageButtonMouseDown;
            }
            Invalidate();
            base.OnMouseDown(e);
        }

        /// <exclude/>
        protected override void OnMouseEnter(EventArgs e)
        {
            if (this.Enabled)
            {
                // A null hover image likewise falls back to the normal image through the getter.
                Image = ImageButtonMouseEnter;
            }
            Invalidate();
            base.OnMouseEnter(e);
        }

        /// <exclude/>
        protected override void OnMouseLeave(EventArgs e)
        {
            if (this.Enabled)
            {
                // Leaving restores the normal image, undoing any hover or pressed image.
                Image = ImageButtonNormal;
            }
            Invalidate();
            base.OnMouseLeave(e);
        }

        /// <exclude/>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (this.Enabled)
            {
                // Releasing the mouse restores the normal image, not the hover image, even while
                // the pointer is still over the button.
                Image = ImageButtonNormal;
            }
            Invalidate();
            base.OnMouseUp(e);
        }

        /// <summary>
        /// Places the image at its natural size inside the client area according to imageAlign. The
        /// first switch sets y, the second sets x, and together they cover all nine
        /// ContentAlignment values. Example: a 100x40 client with a 32x32 image and MiddleCenter
        /// gives x = (100-32)/2 = 34 and y = (40-32)/2 = 4. An image larger than the client gets
        /// negative offsets and is clipped.
        /// </summary>
        private static Rectangle imageRectangle(Image image, Rectangle clientRectangle, ContentAlignment imageAlign)
        {
            int x = 0;
            int y = 0;
            switch (imageAlign)
            {
            case ContentAlignment.BottomCenter:
            case ContentAlignment.BottomLeft:
            case ContentAlignment.BottomRight:
                y = clientRectangle.Height - image.Height;
                break;
            case ContentAlignment.MiddleCenter:
            case ContentAlignment.MiddleLeft:
            case ContentAlignment.MiddleRight:
                y = (clientRectangle.Height - image.Height) / 2;
                break;
            case ContentAlignment.TopCenter:
            case ContentAlignment.TopLeft:
            case ContentAlignment.TopRight:
                y = 0;
                break;
            }
            switch (imageAlign)
            {
            case ContentAlignment.BottomCenter:
            case ContentAlignment.MiddleCenter:
            case ContentAlignment.TopCenter:
                x = (clientRectangle.Width - image.Width) / 2;
                break;
            case ContentAlignment.BottomLeft:
            case ContentAlignment.MiddleLeft:
            case ContentAlignment.TopLeft:
                x = 0;
                break;
            case ContentAlignment.BottomRight:
            case ContentAlignment.MiddleRight:
            case ContentAlignment.TopRight:
                x = clientRectangle.Width - image.Width;
                break;
            }
            return new Rectangle(x, y, image.Width, image.Height);
        }
	}
}
