/*
 * Draws a radio button from six caller-supplied images, chosen by checked state and by normal,
 * hover or disabled state, and lays out image and text according to RadioButtonStyle. Handlers
 * either set a hover image or clear Image, and the Image getter fills in the normal or disabled
 * image when it is next read. OnPaint draws the image at getImageRectangle and the text inside
 * getTextRectangle; when TrimTextEnabled is set, trimText first shortens the text with trailing
 * dots. When Editable is true, a mouse press inside the text area overlays a borderless TextBox.
 * Return or losing focus copies its text back and raises TextChangedByUserInput, while Escape
 * discards it.
 */
#region using directives
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel;
#endregion using directives

namespace ButtonsEx
{
	/// <summary>
	/// RadioButton class
	/// </summary>
	public class BitmapRadioButton : RadioButton
	{
        #region Fields

        #region Button Content Properties

        /// <summary>
        /// Caller-owned value exposed through Value; drawing, layout and events here do not depend
        /// on it.
        /// </summary>
        object contentValue = null;
        /// <summary>
        /// Selects the layout in getImageRectangle and getTextRectangle. Values those switches do
        /// not name fall back to image on the left and text on the right.
        /// </summary>
        BitmapRadioButtonStyle radioButtonStyle = BitmapRadioButtonStyle.ImageLeftTextRight;
        #endregion Button Content Properties

        #region Images

        private Image imageUncheckedNormal = null;
        private Image imageCheckedNormal = null;
        private Image imageUncheckedMouseEnter = null;
        private Image imageCheckedMouseEnter = null;
        private Image imageUncheckedDisabled = null;
        private Image imageCheckedDisabled = null;
        #endregion Images

        #region Text Safe Area
        /// <summary>
        /// Used as the text area for the TextOnImage style and as the placement of the edit box. It
        /// is set once from ClientRectangle in the constructor, so it does not follow later
        /// resizing unless it is set again.
        /// </summary>
        Rectangle textRectangle;
        bool trimTextEnabled = true;
        #endregion Text Safe Area

        #region Text Alignment
        /// <summary>
        /// Both alignments are copied into the StringFormat in OnPaint. The Near defaults put text
        /// at the top-left of the text rectangle in left-to-right layouts.
        /// </summary>
        StringAlignment lineAlignment = StringAlignment.Near;
        StringAlignment alignment = StringAlignment.Near;
        #endregion Text Alignment

        #region Variables
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// True between OnMouseEnter and OnMouseLeave. It makes OnCheckedChanged keep a hover image
        /// after a click.
        /// </summary>
        private bool mouseEnter = false;
        #endregion Variables

        #region Edit mode
        /// <summary>
        /// Created on the first edit and reused afterwards; it is hidden and disabled when editing
        /// ends, not removed.
        /// </summary>
        private TextBox editTextBox = null;
        /// <summary>
        /// Edit while the text box is open. It stops OnMouseDown from reopening the box and makes
        /// switchToNormalMode return early when no edit is open.
        /// </summary>
        private Mode mode = Mode.Normal;
        private bool editable = false;

        /// <summary>
        /// Events inside process of editing.
        /// </summary>
        public enum Mode : int
        {
            /// <summary>
            /// Normal mode, control can not be edited by pressing mouse.
            /// </summary>
            Normal = 0,
            /// <summary>
            /// Edit mode, control can be edited from now on by pressing mouse, but the process of editing is still not in progress.
            /// </summary>
            Edit = 1
        }

        /// <summary>
        /// If true textbox can appear at place where is normaly text.
        /// </summary>
        [Description("If true, you can change text on control by clicking it"), 
        Category("Behavior"),
        DefaultValue(false),
        Browsable(true),
        RefreshProperties(RefreshProperties.All)]
        public bool Editable
        {
            get
            {
                return editable;
            }
            set
            {
                // Checked only when an edit would start, so turning it off does not close an edit
                // already in progress.
                editable = value;
            }
        }

