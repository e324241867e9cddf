/*
 * An image button built on PictureBox that swaps its picture by state (normal, hover, pushed,
 * disabled, disabled-pushed) and draws a title and caption over it. Each image has a second
 * variant, and IsAltImage switches all getters to those variants. In that mode a click opens a
 * localized upgrade URL, and localized upgrade text is painted instead of the caption. Clicks
 * either toggle the pushed state or only set it, depending on IsCheckBoxBehaved. When Editable is
 * set, pressing on the caption of a pushed button opens an inline TextBox, and its text is written
 * back to Caption.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TalleMex.Util.Localization;
using TalleMex.Util;

namespace VelraLor.Buttons
{
	/// <summary>
	/// Summary description for PictureListBoxButton.
	/// </summary>
	public class PictureListBoxButton : PictureBox
	{
        /// <summary>
        /// Raised from OnClick only; Push, Pop and the Checked setter change the pushed state
        /// without raising it.
        /// </summary>
        public delegate void PushedChangedDelegate(object sender);
        public event PushedChangedDelegate PushedChanged;

        public enum Mode
        {
            Normal,
            Edit
        }

        /// <summary>
        /// Changing it only changes which images the getters return; the displayed Image stays
        /// until the next state change assigns one.
        /// </summary>
        private bool isAltImage = false;
        [Browsable(true)]
        [DefaultValue(false)]
        [RefreshProperties(RefreshProperties.Repaint)]
		public bool IsAltImage
		{
			get { return isAltImage; }
			set 
            { 
                isAltImage = value; 
            }
		}

        /// <summary>
        /// When true, each click toggles the pushed state; when false, a click can push the button
        /// but never releases it.
        /// </summary>
        private bool isCheckBoxBehaved = false;
        [DefaultValue(false)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Browsable(true)]
        public bool IsCheckBoxBehaved
        {
            get { return isCheckBoxBehaved; }
            set { isCheckBoxBehaved = value; }
        }
		
        /// <summary>
        /// Looked up through Localizer on every read, so the current language is used at click
        /// time.
        /// </summary>
        private static string UpgradeUrl
        {
            get { return Localizer.GetString("UpgradeUrl"); }
        }

		private static string UpgradeText
		{
			get { return Localizer.GetString("UpgradeText"); }
		}

		private Image imageButtonNormal = null;
		[Browsable(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(null)]
		public Image ImageButtonNormal
		{
			// The setter stores the primary image, shows it at once and resizes the control to it.
			// The value must not be null, since its Size is read.
			get { return IsAltImage ? imageButtonNormal2 : imageButtonNormal; }
			set 
            {
                imageButtonNormal = value;
                this.Image = value;
                this.Size = value.Size;
            }
		}

		private Image imageButtonNormal2 = null;
        [DefaultValue(null)]
        [RefreshProperties(RefreshProperties.Repaint)]
		[Browsable(true)]
		public Image ImageButtonNormal2
		{
			get { return imageButtonNormal2; }
			set 
            {
                // Like ImageButtonNormal, this shows the image and resizes at once, even when
                // IsAltImage is false.
                imageButtonNormal2 = value;
                this.Image = value;
                this.Size = value.Size;
            }
		}

		private Image imageButtonMouseDown = null;
        [DefaultValue(null)]
        [Browsable(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
		public Image ImageButtonMouseDown
		{
			// This setter and the remaining image setters only store the image; it appears when a
			// state change next selects it.
			get { return IsAltImage ? imageButtonMouseDown2 : imageButtonMouseDown; }
			set { imageButtonMouseDown = value; }
		}

		private Image imageButtonMouseDown2 = null;
		[Browsable(true)]
		[DefaultValue(null)]
        [RefreshProperties(RefreshProperties.Repaint)]
		public Image ImageButtonMouseDown2
		{
			get { return imageButtonMouseDown2; }
			set { imageButtonMouseDown2 = value; }
		}

		private Image imageButtonMouseEnter = null;
        [RefreshProperties(RefreshProperties.Repaint)]
		[Browsable(true)]
		[DefaultValue(null)]
		public Image ImageButtonMouseEnter
		{
			get { return IsAltImage ? imageButtonMouseEnter2 : imageButtonMouseEnter; }
			set { imageButtonMouseEnter = value; }
		}

		private Image imageButtonMouseEnter2 = null;
        [RefreshProperties(RefreshProperties.Repaint)]
		[Browsable(true)]
		[DefaultValue(null)]
		public Image ImageButtonMouseEnter2
		{
			get { return imageButtonMouseEnter2; }
			set { imageButtonMouseEnter2 = value; }
		}

		private Image imageButtonDisabled = null;
        [RefreshProperties(RefreshProperties.Repaint)]
		[Browsable(true)]
		[DefaultValue(null)]
		public Image ImageButtonDisabled
		{
			get { return IsAltImage ? imageButtonDisabled2 : imageButtonDisabled; }
			set { imageButtonDisabled = value; }
		}

		private Image imageButtonDisabled2 = null;
		[Browsable(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue(null)]
		public Image ImageButtonDisabled2
		{
			get { return imageButtonDisabled2; }
			set { imageButtonDisabled2 = value; }
		}

		private Image imageButtonDisabledPushed = null;
        [RefreshProperties(RefreshProperties.Repaint)]
		[Browsable(true)]
		[DefaultValue(null)]
		public Image ImageButtonDisabledPushed
		{
			get { return IsAltImage ? imageButtonDisabledPushed2 : imageButtonDisabledPushed; }
			set { imageButtonDisabledPushed = value; }
		}

		private Image imageButtonDisabledPushed2 = null;
		[Browsable(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue(null)]
		public Image ImageButtonDisabledPushed2
		{
			get { return imageButtonDisabledPushed2; }
			set { imageButtonDisabledPushed2 = value; }
		}

		/// <summary>
		/// Area for the caption or upgrade text. It is also the hit area that starts editing, and
		/// the inline TextBox is placed from it.
		/// </summary>
		private Rectangle textRectangle;
        [RefreshProperties(RefreshProperties.Repaint)]
		[Browsable(true)]
		public Rectangle TextRectangle
		{
			get { return textRectangle; }
			set { textRectangle = value; }
		}

		private Font textFont;
        [RefreshProperties(RefreshProperties.Repaint)]
		[Browsable(true)]
		public Font TextFont
		{
			get { return textFont; }
			set { textFont = value; }
		}

		private Color textColor;
        [RefreshProperties(RefreshProperties.Repaint)]
		[Browsable(true)]
		public Color TextColor
		{
			get { return textColor; }
			set { textColor = value; }
		}

		private Color textColorDisabled;
        [RefreshProperties(RefreshProperties.Repaint)]
		[Browsable(true)]
		public Color TextColorDisabled
		{
			get { return textColorDisabled; }
			set { textColorDisabled = value; }
		}

		private StringAlignment lineAlignment;
        [RefreshProperties(RefreshProperties.Repaint)]
		[Browsable(true)]
		public StringAlignment LineAlignment
		{
			get { return lineAlignment; }
			set { lineAlignment = value; }
		}

		private StringAlignment alignment;
        [RefreshProperties(RefreshProperties.Repaint)]
		[Browsable(true)]
		public StringAlignment Alignment
		{
			get { return alignment; }
			set { alignment = value; }
		}

		/// <summary>
		/// When true, the caption is shortened with "..." by trimText to fit TextRectangle's width.
		/// </summary>
		private bool trimTextEnabled = false;
        [RefreshProperties(RefreshProperties.Repaint)]
		[Browsable(true)]
		public bool TrimTextEnabled
		{
			get { return trimTextEnabled; }
			set { trimTextEnabled = value; }
		}

		private string caption = string.Empty;
		[Browsable(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
		public string Caption
		{
			get { return caption; }
			set 
            {
                // Caption and TitleText repaint on change; the other style properties do not
                // invalidate.
                caption = value;
                Invalidate();
            }
		}

		private Rectangle titleRectangle;
		[Browsable(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
		public Rectangle TitleRectangle
		{
			get { return titleRectangle; }
			set { titleRectangle = value; }
		}

		private Font titleFont;
        [RefreshProperties(RefreshProperties.Repaint)]
		[Browsable(true)]
		public Font TitleFont
		{
			get { return titleFont; }
			set { titleFont = value; }
		}

		private Color titleColor;
        [RefreshProperties(RefreshProperties.Repaint)]
		[Browsable(true)]
		public Color TitleColor
		{
			get { return titleColor; }
			set { titleColor = value; }
		}

		private Color titleColorDisabled;
		[Browsable(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
		public Color TitleColorDisabled
		{
			get { return titleColorDisabled; }
			set { titleColorDisabled = value; }
		}

		private StringAlignment titleLineAlignment;
		[Browsable(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
		public StringAlignment TitleLineAlignment
		{
			get { return titleLineAlignment; }
			set { titleLineAlignment = value; }
		}

		private StringAlignment titleAlignment;
        [RefreshProperties(RefreshProperties.Repaint)]
		[Browsable(true)]
		public StringAlignment TitleAlignment
		{
			get { return titleAlignment; }
			set { titleAlignment = value; }
		}

		private string titleText = string.Empty;
		[Browsable(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
		public string TitleText
		{
			get { return titleText; }
			set 
            {
                titleText = value;
                Invalidate();
            }
		}

        /// <summary>
        /// Chooses between the mouse-down and normal image families and blocks hover images while
        /// set.
        /// </summary>
        private bool isPushed = false;
		public bool IsPushed
		{
			get { return isPushed; }
		}
       
        private ToolTip toolTip;
		private System.ComponentModel.IContainer components;
		
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		public PictureListBoxButton(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			InitializeComponent();
		}

		public PictureListBoxButton()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
		}

        /// <summary>
        /// Does nothing while disabled. It does not raise PushedChanged.
        /// </summary>
        public void Push()
        {
            if (this.Enabled)
            {
                isPushed = true;
                Image = ImageButtonMouseDown;
            }
        }

        public void Pop()
        {
            if (this.Enabled)
            {
                isPushed = false;
                Image = ImageButtonNormal;
            }
        }

        /// <summary>
        /// Routed through Push and Pop, so a value set while the button is disabled is ignored.
        /// </summary>
        public bool Checked
        {
            get { return isPushed; }
            set
            {
                if (value) Push();
                else Pop();
            }
        }

        /// <summary>
        /// Runs the same logic as a real click. Click handlers receive null EventArgs.
        /// </summary>
        public void clickNotify() 
        {
            OnClick(null);
        }

        /// <summary>
        /// Created on the first edit and then reused, being hidden and shown rather than recreated.
        /// </summary>
        TextBox editTextBox;
        public Mode mode;
        bool editable = false;
        /// <summary>
        /// Active only when Editable is true. In Normal mode, a press inside TextRectangle on a
        /// pushed button starts editing. TextChangingByUserInput is raised before the box is shown,
        /// filled with Caption, selected and focused. In Edit mode, a press outside TextRectangle
        /// commits the edit. The base handler runs in every case.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (editable)
            {
                if (mode == Mode.Normal)
                {
                    if (TextRectangle.Contains(e.X, e.Y))
                        if (IsPushed)
                        {
                            mode = Mode.Edit;
                            if (TextChangingByUserInput != null)
                                TextChangingByUserInput(this, new EventArgs());
                            if (editTextBox == null)
                            {
                                editTextBox = new TextBox();
                                // The box is inset 3 pixels from each side of the text area.
                                // Example: a text area at X=10 with width 100 gives a box at X=13
                                // with width 94.
                                editTextBox.Location = new Point(textRectangle.Location.X + 3, textRectangle.Location.Y);
                                editTextBox.Width = textRectangle.Width - 6;
                                editTextBox.TextAlign = HorizontalAlignment.Center;
                                editTextBox.KeyDown += new KeyEventHandler(editTextBox_KeyDown);
                                editTextBox.Leave += new EventHandler(editTextBox_Leave);
                                editTextBox.BorderStyle = BorderStyle.None;
                                Controls.Add(editTextBox);
                            }
                            else
                            {
                                this.editTextBox.Visible = true;
                                this.editTextBox.Enabled = true;
                            }
                            editTextBox.Text = Caption;
                            editTextBox.SelectAll();
                            editTextBox.Focus();
                        }
                }
                else
                {
                    if (!TextRectangle.Contains(e.X, e.Y))
                        switchToNormalMode();
                }
            }
            base.OnMouseDown(e);
        }

        private void editTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                switchToNormalMode();
        }

        private void editTextBox_Leave(object sender, EventArgs e)
        {
            switchToNormalMode();
        }

        /// <summary>
        /// The guard means that if Enter, Leave and an outside click follow one another, the edit
        /// is committed only once. Caption is assigned, and repainted, before
        /// TextChangedByUserInput is raised, so handlers see the new text.
        /// </summary>
        private void switchToNormalMode()
        {
            if (mode == Mode.Normal) return;
            mode = Mode.Normal;
            this.Caption = editTextBox.Text;
            if (TextChangedByUserInput != null)
                TextChangedByUserInput(this, new EventArgs());
            editTextBox.Enabled = false;
            editTextBox.Visible = false;
        }

        [Description("If true, you can change text on control by clicking it")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Browsable(true)]
        [Category("Behavior")]
        [DefaultValue(false)]
        public bool Editable
        {
            get { return editable; }
            set { editable = value; }
        }

        public event EventHandler TextChangedByUserInput;
        public event EventHandler TextChangingByUserInput;

        private void _pushedChanged()
        {
            if (PushedChanged != null) PushedChanged(this);
        }

        /// <summary>
        /// In alternate-image mode a click only opens the upgrade URL and leaves the pushed state
        /// alone. In check-box mode the state toggles. Otherwise only an unpushed button is pushed,
        /// and a click on a pushed one changes nothing. Enabled is not checked here, so clickNotify
        /// also acts on a disabled button. The base call raises Click in every branch.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            if (this.IsAltImage == true)
            {
                BrowserUtil.OpenUrl(PictureListBoxButton.UpgradeUrl);
            }
            else if (IsCheckBoxBehaved)
            {
                isPushed = !isPushed;
                Image = isPushed ? ImageButtonMouseDown : ImageButtonNormal;
                _pushedChanged();
            }
            else if (!isPushed)
            {
                isPushed = true;
                Image = ImageButtonMouseDown;
                _pushedChanged();
            }
            

            base.OnClick(e);
        }

        /// <summary>
        /// Picks one of four images from the enabled and pushed flags, keeping the pushed look when
        /// the button is disabled.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            if (this.Enabled)
                Image = isPushed ? ImageButtonMouseDown : ImageButtonNormal;
            else
                Image = isPushed ? ImageButtonDisabledPushed : ImageButtonDisabled;

            base.OnEnabledChanged(e);
        }

        /// <summary>
        /// Hover images apply only to an enabled, unpushed button, so a pushed button keeps its
        /// mouse-down image.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            if (this.Enabled && !isPushed)
            {
                Image = ImageButtonMouseEnter;
            }

            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            if (this.Enabled && !isPushed)
            {
                Image = ImageButtonNormal;
            }

            base.OnMouseLeave(e);
        }

        /// <summary>
        /// The base paints the image first, so all text is drawn on top of it. The title is drawn
        /// whenever it is non-empty. The upgrade text uses the title's font and colors but the
        /// caption's rectangle and alignment.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (TitleText.Length > 0)
            {
                StringFormat f = new StringFormat();
                f.LineAlignment = this.TitleLineAlignment;
                f.Alignment = this.TitleAlignment;
                SolidBrush myBrush = null;

                if (this.Enabled) myBrush = new SolidBrush(this.TitleColor);
                else myBrush = new SolidBrush(this.TitleColorDisabled);

                e.Graphics.DrawString(TitleText, TitleFont, myBrush, TitleRectangle, f);
            }
			
			if(IsAltImage == true)
			{
				StringFormat f = new StringFormat();
				f.LineAlignment = this.LineAlignment;
				f.Alignment = this.Alignment;
				SolidBrush myBrush = null;

				if(this.Enabled) myBrush = new SolidBrush(this.TitleColor);
				else myBrush = new SolidBrush(this.TitleColorDisabled);

				e.Graphics.DrawString(UpgradeText, TitleFont, myBrush, TextRectangle, f);
			}
			else if (this.Caption.Length > 0)
            {
                StringFormat f = new StringFormat();
                f.LineAlignment = this.LineAlignment;
                f.Alignment = this.Alignment;
                SolidBrush myBrush = null;

                if (this.Enabled) myBrush = new SolidBrush(this.TextColor);
                else myBrush = new SolidBrush(this.TextColorDisabled);
                e.Graphics.DrawString(TrimTextEnabled ? trimText(e.Graphics, Caption, TextFont, TextRectangle) : Caption, TextFont, myBrush, TextRectangle, f);
            }
        }

        /// <summary>
        /// Removes one character at a time from the end and appends "..." until the measured width,
        /// truncated to whole pixels, fits. Example: "Playlist" becomes "Playlis...", then
        /// "Playli..." and so on. If no characters remain, the result is an empty string. Each step
        /// measures the string once.
        /// </summary>
        private string trimText(Graphics g, string text, Font font, Rectangle textRectangle)
        {
            string result = text;
            int i = 0;
            while (g.MeasureString(result, font).ToSize().Width > textRectangle.Width)
            {
                i++;
                if (text.Length - i > 0)
                    result = text.Substring(0, text.Length - i) + "...";
                else
                {
                    result = string.Empty;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Stored in the ToolTip component created in InitializeComponent rather than in a field.
        /// </summary>
        [DefaultValue("")] 
        [Browsable(true)] 
        [RefreshProperties(RefreshProperties.Repaint)]
        public string ToolTip
        {
            get
            {
                return toolTip.GetToolTip(this);
            }
            set
            {
                toolTip.SetToolTip(this, value);
            }
        }

        /// <summary>
        /// Caller-owned values that this class stores but never reads.
        /// </summary>
        private object data;
        private object data2;

        public object Data
        {
            get { return data; }
            set { data = value; }
        }

        public object Data2
        {
            get { return data2; }
            set { data2 = value; }
        }
    }
}
