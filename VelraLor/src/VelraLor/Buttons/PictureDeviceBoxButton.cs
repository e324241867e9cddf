/*
 * Turns a PictureBox into a selectable button whose image is picked from five images by two flags,
 * active and selected, and by whether the pointer is over it. SetState sets both flags from
 * outside and shows the matching resting image, and a click marks the button active and selected.
 * MouseEnter and MouseLeave swap between the Over and Up variants. OnPaint draws an optional
 * caption over the image inside TextRectangle, trimmed with an ellipsis when TrimTextEnabled is
 * set. Data and Data2 hold any objects a caller wants to attach; the control itself never reads
 * them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace VelraLor.Buttons
{
	public class PictureDeviceBoxButton : System.Windows.Forms.PictureBox
	{
		private Image imageButtonActiveSelected;
		private Image imageButtonActiveUnselectedUp;
		private Image imageButtonActiveUnselectedOver;
		private Image imageButtonInactiveUp;
		private Image imageButtonInactiveOver;
		private Rectangle textRectangle;
		private Font textFont;
		private Color textColor;
		private StringAlignment lineAlignment;
		private StringAlignment alignment;
		private bool trimTextEnabled = false;
		private string caption = string.Empty;
		private ToolTip toolTip;
		private System.ComponentModel.Container components;
		
		private object data, data2;
		/// <summary>
		/// Only SetState and OnClick change these flags, and the mouse handlers read them to choose
		/// an image.
		/// </summary>
		private bool active, selected;

		[
		DefaultValue(null),
		RefreshProperties(RefreshProperties.All),
		Browsable(true)
		]
		public Image ImageButtonInactiveUp
		{
			get
			{
				return this.imageButtonInactiveUp;
			}
			set
			{
				this.imageButtonInactiveUp = value;
				this.Image = value;
				// Setting the inactive up image also shows it and sizes the control to it. The
				// value must not be null, because its Size is read.
				this.Size = value.Size;				
			}
		}

		[
		DefaultValue(null),
		RefreshProperties(RefreshProperties.All),
		Browsable(true)
		]
		public Image ImageButtonInactiveOver
		{
			get
			{
				return this.imageButtonInactiveOver;
			}
			set
			{
				this.imageButtonInactiveOver = value;
			}
		}

		[
		DefaultValue(null),
		RefreshProperties(RefreshProperties.All),
		Browsable(true)
		]
		public Image ImageButtonActiveUnselectedUp
		{
			get
			{
				return this.imageButtonActiveUnselectedUp;
			}
			set
			{
				this.imageButtonActiveUnselectedUp = value;
			}
		}

		[
		DefaultValue(null),
		RefreshProperties(RefreshProperties.All),
		Browsable(true)
		]
		public Image ImageButtonActiveUnselectedOver
		{
			get
			{
				return this.imageButtonActiveUnselectedOver;
			}
			set
			{
				this.imageButtonActiveUnselectedOver = value;
			}
		}

		[
		DefaultValue(null),
		RefreshProperties(RefreshProperties.All),
		Browsable(true)
		]
		public Image ImageButtonActiveSelected
		{
			get
			{
				return this.imageButtonActiveSelected;
			}
			set
			{
				this.imageButtonActiveSelected = value;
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
				// Invalidate queues a repaint so a new caption appears; the other text properties
				// take effect on the next paint.
				Invalidate();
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
				return this.toolTip.GetToolTip(this);
			}
			set
			{
				this.toolTip.SetToolTip(this, value);
			}
		}

		public object Data
		{
			get
			{
				return data;
			}
			set
			{
				data = value;
			}
		}

		public object Data2
		{
			get
			{
				return data2;
			}
			set
			{
				data2 = value;
			}
		}

		/// <summary>
		/// IsActive and IsSelected are read-only from outside; SetState and a click are the only
		/// ways to change them.
		/// </summary>
		public bool IsActive
		{
			get
			{
				return active;
			}
		}
		public bool IsSelected
		{
			get
			{
				return selected;
			}
		}

		public void SetState(bool selected, bool active)
		{
			// On a disabled button the call is ignored, leaving both flags and the image as they
			// were.
			if(!this.Enabled)
				return;
			
			this.selected = selected;
			this.active = active;
			
			// Selected counts only when active. SetState(true, true) shows ActiveSelected,
			// SetState(false, true) shows ActiveUnselectedUp, and any call with active false shows
			// InactiveUp.
			if(this.active)
			{
				this.Image = this.selected ? this.ImageButtonActiveSelected : this.ImageButtonActiveUnselectedUp;
				return;
			}

			this.Image = this.ImageButtonInactiveUp;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
				components.Dispose();
			base.Dispose( disposing );
		}

		public PictureDeviceBoxButton(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			InitializeComponent();
		}

		public PictureDeviceBoxButton()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		protected override void OnClick(EventArgs e)
		{
			// The flags and image are set before base.OnClick raises Click, so Click handlers
			// already see IsActive and IsSelected as true.
			active = true;
			selected = true;
			this.Image = this.ImageButtonActiveSelected;
			base.OnClick (e);
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			if(this.Enabled)
			{
				// Selected is checked before active. After SetState(true, false) the button shows
				// InactiveUp, but it switches to ActiveSelected once the pointer enters.
				if(selected)
					this.Image = this.ImageButtonActiveSelected;
				else
					this.Image = this.active ? this.ImageButtonActiveUnselectedOver : this.ImageButtonInactiveOver;
			}

			base.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			if(this.Enabled)
			{
				// Leaving mirrors entering with the Up images, so a selected button keeps the
				// selected image either way.
				if(selected)
					this.Image = this.ImageButtonActiveSelected;
				else
					this.Image = this.active ? this.ImageButtonActiveUnselectedUp : this.ImageButtonInactiveUp;
			}

			base.OnMouseLeave(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);

			// An empty caption skips drawing, so TextFont may stay unset. A non-empty caption
			// needs TextFont set before painting.
			if(this.Caption.Length > 0)
			{
				string caption = TrimTextEnabled ? this.trimText(e.Graphics, this.Caption, this.TextFont, this.TextRectangle) : this.Caption;

				Graphics g = e.Graphics;
				StringFormat strFormat = new StringFormat();
				strFormat.LineAlignment = this.LineAlignment;
				strFormat.Alignment = this.Alignment;
				SolidBrush sb = new SolidBrush(this.TextColor);
				g.DrawString(caption, this.TextFont, sb, this.TextRectangle, strFormat);
			}
		}

		/// <summary>
		/// Shortens the text from the end, one character per pass plus "...", until its measured
		/// width fits TextRectangle's width. For a too-wide "Disk", the passes try "Dis...",
		/// "Di...", "D...", then stop with an empty string. A text that already fits comes back
		/// with no ellipsis.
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
