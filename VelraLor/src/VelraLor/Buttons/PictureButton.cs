/*
 * Turns a PictureBox into a button by swapping its Image among four images as the control is
 * enabled or disabled and as the mouse enters, presses, releases and leaves it. Every swap goes
 * through SetBackgroundImage, which does nothing when that image is already shown. OnPaint then
 * draws an optional caption over the image inside TextRectangle, shortening it with an ellipsis
 * when TrimTextEnabled is set. The tooltip text lives in a ToolTip that InitializeComponent
 * creates inside components, so Dispose releases it with the control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace VelraLor.Buttons
{

	public class PictureButton : System.Windows.Forms.PictureBox
	{
		private Image imageButtonNormal;
		private Image imageButtonMouseDown;
		private Image imageButtonMouseEnter;
		private Image imageButtonDisabled;
		private Rectangle textRectangle;
		private Font textFont;
		private Color textColor;
		private StringAlignment lineAlignment;
		private StringAlignment alignment;
		private bool trimTextEnabled = false;
		private string caption = string.Empty;
		private ToolTip toolTip;

		[
		DefaultValue(null),
		RefreshProperties(RefreshProperties.All),
		Browsable(true)
		]
		public Image ImageButtonNormal
		{
			get
			{
				return this.imageButtonNormal;
			}
			set
			{
				this.imageButtonNormal = value;
				this.Image = value;
				// Setting the normal image also shows it and resizes the control to fit. The value
				// must not be null, because its Size is read.
				this.Size = value.Size;				
			}
		}

		[
		DefaultValue(null),
		RefreshProperties(RefreshProperties.All),
		Browsable(true)
		]
		public Image ImageButtonMouseDown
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

		[
		DefaultValue(null),
		RefreshProperties(RefreshProperties.All),
		Browsable(true)
		]
		public Image ImageButtonMouseEnter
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

		[
		DefaultValue(null),
		RefreshProperties(RefreshProperties.All),
		Browsable(true)
		]
		public Image ImageButtonDisabled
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

		[
		RefreshProperties(RefreshProperties.All),
		Browsable(true)
		]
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

		[
		RefreshProperties(RefreshProperties.All),
		Browsable(true)
		]
		public Font TextFont
		{
			get
			{
				return this.textFont;
			}
			set
			{
				this.textFont = value;
			}
		}

		[
		RefreshProperties(RefreshProperties.All),
		Browsable(true)
		]
		public Color TextColor
		{
			get
			{
				return this.textColor;
			}
			set
			{
				this.textColor = value;
			}
		}

		[
		RefreshProperties(RefreshProperties.All),
		Browsable(true)
		]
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

		[
		RefreshProperties(RefreshProperties.All),
		Browsable(true)
		]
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

		[
		RefreshProperties(RefreshProperties.All),
		Browsable(true)
		]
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

		[
		RefreshProperties(RefreshProperties.All),
		Browsable(true)
		]
		public string Caption
		{
			get
			{
				return this.caption;
			}
			set
			{
				this.caption = value;
			}
		}

		[
		RefreshProperties(RefreshProperties.All),
		Browsable(true),
		DefaultValue("")
		]
		public string ToolTip
		{
			get
			{
				// Relies on toolTip, which exists only after InitializeComponent has run in a
				// constructor.
				return this.toolTip.GetToolTip(this);
			}
			set
			{
				this.toolTip.SetToolTip(this, value);
			}
		}
	
		/// <summary>
		/// If img is already the shown image, nothing changes; otherwise Image is cleared and then
		/// set to img. A null img leaves no image shown.
		/// </summary>
		private void SetBackgroundImage(Image img)
		{
			if(this.Image != null && this.Image == img)
				return;

			this.Image = null;
			this.Image = img;
		}
		private System.ComponentModel.IContainer components;

		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
				components.Dispose();
			base.Dispose( disposing );
		}
		public PictureButton(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			InitializeComponent();
		}

		public PictureButton()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.toolTip = new ToolTip(components);
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			// Re-enabling shows the normal image and disabling shows the disabled one, whatever
			// the mouse is doing.
			this.SetBackgroundImage(this.Enabled ? this.ImageButtonNormal : this.ImageButtonDisabled);

			base.OnEnabledChanged(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// While the control is disabled, mouse events leave the disabled image in place.
			if(this.Enabled)
				this.SetBackgroundImage(this.ImageButtonMouseDown);

			base.OnMouseDown(e);
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			if(this.Enabled)
				this.SetBackgroundImage(this.ImageButtonMouseEnter);

			base.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			if(this.Enabled)
				this.SetBackgroundImage(this.ImageButtonNormal);

			base.OnMouseLeave(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			// Releasing returns to the normal image even with the pointer still over the control;
			// the mouse-enter image comes back only on the next enter.
			if(this.Enabled)
				this.SetBackgroundImage(this.ImageButtonNormal);

			base.OnMouseUp(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);

			// With an empty caption nothing is drawn, so TextFont may stay unset. A non-empty
			// caption needs TextFont set before painting.
			if(this.Caption.Length > 0)
			{
				string caption = TrimTextEnabled ? this.trimText(e.Graphics, this.Caption, this.TextFont, this.TextRectangle) : this.Caption;

				Graphics g = e.Graphics;
				StringFormat strFormat = new StringFormat();
				strFormat.LineAlignment = this.LineAlignment;
				strFormat.Alignment = this.Alignment;
				SolidBrush sb = new SolidBrush(this.TextColor);
				// Drawing into TextRectangle with the chosen alignments lays the caption out
				// within that rectangle.
				g.DrawString(caption, this.TextFont, sb, this.TextRectangle, strFormat);
			}
		}

		/// <summary>
		/// Drops one character at a time from the end and adds "..." until the measured width fits
		/// TextRectangle's width; if no character is left, it returns an empty string. For "ABCD"
		/// that does not fit, the tries are "ABC...", "AB...", "A...", then the empty string. A
		/// text that fits at once comes back unchanged, without an ellipsis.
		/// </summary>
		private string trimText(Graphics g, string text, Font font, Rectangle textRectangle)
		{
			string trimedText = text;
			int i = 0;
			
			while(g.MeasureString(trimedText, font).ToSize().Width > textRectangle.Width)
			{
				i++;
				if(text.Length - i > 0)
				{
					trimedText = text.Substring(0, text.Length - i) + "...";
				}
				else
				{
					trimedText = string.Empty;
					break;
				}
			}
			return trimedText;
		}
	}
}
