/*
 * Draws a check box entirely from user-supplied images, with no text or standard glyph. setImage
 * copies one of the checked, unchecked or intermediate images into the base Image property, using
 * the hover variant for the first two while isOver is set. Check-state changes and mouse enter or
 * leave update that choice and invalidate the control. OnPaint then draws the chosen image at the
 * offset ImageRect computes from ImageAlign.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SlingShotMusicPlugIn.CheckBoxList
{
	/// <summary>
	/// Summary description for CheckBoxBlue.
	/// </summary>
	public class CheckBoxBlue : System.Windows.Forms.CheckBox
	{
		/// <summary>
		/// Per-state images; any may be null, and a null choice means nothing is drawn for that
		/// state.
		/// </summary>
		private Image imageChecked=null;
		private Image imageUnchecked=null;
		private Image imageIntermediate=null;
		private Image imageCheckedOver=null;
		private Image imageUncheckedOver=null;
		private Image imageIntermediateOver=null;

		[Browsable(true)]
		public Image ImageChecked
		{
			get{return imageChecked;}
			set{imageChecked=value;}
		}

		[Browsable(true)]
		public Image ImageUnchecked
		{
			get{return imageUnchecked;}
			set{imageUnchecked=value;}
		}

		[Browsable(true)]
		public Image ImageIntermediate
		{
			get{return imageIntermediate;}
			set{imageIntermediate=value;}
		}

		[Browsable(true)]
		public Image ImageCheckedOver
		{
			get{return imageCheckedOver;}
			set{imageCheckedOver=value;}
		}

		[Browsable(true)]
		public Image ImageIntermediateOver
		{
			get{return imageIntermediateOver;}
			set{imageIntermediateOver=value;}
		}
		[Browsable(true)]
		public Image ImageUncheckedOver
		{
			get{return imageUncheckedOver;}
			set{imageUncheckedOver=value;}
		}

		/// <summary>
		/// True between MouseEnter and MouseLeave; setImage reads it to pick the hover variants.
		/// </summary>
		bool isOver=false;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Adding the control to the container lets the container dispose it with its other
		/// components.
		/// </summary>
		public CheckBoxBlue(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			InitializeComponent();
			init();
		}

		public CheckBoxBlue()
		{
			InitializeComponent();
			init();
		}

		/// <summary>
		/// UserPaint hands all drawing to OnPaint below, and DoubleBuffer with AllPaintingInWmPaint
		/// paints off-screen to avoid flicker; the default size is 14 by 14 pixels.
		/// </summary>
		private void init()
		{
			base.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
			this.BackColor = System.Drawing.Color.Transparent;

			Size = new Size(14,14);

			this.MouseLeave += new EventHandler(CheckBoxBlue_MouseLeave);
			this.MouseEnter += new EventHandler(CheckBoxBlue_MouseEnter);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

		/// <summary>
		/// The base OnPaint is not called, so only the image is drawn. If Image is still null, such
		/// as before any state change, one is chosen here. ImageRect reads Image.Width, so it is
		/// only reached with a non-null image.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;

			if(Image==null) setImage();

			if(Image!=null)
				g.DrawImage(Image, ImageRect(this.ImageAlign));
		}

		/// <summary>
		/// Only the checked and unchecked states use hover images; the indeterminate state always
		/// shows imageIntermediate.
		/// </summary>
		private void setImage()
		{
			if(this.CheckState==CheckState.Checked)
			{
				if(this.isOver) Image=ImageCheckedOver;
				else Image=imageChecked;
			}
			else if(this.CheckState==CheckState.Unchecked)
			{
				if(this.isOver) Image=ImageUncheckedOver;
				else Image=imageUnchecked;
			}
			else Image=imageIntermediate;
		}

		/// <summary>
		/// The image is updated before the base call raises the event, so handlers already see the
		/// new image set.
		/// </summary>
		protected override void OnCheckedChanged(EventArgs e)
		{
			setImage();
			this.Invalidate();
			base.OnCheckedChanged (e);
		}
		
		protected override void OnCheckStateChanged(EventArgs e)
		{
			setImage();
			this.Invalidate();
			base.OnCheckStateChanged (e);
		}

		/// <summary>
		/// Computes a vertical offset from the row part of the alignment and a horizontal offset
		/// from the column part; integer division truncates. Example: a 14x14 client area with a
		/// 10x10 image and MiddleCenter gives h = (14-10)/2 = 2 and w = 2. An image larger than the
		/// client area gives negative offsets.
		/// </summary>
		private Rectangle ImageRect(ContentAlignment imagealign) 
		{
			int w = 0;
			int h = 0;
			switch (imagealign) 
			{
				case ContentAlignment.TopLeft:
				case ContentAlignment.TopCenter:
				case ContentAlignment.TopRight:
					h = (0);
					break;
				case ContentAlignment.MiddleLeft:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.MiddleRight:
					h = (ClientRectangle.Height - Image.Height)/2;
					break;
				case ContentAlignment.BottomLeft:
				case ContentAlignment.BottomCenter:
				case ContentAlignment.BottomRight:
					h =  ClientRectangle.Height - Image.Height;
					break;
			}
			switch (imagealign) 
			{
				case ContentAlignment.TopLeft:
				case ContentAlignment.MiddleLeft:
				case ContentAlignment.BottomLeft:
					w = (0);
					break;
				case ContentAlignment.TopCenter:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.BottomCenter:
					w = (ClientRectangle.Width - Image.Width)/2;
					break;
				case ContentAlignment.TopRight:
				case ContentAlignment.MiddleRight:
				case ContentAlignment.BottomRight:
					w =  ClientRectangle.Width - Image.Width;
					break;
			}
			Rectangle r = new Rectangle(w, h, Image.Width, Image.Height);
			return r;
		}

		/// <summary>
		/// Hover changes only the chosen image; they are redrawn on the next paint, which
		/// Invalidate requests.
		/// </summary>
		private void CheckBoxBlue_MouseLeave(object sender, EventArgs e)
		{
			isOver=false;
			setImage();
			this.Invalidate();
		}

		private void CheckBoxBlue_MouseEnter(object sender, EventArgs e)
		{
			isOver=true;
			setImage();
			this.Invalidate();
		}
	}
}
