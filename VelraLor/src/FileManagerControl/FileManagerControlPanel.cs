namespace FileManagerControl
{
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Summary description for FileManagerControlPanel.
	/// </summary>
	public class FileManagerControlPanel : System.Windows.Forms.Panel
	{
		#region Working with bitmaps
		
		// vars
		private int       SeparatorLeftPosition;
		private Image     LeftCornerImage;
		private Image     SeparatorBitmap;
		private Image	  RightCornerImage;

		/// <summary>
		/// X offset in pixels of the separator image; negative values move it left of the panel.
		/// Setting it does not repaint.
		/// </summary>
		public int SeparatorPosition{
			set{ 
				this.SeparatorLeftPosition = value;
			}
			get{
				return this.SeparatorLeftPosition;
			}
		}

		/// <summary>
		/// None of these image setters repaint; call Invalidate after changing them.
		/// </summary>
		public Image SeparatorImage{ 
			set{ 
				this.SeparatorBitmap = value;
			}
			get{
				return this.SeparatorBitmap;
			}
		} 

		public Image LeftCorner{ 
			set{ 
				this.LeftCornerImage = value;
			}
			get{
				return this.LeftCornerImage;
			}
		} 

		public Image RightCorner{ 
			set{ 
				this.RightCornerImage = value;
			}
			get{
				return this.RightCornerImage;
			}
		} 
		#endregion

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		
		#region C'tor and Init
		
		public FileManagerControlPanel(System.ComponentModel.IContainer container)
		{
			// Required for Windows.Forms Class Composition Designer support
			container.Add(this);
			InitializeComponent();
			this.initializeBitmapButton();
		}

		public FileManagerControlPanel()
		{
			// Required for designer support
			InitializeComponent();
			this.initializeBitmapButton();
		}

		/// <summary>
		/// SupportsTransparentBackColor must be set before BackColor becomes Transparent, since
		/// Windows Forms rejects a transparent back color otherwise.
		/// </summary>
		private void initializeBitmapButton(){

			// Set control onwer style
			SetStyle(	ControlStyles.DoubleBuffer | 
						ControlStyles.SupportsTransparentBackColor | 
						ControlStyles.UserPaint | 
						ControlStyles.AllPaintingInWmPaint, 
						true);
			
			// Set Delfaut values
			BackColor		= Color.Transparent;
		}
		#endregion
		
		#region Work With Components
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		/// <summary>
		/// LeftCornerImage and RightCornerImage must be non-null here; only the separator is
		/// optional. Example: width 420 with a 12 px right corner draws it at x 408.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{	
			// Draw left corner
			e.Graphics.DrawImage(this.LeftCornerImage, 0, 0);

			// Right corner
			e.Graphics.DrawImage(this.RightCornerImage, this.Width - this.RightCornerImage.Width, 0);

			// Draw separetor
			if(null != this.SeparatorImage)
				e.Graphics.DrawImage(this.SeparatorImage, this.SeparatorLeftPosition, 0);
			
		}

	}
}
