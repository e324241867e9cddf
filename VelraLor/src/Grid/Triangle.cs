using System; 
using System.Drawing; 
using System.Windows.Forms; 
using System.ComponentModel;

namespace Grid
{ 
	/// <summary>
	/// Small picture box that shows the image for the current sort direction.
	/// </summary>
	public class Triangle : PictureBox 
	{
		public bool IsAsc 
		{
			// The getter returns the same flag that the field name _isDown suggests; IsAsc and
			// _isDown are one value.
			get {return this._isDown;}
			set 
			{
				this._isDown = value;
				base.Image = setuper.GetImage(this._isDown);
			}
		}

		private bool _isDown = true; 
		private ImageSetup setuper = new ImageSetup(); 

		//Components 
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Registers with the designer container so the container disposes this control along with
		/// the form.
		/// </summary>
		public Triangle(System.ComponentModel.IContainer container)
		{
			
			container.Add(this);
			//Initialize Controls 
			InitializeComponent();
			//Initialize Triangle 
			init();
		}
		public Triangle()
		{
			//Initialize Controls 
			InitializeComponent();
			//Initialize Triangle 
			init();
		}
		
		private void init() 
		{ 
			//Double Buffering 
			SetStyle(ControlStyles.SupportsTransparentBackColor, true); 
			// Double buffering with user paint avoids flicker when the image swaps on each click.
			SetStyle(ControlStyles.DoubleBuffer | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true); 
			UpdateStyles(); 

			//Set Image 
			base.Image = setuper.GetImage(this._isDown); 

			//Set Size 
			base.Size = base.Image.Size; 

			//Set Back Color transparent 
			this.BackColor = Color.Transparent; 
			
		} 

		protected override void Dispose( bool disposing ) 
		{ 
			//Release 
			if( disposing && components != null ) 
				components.Dispose(); 

			base.Dispose( disposing ); 

		} 
		/// <summary>
		/// Flips the direction and redraws by assigning the matching image.
		/// </summary>
		public void ChangeState()
		{
			this._isDown = !this._isDown;
			base.Image = setuper.GetImage(this._isDown);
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
 
	}
}
