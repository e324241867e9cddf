/*
 * Shows a fixed-size delete-profile confirmation with a question icon, a localized message and
 * Yes/No buttons, whose DialogResult values close the form and give the caller the answer.
 */
using System.Drawing;
using System.ComponentModel;
using TalleMex;
using System.Windows.Forms;
using System.Resources;
using TalleMex.Util.Localization;
using VelraLor.LabelsEx;




namespace SlingShotGUI
{
	/// <summary>
	/// Delete-profile confirmation; the Yes and No buttons close it with DialogResult.Yes or
	/// DialogResult.No.
	/// </summary>
	public class DeleteMessageBox : System.Windows.Forms.Form
	{
        private LanguageLabel label1;
        private System.Windows.Forms.Button _yes;
		private System.Windows.Forms.Button _no;
		private System.Windows.Forms.PictureBox _icon;

		/// <summary>
		/// Stays null, since InitializeComponent never assigns it; Dispose checks for that before
		/// disposing it.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public DeleteMessageBox()
		{

			InitializeComponent();
			// Must run after InitializeComponent, which creates the controls Init sets text on.
			Init();

		}

		/// <summary>
		/// Fills the title, buttons and message with localized strings.
		/// </summary>
		public void Init()
		{
			// Init is public, so callers can run it again later to reload these four strings.
			this.Text           = Localizer.GetString("DeleteProfileTitle");
			_yes.Text           = Localizer.GetString("YesText");
			_no.Text            = Localizer.GetString("NoText");
			label1.Text = Localizer.GetString("DeleteThisProfile");
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			// Base disposal runs whether or not disposing is true.
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new ResourceManager(typeof (DeleteMessageBox));
			this._yes = new System.Windows.Forms.Button();
			this._no = new System.Windows.Forms.Button();
			this._icon = new System.Windows.Forms.PictureBox();
			this.label1 = new LanguageLabel();
			this.SuspendLayout();
			// 
			// _yes
			// 
			this._yes.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this._yes.Location = new System.Drawing.Point(60,57);
			this._yes.Name = "_yes";
			this._yes.TabIndex = 0;
			// 
			// _no
			// 
			this._no.DialogResult = System.Windows.Forms.DialogResult.No;
			this._no.Location = new System.Drawing.Point(140,57);
			this._no.Name = "_no";
			this._no.TabIndex = 1;

			System.Drawing.Icon tmpIcon = new Icon(SystemIcons.Question, 40, 40);
			System.Drawing.Bitmap tmpBit = tmpIcon.ToBitmap();

			this._icon.Image = tmpBit;
			this._icon.Location = new System.Drawing.Point(3,6);
			this._icon.Name = "_icon";
			this._icon.TabIndex = 2;
			this._icon.TabStop = false;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(56, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(216, 32);
			this.label1.TabIndex = 3;
			// 
			// DeleteMessageBox
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(282, 87);
			this.Controls.Add(this.label1);
			this.Controls.Add(this._icon);
			this.Controls.Add(this._no);
			this.Controls.Add(this._yes);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DeleteMessageBox";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);

		}
	}
}
