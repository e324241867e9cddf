/*
 * Draws one of four images at the top-left corner according to a private state, then draws the
 * text of InfoStringSize over it. The mouse handlers hooked up in InitializeComponent move the
 * state between Default, MouseMove and Pressed. Every move goes through ChangeState, which stores
 * the value and repaints at once. While the state is Grayed, or once it is Pressed, the mouse
 * handlers leave it as it is, so only a ChangeState call made outside them moves it on.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ButtonsEx
{
	public class CompositeBitmapButton : System.Windows.Forms.Control
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Adding the control to the container lets the container dispose it along with its other
		/// components.
		/// </summary>
		public	CompositeBitmapButton(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
			init();
		}

		public CompositeBitmapButton()
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			InitializeComponent();
			init();
		}
		/// <summary>
		/// Runs in both constructors after InitializeComponent and sets the painting styles that
		/// OnPaint relies on.
		/// </summary>
		private void init()
		{
			SetStyle(ControlStyles.UserPaint|ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer
				|ControlStyles.ResizeRedraw|ControlStyles.SupportsTransparentBackColor,true);
			SetStyle(ControlStyles.Opaque,false);
			// SupportsTransparentBackColor must already be on before this line, because WinForms
			// refuses a transparent BackColor otherwise. With Opaque off, the parent's background
			// shows wherever no image is drawn.
			this.BackColor = Color.Transparent;

		}

		/// <summary>
		/// OnPaint reads this to pick the image, and only ChangeState writes it.
		/// </summary>
		private CompositeButtonStates State = CompositeButtonStates.Default; //here save current button state

		#region Images
		/// <summary>
		/// The Button* properties below read and write these fields. Setting either one does not
		/// repaint, so a new image shows on the next paint.
		/// </summary>
		public System.Drawing.Image ImageDefault;
		public System.Drawing.Image ImagePressed;
		public System.Drawing.Image ImageGrayed;
		public System.Drawing.Image ImageOnMouseMove;

		#endregion
		#region Properties

		public CompositeButtonStates GetState()
		{
			return this.State;
		}

		/// <summary>
		/// Refresh repaints synchronously, so the new state's image is on screen when this returns.
		/// </summary>
		public void ChangeState(CompositeButtonStates state)
		{
			this.State = state;
			this.Refresh();
		}

		[
			Category("Images"),
			Description("PressedImage"),
			DefaultValue(null),
			RefreshProperties(RefreshProperties.All),
			Browsable(true)
		]
		public System.Drawing.Image ButtonImagePressed
		{
			get	{ return ImagePressed;	}
			set	{ 
				ImagePressed = value;
			}
		}
		[
			Category("Images"),
			Description("ImageOnMouseMoveImage"),
			DefaultValue(null),
			RefreshProperties(RefreshProperties.All),
			Browsable(true)
		]
		public System.Drawing.Image ButtonImageOnMouseMove
		{
			get	{ return ImageOnMouseMove;	}
			set	{ 
				ImageOnMouseMove = value;
			}
		}

		[
			Category("Images"),
			Description("DefaultImage"),
			DefaultValue(null),
			RefreshProperties(RefreshProperties.All),
			Browsable(true)
		]
		public System.Drawing.Image ButtonImageDefault
		{
			get	{ return ImageDefault;	}
			set	{ 
				ImageDefault = value;
			}
		}
		[
			Category("Images"),
			Description("GrayedImage"),
			DefaultValue(null),
			RefreshProperties(RefreshProperties.All),
			Browsable(true)
		]
		public System.Drawing.Image ButtonImageGrayed
		{
			get	{ return ImageGrayed;	}
			set	{ 
				ImageGrayed = value;
			}
		}
		/// <summary>
		/// The text size is measured once here and again whenever the Text or TextFont setter runs.
		/// OnPaint uses that cached size to place the text.
		/// </summary>
		public InfoStringEx InfoStringSize = new InfoStringEx("",new Font("Times New Roman",8f),Color.Black);

		#endregion

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		protected override void OnPaint(PaintEventArgs e)
		{

			switch(this.State)
			{
				case CompositeButtonStates.Default:
					// Each state draws its image at the top-left corner at natural size; a state
					// whose image is not set draws no image.
					if(this.ImageDefault != null)
						e.Graphics.DrawImage(this.ImageDefault,0,0);
					break;
				case CompositeButtonStates.Pressed:
					if(this.ImagePressed != null)
						e.Graphics.DrawImage(this.ImagePressed,0,0);
					break;
				case CompositeButtonStates.MouseMove:
					if(this.ImageOnMouseMove != null)
						e.Graphics.DrawImage(this.ImageOnMouseMove,0,0);
					break;
				case CompositeButtonStates.Grayed:
					if(this.ImageGrayed != null)
						e.Graphics.DrawImage(this.ImageGrayed,0,0);
					break;
				default:
					if(this.ImageDefault != null)
						e.Graphics.DrawImage(this.ImageDefault,0,0);
					break;
			}
			// The text is centred in a band 70 pixels wide that starts at x 62, and centred
			// vertically. For a text 30 by 12 in a control 40 high, x is 62+(70-30)/2 = 82 and y
			// is 20-6 = 14.
			e.Graphics.DrawString(this.InfoStringSize.Text,this.InfoStringSize.TextFont,new System.Drawing.SolidBrush(this.InfoStringSize.TextColor),62+(70-this.InfoStringSize.TextSize.Width)/2,(this.Height/2)-this.InfoStringSize.TextSize.Height/2);

		}


		private void Button_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A grayed button ignores presses.
			if(this.State == CompositeButtonStates.Grayed)
				return;

			this.ChangeState(CompositeButtonStates.Pressed);
		}

		private void Button_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Hovering does not replace a pressed or grayed look.
			if(this.State == CompositeButtonStates.Pressed | this.State == CompositeButtonStates.Grayed)
				return;
			// This check keeps a stream of MouseMove events from repainting the control on every
			// move.
			if(this.State != CompositeButtonStates.MouseMove)
				this.ChangeState(CompositeButtonStates.MouseMove);			
		}

		private void Button_MouseLeave(object sender, System.EventArgs e)
		{			
			// Leaving restores Default only from the hover or default state; a pressed or grayed
			// button keeps its look.
			if(this.State == CompositeButtonStates.Pressed | this.State == CompositeButtonStates.Grayed)
				return;
			this.ChangeState(CompositeButtonStates.Default);
		}

		/// <summary>
		/// Runs before init in both constructors and hooks the mouse events to the handlers above.
		/// </summary>
		private void InitializeComponent()
		{
			this.MouseDown +=new MouseEventHandler(Button_MouseDown);
			this.MouseMove +=new MouseEventHandler(Button_MouseMove);
			this.MouseLeave += new EventHandler(Button_MouseLeave);
			// 
			// BitmapButton
			//
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
