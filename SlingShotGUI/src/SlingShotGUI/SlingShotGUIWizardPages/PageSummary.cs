/*
 * Shows the wizard's summary page, where the user names the profile and sees per-group totals.
 * Each constructor builds the controls in InitializeComponent and then runs init. That method
 * localizes every caption and fills the four summary labels with zero values through localized
 * format strings. The page never recalculates these totals itself. The owner reads the typed name
 * from textBox1 and writes real figures into the public labelSummary labels. Because init runs
 * only at construction, later language changes are not reflected here.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Timers;
using TalleMex.Util.Localization;
using TalleMex.Util.Licensing;
using Gui.Wizard;	// WizardPage


namespace SlingShotGUI.SlingShotGUIWizardPages {
	/// <summary>
	/// Summary description for PageSummary.
	/// </summary>
	public class PageSummary : WizardPage {
		/// <summary>
		/// Public so the wizard can read the profile name the user typed.
		/// </summary>
		public System.Windows.Forms.TextBox textBox1;
		/// <summary>
		/// The designer gives this label no text, so it stays blank until init assigns the
		/// localized caption.
		/// </summary>
		private VelraLor.LabelsEx.LanguageLabel labelProfileName;
		private VelraLor.LabelsEx.LanguageLabel labelTitle;
		/// <summary>
		/// Public so the wizard can write real counts and sizes over the zero placeholders set in
		/// init.
		/// </summary>
		public VelraLor.LabelsEx.LanguageLabel labelSummaryPhotos;
		public VelraLor.LabelsEx.LanguageLabel labelSummaryMusic;
		public VelraLor.LabelsEx.LanguageLabel labelSummaryVideo;
		public VelraLor.LabelsEx.LanguageLabel labelSummaryContacts;
		private VelraLor.LabelsEx.LanguageLabel labelSubTitle;
		/// <summary>
		/// These four captions are plain WinForms Labels, not LanguageLabels. Their text comes only
		/// from init.
		/// </summary>
		private System.Windows.Forms.Label titleSummaryPhotos;
		private System.Windows.Forms.Label titleSummaryMusic;
		private System.Windows.Forms.Label titleSummaryVideo;
		private System.Windows.Forms.Label titleSummaryContacts;
		private VelraLor.LabelsEx.LanguageLabel lbProfile;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The container takes ownership of this page and disposes it with itself.
		/// </summary>
		public PageSummary(System.ComponentModel.IContainer container) {
			///
			/// Required for Windows.Forms Class Composition Designer support
			///

			container.Add(this);

			InitializeComponent();
			// Must follow InitializeComponent, because init writes to the controls created there.
			init();
		}

		/// <summary>
		/// Builds the page the same way as the container overload, without registering it anywhere.
		/// </summary>
		public PageSummary() {
			//
			// Required for Windows Form Designer support
			//

			InitializeComponent();
			init();
		}

		/// <summary>
		/// Both constructors call this, so text is localized once, when the page is built.
		/// </summary>
		private void init() {

labelProfileName.Text = Localizer.GetString("ProfileName");
			labelTitle.Text = Localizer.GetString("ProfileSummary");
			

			// The photos, music and video formats take two arguments and contacts only one, so the
			// resource strings need the same number of placeholders.
			labelSummaryPhotos.Text = string.Format(Localizer.GetString("SummaryPhotosText"), "0", "0") ;
			// Any {0} and {1} in the resource string both become "0". A {2} in the string would
			// make string.Format throw a FormatException, and the constructor would fail with it.
			labelSummaryMusic.Text = string.Format(Localizer.GetString("SummaryMusicText"), "0", "0") ;
			labelSummaryVideo.Text = string.Format(Localizer.GetString("SummaryVideoText"), "0", "0")  ;
			// Only one argument is passed here, so a {1} in the contacts string throws a
			// FormatException instead of printing.
			labelSummaryContacts.Text = string.Format(Localizer.GetString("SummaryContactsText"), "0") ;
labelSubTitle.Text = Localizer.GetString("PleaseEnterYourProfileName");

			// Each caption's key is spelled in upper case, unlike the mixed-case keys used above.
			titleSummaryPhotos.Text = Localizer.GetString("PHOTOS");
			titleSummaryMusic.Text = Localizer.GetString("MUSIC");
			titleSummaryVideo.Text = Localizer.GetString("VIDEOS");
			titleSummaryContacts.Text = Localizer.GetString("CONTACTS");
			// lbProfile shows the same localized text as the title.
			lbProfile.Text=Localizer.GetString("ProfileSummary");

		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// The components container is released only on explicit disposal. When the page is
			// finalized, only the base Dispose runs.
			if( disposing )
				if( components != null)
					components.Dispose();
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PageSummary));
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.labelProfileName = new VelraLor.LabelsEx.LanguageLabel();
			this.labelTitle = new VelraLor.LabelsEx.LanguageLabel();
			this.labelSummaryPhotos = new VelraLor.LabelsEx.LanguageLabel();
			this.labelSummaryMusic = new VelraLor.LabelsEx.LanguageLabel();
			this.labelSummaryVideo = new VelraLor.LabelsEx.LanguageLabel();
			this.labelSummaryContacts = new VelraLor.LabelsEx.LanguageLabel();
			this.labelSubTitle = new VelraLor.LabelsEx.LanguageLabel();
			this.titleSummaryPhotos = new System.Windows.Forms.Label();
			this.titleSummaryMusic = new System.Windows.Forms.Label();
			this.titleSummaryVideo = new System.Windows.Forms.Label();
			this.titleSummaryContacts = new System.Windows.Forms.Label();
			this.lbProfile = new VelraLor.LabelsEx.LanguageLabel();
			this.SuspendLayout();
			// 
			// textBox1
			// 
			this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.textBox1.ForeColor = System.Drawing.Color.Black;
			this.textBox1.Location = new System.Drawing.Point(33, 216);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(76, 21);
			this.textBox1.TabIndex = 0;
			this.textBox1.Text = "Profile01";
			// 
			// labelProfileName
			// 
			this.labelProfileName.BackColor = System.Drawing.Color.Transparent;
			this.labelProfileName.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.labelProfileName.ForeColor = System.Drawing.Color.Black;
			this.labelProfileName.Location = new System.Drawing.Point(24, 190);
			this.labelProfileName.Name = "labelProfileName";
			this.labelProfileName.Size = new System.Drawing.Size(96, 26);
			this.labelProfileName.TabIndex = 50;
			this.labelProfileName.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// labelTitle
			// 
			this.labelTitle.BackColor = System.Drawing.Color.Transparent;
			this.labelTitle.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.labelTitle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(115)), ((System.Byte)(199)), ((System.Byte)(0)));
			this.labelTitle.Location = new System.Drawing.Point(16, 0);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(168, 23);
			this.labelTitle.TabIndex = 51;

			// 
			// labelSummaryPhotos
			// 
			this.labelSummaryPhotos.BackColor = System.Drawing.Color.Transparent;
			this.labelSummaryPhotos.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.labelSummaryPhotos.ForeColor = System.Drawing.Color.Black;
			this.labelSummaryPhotos.Location = new System.Drawing.Point(327, 100);
			this.labelSummaryPhotos.Name = "labelSummaryPhotos";
			this.labelSummaryPhotos.Size = new System.Drawing.Size(168, 32);
			this.labelSummaryPhotos.TabIndex = 52;
			this.labelSummaryPhotos.Text = "0 Items / 0 MB";
			this.labelSummaryPhotos.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelSummaryMusic
			// 
			this.labelSummaryMusic.BackColor = System.Drawing.Color.Transparent;
			this.labelSummaryMusic.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.labelSummaryMusic.ForeColor = System.Drawing.Color.Black;
			this.labelSummaryMusic.Location = new System.Drawing.Point(327, 165);
			this.labelSummaryMusic.Name = "labelSummaryMusic";
			this.labelSummaryMusic.Size = new System.Drawing.Size(168, 32);
			this.labelSummaryMusic.TabIndex = 53;
			this.labelSummaryMusic.Text = "0 Items / 0 MB";
			this.labelSummaryMusic.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelSummaryVideo
			// 
			this.labelSummaryVideo.BackColor = System.Drawing.Color.Transparent;
			this.labelSummaryVideo.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.labelSummaryVideo.ForeColor = System.Drawing.Color.Black;
			this.labelSummaryVideo.Location = new System.Drawing.Point(327, 232);
			this.labelSummaryVideo.Name = "labelSummaryVideo";
			this.labelSummaryVideo.Size = new System.Drawing.Size(168, 32);
			this.labelSummaryVideo.TabIndex = 54;
			this.labelSummaryVideo.Text = "0 Items / 0 MB";
			this.labelSummaryVideo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelSummaryContacts
			// 
			this.labelSummaryContacts.BackColor = System.Drawing.Color.Transparent;
			this.labelSummaryContacts.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.labelSummaryContacts.ForeColor = System.Drawing.Color.Black;
			this.labelSummaryContacts.Location = new System.Drawing.Point(327, 296);
			this.labelSummaryContacts.Name = "labelSummaryContacts";
			this.labelSummaryContacts.Size = new System.Drawing.Size(168, 32);
			this.labelSummaryContacts.TabIndex = 55;
			this.labelSummaryContacts.Text = "0 Contacts";
			this.labelSummaryContacts.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelSubTitle
			// 
			this.labelSubTitle.BackColor = System.Drawing.Color.Transparent;
			this.labelSubTitle.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.labelSubTitle.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.labelSubTitle.Location = new System.Drawing.Point(16, 16);
			this.labelSubTitle.Name = "labelSubTitle";
			this.labelSubTitle.Size = new System.Drawing.Size(512, 40);
			this.labelSubTitle.TabIndex = 56;
			// 
			// titleSummaryPhotos
			// 
			this.titleSummaryPhotos.BackColor = System.Drawing.Color.Transparent;
			this.titleSummaryPhotos.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.titleSummaryPhotos.ForeColor = System.Drawing.Color.Black;
			this.titleSummaryPhotos.Location = new System.Drawing.Point(240, 104);
			this.titleSummaryPhotos.Name = "titleSummaryPhotos";
			this.titleSummaryPhotos.Size = new System.Drawing.Size(64, 23);
			this.titleSummaryPhotos.TabIndex = 57;
			this.titleSummaryPhotos.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// titleSummaryMusic
			// 
			this.titleSummaryMusic.BackColor = System.Drawing.Color.Transparent;
			this.titleSummaryMusic.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.titleSummaryMusic.Location = new System.Drawing.Point(240, 168);
			this.titleSummaryMusic.Name = "titleSummaryMusic";
			this.titleSummaryMusic.Size = new System.Drawing.Size(72, 23);
			this.titleSummaryMusic.TabIndex = 58;
			this.titleSummaryMusic.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// titleSummaryVideo
			// 
			this.titleSummaryVideo.BackColor = System.Drawing.Color.Transparent;
			this.titleSummaryVideo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.titleSummaryVideo.ForeColor = System.Drawing.Color.Black;
			this.titleSummaryVideo.Location = new System.Drawing.Point(240, 240);
			this.titleSummaryVideo.Name = "titleSummaryVideo";
			this.titleSummaryVideo.Size = new System.Drawing.Size(80, 23);
			this.titleSummaryVideo.TabIndex = 59;
			this.titleSummaryVideo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// titleSummaryContacts
			// 
			this.titleSummaryContacts.BackColor = System.Drawing.Color.Transparent;
			this.titleSummaryContacts.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.titleSummaryContacts.Location = new System.Drawing.Point(240, 304);
			this.titleSummaryContacts.Name = "titleSummaryContacts";
			this.titleSummaryContacts.Size = new System.Drawing.Size(72, 23);
			this.titleSummaryContacts.TabIndex = 60;
			this.titleSummaryContacts.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lbProfile
			// 
			this.lbProfile.BackColor = System.Drawing.Color.Transparent;
			this.lbProfile.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbProfile.ForeColor = System.Drawing.Color.DimGray;
			this.lbProfile.Location = new System.Drawing.Point(16, 264);
			this.lbProfile.Name = "lbProfile";
			this.lbProfile.Size = new System.Drawing.Size(112, 88);
			this.lbProfile.TabIndex = 61;
			// 
			// PageSummary
			// 
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.lbProfile);
			this.Controls.Add(this.titleSummaryContacts);
			this.Controls.Add(this.titleSummaryVideo);
			this.Controls.Add(this.titleSummaryMusic);
			this.Controls.Add(this.titleSummaryPhotos);
			this.Controls.Add(this.labelSubTitle);
			this.Controls.Add(this.labelSummaryContacts);
			this.Controls.Add(this.labelSummaryVideo);
			this.Controls.Add(this.labelSummaryMusic);
			this.Controls.Add(this.labelSummaryPhotos);
			this.Controls.Add(this.labelTitle);
			this.Controls.Add(this.labelProfileName);
			this.Controls.Add(this.textBox1);
			this.ForeColor = System.Drawing.Color.Black;
			this.Name = "PageSummary";
			this.Size = new System.Drawing.Size(550, 365);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
