using System;
using System.Collections;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using CheckedTreeView;
using TalleMex.Util.Localization;
using TalleMex.Engine;
using TalleMex.Media;
using TalleMex.Media.MediaDBs;
using SlingShotGUI.SlingShotGUIWizardPages;
using SlingShotGUI.Tools.MediaGroupsCheckedListBox;
using TalleMex.Util;

namespace SlingShotGUI
{
	#region ComputerProfileWizard


    
    public class ComputerProfileWizard : System.Windows.Forms.Form
	{        
		#region winforms variables
        private Gui.Wizard.Wizard wizard1;
        private System.ComponentModel.IContainer components;
		#endregion

		#region members
		private PageStart pageStart = new PageStart();
        private PagePhoto pagePhoto = new PagePhoto();
        private PageMusic pageMusic = new PageMusic();
        private PageVideo pageVideo = new PageVideo();
        private PageContacts pageContact = new PageContacts();
        private PageSummary pageSummary = new PageSummary();
        private bool isFirstActivation = true;
        private ArrayList wizardPages = new ArrayList();
        private int pageToShow = 0;
        private System.Threading.Thread calculateSizes = null;
        private TalleMex.Media.MediaDBs.MediaDBCollection computerMediaDBs;

        #region delegates

        private delegate void ChangeButtonsStateDelegate(bool enabled, bool finishEnabled);
        private delegate void LoadDelegate(MediaPage.MediaCollectionTreeNode node, CheckedTreeViewEx treeView, MediaTypeFlags mediaType);
        private delegate void UpdateSummaryDelegate(int count, double size, MediaTypeFlags mediaType);
        #endregion

        private static string SummaryPhotosText { get { return Localizer.GetString("SummaryPhotosText"); } }

        private static string SummaryMusicText { get { return Localizer.GetString("SummaryMusicText"); } }

        private static string SummaryVideoText { get { return Localizer.GetString("SummaryVideoText"); } }

        private static string SummaryContactsText { get { return Localizer.GetString("SummaryContactsText"); } }

        private static string ProfileNameFormat { get { return Localizer.GetString("ProfileNameFormat"); } }

        private static string WarningText { get { return Localizer.GetString("WarningText"); } }

        private static string ProfileNameIsEmpty { get { return Localizer.GetString("ProfileNameIsEmpty"); } }

        private static string ProfileNameIsNotUnique { get { return Localizer.GetString("ProfileNameIsNotUnique"); } }

		public PageStart PageStart
		{
			get{ return pageStart; }
		}
        public MediaPage PagePhoto
        {
            get { return pagePhoto; }
        }
        public MediaPage PageMusic
        {
            get { return pageMusic; }
        }
        public MediaPage PageVideo
        {
            get { return pageVideo; }
        }
        public MediaPage PageContacts
        {
            get { return pageContact; }
        }
		#endregion


