using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace VelraLor.LabelsEx
{
	/// <summary>
	/// Summary description for LanguageLabel.
	/// </summary>
	public class LanguageLabel : System.Windows.Forms.Label
	{
		/// <summary>
		/// Chosen once in the constructor; every later font keeps this face.
		/// </summary>
		private string FontName;

		private System.ComponentModel.Container components = null;

		public LanguageLabel()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			// Only the exact culture name en-US gets Verdana; every other culture gets Arial.
			if (Application.CurrentCulture.ToString() == "en-US")
			{
				this.FontName = "Verdana";
			}
			else
			{
				this.FontName = "Arial";
			}

			// Goes through the overridden setter below, which applies FontName.
			this.Font = new Font(this.FontName, 8.25f);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		public override Font Font
		{
			get
			{
				return base.Font;
			}

			set
			{
				// Keeps the given size and style but always swaps in FontName, so a designer or
				// parent font cannot change the face.
				base.Font = new Font(this.FontName, value.Size, value.Style);
			}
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
