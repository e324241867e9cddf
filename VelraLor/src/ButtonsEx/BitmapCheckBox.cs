/*
 * Draws a check box entirely from six caller-supplied images, chosen by checked state and by
 * normal, hover or disabled state, with the text centred in the space to the right of the image.
 * The mouseEnter flag, set and cleared by the enter and leave handlers, decides what
 * OnCheckedChanged does: while hovering it applies the checked or unchecked hover image, otherwise
 * it clears Image. Clearing hands the choice to the Image getter, which picks the normal or
 * disabled image from Checked and Enabled on its next read. Every handler invalidates so that
 * OnPaint redraws with the new image.
 */
#region using directives
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
#endregion using directives

namespace ButtonsEx
{
	/// <summary>
	/// BitmapCheckBox class
	/// </summary>
	public class BitmapCheckBox : CheckBox
	{
        #region Fields

        /// <summary>
        /// Hover images are applied whether or not the control is enabled. The normal and disabled
        /// pairs are reached only through the Image getter's fallback.
        /// </summary>
        private Image imageUncheckedNormal = null;
        private Image imageCheckedNormal = null;
        private Image imageUncheckedMouseEnter = null;
        private Image imageCheckedMouseEnter = null;
        private Image imageUncheckedDisabled = null;
        private Image imageCheckedDisabled = null;

        private System.ComponentModel.Container components = null;
        /// <summary>
        /// True between OnMouseEnter and OnMouseLeave. It lets a click while hovering switch to the
        /// other hover image instead of the resting one.
        /// </summary>
        private bool mouseEnter = false;

        #endregion Fields

        #region Properties

        #region Unchecked Normal State
        /// <summary>
        /// Unchecked normal bitmap.
        /// </summary>
        [Description("Image Unchecked Normal"), 
        RefreshProperties(RefreshProperties.All), 
        DefaultValue(null), 
        Category("CheckBox Bitmaps"), 
        Browsable(true)]
        public Image ImageUncheckedNormal
        {
            get
            {
                return this.imageUncheckedNormal;
            }
            set
            {
                this.imageUncheckedNormal = value;
            }
        }
        #endregion Unchecked Normal State

        #region Checked Normal State
        /// <summary>
        /// Checked normal bitmap.
        /// </summary>
        [Description("Image Checked Normal"), 
        RefreshProperties(RefreshProperties.All), 
        DefaultValue(null), 
        Category("CheckBox Bitmaps"), 
        Browsable(true)]
        public Image ImageCheckedNormal
        {
            get
            {
                return this.imageCheckedNormal;
            }
            set
            {
                this.imageCheckedNormal = value;
            }
        }
        #endregion Checked Normal State

        #region Unchecked Mouse Enter
        /// <summary>
        /// Unchecked mouse enter bitmap.
        /// </summary>
        [Description("Image Unchecked MouseEnter"), 
        RefreshProperties(RefreshProperties.All), 
        DefaultValue(null), 
        Category("CheckBox Bitmaps"), 
        Browsable(true)]
        public Image ImageUncheckedMouseEnter
        {
            get
            {
                return this.imageUncheckedMouseEnter;
            }
            set
            {
                this.imageUncheckedMouseEnter = value;
            }
        }
        #endregion Unchecked Mouse Enter

        #region Checked Mouse Enter
        /// <summary>
        /// Checked mouse enter bitmap.
        /// </summary>
        [Description("Image Checked MouseEnter"), 
        RefreshProperties(RefreshProperties.All), 
        DefaultValue(null), 
        Category("CheckBox Bitmaps"), 
        Browsable(true)]
        public Image ImageCheckedMouseEnter
        {
            get
            {
                return this.imageCheckedMouseEnter;
            }
            set
            {
                this.imageCheckedMouseEnter = value;
            }
        }
        #endregion Checked Mouse Enter

        #region Unchecked Disabled State
        /// <summary>
        /// Unchecked disabled bitmap.
        /// </summary>
        [Description("Image Unchecked Disabled"), 
        RefreshProperties(RefreshProperties.All), 
        DefaultValue(null), 
        Category("CheckBox Bitmaps"), 
        Browsable(true)]
        public Image ImageUncheckedDisabled
        {
            get
            {
                return this.imageUncheckedDisabled;
            }
            set
            {
                this.imageUncheckedDisabled = value;
            }
        }
        #endregion Unchecked Disabled State

        #region Checked Disabled State
        /// <summary>
        /// Checked disabled bitmap.
        /// </summary>
        [Description("Image Checked Disabled"), 
        RefreshProperties(RefreshProperties.All), 
        DefaultValue(null), 
        Category("CheckBox Bitmaps"), 
        Browsable(true)]
        public Image ImageCheckedDisabled
        {
            get
            {
                return this.imageCheckedDisabled;
            }
            set
            {
                this.imageCheckedDisabled = value;
            }
        }
        #endregion Checked Disabled State