        /// <summary>
        /// This event is raised if TextChangedByUserInput change text.
        /// </summary>
        public event EventHandler TextChangedByUserInput;

        #endregion Edit mode

        #endregion Fields

        #region Properties

        #region Button Content Properties
        /// <summary>
        /// Value.
        /// </summary>
        public object Value
        {
            get
            {
                return this.contentValue;
            }
            set
            {
                this.contentValue = value;
            }
        }

        /// <summary>
        /// Button Style.
        /// </summary>
        [RefreshProperties(RefreshProperties.All), 
        Browsable(true)]
        public BitmapRadioButtonStyle RadioButtonStyle
        {
            get
            {
                return this.radioButtonStyle;
            }
            set
            {
                this.radioButtonStyle = value;
            }
        }
        #endregion Button Content Properties

        #region Unchecked Normal State
        /// <summary>
        /// Unchecked normal bitmap.
        /// </summary>
        [Description("Image Unchecked Normal"), 
        RefreshProperties(RefreshProperties.All), 
        DefaultValue(null),
        Category("RadioButton Bitmaps"), 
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
        Category("RadioButton Bitmaps"), 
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
        Category("RadioButton Bitmaps"), 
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
        Category("RadioButton Bitmaps"), 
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
        Category("RadioButton Bitmaps"), 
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
        Category("RadioButton Bitmaps"), 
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
                // Lazy fallback: a null image is replaced by one of the four normal and disabled
                // images, chosen from Checked and Enabled, and stored until a handler clears or
                // replaces it. Example: a checked, enabled button gets imageCheckedNormal.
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


        #region Text Safe Area
        /// <summary>
        /// Text safe area.
        /// </summary>
        [Browsable(true),
        RefreshProperties(RefreshProperties.All)]
        public Rectangle TextRectangle
        {
            get
            {
                return this.textRectangle;
            }
            set
            {
                this.textRectangle = value;
            }
        }
        /// <summary>
        /// If true, text will be trimmed (add three dots).
        /// </summary>
        [Browsable(true),
        RefreshProperties(RefreshProperties.All)]
        public bool TrimTextEnabled
        {
            get
            {
                return this.trimTextEnabled;
            }
            set
            {
                this.trimTextEnabled = value;
            }
        }

        #endregion Text Safe Area

        #region Text Allignment

        /// <summary>
        /// Line StringAlignment
        /// </summary>
        [Browsable(true),
        RefreshProperties(RefreshProperties.All)]
        public StringAlignment LineAlignment
        {
            get
            {
                return this.lineAlignment;
            }
            set
            {
                this.lineAlignment = value;
            }
        }

        /// <summary>
        /// Alignment
        /// </summary>
        [Browsable(true),
        RefreshProperties(RefreshProperties.All)]
        public StringAlignment Alignment
        {
            get
            {
                return this.alignment;
            }
            set
            {
                this.alignment = value;
            }
        }

        #endregion Text Allignment

        #endregion Properties

        #region Constructor & Destructor
		public BitmapRadioButton(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			InitializeComponent();
			initializeBitmapRadioButton();
		}

		public BitmapRadioButton()
		{
			InitializeComponent();
			initializeBitmapRadioButton();
		}
        
        private void initializeBitmapRadioButton()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.BackColor = Color.Transparent;
            // Captures the client rectangle as it is at construction; this becomes the default
            // TextRectangle for TextOnImage and for placing the edit box.
            this.textRectangle = this.ClientRectangle;
        }
        #endregion Constructor & Destructor

        /// <exclude/>
        protected override void Dispose(bool disposing)
        {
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
            // stock glyph and text are not drawn.
            base.OnPaintBackground(e);
            // When no image resolves, nothing is drawn, the text included.
            if (this.Image != null)
            {
                g.DrawImage(this.Image, getImageRectangle());
                // Alignment and LineAlignment apply within the rectangle from getTextRectangle,
                // which the text is both trimmed to and drawn in.
                StringFormat format = new StringFormat();
                format.LineAlignment = this.LineAlignment;
                format.Alignment = this.Alignment;
                // Text uses ForeColor whatever Enabled is; the disabled state shows only through
                // the disabled images.
                Brush brush_text = new SolidBrush(this.ForeColor);
                // Computed here for trimming; the draw call recomputes the same rectangle from the
                // same style and image.
                Rectangle rect_text = getTextRectangle();
                // check if text fits into incomming rectangle
                // if not trim text with three dots...
                g.DrawString(TrimTextEnabled ? this.trimText(g, this.Text, this.Font, rect_text) : this.Text, this.Font, brush_text, getTextRectangle(), format);
            }
        }

