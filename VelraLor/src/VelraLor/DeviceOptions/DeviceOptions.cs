/*
 * Windows Forms panel where the user picks, for photos, videos, music and contacts, whether to
 * sync from a device and which media DB receives each type. Callers set mediaDBCollection and
 * profileCustomData, then call FillFields, which rebuilds each drop-down list and ticks boxes from
 * the profile's saved targets while the event handlers are detached. After that, ticking a box or
 * changing a list writes target items into profileCustomData.TargetData and saves the active
 * profile through AppEngine. The indexCombo table is shared between fillFields and the selection
 * handler, so a cancelled browse or a declined root folder can restore the list's previous index.
 * Callers read the outcome back through the Sync properties and the GetFolderSync methods.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using TalleMex.Media;
using TalleMex.Media.MediaDBs;
using TalleMex.Engine;
using TalleMex.Util.Licensing;
using TalleMex.Util.Localization;
using TalleMex.Util;
using TalleMex.Util.CustomData;

namespace VelraLor.DeviceOptions
{
    public class DeviceOptions : System.Windows.Forms.UserControl
    {
        #region Constant Definitions

        /// <summary>
        /// Each localized text property calls Localizer.GetString on every read rather than
        /// caching, so the text reflects whatever the localizer returns at that moment.
        /// </summary>
        private static string MyPhotosText
        {
            get
            {
                return Localizer.GetString("MyPhotosText");
            }
        }

        private static string MyVideosText
        {
            get
            {
                return Localizer.GetString("MyVideosText");
            }
        }

        private static string MyMusicText
        {
            get
            {
                return Localizer.GetString("MyMusicText");
            }
        }
        
        private static string MyContactsText
        {
            get
            {
                return Localizer.GetString("MyContactsText");
            }
        }

        private static string CustomFolderText
        {
            get
            {
                return Localizer.GetString("CustomFolder");
            }
        }

        /// <summary>
        /// The same text is the last entry of the photo, video and music lists and the value
        /// comboBoxX_SelectedIndexChanged compares the list text against, so both places depend on
        /// this one key.
        /// </summary>
        private static string BrowseFolderText
        {
            get
            {
                return Localizer.GetString("BrowseFolder");
            }
        }

        /// <summary>
        /// Text and caption of the Yes/No prompt shown when the browsed folder is a drive root.
        /// </summary>
        private static string ScanRootFolderMessageText
        {
            get
            {
                return Localizer.GetString("ScanRootFolderMessageText");
            }
        }

        private static string ScanRootFolderMessageCaption
        {
            get
            {
                return Localizer.GetString("ScanRootFolderMessageCaption");
            }
        }

        #endregion //Constant Definitions
        
        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Bold caption labels in the left column; init fills their text from the localizer, not
        /// the designer.
        /// </summary>
        private VelraLor.LabelsEx.LanguageLabel lblPhotosCaption;
        private VelraLor.LabelsEx.LanguageLabel lblVideosCaption;
        private VelraLor.LabelsEx.LanguageLabel lblMusicCaption;
        private VelraLor.LabelsEx.LanguageLabel lblContactsCaption;
        /// <summary>
        /// Descriptive labels beside each checkbox, also filled by init.
        /// </summary>
        private VelraLor.LabelsEx.LanguageLabel lblContacts;
        private VelraLor.LabelsEx.LanguageLabel lblMusic;
        private VelraLor.LabelsEx.LanguageLabel lblVideos;
        private VelraLor.LabelsEx.LanguageLabel lblPhotos;
        /// <summary>
        /// Each list holds MediaDBGeneric objects, the localized placeholder from reset, and the
        /// browse entry, so its items are not all of one type.
        /// </summary>
        private DropDownList.TalvetraDropDownList ddlPhotos;
        private DropDownList.TalvetraDropDownList ddlVideos;
        private DropDownList.TalvetraDropDownList ddlMusic;
        private DropDownList.TalvetraDropDownList ddlContacts;
        /// <summary>
        /// The designer sets these boxes to Checked, but the constructor's reset unticks them
        /// before the panel is shown.
        /// </summary>
        private global::SlingShotMusicPlugIn.CheckBoxList.CheckBoxBlue chbContacts;
        private global::SlingShotMusicPlugIn.CheckBoxList.CheckBoxBlue chbMusic;
        private global::SlingShotMusicPlugIn.CheckBoxList.CheckBoxBlue chbVideos;
        private global::SlingShotMusicPlugIn.CheckBoxList.CheckBoxBlue chbPhotos;
        #endregion

        /// <summary>
        /// Source of the target media DBs; only fillFields walks it, and a null value makes
        /// FillFields stop right after reset.
        /// </summary>
        private MediaDBCollection _mediaDBCollection = null;

        public MediaDBCollection mediaDBCollection
        {
            get { return _mediaDBCollection; }
            set { _mediaDBCollection = value; }
        }

        /// <summary>
        /// Profile whose TargetData items fillFields reads to preselect targets and the handlers
        /// add to or remove from; while it is null the checkbox handler does nothing.
        /// </summary>
        private ProfileCustomData _profileCustomData;

        public ProfileCustomData profileCustomData
        {
            get { return _profileCustomData; }
            set { _profileCustomData = value; }
        }

        /// <summary>
        /// Reads only the checkbox, so it does not say whether a media DB is selected in the
        /// matching list.
        /// </summary>
        public bool SyncPhotos
        {
            get { return chbPhotos.Checked; }
        }
        public bool SyncVideos
        {
            get { return chbVideos.Checked; }
        }
        public bool SyncMusic
        {
            get { return chbMusic.Checked; }
        }
        public bool SyncContacts
        {
            get { return chbContacts.Checked; }
        }
        /// <summary>
        /// Returns the selected item's text, which may be a media DB's ToString, a placeholder or
        /// the browse entry; null when nothing is selected.
        /// </summary>
        public string GetFolderSyncPhotosTo()
        {
            string toReturn = null;

            object selItem = ddlPhotos.SelectedItem;

            if (selItem != null)
            {
                toReturn = selItem.ToString();
            }

            return toReturn;
        }

        /// <summary>
        /// Same as GetFolderSyncPhotosTo, read from the video list.
        /// </summary>
        public string GetFolderSyncVideosTo()
        {
            string toReturn = null;

            object selItem = ddlVideos.SelectedItem;

            if (selItem != null)
            {
                toReturn = selItem.ToString();
            }

            return toReturn;
        }

        /// <summary>
        /// Same as GetFolderSyncPhotosTo, read from the music list.
        /// </summary>
        public string GetFolderSyncMusicTo()
        {
            string toReturn = null;

            object selItem = ddlMusic.SelectedItem;

            if (selItem != null)
            {
                toReturn = selItem.ToString();
            }

            return toReturn;
        }

        /// <summary>
        /// Same as GetFolderSyncPhotosTo, read from the contacts list.
        /// </summary>
        public string GetFolderSyncContactsTo()
        {
            string toReturn = null;

            object selItem = ddlContacts.SelectedItem;

            if (selItem != null)
            {
                toReturn = selItem.ToString();
            }

            return toReturn;
        }

        /// <summary>
        /// Last confirmed selection index of each folder list, keyed by the list.
        /// </summary>
        Hashtable indexCombo = new Hashtable();

        /// <summary>
        /// InitializeComponent must run first, since it creates the controls that init changes and
        /// attaches the event handlers.
        /// </summary>
        public DeviceOptions()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // reset runs here with the designer's handlers attached, but profileCustomData is
            // still null, so chb_CheckedChanged returns at its first check and nothing is saved.
            init();
        }

        private void init()
        {
            // Layout is suspended while reset refills the lists; the label texts are set after
            // ResumeLayout(false), so no forced layout pass runs here.
            SuspendLayout();

            reset();
            
            ResumeLayout(false);
            

            lblPhotosCaption.Text = Localizer.GetString("PhotosText");
            lblVideosCaption.Text = Localizer.GetString("VideosText");
            lblMusicCaption.Text = Localizer.GetString("MusicText");
            lblContactsCaption.Text = Localizer.GetString("ContactsText");
            lblContacts.Text = Localizer.GetString("SyncContactsFromDeviceTo");
            lblMusic.Text = Localizer.GetString("SyncMusicFromDeviceTo");
            lblVideos.Text = Localizer.GetString("SyncVideosFromDeviceTo");
            lblPhotos.Text = Localizer.GetString("SyncPhotosFromDeviceTo");
            // labelOptions is declared at the end of the class; its text is set here with the
            // other labels.
            labelOptions.Text = Localizer.GetString("OptionsText");
            
        }
        
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only a managed dispose releases the designer container, which owns the lists and
            // checkboxes created with it.
            if( disposing )
            {
                if( components != null )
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
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DeviceOptions));
            this.lblPhotosCaption = new VelraLor.LabelsEx.LanguageLabel();
            this.lblVideosCaption = new VelraLor.LabelsEx.LanguageLabel();
            this.lblMusicCaption = new VelraLor.LabelsEx.LanguageLabel();
            this.lblContactsCaption = new VelraLor.LabelsEx.LanguageLabel();
            this.ddlPhotos = new DropDownList.TalvetraDropDownList(this.components);
            this.ddlVideos = new DropDownList.TalvetraDropDownList(this.components);
            this.ddlMusic = new DropDownList.TalvetraDropDownList(this.components);
            this.ddlContacts = new DropDownList.TalvetraDropDownList(this.components);
            this.lblContacts = new VelraLor.LabelsEx.LanguageLabel();
            this.lblMusic = new VelraLor.LabelsEx.LanguageLabel();
            this.lblVideos = new VelraLor.LabelsEx.LanguageLabel();
            this.lblPhotos = new VelraLor.LabelsEx.LanguageLabel();
            this.chbContacts = new global::SlingShotMusicPlugIn.CheckBoxList.CheckBoxBlue(this.components);
            this.chbMusic = new global::SlingShotMusicPlugIn.CheckBoxList.CheckBoxBlue(this.components);
            this.chbVideos = new global::SlingShotMusicPlugIn.CheckBoxList.CheckBoxBlue(this.components);
            this.chbPhotos = new global::SlingShotMusicPlugIn.CheckBoxList.CheckBoxBlue(this.components);
            this.labelOptions = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblPhotosCaption
            // 
            this.lblPhotosCaption.BackColor = System.Drawing.Color.Transparent;
            this.lblPhotosCaption.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblPhotosCaption.ForeColor = System.Drawing.SystemColors.Window;
            this.lblPhotosCaption.Location = new System.Drawing.Point(32, 80);
            this.lblPhotosCaption.Name = "lblPhotosCaption";
            this.lblPhotosCaption.Size = new System.Drawing.Size(64, 32);
            this.lblPhotosCaption.TabIndex = 0;
            // 
            // lblVideosCaption
            // 
            this.lblVideosCaption.BackColor = System.Drawing.Color.Transparent;
            this.lblVideosCaption.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblVideosCaption.ForeColor = System.Drawing.Color.White;
            this.lblVideosCaption.Location = new System.Drawing.Point(32, 160);
            this.lblVideosCaption.Name = "lblVideosCaption";
            this.lblVideosCaption.Size = new System.Drawing.Size(72, 32);
            this.lblVideosCaption.TabIndex = 3;
            // 
            // lblMusicCaption
            // 
            this.lblMusicCaption.BackColor = System.Drawing.Color.Transparent;
            this.lblMusicCaption.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblMusicCaption.ForeColor = System.Drawing.Color.White;
            this.lblMusicCaption.Location = new System.Drawing.Point(32, 120);
            this.lblMusicCaption.Name = "lblMusicCaption";
            this.lblMusicCaption.Size = new System.Drawing.Size(64, 32);
            this.lblMusicCaption.TabIndex = 6;
            // 
            // lblContactsCaption
            // 
            this.lblContactsCaption.BackColor = System.Drawing.Color.Transparent;
            this.lblContactsCaption.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblContactsCaption.ForeColor = System.Drawing.Color.White;
            this.lblContactsCaption.Location = new System.Drawing.Point(32, 200);
            this.lblContactsCaption.Name = "lblContactsCaption";
            this.lblContactsCaption.Size = new System.Drawing.Size(72, 32);
            this.lblContactsCaption.TabIndex = 9;
            // 
            // ddlPhotos
            // 
            this.ddlPhotos.BackColor = System.Drawing.Color.White;
            this.ddlPhotos.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ddlPhotos.BackgroundImage")));
            this.ddlPhotos.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.ddlPhotos.Location = new System.Drawing.Point(336, 80);
            this.ddlPhotos.Name = "ddlPhotos";
            this.ddlPhotos.SelectedIndex = -1;
            this.ddlPhotos.SelectedItem = null;
            this.ddlPhotos.Size = new System.Drawing.Size(232, 24);
            this.ddlPhotos.TabIndex = 16;
            this.ddlPhotos.Triangle = ((System.Drawing.Image)(resources.GetObject("ddlPhotos.Triangle")));
            this.ddlPhotos.SelectedIndexChanged+=new EventHandler(ddlPhotos_Click);
            // 
            // ddlVideos
            // 
            this.ddlVideos.BackColor = System.Drawing.Color.White;
            this.ddlVideos.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.ddlVideos.Location = new System.Drawing.Point(336, 160);
            this.ddlVideos.Name = "ddlVideos";
            this.ddlVideos.SelectedIndex = -1;
            this.ddlVideos.SelectedItem = null;
            this.ddlVideos.Size = new System.Drawing.Size(232, 24);
            this.ddlVideos.TabIndex = 17;
            this.ddlVideos.Triangle = ((System.Drawing.Image)(resources.GetObject("ddlVideos.Triangle")));
            this.ddlVideos.SelectedIndexChanged += new System.EventHandler(this.ddlVideos_Click);
            // 
            // ddlMusic
            // 
            this.ddlMusic.BackColor = System.Drawing.Color.White;
            this.ddlMusic.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.ddlMusic.Location = new System.Drawing.Point(336, 120);
            this.ddlMusic.Name = "ddlMusic";
            this.ddlMusic.SelectedIndex = -1;
            this.ddlMusic.SelectedItem = null;
            this.ddlMusic.Size = new System.Drawing.Size(232, 24);
            this.ddlMusic.TabIndex = 18;
            this.ddlMusic.Triangle = ((System.Drawing.Image)(resources.GetObject("ddlMusic.Triangle")));
            this.ddlMusic.SelectedIndexChanged += new System.EventHandler(this.ddlMusic_Click);
            // 
            // ddlContacts
            // 
            this.ddlContacts.BackColor = System.Drawing.Color.White;
            this.ddlContacts.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.ddlContacts.Location = new System.Drawing.Point(336, 200);
            this.ddlContacts.Name = "ddlContacts";
            this.ddlContacts.SelectedIndex = -1;
            this.ddlContacts.SelectedItem = null;
            this.ddlContacts.Size = new System.Drawing.Size(232, 24);
            this.ddlContacts.TabIndex = 19;
            this.ddlContacts.Triangle = ((System.Drawing.Image)(resources.GetObject("ddlContacts.Triangle")));
            this.ddlContacts.SelectedIndexChanged += new System.EventHandler(this.ddlContacts_Click);
            // 
            // lblContacts
            // 
            this.lblContacts.BackColor = System.Drawing.Color.Transparent;
            this.lblContacts.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.lblContacts.ForeColor = System.Drawing.Color.White;
            this.lblContacts.Location = new System.Drawing.Point(136, 200);
            this.lblContacts.Name = "lblContacts";
            this.lblContacts.Size = new System.Drawing.Size(192, 32);
            this.lblContacts.TabIndex = 24;
            // 
            // lblMusic
            // 
            this.lblMusic.BackColor = System.Drawing.Color.Transparent;
            this.lblMusic.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.lblMusic.ForeColor = System.Drawing.Color.White;
            this.lblMusic.Location = new System.Drawing.Point(136, 120);
            this.lblMusic.Name = "lblMusic";
            this.lblMusic.Size = new System.Drawing.Size(184, 32);
            this.lblMusic.TabIndex = 23;
            // 
            // lblVideos
            // 
            this.lblVideos.BackColor = System.Drawing.Color.Transparent;
            this.lblVideos.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.lblVideos.ForeColor = System.Drawing.Color.White;
            this.lblVideos.Location = new System.Drawing.Point(136, 160);
            this.lblVideos.Name = "lblVideos";
            this.lblVideos.Size = new System.Drawing.Size(184, 32);
            this.lblVideos.TabIndex = 22;
            // 
            // lblPhotos
            // 
            this.lblPhotos.BackColor = System.Drawing.Color.Transparent;
            this.lblPhotos.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.lblPhotos.ForeColor = System.Drawing.Color.White;
            this.lblPhotos.Location = new System.Drawing.Point(136, 80);
            this.lblPhotos.Name = "lblPhotos";
            this.lblPhotos.Size = new System.Drawing.Size(184, 32);
            this.lblPhotos.TabIndex = 21;
            // 
            // chbContacts
            // 
            this.chbContacts.BackColor = System.Drawing.Color.Black;
            this.chbContacts.Checked = true;
            this.chbContacts.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbContacts.Image = ((System.Drawing.Image)(resources.GetObject("chbContacts.Image")));
            this.chbContacts.ImageChecked = ((System.Drawing.Image)(resources.GetObject("chbContacts.ImageChecked")));
            this.chbContacts.ImageCheckedOver = ((System.Drawing.Image)(resources.GetObject("chbContacts.ImageCheckedOver")));
            this.chbContacts.ImageIntermediate = ((System.Drawing.Image)(resources.GetObject("chbContacts.ImageIntermediate")));
            this.chbContacts.ImageIntermediateOver = ((System.Drawing.Image)(resources.GetObject("chbContacts.ImageIntermediateOver")));
            this.chbContacts.ImageUnchecked = ((System.Drawing.Image)(resources.GetObject("chbContacts.ImageUnchecked")));
            this.chbContacts.ImageUncheckedOver = ((System.Drawing.Image)(resources.GetObject("chbContacts.ImageUncheckedOver")));
            this.chbContacts.Location = new System.Drawing.Point(112, 200);
            this.chbContacts.Name = "chbContacts";
            this.chbContacts.Size = new System.Drawing.Size(18, 18);
            this.chbContacts.TabIndex = 26;
            this.chbContacts.Text = "checkBoxBlue1";
            this.chbContacts.CheckedChanged += new System.EventHandler(this.chbContacts_CheckedChanged);
            // 
            // chbMusic
            // 
            this.chbMusic.BackColor = System.Drawing.Color.Black;
            this.chbMusic.Checked = true;
            this.chbMusic.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbMusic.Image = ((System.Drawing.Image)(resources.GetObject("chbMusic.Image")));
            this.chbMusic.ImageChecked = ((System.Drawing.Image)(resources.GetObject("chbMusic.ImageChecked")));
            this.chbMusic.ImageCheckedOver = ((System.Drawing.Image)(resources.GetObject("chbMusic.ImageCheckedOver")));
            this.chbMusic.ImageIntermediate = ((System.Drawing.Image)(resources.GetObject("chbMusic.ImageIntermediate")));
            this.chbMusic.ImageIntermediateOver = ((System.Drawing.Image)(resources.GetObject("chbMusic.ImageIntermediateOver")));
            this.chbMusic.ImageUnchecked = ((System.Drawing.Image)(resources.GetObject("chbMusic.ImageUnchecked")));
            this.chbMusic.ImageUncheckedOver = ((System.Drawing.Image)(resources.GetObject("chbMusic.ImageUncheckedOver")));
            this.chbMusic.Location = new System.Drawing.Point(112, 120);
            this.chbMusic.Name = "chbMusic";
            this.chbMusic.Size = new System.Drawing.Size(18, 18);
            this.chbMusic.TabIndex = 27;
            this.chbMusic.Text = "checkBoxBlue1";
            this.chbMusic.CheckedChanged += new System.EventHandler(this.chbMusic_CheckedChanged);
            // 
            // chbVideos
            // 
            this.chbVideos.BackColor = System.Drawing.Color.Black;
            this.chbVideos.Checked = true;
            this.chbVideos.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbVideos.Image = ((System.Drawing.Image)(resources.GetObject("chbVideos.Image")));
            this.chbVideos.ImageChecked = ((System.Drawing.Image)(resources.GetObject("chbVideos.ImageChecked")));
            this.chbVideos.ImageCheckedOver = ((System.Drawing.Image)(resources.GetObject("chbVideos.ImageCheckedOver")));
            this.chbVideos.ImageIntermediate = ((System.Drawing.Image)(resources.GetObject("chbVideos.ImageIntermediate")));
            this.chbVideos.ImageIntermediateOver = ((System.Drawing.Image)(resources.GetObject("chbVideos.ImageIntermediateOver")));
            this.chbVideos.ImageUnchecked = ((System.Drawing.Image)(resources.GetObject("chbVideos.ImageUnchecked")));
            this.chbVideos.ImageUncheckedOver = ((System.Drawing.Image)(resources.GetObject("chbVideos.ImageUncheckedOver")));
            this.chbVideos.Location = new System.Drawing.Point(112, 160);
            this.chbVideos.Name = "chbVideos";
            this.chbVideos.Size = new System.Drawing.Size(18, 18);
            this.chbVideos.TabIndex = 28;
            this.chbVideos.Text = "checkBoxBlue1";
            this.chbVideos.CheckedChanged += new System.EventHandler(this.chbVideos_CheckedChanged);
            // 
            // chbPhotos
            // 
            this.chbPhotos.BackColor = System.Drawing.Color.Black;
            this.chbPhotos.Checked = true;
            this.chbPhotos.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbPhotos.Image = ((System.Drawing.Image)(resources.GetObject("chbPhotos.Image")));
            this.chbPhotos.ImageChecked = ((System.Drawing.Image)(resources.GetObject("chbPhotos.ImageChecked")));
            this.chbPhotos.ImageCheckedOver = ((System.Drawing.Image)(resources.GetObject("chbPhotos.ImageCheckedOver")));
            this.chbPhotos.ImageIntermediate = ((System.Drawing.Image)(resources.GetObject("chbPhotos.ImageIntermediate")));
            this.chbPhotos.ImageIntermediateOver = ((System.Drawing.Image)(resources.GetObject("chbPhotos.ImageIntermediateOver")));
            this.chbPhotos.ImageUnchecked = ((System.Drawing.Image)(resources.GetObject("chbPhotos.ImageUnchecked")));
            this.chbPhotos.ImageUncheckedOver = ((System.Drawing.Image)(resources.GetObject("chbPhotos.ImageUncheckedOver")));
            this.chbPhotos.Location = new System.Drawing.Point(112, 80);
            this.chbPhotos.Name = "chbPhotos";
            this.chbPhotos.Size = new System.Drawing.Size(18, 18);
            this.chbPhotos.TabIndex = 29;
            this.chbPhotos.Text = "checkBoxBlue1";
            this.chbPhotos.CheckedChanged += new System.EventHandler(this.chbPhotos_CheckedChanged);
            // 
            // labelOptions
            // 
            this.labelOptions.BackColor = System.Drawing.Color.Transparent;
            this.labelOptions.Font = new System.Drawing.Font("Times New Roman", 26.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelOptions.ForeColor = System.Drawing.Color.White;
            this.labelOptions.Location = new System.Drawing.Point(8, 8);
            this.labelOptions.Name = "labelOptions";
            this.labelOptions.Size = new System.Drawing.Size(192, 56);
            this.labelOptions.TabIndex = 30;
            this.labelOptions.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DeviceOptions
            // 
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.labelOptions);
            this.Controls.Add(this.chbPhotos);
            this.Controls.Add(this.chbVideos);
            this.Controls.Add(this.chbMusic);
            this.Controls.Add(this.chbContacts);
            this.Controls.Add(this.lblContacts);
            this.Controls.Add(this.lblMusic);
            this.Controls.Add(this.lblVideos);
            this.Controls.Add(this.lblPhotos);
            this.Controls.Add(this.ddlContacts);
            this.Controls.Add(this.ddlMusic);
            this.Controls.Add(this.ddlVideos);
            this.Controls.Add(this.ddlPhotos);
            this.Controls.Add(this.lblContactsCaption);
            this.Controls.Add(this.lblMusicCaption);
            this.Controls.Add(this.lblVideosCaption);
            this.Controls.Add(this.lblPhotosCaption);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "DeviceOptions";
            this.Size = new System.Drawing.Size(624, 248);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Keys are MediaTypeFlags, so SortedList visits the lists in enum value order rather than
        /// the order added here.
        /// </summary>
        private System.Collections.SortedList getControlsWithFoldersToSync()
        {
            // A SortedList needs comparable keys; the enum keys satisfy that, and FillFields reads
            // each entry back with GetKey and GetByIndex.
            System.Collections.SortedList toReturn = new System.Collections.SortedList();

            toReturn.Add(MediaTypeFlags.Pictures, ddlPhotos);
            toReturn.Add(MediaTypeFlags.Video, ddlVideos);
            toReturn.Add(MediaTypeFlags.Audio, ddlMusic);
            toReturn.Add(MediaTypeFlags.Contacts, ddlContacts);

            return toReturn;
        }

        /// <summary>
        /// Leaves each list with only its localized placeholder and every box unticked, then
        /// enables each box and list only when the licence allows that media type.
        /// </summary>
        private void reset()
        {
            // Clearing first drops any media DBs and browse entry from an earlier FillFields
            // before the placeholder goes in.
            ddlPhotos.ClearItems();
            ddlVideos.ClearItems();
            ddlMusic.ClearItems();
            ddlContacts.ClearItems();

            // The placeholder is a plain string, so GetMediaDBIdByMediaType returns null while it
            // is selected.
            ddlPhotos.AddItem(MyPhotosText);
            ddlVideos.AddItem(MyVideosText);
            ddlMusic.AddItem(MyMusicText);
            ddlContacts.AddItem(MyContactsText);

            // Boxes are unticked before the licence decides Enabled, so an unlicensed type always
            // ends unticked and disabled.
            chbPhotos.Checked = false;
            chbVideos.Checked = false;
            chbMusic.Checked = false;
            chbContacts.Checked = false;

            // Each box and list takes its Enabled state from the licence check for its own media
            // type.
            chbPhotos.Enabled = LicensingManager.isPicturesFeaturesEnabled();
            chbVideos.Enabled = LicensingManager.isVideoFeaturesEnabled();
            chbMusic.Enabled = LicensingManager.isAudioFeaturesEnabled();
            chbContacts.Enabled = LicensingManager.isContactsFeaturesEnabled();

            ddlPhotos.Enabled = LicensingManager.isPicturesFeaturesEnabled();
            ddlMusic.Enabled = LicensingManager.isAudioFeaturesEnabled();
            ddlVideos.Enabled = LicensingManager.isVideoFeaturesEnabled();
            ddlContacts.Enabled = LicensingManager.isContactsFeaturesEnabled();
        }

        /// <summary>
        /// Removing a delegate that is not subscribed does nothing in C#, so calling this while
        /// already detached, as FillFields does after an early return, is harmless.
        /// </summary>
        private void disableEventHandlers()
        {
            chbPhotos.CheckedChanged -= new System.EventHandler(this.chbPhotos_CheckedChanged);
            chbVideos.CheckedChanged -= new System.EventHandler(this.chbVideos_CheckedChanged);
            chbMusic.CheckedChanged -= new System.EventHandler(this.chbMusic_CheckedChanged);
            chbContacts.CheckedChanged -= new System.EventHandler(this.chbContacts_CheckedChanged);

            ddlPhotos.SelectedIndexChanged -= new System.EventHandler(this.ddlPhotos_Click);
            ddlVideos.SelectedIndexChanged -= new System.EventHandler(this.ddlVideos_Click);
            ddlMusic.SelectedIndexChanged -= new System.EventHandler(this.ddlMusic_Click);
            ddlContacts.SelectedIndexChanged -= new System.EventHandler(this.ddlContacts_Click);
        }

        /// <summary>
        /// Each call adds one more subscription, so it must follow disableEventHandlers; two calls
        /// in a row would make every handler run twice per event.
        /// </summary>
        private void enableEventHandlers()
        {
            chbPhotos.CheckedChanged += new System.EventHandler(this.chbPhotos_CheckedChanged);
            chbVideos.CheckedChanged += new System.EventHandler(this.chbVideos_CheckedChanged);
            chbMusic.CheckedChanged += new System.EventHandler(this.chbMusic_CheckedChanged);
            chbContacts.CheckedChanged += new System.EventHandler(this.chbContacts_CheckedChanged);

            ddlPhotos.SelectedIndexChanged += new System.EventHandler(this.ddlPhotos_Click);
            ddlVideos.SelectedIndexChanged += new System.EventHandler(this.ddlVideos_Click);
            ddlMusic.SelectedIndexChanged += new System.EventHandler(this.ddlMusic_Click);
            ddlContacts.SelectedIndexChanged += new System.EventHandler(this.ddlContacts_Click);
        }

        /// <summary>
        /// Rebuilds every list from mediaDBCollection and the profile's saved targets. Handlers are
        /// detached first so filling the lists and ticking boxes does not write back to the profile
        /// or trigger a save.
        /// </summary>
        public void FillFields()
        {
            // Detaching must precede reset, because reset unticks every box and would otherwise
            // remove the profile's targets and save the profile.
            disableEventHandlers();

            reset();

            // With no collection or profile the early return leaves the handlers detached, so the
            // panel stays inert until FillFields runs again with both set.
            if (mediaDBCollection == null || profileCustomData == null)
            {
                return;
            }

            // Entries are visited in key order, and fillFields gets each list paired with its
            // media type.
            System.Collections.SortedList controlsWithFoldersToSync = getControlsWithFoldersToSync();

            for (int i = 0; i < controlsWithFoldersToSync.Count; i++)
            {
                fillFields((DropDownList.TalvetraDropDownList)controlsWithFoldersToSync.GetByIndex(i),
                    (MediaTypeFlags)controlsWithFoldersToSync.GetKey(i));
            }

            enableEventHandlers();
        }

        /// <summary>
        /// Any value other than the four single flags, such as a combination of them, falls through
        /// the switch and returns null.
        /// </summary>
        private global::SlingShotMusicPlugIn.CheckBoxList.CheckBoxBlue getCheckBoxByMediaType(MediaTypeFlags mediaType)
        {
            global::SlingShotMusicPlugIn.CheckBoxList.CheckBoxBlue chb = null;

            switch (mediaType)
            {
                case MediaTypeFlags.Audio:
                    chb = chbMusic;
                    break;
                case MediaTypeFlags.Pictures:
                    chb = chbPhotos;
                    break;
                case MediaTypeFlags.Video:
                    chb = chbVideos;
                    break;
                case MediaTypeFlags.Contacts:
                    chb = chbContacts;
                    break;
            }

            return chb;
        }

        /// <summary>
        /// Like getCheckBoxByMediaType, returns null for any value the switch does not list.
        /// </summary>
        private DropDownList.TalvetraDropDownList getDropDownListByMediaType(MediaTypeFlags mediaType)
        {
            DropDownList.TalvetraDropDownList list = null;

            switch (mediaType)
            {
                case MediaTypeFlags.Audio:
                    list = ddlMusic;
                    break;
                case MediaTypeFlags.Pictures:
                    list = ddlPhotos;
                    break;
                case MediaTypeFlags.Video:
                    list = ddlVideos;
                    break;
                case MediaTypeFlags.Contacts:
                    list = ddlContacts;
                    break;
            }

            return list;
        }

        /// <summary>
        /// Lists every media DB that supports this media type and can be chosen as a target. The
        /// selection is the last DB already saved in the profile for this type, or else the first
        /// DB flagged as default, or else the first entry.
        /// </summary>
        private void fillFields(DropDownList.TalvetraDropDownList selectedTarget, MediaTypeFlags mediaType)
        {
            // Items.Clear removes the placeholder that reset added, so the placeholder only
            // survives when FillFields returns early.
            selectedTarget.Items.Clear();

            // Ends as the DB to select: the first default DB, replaced by any DB the profile
            // already targets.
            MediaDBGeneric defaultMediaDB = null;

            foreach (MediaDBGeneric mediaDB in mediaDBCollection.MediaDBs)//Target locations
            {
                // Translation writes back into the shared media DB object, so each FillFields call
                // translates the stored name again.
                mediaDB.displayName = NameTranslator.translateIndividualName(mediaDB.displayName);

                // Both values are flag sets; for example, with mediaType Audio and supported types
                // Audio|Video, the AND below is nonzero and the DB qualifies.
                MediaTypeFlags mediaDBsupportedMediaTypes = mediaDB.getSupportedMediaTypes();
                MediaTypeFlags mediaDBDefaultSupportedMediaTypes = mediaDB.defaultForMediaTypes();

                if ((mediaDBsupportedMediaTypes & mediaType) != 0)
                {
                    MediaDBDisplayCapabilityFlags mediaDBDisplayCapability = mediaDB.getDisplayCapability();

                    // A DB that supports the type but lacks canWrite is left out of the list
                    // entirely.
                    if ((mediaDBDisplayCapability & MediaDBDisplayCapabilityFlags.canWrite) != 0)
                    {
                        selectedTarget.Items.Add(mediaDB);

                        // The null check keeps the first default DB found, so a later default does
                        // not replace it.
                        if ((mediaDBDefaultSupportedMediaTypes & mediaType) != 0 && defaultMediaDB == null)
                        {
                            defaultMediaDB = mediaDB;
                        }

                        foreach (ProfileCustomDataCollectionItem existingTarget in profileCustomData.TargetData.Items)
                        {
                            // A saved item matches when its MediaDBId equals this DB's ID and its
                            // flags share a bit with mediaType.
                            if (existingTarget.MediaDBId.CompareTo(mediaDB.ID) == 0 &&
                                (((int)mediaType & (int)existingTarget.MediaTypeFlags) != 0))
                            {
                                // A saved profile target overrides the default DB, and a match
                                // also ticks the checkbox; the handlers are detached at this
                                // point, so ticking it does not save.
                                defaultMediaDB = mediaDB;

                                global::SlingShotMusicPlugIn.CheckBoxList.CheckBoxBlue chb = getCheckBoxByMediaType(mediaType);
                                if (chb != null && !chb.Checked)
                                {
                                    chb.Checked = true;
                                }

                                // This break ends only the scan of saved targets for this DB; the
                                // outer loop goes on, so a later matching DB still replaces
                                // defaultMediaDB.
                                break;
                            }
                        }
                    }
                }
            }

            // Selecting by object relies on the DB having been added to Items just above.
            if (defaultMediaDB != null)
            {
                selectedTarget.SelectedItem = defaultMediaDB;
            }
            else if (selectedTarget.Items.Count > 0)
            {
                // With no default or saved DB, the first listed DB is selected.
                selectedTarget.SelectedIndex = 0;
            }

            // Contacts gets no browse entry, so a contacts target can only be one of the listed
            // media DBs.
            if (mediaType != MediaTypeFlags.Contacts)
            {
                // The browse entry is added only after the selection is made, so the code above
                // never selects it.
                selectedTarget.Items.Add(BrowseFolderText);
            }

            // This index is what a cancelled browse or a declined root folder later falls back to.
            indexCombo[selectedTarget] = selectedTarget.SelectedIndex;
        }

        /// <summary>
        /// Each list handler forwards its own list and media type, so the shared logic never reads
        /// sender.
        /// </summary>
        private void ddlPhotos_Click(object sender, System.EventArgs e)
        {
            comboBoxX_SelectedIndexChanged(ddlPhotos, MediaTypeFlags.Pictures);
        }

        private void ddlVideos_Click(object sender, System.EventArgs e)
        {
            comboBoxX_SelectedIndexChanged(ddlVideos, MediaTypeFlags.Video);
        }

        private void ddlMusic_Click(object sender, System.EventArgs e)
        {
            comboBoxX_SelectedIndexChanged(ddlMusic, MediaTypeFlags.Audio);
        }

        private void ddlContacts_Click(object sender, System.EventArgs e)
        {
            comboBoxX_SelectedIndexChanged(ddlContacts, MediaTypeFlags.Contacts);
        }

        /// <summary>
        /// Each checkbox handler likewise forwards its own box and media type to
        /// chb_CheckedChanged.
        /// </summary>
        private void chbPhotos_CheckedChanged(object sender, System.EventArgs e)
        {
            chb_CheckedChanged(chbPhotos, MediaTypeFlags.Pictures);
        }

        private void chbVideos_CheckedChanged(object sender, System.EventArgs e)
        {
            chb_CheckedChanged(chbVideos, MediaTypeFlags.Video);
        }

        private void chbMusic_CheckedChanged(object sender, System.EventArgs e)
        {
            chb_CheckedChanged(chbMusic, MediaTypeFlags.Audio);
        }

        private void chbContacts_CheckedChanged(object sender, System.EventArgs e)
        {
            chb_CheckedChanged(chbContacts, MediaTypeFlags.Contacts);
        }

        // Select the path to sync
        public static string BrowseFolder(string sPath, string sDescription)
        {
            FolderBrowserDialog browsefolder = new FolderBrowserDialog();

            // The dialog only lets the user pick an existing folder, not create one.
            browsefolder.ShowNewFolderButton = false;

            // An empty path leaves the dialog at its own starting folder.
            if (sPath != string.Empty)
            {
                browsefolder.SelectedPath = sPath;
            }
            browsefolder.Description = sDescription;

            if (browsefolder.ShowDialog() == DialogResult.OK)
            {
                sPath = browsefolder.SelectedPath;
            }

            // The dialog is disposed on both the OK and the cancel path before returning.
            browsefolder.Dispose();

            return sPath;
        }

        /// <summary>
        /// Returns the selected item only when it is a media DB; the placeholder and the browse
        /// entry are strings, so the as cast gives null for them.
        /// </summary>
        private MediaDBGeneric GetMediaDBIdByMediaType(MediaTypeFlags mediaType)
        {
            MediaDBGeneric mediaDBGeneric = null;

            DropDownList.TalvetraDropDownList targetLocation = getDropDownListByMediaType(mediaType);

            if (targetLocation != null)
            {
                MediaDBGeneric mdbg = (targetLocation.SelectedItem) as MediaDBGeneric;

                if (mdbg != null)
                {
                    mediaDBGeneric = mdbg;
                }
            }

            return mediaDBGeneric;
        }

        /// <summary>
        /// Ticking adds a target for the currently selected media DB unless an equal item is
        /// already stored; unticking removes the item FindItemByMediaType returns for this type.
        /// Either way the active profile is saved and any save error is left in saveException.
        /// </summary>
        private void chb_CheckedChanged(global::SlingShotMusicPlugIn.CheckBoxList.CheckBoxBlue chb, MediaTypeFlags mediaType)
        {
            // With no profile there is nothing to update, and the save below is skipped too.
            if (profileCustomData == null)
            {
                return;
            }

            if (chb.Checked)
            {
                MediaDBGeneric mediaDB = GetMediaDBIdByMediaType(mediaType);
                // When the selection is the browse entry or empty, no target is added, yet the
                // profile is still saved.
                if (mediaDB != null)
                {
                    ProfileCustomDataCollectionItem targetLocation = new ProfileCustomDataCollectionItem(
                        ProfileCustomDataCollectionItem.GetDisplayNameByMediaType(mediaType), mediaDB.ID, mediaType);

                    if (profileCustomData.TargetData.Items.IndexOf(targetLocation) == -1)
                    {
                        profileCustomData.TargetData.Items.Add(targetLocation);
                    }
                }
            }
            else
            {
                // Only the single item FindItemByMediaType returns is removed for this type.
                ProfileCustomDataCollectionItem existingTargetLocation = profileCustomData.TargetData.FindItemByMediaType(mediaType);

                if (existingTargetLocation != null)
                {
                    profileCustomData.TargetData.Items.Remove(existingTargetLocation);
                }
            }

            Exception saveException = null;
            // The profile is saved on every tick or untick that reaches this point, even when
            // nothing was added or removed.
            AppEngine.instance.saveActiveProfile(ref saveException, false);
        }

        private void comboBoxX_SelectedIndexChanged(DropDownList.TalvetraDropDownList selectedTarget, MediaTypeFlags mediaType)
        {
            // A null list or null text makes the handler do nothing, and indexCombo stays
            // unchanged.
            if (selectedTarget == null || selectedTarget.Text == null)
            {
                return;
            }


            // The browse entry is matched by its localized text, not by its position in the list.
            if (selectedTarget.Text.Equals(BrowseFolderText))
            {
                // Opens the folder dialog with no starting path and the custom-folder description.
                string folder = BrowseFolder(string.Empty, CustomFolderText);

                // An empty result means the dialog was cancelled, handled by the else branch that
                // restores the previous index.
                if (folder.Length > 0)
                {
                    // Path.GetPathRoot returns the path itself only for a drive root such as
                    // "C:\", so a root folder needs explicit confirmation; answering No restores
                    // the previous selection of this list.
                    if (folder == Path.GetPathRoot(folder) && MessageBox.Show(ScanRootFolderMessageText, ScanRootFolderMessageCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                    {
                        selectedTarget.SelectedIndex = (int)indexCombo[selectedTarget];
                        return;
                    }


                    // Despite its name, true here means the folder is not yet in the list; a
                    // case-insensitive match selects the existing entry and clears the flag so no
                    // duplicate media DB is created.
                    bool folderAlreadySelected = true;

                    for (int i = 0; i < selectedTarget.Items.Count; i++)
                    {
                        // The comparison ignores case and uses each item's ToString, so a media DB
                        // matches when its text equals the folder path.
                        if (String.Compare(folder, selectedTarget.Items[i].ToString(), true) == 0)
                        {
                            folderAlreadySelected = false;
                            selectedTarget.SelectedIndex = i;
                            break;
                        }
                    }

                    if (folderAlreadySelected)
                    {
                        // The new custom media DB is created from a list holding just this one
                        // folder.
                        ArrayList folders = new ArrayList();
                        folders.Add(folder);

                        Exception exception = null;

                        // A failure is reported through the ref parameter and rethrown, so an
                        // error escapes the SelectedIndexChanged handler before the list is
                        // changed.
                        MediaDBGeneric mediaDB = AppEngine.instance.createMediaDBFileSystemCustom(ref exception, false, mediaType, folders);

                        if (exception != null)
                        {
                            throw exception;
                        }

                        // The browse entry is removed and appended again so it always stays last
                        // and the new folder lands just above it, at Count - 2.
                        selectedTarget.Items.Remove(BrowseFolderText);
                        selectedTarget.Items.Add(mediaDB);
                        selectedTarget.Items.Add(BrowseFolderText);

                        // Setting Text shows the chosen path before the index is moved to the new
                        // entry.
                        selectedTarget.Text = folder;

                        // After the re-add the list holds at least the new media DB and the browse
                        // entry, so Count - 2 selects the folder just added.
                        if (selectedTarget.Items.Count > 1)
                        {
                            selectedTarget.SelectedIndex = selectedTarget.Items.Count - 2;
                        }
                        else
                        {
                            selectedTarget.SelectedIndex = 0;
                        }
                    }
                }
                else
                {
                    // Cancelling the dialog puts the list back on the index it held before the
                    // browse entry was chosen.
                    selectedTarget.SelectedIndex = (int)indexCombo[selectedTarget];
                }
            }

            // Remembers the index reached so a later cancelled browse or declined root folder in
            // this list can fall back to it; the early return for a declined root skips this.
            indexCombo[selectedTarget] = selectedTarget.SelectedIndex;

            // A ticked media type follows the new selection, so its target in the profile changes.
            global::SlingShotMusicPlugIn.CheckBoxList.CheckBoxBlue chb = getCheckBoxByMediaType(mediaType);
            // Only a ticked box has a saved target to update; an unticked type just keeps the new
            // selection in the list.
            if (profileCustomData != null && chb.Checked)
            {
                // The old target for this type is removed first, then chb_CheckedChanged adds the
                // newly selected DB, when there is one, and saves the profile.
                profileCustomData.TargetData.Items.Remove(profileCustomData.TargetData.FindItemByMediaType(mediaType));
                chb_CheckedChanged(chb, mediaType);
            }
        }

        /// <summary>
        /// Title label whose localized text init sets; it is created and placed in
        /// InitializeComponent.
        /// </summary>
        private Label labelOptions;

        
    }
}