        #region Other Bitmaps
        /// <summary>
        /// Image
        /// </summary>
        [Browsable(false)]
        public new Image Image
        {
            get
            {
				// Null means use the resting image: the getter picks one of the four normal and
				// disabled images from Checked and Enabled, then stores it until a handler clears
				// or replaces it. Example: an unchecked, disabled box gets imageUncheckedDisabled.
				if (base.Image == null)
				{
					if (this.Checked)
					{
						base.Image = this.Enabled ? ImageCheckedNormal : ImageCheckedDisabled;
					}
					else
					{
						base.Image = this.Enabled ? ImageUncheckedNormal : ImageUncheckedDisabled;
					}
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
        public new ImageList ImageList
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
        #endregion Other Bitmaps
        #endregion Properties

        #region Constructor & Destructor
		public BitmapCheckBox(System.ComponentModel.IContainer container)
		{
			// Adding this control to the container means disposing that container also disposes
			// the check box.
			container.Add(this);
			InitializeComponent();
			initializeBitmapCheckBox();
		}

        public BitmapCheckBox()
		{
			InitializeComponent();
			initializeBitmapCheckBox();
		}
        
        private void initializeBitmapCheckBox()
        {
            // UserPaint routes all drawing to OnPaint. SupportsTransparentBackColor must be on
            // before BackColor is set to Transparent on the next line, or WinForms refuses the
            // colour.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.BackColor = Color.Transparent;
        }
        #endregion Constructor & Destructor

        /// <exclude/>
        protected override void Dispose(bool disposing)
        {
            // Releases the components container if one was created.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #region OnEvents

        /// <exclude/>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // Only the background comes from the base class; base.OnPaint is not called, so the
            // stock check mark and text are never drawn.
            base.OnPaintBackground(e);
            
            // When no image resolves, the text is not drawn either.
            if (this.Image != null)
            {
                int x_image = 0;
                // The image sits at the left edge, centred vertically. Integer division rounds
                // toward zero, so an odd leftover pixel ends up below the image. Example: a
                // 25px-high client with a 16px image gives y = 4.
                int y_image = (this.ClientRectangle.Height - this.Image.Height) / 2;
                int image_width = this.Image.Width;
                int image_height = this.Image.Height;
                Rectangle rect_image = new Rectangle(x_image, y_image, image_width, image_height);

                g.DrawImage(this.Image, rect_image);

                StringFormat format = new StringFormat();
                format.LineAlignment = StringAlignment.Center;
                format.Alignment = StringAlignment.Center;
                // The text area runs from the image's right edge to one pixel past the client's
                // right edge, at full height, with the text centred both ways. Example: a 120x24
                // client with a 16px image gives (16, 0, 105, 24).
                int x_text = this.Image.Width;
                int y_text = 0;
                int width_text = this.ClientRectangle.Width - this.Image.Width + 1;
                int height_text = this.ClientRectangle.Height;
                Rectangle rect_text = new Rectangle(x_text, y_text, width_text, height_text);
                // Text uses ForeColor whatever Enabled is; the disabled state shows only through
                // the disabled images.
                Brush brush_text = new SolidBrush(this.ForeColor);
                g.DrawString(this.Text, this.Font, brush_text, rect_text, format);
            }
        }
        #endregion OnEvents

        /// <exclude/>
        protected override void OnEnabledChanged(EventArgs e)
        {
            // Clearing lets the getter pick the normal or disabled image for the new state, which
            // drops any hover image even while the pointer is over the control.
            Image = null;
            Invalidate();
            base.OnEnabledChanged(e);
        }

        /// <exclude/>
        protected override void OnCheckedChanged(EventArgs e)
        {
            // Checked already holds the new value here, so the hover image shown matches the new
            // state.
            if (mouseEnter)
            {
                Image = Checked ? ImageCheckedMouseEnter : ImageUncheckedMouseEnter;
            }
            else
            {
                // Outside hover, clearing Image lets the getter resolve the resting image for the
                // new checked state.
                Image = null;
            }
            Invalidate();
            base.OnCheckedChanged(e);
        }

        /// <exclude/>
        protected override void OnMouseEnter(EventArgs e)
        {
            mouseEnter = true;
            // A null hover image clears Image, so the getter falls back to the normal or disabled
            // image.
            Image = Checked ? ImageCheckedMouseEnter : ImageUncheckedMouseEnter;
            Invalidate();
            base.OnMouseEnter(e);
        }

        /// <exclude/>
        protected override void OnMouseLeave(EventArgs e)
        {
            mouseEnter = false;
            // Clearing restores the resting image through the getter on the next paint.
            Image = null;
            Invalidate();
            base.OnMouseLeave(e);
        }
	}
}