        #region error handlers
        private void ShowErrorMessage(String message, Exception error)
        {
            MessageBox.Show(this, message + "\r\n" + error.ToString(), "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        #endregion
        #region events

       
        #region AppEngine events

        private void appEngine_onRequestMediaDBMediaCollectionsComplete(Exception error, ArrayList items)
        {
            if (error != null)
            {
                ShowErrorMessage("Error occurred appEngine_onRequestMediaDBMediaCollectionsComplete!", error);
            }
        }
        #endregion

        private void SetEventHandlersForAppEngine()
        {
            AppEngine.instance.onRequestMediaDBMediaCollectionsComplete += new TalleMex.Engine.EngineParts.EventsAndDelegates.onRequestMediaDBMediaCollectionsCompleteDelegate(appEngine_onRequestMediaDBMediaCollectionsComplete);
        }
        
        private void UnsetEventHandlersForAppEngine()
        {
            AppEngine.instance.onRequestMediaDBMediaCollectionsComplete -= new TalleMex.Engine.EngineParts.EventsAndDelegates.onRequestMediaDBMediaCollectionsCompleteDelegate(appEngine_onRequestMediaDBMediaCollectionsComplete);
        }
        #endregion

		#region ctor
        /// <summary>
        /// metod constructor... 
        /// </summary>
		public ComputerProfileWizard()
		{
            FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
			InitializeComponent(); 

            SetEventHandlersForAppEngine();

            pageStart.Initialize();

			this.StartPosition = FormStartPosition.CenterScreen;
            initPages();
            AutoScale = false;
            Scale();
		}

        private void Scale()
        {
            float rate = SlingShot.Program.GetScale(this);
            
            SlingShot.Program.ScaleChildControls(pageStart, rate);
            SlingShot.Program.ScaleChildControls(pageMusic, rate);
            SlingShot.Program.ScaleChildControls(pagePhoto, rate);
            SlingShot.Program.ScaleChildControls(pageVideo, rate);
            SlingShot.Program.ScaleChildControls(pageContact, rate);
            SlingShot.Program.ScaleChildControls(pageSummary, rate);
        }

        private void initPages()
		{
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.UserPaint | ControlStyles.Opaque, true);
            BackColor = Color.Black;
			wizard1.Pages.AddRange(new Gui.Wizard.WizardPage[] {pageStart, pagePhoto, pageMusic, pageVideo, pageContact, pageSummary});

            pageStart.ShowFromBack += new System.EventHandler(pageStart_ShowFromBack);
            pageStart.CloseFromNext += new Gui.Wizard.PageEventHandler(wizardPageStart_CloseFromNext);
            pageStart.onMediaTypeCheckedChanged += new PageStart.onMediaTypeCheckedChangedDelegate(pageStart_onMediaTypeCheckedChanged);

            pagePhoto.CloseFromNext += new Gui.Wizard.PageEventHandler(wizardPagePhoto_CloseFromNext);
            pagePhoto.CloseFromBack += new Gui.Wizard.PageEventHandler(wizardPagePhoto_CloseFromBack);
            pagePhoto.OnIsContinueEnabled += new MediaPage.OnIsContinueEnableDelegate(enableContinue_Button);

            pageMusic.CloseFromNext += new Gui.Wizard.PageEventHandler(wizardPageMusic_CloseFromNext);
            pageMusic.CloseFromBack += new Gui.Wizard.PageEventHandler(wizardPageMusic_CloseFromBack);
            pageMusic.OnIsContinueEnabled += new MediaPage.OnIsContinueEnableDelegate(enableContinue_Button);

            pageVideo.CloseFromNext += new Gui.Wizard.PageEventHandler(wizardPageVideo_CloseFromNext);
            pageVideo.CloseFromBack += new Gui.Wizard.PageEventHandler(wizardPageVideo_CloseFromBack);
            pageVideo.OnIsContinueEnabled += new MediaPage.OnIsContinueEnableDelegate(enableContinue_Button);

            pageContact.CloseFromNext += new Gui.Wizard.PageEventHandler(wizardPageContacts_CloseFromNext);
            pageContact.CloseFromBack += new Gui.Wizard.PageEventHandler(wizardPageContacts_CloseFromBack);
            pageContact.OnIsContinueEnabled += new MediaPage.OnIsContinueEnableDelegate(enableContinue_Button);

            pageSummary.ShowFromNext += new System.EventHandler(wizardPageSummary_ShowFromNext);
            pageSummary.CloseFromBack += new Gui.Wizard.PageEventHandler(wizardPageSummary_CloseFromBack);

            wizard1.OnIsValidContinue += new Gui.Wizard.Wizard.OnIsValidContinueDelegate(wizardIsValidContinue_button);

            
		}
		 
		#endregion
		
		#region windows forms generated code 
        /// <summary>
        /// private mehod
        /// </summary>
		private void ComputerProfileWizard_Load(object sender, System.EventArgs e)
		{
			PostInitializeComponent();
		}

        private void PostInitializeComponent()
		{
			wizard1.btnNext.Enabled = false;
            pageSummary.textBox1.Text = createUniqueProfileName();

            Exception error = null;
            computerMediaDBs = AppEngine.instance.listComputerMediaDBs(ref error, false);
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void enableContinue_Button()
        {
            wizard1.btnNext.Enabled = isSomethingSelectedToSync();
        }

        private void wizardIsValidContinue_button(ref bool isValid)
        {
            isValid = this.isSomethingSelectedToSync();
        }

        private bool isSomethingSelectedToSync()
        {
            if (pageToShow < wizardPages.Count - 1)
            {
                if (wizardPages[pageToShow + 1] is PageSummary)
                {
                    bool anyItemReadyToSync = false;
                    if (pageStart.mediaGroupsCheckedListBoxEx.PhotosChecked)
                        anyItemReadyToSync |= pagePhoto.SyncFromDevice || pagePhoto.IsThereSelectedItems();
                    if (pageStart.mediaGroupsCheckedListBoxEx.MusicChecked)
                        anyItemReadyToSync |= pageMusic.SyncFromDevice || pageMusic.IsThereSelectedItems();
                    if (pageStart.mediaGroupsCheckedListBoxEx.VideoChecked)
                        anyItemReadyToSync |= pageVideo.SyncFromDevice || pageVideo.IsThereSelectedItems();
                    if (pageStart.mediaGroupsCheckedListBoxEx.ContactsChecked) 
                        anyItemReadyToSync |= pageContact.SyncFromDevice || pageContact.IsThereSelectedItems();
                    return anyItemReadyToSync;
                }
            }
            return true;
        }
        public string GetProfileName()
        {
            return pageSummary.textBox1.Text;
        }

        private string createUniqueProfileName()
        {
            string newName = string.Empty;
            Exception exception = null;
            TalleMex.Engine.DeviceProfiles.DeviceProfileCollection profiles = AppEngine.instance.requestProfiles(ref exception, false);
            if (exception != null)
                throw exception;
            int i = 0;
            do {
                newName = string.Format(ProfileNameFormat, ++i);
            } while(!isProfileNameUnique(newName, profiles));
            return newName;
        }

		/// <summary>
		/// generated Method - Do not edit!
		/// </summary>
		private void InitializeComponent()
		{
			this.wizard1 = new Gui.Wizard.Wizard();
			this.SuspendLayout();
			// 
			// wizard1
			// 
			this.wizard1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wizard1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.wizard1.ForeColor = System.Drawing.Color.White;
			this.wizard1.Location = new System.Drawing.Point(0, 0);
			this.wizard1.Name = "wizard1";
			this.wizard1.Size = new System.Drawing.Size(550, 448);
			this.wizard1.TabIndex = 0;
			this.wizard1.CloseFromCancel += new System.ComponentModel.CancelEventHandler(this.wizard1_CloseFromCancel);
			// 
			// ComputerProfileWizard
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(550, 448);
			this.Controls.Add(this.wizard1);
			this.MaximizeBox = false;
			this.Name = "ComputerProfileWizard";
			this.Text = "Slingshot Profile Setup Assistant";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.ComputerProfileWizard_Closing);
			this.Load += new System.EventHandler(this.ComputerProfileWizard_Load);
			this.Closed += new System.EventHandler(this.ComputerProfileWizard_Closed);
			this.ResumeLayout(false);

		}
		#endregion

        protected override void OnActivated(EventArgs e)
        {
            if (isFirstActivation)
            {
                isFirstActivation = false;
                pageStart.mediaGroupsCheckedListBoxEx.Focus();
            }

            base.OnActivated(e);
        }

        private void initializePage(int index)
        {
            MediaPage page = wizardPages[index] as MediaPage;
            if (page != null)
            {
                page.Initialize(computerMediaDBs);
            }
        }

        #region wizard pages events
        private void wizardPageStart_CloseFromNext(object sender, Gui.Wizard.PageEventArgs e)
        {
            // make page list
            wizardPages.Clear();
            pageToShow = 0;
            wizardPages.Add(pageStart);
            if (pageStart.mediaGroupsCheckedListBoxEx.PhotosChecked)
                wizardPages.Add(pagePhoto);
            if (pageStart.mediaGroupsCheckedListBoxEx.MusicChecked)
                wizardPages.Add(pageMusic);
            if (pageStart.mediaGroupsCheckedListBoxEx.VideoChecked)
                wizardPages.Add(pageVideo);
            if (pageStart.mediaGroupsCheckedListBoxEx.ContactsChecked)
                wizardPages.Add(pageContact);
            wizardPages.Add(pageSummary);

            pagePhoto.IsShowed = pageStart.mediaGroupsCheckedListBoxEx.PhotosChecked;
            pageMusic.IsShowed = pageStart.mediaGroupsCheckedListBoxEx.MusicChecked;
            pageVideo.IsShowed = pageStart.mediaGroupsCheckedListBoxEx.VideoChecked;
            pageContact.IsShowed = pageStart.mediaGroupsCheckedListBoxEx.ContactsChecked;

            // go to next page
            initializePage(++pageToShow);
            e.Page = (Gui.Wizard.WizardPage)wizardPages[pageToShow];
        }

        private void wizardPagePhoto_CloseFromNext(object sender, Gui.Wizard.PageEventArgs e)
        {
            initializePage(++pageToShow);
            e.Page = (Gui.Wizard.WizardPage)wizardPages[pageToShow];
        }

        private void wizardPagePhoto_CloseFromBack(object sender, Gui.Wizard.PageEventArgs e)
        {
            e.Page = (Gui.Wizard.WizardPage)wizardPages[--pageToShow];
        }


        private void wizardPageMusic_CloseFromNext(object sender, Gui.Wizard.PageEventArgs e)
        {
            initializePage(++pageToShow);
            e.Page = (Gui.Wizard.WizardPage)wizardPages[pageToShow];
        }

        private void wizardPageMusic_CloseFromBack(object sender, Gui.Wizard.PageEventArgs e)
        {
            e.Page = (Gui.Wizard.WizardPage)wizardPages[--pageToShow];
        }

        private void wizardPageVideo_CloseFromNext(object sender, Gui.Wizard.PageEventArgs e)
        {
            initializePage(++pageToShow);
            e.Page = (Gui.Wizard.WizardPage)wizardPages[pageToShow];
        }

        private void wizardPageVideo_CloseFromBack(object sender, Gui.Wizard.PageEventArgs e)
        {
            e.Page = (Gui.Wizard.WizardPage)wizardPages[--pageToShow];
        }

        private void wizardPageContacts_CloseFromNext(object sender, Gui.Wizard.PageEventArgs e)
        {
            e.Page = (Gui.Wizard.WizardPage)wizardPages[++pageToShow];
        }

        private void wizardPageContacts_CloseFromBack(object sender, Gui.Wizard.PageEventArgs e)
        {
            e.Page = (Gui.Wizard.WizardPage)wizardPages[--pageToShow];
        }

        private void wizardPageSummary_CloseFromBack(object sender, Gui.Wizard.PageEventArgs e)
        {
            e.Page = (Gui.Wizard.WizardPage)wizardPages[--pageToShow];
        }

        private void calculateSizesFunc()
        {
            this.Invoke(new ChangeButtonsStateDelegate(changeButtonsState), new object[] { false, false });

            this.Invoke(new UpdateSummaryDelegate(updateSummary), new object[] { 0, 0.0, MediaTypeFlags.Pictures });
            this.Invoke(new UpdateSummaryDelegate(updateSummary), new object[] { 0, 0.0, MediaTypeFlags.Audio });
            this.Invoke(new UpdateSummaryDelegate(updateSummary), new object[] { 0, 0.0, MediaTypeFlags.Video });
            this.Invoke(new UpdateSummaryDelegate(updateSummary), new object[] { 0, 0.0, MediaTypeFlags.Contacts });

            int count = 0;
            double size = 0.0;
            bool isAnythingChecked = false;
            if (pageStart.mediaGroupsCheckedListBoxEx.PhotosChecked)
            {
                if (pagePhoto.checkBoxFrom.Checked)
                {
                    goThroughNodes(pagePhoto.treeView.Nodes, pagePhoto.treeView, pagePhoto.mediaType, ref count, ref size);
                    isAnythingChecked = count > 0;
                }
                isAnythingChecked = isAnythingChecked || pagePhoto.checkBoxTo.Checked;
            }
            if (pageStart.mediaGroupsCheckedListBoxEx.MusicChecked)
            {
                count = 0;
                size = 0.0;
                if (pageMusic.checkBoxFrom.Checked)
                {
                    goThroughNodes(pageMusic.treeView.Nodes, pageMusic.treeView, pageMusic.mediaType, ref count, ref size);
                    isAnythingChecked = isAnythingChecked || count > 0;
                }
                isAnythingChecked = isAnythingChecked || pageMusic.checkBoxTo.Checked;
            }
            if (pageStart.mediaGroupsCheckedListBoxEx.VideoChecked)
            {
                count = 0;
                size = 0.0;
                if (pageVideo.checkBoxFrom.Checked)
                {
                    goThroughNodes(pageVideo.treeView.Nodes, pageVideo.treeView, pageVideo.mediaType, ref count, ref size);
                    isAnythingChecked = isAnythingChecked || count > 0;
                }
                isAnythingChecked = isAnythingChecked || pageVideo.checkBoxTo.Checked;
            }
            if (pageStart.mediaGroupsCheckedListBoxEx.ContactsChecked)
            {
                count = 0;
                size = 0.0;
                if (pageContact.checkBoxFrom.Checked)
                {
                    goThroughNodes(pageContact.treeView.Nodes, pageContact.treeView, pageContact.mediaType, ref count, ref size);
                    isAnythingChecked = isAnythingChecked || count > 0;
                }
                isAnythingChecked = isAnythingChecked || pageContact.checkBoxTo.Checked;
            }
            this.Invoke(new ChangeButtonsStateDelegate(changeButtonsState), new object[] { true, isAnythingChecked });
            return;
        }

        private void goThroughNodes(TreeNodeCollection root, CheckedTreeViewEx treeView, MediaTypeFlags mediaType, ref int count, ref double size)
        {
            foreach (TalvetraTreeNode child in root)
            {
                if (child is MediaPage.MediaItemTreeNode && child.State == CheckState.Checked)
                {
                    count++;
                    size += ((MediaPage.MediaItemTreeNode)child).SizeMB;
                    this.Invoke(new UpdateSummaryDelegate(updateSummary), new object[] { count, size, mediaType });
                }
                MediaPage.MediaCollectionTreeNode node = child as MediaPage.MediaCollectionTreeNode;
                if (node != null && node.State != CheckState.Unchecked)
                {                    
                    this.Invoke(new LoadDelegate(load), new object[] { node, treeView, mediaType });
                    goThroughNodes(child.Nodes, treeView, mediaType, ref count, ref size);
                }
            }
        }

        private void load(MediaPage.MediaCollectionTreeNode collectionNode, CheckedTreeViewEx treeView, MediaTypeFlags mediaType)
        {
            if (collectionNode.Nodes.Count == 1 &&
                    collectionNode.Nodes[0].Text == TalvetraTreeNode.UniqueName)
            {
                collectionNode.Nodes.Clear();
                Exception exception = null;

                ArrayList collections = AppEngine.instance.listMediaCollections(ref exception, false, collectionNode.Collection);
                if (exception != null)
                    Logger.VerboseWrite(exception);
                exception = null;

                SortedList mediaItems = AppEngine.instance.listMediaItems(ref exception, false, collectionNode.Collection);
                if (exception != null)
                      Logger.VerboseWrite(exception);
                
                pagePhoto.updateTreeNode(treeView, collectionNode, collections, mediaItems, mediaType);
            }
        }

        private void changeButtonsState(bool enabled, bool finishEnabled)
        {
            this.wizard1.btnNext.Enabled = enabled;
            this.wizard1.btnBack.Enabled = enabled;
            this.wizard1.CancelEnabled = enabled;
            this.wizard1.btnFinish.Enabled = finishEnabled;
        }

        private void updateSummary(int count, double sizeMB, MediaTypeFlags mediaType)
        {
            if (mediaType == MediaTypeFlags.Pictures)
            {
                if (pageStart.mediaGroupsCheckedListBoxEx.PhotosChecked || (count == 0 && sizeMB == 0.0))
                {
                    this.pageSummary.labelSummaryPhotos.Text = string.Format(SummaryPhotosText,
                        count, Math.Ceiling(sizeMB * 10) / 10);
                    ProfileSizesInfo.PhotosCount = count;
                    ProfileSizesInfo.PhotosSizeMB = sizeMB;
                }
            }
            if (mediaType == MediaTypeFlags.Audio)
            {
                if (pageStart.mediaGroupsCheckedListBoxEx.MusicChecked || (count == 0 && sizeMB == 0.0))
                {
                    this.pageSummary.labelSummaryMusic.Text = string.Format(SummaryMusicText,
                        count, Math.Ceiling(sizeMB * 10) / 10);
                    ProfileSizesInfo.MusicCount = count;
                    ProfileSizesInfo.MusicSizeMB = sizeMB;
                }
            }
            if (mediaType == MediaTypeFlags.Video)
            {
                if (pageStart.mediaGroupsCheckedListBoxEx.VideoChecked || (count == 0 && sizeMB == 0.0))
                {
                    this.pageSummary.labelSummaryVideo.Text = string.Format(SummaryVideoText,
                        count, Math.Ceiling(sizeMB * 10) / 10);
                    ProfileSizesInfo.VideoCount = count;
                    ProfileSizesInfo.VideoSizeMB = sizeMB;
                }
            }
            if (mediaType == MediaTypeFlags.Contacts)
            {
                if (pageStart.mediaGroupsCheckedListBoxEx.ContactsChecked || (count == 0 && sizeMB == 0.0))
                {
                    this.pageSummary.labelSummaryContacts.Text = string.Format(SummaryContactsText, count);
                    ProfileSizesInfo.ContactsCount = count;
                }
            }
        }

        private void wizardPageSummary_ShowFromNext(object sender, System.EventArgs e)
        {
            if (calculateSizes != null)
            {
                calculateSizes.Abort();
            }
            calculateSizes = new Thread(calculateSizesFunc);
            calculateSizes.Start();
        }

        private void pageStart_ShowFromBack(object sender, System.EventArgs e)
        {
            pageStart.mediaGroupsCheckedListBoxEx.Focus();
        }

        public ProfileInfo ProfileSizesInfo = new ProfileInfo();

        private void ComputerProfileWizard_Closed(object sender, System.EventArgs e)
        {
            UnsetEventHandlersForAppEngine();

        }
        #endregion

        private bool isProfileNameUnique(string profileName)
        {
            Exception exception = null;
            TalleMex.Engine.DeviceProfiles.DeviceProfileCollection profiles = AppEngine.instance.requestProfiles(ref exception, false);
            if (exception != null)
                throw exception;
            return isProfileNameUnique(profileName, profiles);
        }

        private bool isProfileNameUnique(string profileName, TalleMex.Engine.DeviceProfiles.DeviceProfileCollection profiles)
        {
            bool result = true;
            foreach (TalleMex.Engine.DeviceProfiles.DeviceProfile profile in profiles.profiles)
                if (profile.displayName.CompareTo(profileName) == 0)
                {
                    result = false;
                    break;
                }
            return result;
        }

        private void ComputerProfileWizard_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (closeFromCancel)
            {
                closeFromCancel = false;
                DesktopWindowSkinned.Instance.ComputerProfileWizardClosed();
                return;
            }

            if (pageSummary.textBox1.Text.Length == 0)
            {
                MessageBox.Show(this, ProfileNameIsEmpty, WarningText, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
            }
            else if (!isProfileNameUnique(pageSummary.textBox1.Text))
            {
                MessageBox.Show(this, ProfileNameIsNotUnique, WarningText, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
            }
            if (!e.Cancel)
                DesktopWindowSkinned.Instance.ComputerProfileWizardClosed();
        }

        private void wizard1_CloseFromCancel(object sender, System.ComponentModel.CancelEventArgs e)
        {
            closeFromCancel = true;
        }

        private bool closeFromCancel = false;

        private bool IsThereSelectedTypesOnPageStart()
        {
            return (pageStart.mediaGroupsCheckedListBoxEx.MusicChecked ||
                   pageStart.mediaGroupsCheckedListBoxEx.VideoChecked ||
                   pageStart.mediaGroupsCheckedListBoxEx.PhotosChecked ||
                   pageStart.mediaGroupsCheckedListBoxEx.ContactsChecked);
        }

        private void pageStart_onMediaTypeCheckedChanged(MediaGroupsCheckedListBoxEx.ItemType itemType, bool check)
        {
            if (MediaGroupsCheckedListBoxEx.IsAltImage)
            {
                if (itemType == MediaGroupsCheckedListBoxEx.ItemType.Video ||
                    itemType == MediaGroupsCheckedListBoxEx.ItemType.Contacts)
                {
                    String talvetraComputer = Localizer.GetString("UpgradeUrl");
                    BrowserUtil.OpenUrl(talvetraComputer);
                    return;
                }
            }
            wizard1.btnNext.Enabled = IsThereSelectedTypesOnPageStart();
        }
    }
	#endregion
}