        /// <summary>
        /// Shortens text from the end until its measured width fits: step c keeps all but the last
        /// c characters, appends three dots and measures again. Because dots are added, the first
        /// shortened form can be wider than the original. Example: a too-wide "Settings" tries
        /// "Setting...", then "Settin...", and so on. The loop ends because once no characters
        /// would remain, it returns an empty string. Only width is compared, and the measurement
        /// does not use the drawing StringFormat.
        /// </summary>
        private string trimText(Graphics g, string text, Font font, Rectangle textRectangle)
        {
            string trimedText = text;
            int c = 0;
            while (g.MeasureString(trimedText, font).ToSize().Width > textRectangle.Width)
            {
                ++c;
                if ((text.Length - c) > 0)
                {
                    trimedText = text.Substring(0, (text.Length - c)) + "...";
                }
                else
                {
                    trimedText = String.Empty;
                    break;
                }
            }
            return trimedText;
        }

        /// <summary>
        /// The image keeps its natural size. ImageTopTextBottom centres it horizontally at the top;
        /// every other style, TextOnImage included, puts it at the left edge, centred vertically.
        /// Example: a 64x80 client with a 48x48 image and ImageTopTextBottom gives (8, 0, 48, 48).
        /// </summary>
        private Rectangle getImageRectangle()
        {
            switch (this.radioButtonStyle)
            {
                case BitmapRadioButtonStyle.ImageLeftTextRight:
                    int x_image = 0;
                    int y_image = (this.ClientRectangle.Height - Image.Height) / 2;
                    int image_width = Image.Width;
                    int image_height = Image.Height;
                    Rectangle rect_image = new Rectangle(x_image, y_image, image_width, image_height);
                    return rect_image;
                case BitmapRadioButtonStyle.ImageTopTextBottom:
                    x_image = (this.ClientRectangle.Width - Image.Width) / 2;
                    y_image = 0;
                    image_width = Image.Width;
                    image_height = Image.Height;
                    rect_image = new Rectangle(x_image, y_image, image_width, image_height);
                    return rect_image;
                default:
                    x_image = 0;
                    y_image = (this.ClientRectangle.Height - Image.Height) / 2;
                    image_width = Image.Width;
                    image_height = Image.Height;
                    rect_image = new Rectangle(x_image, y_image, image_width, image_height);
                    return rect_image;
            }
        }

        /// <summary>
        /// Returns the area the text is trimmed to, drawn in and hit-tested against for editing.
        /// ImageLeftTextRight, and any style not named here, starts at the image's width and runs
        /// full height; ImageTopTextBottom starts below the image at full width. TextOnImage
        /// returns TextRectangle unchanged, overlapping the image. Example: a 64x80 client with a
        /// 48x48 image and ImageTopTextBottom gives (0, 48, 64, 33).
        /// </summary>
        private Rectangle getTextRectangle()
        {
            switch (this.radioButtonStyle)
            {
                case BitmapRadioButtonStyle.ImageLeftTextRight:
                    int x = Image.Width;
                    int y = 0;
                    int width = this.ClientRectangle.Width - Image.Width + 1;
                    int height = this.ClientRectangle.Height;
                    return new Rectangle(x, y, width, height);
                case BitmapRadioButtonStyle.ImageTopTextBottom:
                    x = 0;
                    y = Image.Height;
                    width = this.ClientRectangle.Width;
                    height = this.ClientRectangle.Height - Image.Height + 1;
                    return new Rectangle(x, y, width, height);
                case BitmapRadioButtonStyle.TextOnImage:
                    return TextRectangle;
                default:
                    x = Image.Width;
                    y = 0;
                    width = this.ClientRectangle.Width - Image.Width + 1;
                    height = this.ClientRectangle.Height;
                    return new Rectangle(x, y, width, height);
            }
        }

