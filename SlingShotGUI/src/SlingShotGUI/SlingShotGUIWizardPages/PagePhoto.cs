/*
 * Sets up the photo step of the sync wizard as a MediaPage, in the same way as the contacts page.
 * InitializeComponent adds three labels, sizes the inherited radio buttons and checkboxes, and
 * fixes the page at 550 by 362 pixels. init then localizes every caption, including both inherited
 * checkboxes. Mouse releases on the tree view call IsContinueEnabled, and mediaType reports
 * Pictures for this page.
 */
using System;
using System.Windows.Forms;
using TalleMex.Media;
using TalleMex.Util.Localization;

namespace SlingShotGUI.SlingShotGUIWizardPages
{
    public class PagePhoto :
        MediaPage
    {
        private VelraLor.LabelsEx.LanguageLabel
            labelSubTitle;

        private VelraLor.LabelsEx.LanguageLabel
            labelTitle;

        private VelraLor.LabelsEx.LanguageLabel
            lbPhotos;

        private System.ComponentModel.IContainer components;
        #region Constructors

        public PagePhoto(System.ComponentModel.IContainer container)
        {
            // Required for Windows.Forms Class Composition Designer support
            container.Add(this);

            // InitializeComponent has to come first, because init assigns Text to labels that
            // exist only after InitializeComponent has created them.
            InitializeComponent();
            init();
        }

        public PagePhoto()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            init();
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources =
                new System.Resources.ResourceManager(typeof(PagePhoto));
            this.labelSubTitle = new VelraLor.LabelsEx.LanguageLabel();
            this.labelTitle = new VelraLor.LabelsEx.LanguageLabel();
            this.lbPhotos = new VelraLor.LabelsEx.LanguageLabel();
            this.SuspendLayout();
            // 
            // selectedTarget
            // 
            this.selectedTarget.Name = "selectedTarget";
            // 
            // radioButtonAll
            // 
            this.radioButtonAll.Alignment = System.Drawing.StringAlignment.Near;
            this.radioButtonAll.Name = "radioButtonAll";
            this.radioButtonAll.Size = new System.Drawing.Size(333, 17);
            this.radioButtonAll.Text = "All Photos + Albums";
            // 
            // radioButtonSelected
            // 
            this.radioButtonSelected.Alignment = System.Drawing.StringAlignment.Near;
            this.radioButtonSelected.Name = "radioButtonSelected";
            this.radioButtonSelected.Size = new System.Drawing.Size(333, 17);
            this.radioButtonSelected.Text = "Selected Folders";
            // 
            // checkBoxFrom
            // 
            this.checkBoxFrom.Name = "checkBoxFrom";
            this.checkBoxFrom.Size = new System.Drawing.Size(119, 24);
            this.checkBoxFrom.Text = "Sync Photos from:";
            // 
            // checkBoxTo
            // 
            this.checkBoxTo.Name = "checkBoxTo";
            this.checkBoxTo.Size = new System.Drawing.Size(381, 24);
            this.checkBoxTo.Text = "Put any new photos + albums detected on my mobile device";
            // 
            // treeView
            // 
            this.treeView.Name = "treeView";
            this.treeView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeView_MouseUp);
            // 
            // selectedSource
            // 
            this.selectedSource.Name = "selectedSource";
            // 
            // labelSubTitle
            // 
            this.labelSubTitle.BackColor = System.Drawing.Color.Transparent;
            this.labelSubTitle.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.labelSubTitle.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.labelSubTitle.Location = new System.Drawing.Point(16, 16);
            this.labelSubTitle.Name = "labelSubTitle";
            this.labelSubTitle.Size = new System.Drawing.Size(512, 40);
            this.labelSubTitle.TabIndex = 44;
            this.labelSubTitle.Text = "Choose your preferred photo management program and/or folders that contain photo" +
				"s you want to sync between your Mobile device and Computer and click \"Continue\"" +
				".";
            // 
            // labelTitle
            // 
            this.labelTitle.BackColor = System.Drawing.Color.Transparent;
            this.labelTitle.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.labelTitle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(115)), ((System.Byte)(199)), ((System.Byte)(0)));
            this.labelTitle.Location = new System.Drawing.Point(16, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(168, 23);
            this.labelTitle.TabIndex = 43;
            this.labelTitle.Text = "Photo Sync Setup";
            // 
            // lbPhotos
            // 
            this.lbPhotos.BackColor = System.Drawing.Color.Transparent;
            this.lbPhotos.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lbPhotos.ForeColor = System.Drawing.Color.DimGray;
            this.lbPhotos.Location = new System.Drawing.Point(16, 240);
            this.lbPhotos.Name = "lbPhotos";
            this.lbPhotos.Size = new System.Drawing.Size(100, 32);
            this.lbPhotos.TabIndex = 145;
            this.lbPhotos.Text = "Photos";
            this.lbPhotos.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // PagePhoto
            // 
            this.BackColor = System.Drawing.Color.Black;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.lbPhotos);
            this.Controls.Add(this.labelSubTitle);
            this.Controls.Add(this.labelTitle);
            this.Name = "PagePhoto";
            this.Size = new System.Drawing.Size(550, 362);
            this.Controls.SetChildIndex(this.labelTitle, 0);
            this.Controls.SetChildIndex(this.labelSubTitle, 0);
            this.Controls.SetChildIndex(this.lbPhotos, 0);
            this.Controls.SetChildIndex(this.selectedTarget, 0);
            this.Controls.SetChildIndex(this.selectedSource, 0);
            this.Controls.SetChildIndex(this.radioButtonAll, 0);
            this.Controls.SetChildIndex(this.radioButtonSelected, 0);
            this.Controls.SetChildIndex(this.checkBoxFrom, 0);
            this.Controls.SetChildIndex(this.checkBoxTo, 0);
            this.ResumeLayout(false);
        }
        #endregion

        #region event members
        /// <summary>
        /// Overwrites each caption that InitializeComponent set, using strings looked up by key
        /// through Localizer. This covers the two radio buttons, both checkboxes and the three
        /// labels of this page.
        /// </summary>
        private void init()
        {
            this.radioButtonAll.Text = Localizer.GetString("AllPhotosAndAlbumsText");
            this.radioButtonSelected.Text = Localizer.GetString("SelectedFolders");
            this.checkBoxFrom.Text = Localizer.GetString("SyncPhotosFrom");
            this.checkBoxTo.Text = Localizer.GetString("PutAnyNewPhotos");
            this.labelSubTitle.Text = Localizer.GetString("ChooseYourPreferredPhoto");
            this.labelTitle.Text = Localizer.GetString("PhotoSyncSetup");
            this.lbPhotos.Text = Localizer.GetString("PhotosText");
        }

        /// <summary>
        /// Fires on each mouse release inside the tree view and hands control to the base page's
        /// IsContinueEnabled, with no work of its own.
        /// </summary>
        private void treeView_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
                IsContinueEnabled();
        }
        #endregion

        #region Implementing defined interfaces.
        /// <summary>
        /// Gets the MediaTypeFlags type that represents this page.
        /// </summary>
        public override MediaTypeFlags mediaType
        {
            get
            {
                // A constant, so the page reports the Pictures member of MediaTypeFlags whatever
                // the current selection is.
                return MediaTypeFlags.Pictures;
            }
        }

        #endregion
    }
}
