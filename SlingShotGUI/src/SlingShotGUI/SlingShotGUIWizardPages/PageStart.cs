/*
 * Shows the first wizard page, where the user picks which media groups (photos, music, video,
 * contacts) to sync. InitializeComponent builds a custom checked list box, loads its per-state
 * images from this page's resources, and wires its change event to a private handler. That handler
 * passes each change to _onMediaTypeCheckedChanged, which raises the public
 * onMediaTypeCheckedChanged event for whoever listens. Neither constructor calls Initialize. The
 * owner must call it to apply the licence gating, clear the boxes and swap the English design-time
 * labels for localized text.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using Gui.Wizard;
using TalleMex.Util.Localization;
using TalleMex.Util.Licensing;
using SlingShotGUI.Tools.MediaGroupsCheckedListBox;

namespace SlingShotGUI.SlingShotGUIWizardPages {
	/// <summary>
	/// Summary description for PageStart.
	/// </summary>
	public class PageStart : WizardPage {
		/// <summary>
		/// Public so the owning wizard can read or set the selected media groups directly.
		/// </summary>
		public SlingShotGUI.Tools.MediaGroupsCheckedListBox.MediaGroupsCheckedListBoxEx mediaGroupsCheckedListBoxEx;
		private System.Windows.Forms.TextBox textBox4;
		private VelraLor.LabelsEx.LanguageLabel labelTitle;
		private VelraLor.LabelsEx.LanguageLabel labelSubTitle;
		private VelraLor.LabelsEx.LanguageLabel lbTypeContent;


		/// <summary>
		/// Raised whenever the user ticks or unticks a media group, passing the group and its new
		/// state.
		/// </summary>
		public delegate void onMediaTypeCheckedChangedDelegate(MediaGroupsCheckedListBoxEx.ItemType itemType, bool check);
		/// <summary>
		/// Stays null until someone subscribes. The page raises it only through
		/// _onMediaTypeCheckedChanged, which checks for null first.
		/// </summary>
		public event onMediaTypeCheckedChangedDelegate onMediaTypeCheckedChanged;
		/// <summary>
		/// Does nothing when no one has subscribed, so the page works without a listener.
		/// </summary>
		public void _onMediaTypeCheckedChanged(MediaGroupsCheckedListBoxEx.ItemType itemType, bool check) { if (onMediaTypeCheckedChanged != null) onMediaTypeCheckedChanged(itemType,check); }


		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The container takes ownership of this page, so disposing the container disposes it too.
		/// </summary>
		public PageStart(System.ComponentModel.IContainer container) {
			///
			/// Required for Windows.Forms Class Composition Designer support
			///

			container.Add(this);

			InitializeComponent();
		}

		/// <summary>
		/// Does the same setup as the container overload but registers the page with no container.
		/// Like that overload, it leaves the labels in English until Initialize runs.
		/// </summary>
		public PageStart() {
			//
			// Required for Windows Form Designer support
			//

			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// The components container is released only on explicit disposal (disposing true). On
			// the finalizer path only the base class cleans up.
			if( disposing )
				if( components != null)
					components.Dispose();
			base.Dispose( disposing );
		}

		/// <summary>
		/// The ResourceManager is keyed on the PageStart type, so every GetObject call reads this
		/// page's own resource file. GetObject returns null for a missing key, which leaves that
		/// image property null instead of failing. SuspendLayout and ResumeLayout(false) bracket
		/// the setup so the many property changes trigger no layout passes.
		/// </summary>
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PageStart));
			this.mediaGroupsCheckedListBoxEx = new SlingShotGUI.Tools.MediaGroupsCheckedListBox.MediaGroupsCheckedListBoxEx();
			this.textBox4 = new System.Windows.Forms.TextBox();
			this.labelTitle = new VelraLor.LabelsEx.LanguageLabel();
			this.labelSubTitle = new VelraLor.LabelsEx.LanguageLabel();
			this.lbTypeContent = new VelraLor.LabelsEx.LanguageLabel();
			this.SuspendLayout();
			// 
			// mediaGroupsCheckedListBoxEx
			// 
			this.mediaGroupsCheckedListBoxEx.ContactsImageChecked = ((System.Drawing.Image)(resources.GetObject("mediaGroupsCheckedListBoxEx.ContactsImageChecked")));
			this.mediaGroupsCheckedListBoxEx.ContactsImageChecked2 = ((System.Drawing.Image)(resources.GetObject("mediaGroupsCheckedListBoxEx.ContactsImageChecked2")));
			this.mediaGroupsCheckedListBoxEx.ContactsImageCheckedOver = ((System.Drawing.Image)(resources.GetObject("mediaGroupsCheckedListBoxEx.ContactsImageCheckedOver")));
			this.mediaGroupsCheckedListBoxEx.ContactsImageCheckedOver2 = ((System.Drawing.Image)(resources.GetObject("mediaGroupsCheckedListBoxEx.ContactsImageCheckedOver2")));
			this.mediaGroupsCheckedListBoxEx.ContactsImageUnchecked = ((System.Drawing.Image)(resources.GetObject("mediaGroupsCheckedListBoxEx.ContactsImageUnchecked")));
			this.mediaGroupsCheckedListBoxEx.ContactsImageUnchecked2 = ((System.Drawing.Image)(resources.GetObject("mediaGroupsCheckedListBoxEx.ContactsImageUnchecked2")));
			this.mediaGroupsCheckedListBoxEx.ContactsImageUncheckedOver = ((System.Drawing.Image)(resources.GetObject("mediaGroupsCheckedListBoxEx.ContactsImageUncheckedOver")));
			this.mediaGroupsCheckedListBoxEx.ContactsImageUncheckedOver2 = ((System.Drawing.Image)(resources.GetObject("mediaGroupsCheckedListBoxEx.ContactsImageUncheckedOver2")));
			this.mediaGroupsCheckedListBoxEx.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mediaGroupsCheckedListBoxEx.Location = new System.Drawing.Point(142, 72);
			this.mediaGroupsCheckedListBoxEx.MusicImageChecked = ((System.Drawing.Image)(resources.GetObject("mediaGroupsCheckedListBoxEx.MusicImageChecked")));
			this.mediaGroupsCheckedListBoxEx.MusicImageCheckedOver = ((System.Drawing.Image)(resources.GetObject("mediaGroupsCheckedListBoxEx.MusicImageCheckedOver")));
			this.mediaGroupsCheckedListBoxEx.MusicImageUnchecked = ((System.Drawing.Image)(resources.GetObject("mediaGroupsCheckedListBoxEx.MusicImageUnchecked")));
			this.mediaGroupsCheckedListBoxEx.MusicImageUncheckedOver = ((System.Drawing.Image)(resources.GetObject("mediaGroupsCheckedListBoxEx.MusicImageUncheckedOver")));
			this.mediaGroupsCheckedListBoxEx.Name = "mediaGroupsCheckedListBoxEx";
			this.mediaGroupsCheckedListBoxEx.PhotosImageChecked = ((System.Drawing.Image)(resources.GetObject("mediaGroupsCheckedListBoxEx.PhotosImageChecked")));
			this.mediaGroupsCheckedListBoxEx.PhotosImageCheckedOver = ((System.Drawing.Image)(resources.GetObject("mediaGroupsCheckedListBoxEx.PhotosImageCheckedOver")));
			this.mediaGroupsCheckedListBoxEx.PhotosImageUnchecked = ((System.Drawing.Image)(resources.GetObject("mediaGroupsCheckedListBoxEx.PhotosImageUnchecked")));
			this.mediaGroupsCheckedListBoxEx.PhotosImageUncheckedOver = ((System.Drawing.Image)(resources.GetObject("mediaGroupsCheckedListBoxEx.PhotosImageUncheckedOver")));
			this.mediaGroupsCheckedListBoxEx.Size = new System.Drawing.Size(400, 284);
			this.mediaGroupsCheckedListBoxEx.TabIndex = 1;
			this.mediaGroupsCheckedListBoxEx.Text = "mediaGroupsCheckedListBoxEx";
			this.mediaGroupsCheckedListBoxEx.VideoImageChecked = ((System.Drawing.Image)(resources.GetObject("mediaGroupsCheckedListBoxEx.VideoImageChecked")));
			this.mediaGroupsCheckedListBoxEx.VideoImageChecked2 = ((System.Drawing.Image)(resources.GetObject("mediaGroupsCheckedListBoxEx.VideoImageChecked2")));
			this.mediaGroupsCheckedListBoxEx.VideoImageCheckedOver = ((System.Drawing.Image)(resources.GetObject("mediaGroupsCheckedListBoxEx.VideoImageCheckedOver")));
			this.mediaGroupsCheckedListBoxEx.VideoImageCheckedOver2 = ((System.Drawing.Image)(resources.GetObject("mediaGroupsCheckedListBoxEx.VideoImageCheckedOver2")));
			this.mediaGroupsCheckedListBoxEx.VideoImageUnchecked = ((System.Drawing.Image)(resources.GetObject("mediaGroupsCheckedListBoxEx.VideoImageUnchecked")));
			this.mediaGroupsCheckedListBoxEx.VideoImageUnchecked2 = ((System.Drawing.Image)(resources.GetObject("mediaGroupsCheckedListBoxEx.VideoImageUnchecked2")));
			this.mediaGroupsCheckedListBoxEx.VideoImageUncheckedOver = ((System.Drawing.Image)(resources.GetObject("mediaGroupsCheckedListBoxEx.VideoImageUncheckedOver")));
			this.mediaGroupsCheckedListBoxEx.VideoImageUncheckedOver2 = ((System.Drawing.Image)(resources.GetObject("mediaGroupsCheckedListBoxEx.VideoImageUncheckedOver2")));
			this.mediaGroupsCheckedListBoxEx.onItemCheckedChanged += new SlingShotGUI.Tools.MediaGroupsCheckedListBox.MediaGroupsCheckedListBoxEx.onItemCheckedChangedDelegate(this.mediaGroupsCheckedListBoxEx_onItemCheckedChanged);
			// 
			// textBox4
			// 
			this.textBox4.ForeColor = System.Drawing.Color.White;
			this.textBox4.Location = new System.Drawing.Point(20, 120);
			this.textBox4.Name = "textBox4";
			this.textBox4.TabIndex = 14;
			this.textBox4.Text = "Profile";
			this.textBox4.Visible = false;
			// 
			// labelTitle
			// 
			this.labelTitle.BackColor = System.Drawing.Color.Transparent;
			this.labelTitle.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.labelTitle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(115)), ((System.Byte)(199)), ((System.Byte)(0)));
			this.labelTitle.Location = new System.Drawing.Point(16, 3);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(168, 23);
			this.labelTitle.TabIndex = 16;
			this.labelTitle.Text = "Choose Content Type";
			// 
			// labelSubTitle
			// 
			this.labelSubTitle.BackColor = System.Drawing.Color.Transparent;
			this.labelSubTitle.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.labelSubTitle.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.labelSubTitle.Location = new System.Drawing.Point(16, 19);
			this.labelSubTitle.Name = "labelSubTitle";
			this.labelSubTitle.Size = new System.Drawing.Size(456, 37);
			this.labelSubTitle.TabIndex = 17;
			this.labelSubTitle.Text = "Select the type of content you want to sync from the list and click \"Continue\".";
			// 
			// lbTypeContent
			// 
			this.lbTypeContent.BackColor = System.Drawing.Color.Transparent;
			this.lbTypeContent.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbTypeContent.ForeColor = System.Drawing.Color.DimGray;
			this.lbTypeContent.Location = new System.Drawing.Point(22, 260);
			this.lbTypeContent.Name = "lbTypeContent";
			this.lbTypeContent.Size = new System.Drawing.Size(102, 89);
			this.lbTypeContent.TabIndex = 18;
			this.lbTypeContent.Text = "Content Types";
			// 
			// PageStart
			// 
			this.BackColor = System.Drawing.Color.Black;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.lbTypeContent);
			this.Controls.Add(this.mediaGroupsCheckedListBoxEx);
			this.Controls.Add(this.labelSubTitle);
			this.Controls.Add(this.labelTitle);
			this.Controls.Add(this.textBox4);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "PageStart";
			this.Size = new System.Drawing.Size(550, 362);
			this.ResumeLayout(false);
		}

		

		#region methods
		/// <summary>
		/// Resets the page for a new profile: all four groups start unchecked, and photos and music
		/// are offered only when the licence allows them.
		/// </summary>
		public void Initialize() {
			// The licence is queried on every call, so calling Initialize again picks up a changed
			// licence for photos and music.
			mediaGroupsCheckedListBoxEx.PhotosEnabled = LicensingManager.isPicturesFeaturesEnabled();
			mediaGroupsCheckedListBoxEx.MusicEnabled =  LicensingManager.isAudioFeaturesEnabled();

			// Video and contacts are always offered, whatever the licence says.
			mediaGroupsCheckedListBoxEx.VideoEnabled = true;
			mediaGroupsCheckedListBoxEx.ContactsEnabled = true;


			// Clearing every box here means a repeated call does not keep the previous selection.
			mediaGroupsCheckedListBoxEx.PhotosChecked = false;
			mediaGroupsCheckedListBoxEx.MusicChecked = false;
			mediaGroupsCheckedListBoxEx.VideoChecked = false;
			mediaGroupsCheckedListBoxEx.ContactsChecked = false;

			// 
			// localize this.
			//

		
			labelSubTitle.Text = Localizer.GetString("StartPageSelectTypeContent");
			// Localized text replaces the English text set in InitializeComponent.
			labelTitle.Text = Localizer.GetString("StartPageChooseContentType");
			// These three lookups are the only place the page's visible text becomes localized.
			lbTypeContent.Text = Localizer.GetString("ContentTypes");
		}
		#endregion

		#region event handlers
		/// <summary>
		/// Forwards the list box's change to the page's own public event.
		/// </summary>
		private void mediaGroupsCheckedListBoxEx_onItemCheckedChanged(MediaGroupsCheckedListBoxEx.ItemType itemType, bool check) {
			_onMediaTypeCheckedChanged(itemType, check);
		}
		#endregion 
	}
}