        #endregion OnEvents

        /// <exclude/>
        protected override void OnEnabledChanged(EventArgs e)
        {
            // Clearing lets the getter pick the normal or disabled image for the new state, which
            // drops any hover image.
            Image = null;
            Invalidate();
            base.OnEnabledChanged(e);
        }

        /// <exclude/>
        protected override void OnCheckedChanged(EventArgs e)
        {
            // Checked already holds the new value here, so while hovering, the hover image for the
            // new state is shown.
            if (mouseEnter)
            {
                Image = Checked? ImageCheckedMouseEnter : ImageUncheckedMouseEnter ;
            }
            else
            {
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
            Image = Checked? ImageCheckedMouseEnter : ImageUncheckedMouseEnter ;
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

        /// <exclude/>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Editing starts only when Editable is on, no edit is open and the press lands inside
            // the style's text rectangle; presses elsewhere go straight to the base handling.
            if (editable && mode != BitmapRadioButton.Mode.Edit)
                if (getTextRectangle().Contains(e.X, e.Y))
                {
                    // Mode is switched before the box is shown, so another press while editing
                    // cannot start a second edit.
                    mode = BitmapRadioButton.Mode.Edit;
                    if (editTextBox == null)
                    {
                        // The box is built once, borderless and centred to blend with the drawn
                        // text. It is placed at TextRectangle rather than at the style-computed
                        // rectangle that was hit-tested, and its key and leave handlers end the
                        // edit.
                        editTextBox = new TextBox();
                        editTextBox.Location = TextRectangle.Location;
                        editTextBox.Width = TextRectangle.Width;
                        editTextBox.TextAlign = HorizontalAlignment.Center;
                        editTextBox.KeyDown += new KeyEventHandler(editTextBox_KeyDown);
                        editTextBox.Leave += new EventHandler(editTextBox_Leave);
                        editTextBox.BorderStyle = BorderStyle.None;
                        Controls.Add(editTextBox);
                    }
                    else
                    {
                        // switchToNormalMode left the reused box hidden and disabled, so both must
                        // be restored before it can take focus.
                        editTextBox.Visible = true;
                        editTextBox.Enabled = true;
                    }
                    // Loads the current text and selects all of it, so typing replaces it
                    // outright.
                    editTextBox.Text = this.Text;
                    editTextBox.SelectAll();
                    editTextBox.Focus();
                }
            // Base handling runs in every case, including the press that opened the editor.
            base.OnMouseDown(e);
        }

        private void editTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Return commits the typed text and Escape discards it; other keys reach the box
            // normally.
            if (e.KeyCode == Keys.Return)
                switchToNormalMode(true);
            else if (e.KeyCode == Keys.Escape)
                switchToNormalMode(false);
        }

        private void editTextBox_Leave(object sender, EventArgs e)
        {
            // Losing focus commits, just like Return.
            switchToNormalMode(true);
        }

        private void switchToNormalMode(bool applyChanges)
        {
            // Returns at once when no edit is open. If hiding the focused box after Return raises
            // Leave, this check stops a second commit and a second event.
            if (mode == BitmapRadioButton.Mode.Normal)
                return;
            mode = BitmapRadioButton.Mode.Normal;
            if (applyChanges)
            {
                // The event fires on every commit, even when the typed text equals the old text;
                // Escape never fires it.
                this.Text = editTextBox.Text;
                if (TextChangedByUserInput != null)
                    TextChangedByUserInput(this, new EventArgs());
            }
            // The box is hidden and disabled rather than removed, so OnMouseDown can reuse it for
            // the next edit.
            editTextBox.Enabled = false;
            editTextBox.Visible = false;
        }
	}
}
