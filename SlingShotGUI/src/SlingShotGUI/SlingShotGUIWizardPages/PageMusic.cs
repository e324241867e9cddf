/*
 * Sets up the music step of the setup wizard, built on MediaPage, which supplies the source and
 * target selectors, radio buttons, check boxes and folder tree. InitializeComponent creates the
 * title, subtitle and caption labels, adjusts the sizes and positions of the inherited controls,
 * and sets their stacking order. init then replaces the designer's English texts with localized
 * strings. Clicks in the tree run IsContinueEnabled again, and mediaType tells the wizard which
 * media type this page configures.
 */
using System;
using System.Windows.Forms;
using TalleMex.Media;
using TalleMex.Util.Localization;

namespace SlingShotGUI.SlingShotGUIWizardPages
{
    /// <summary>
    /// Music page of the setup wizard. MediaPage supplies the shared selection controls, and this
    /// class adds its own labels and per-page sizes. It has no container constructor, so it can
    /// only be created without one.
    /// </summary>
    public class PageMusic :
        MediaPage
    {
        /// <summary>
        /// Page heading and its explanatory line, both at the top left; init replaces their
        /// designer text with localized text.
        /// </summary>
        private VelraLor.LabelsEx.LanguageLabel
            labelSubTitle;

        private VelraLor.LabelsEx.LanguageLabel
            labelTitle;

        /// <summary>
        /// Large grey caption at (16, 240), beside the shared selection controls; its text comes
        /// from the MusicText key.
        /// </summary>
        private VelraLor.LabelsEx.LanguageLabel
            lbMusic;

        private System.ComponentModel.IContainer components;
        #region Constructors

        public PageMusic()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Localization must follow InitializeComponent, or the designer's literal texts would
            // replace the translated ones.
            init();
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are disposed only when disposing is true. Finalizer calls go
            // straight to the base.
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
                new System.Resources.ResourceManager(typeof(PageMusic));
            this.labelSubTitle = new VelraLor.LabelsEx.LanguageLabel();
            this.labelTitle = new VelraLor.LabelsEx.LanguageLabel();
            this.lbMusic = new VelraLor.LabelsEx.LanguageLabel();
            this.SuspendLayout();
            // 
            // selectedTarget
            // 
            this.selectedTarget.Name = "selectedTarget";
            // 
            // radioButtonAll
            // 
            this.radioButtonAll.Alignment = System.Drawing.StringAlignment.Near;
            this.radioButtonAll.LineAlignment = System.Drawing.StringAlignment.Near;
            this.radioButtonAll.Name = "radioButtonAll";
            this.radioButtonAll.Size = new System.Drawing.Size(285, 17);
            this.radioButtonAll.TabStop = false;
            this.radioButtonAll.Text = "All Songs + Playlists";
            // 
            // radioButtonSelected
            // 
            this.radioButtonSelected.Alignment = System.Drawing.StringAlignment.Near;
            this.radioButtonSelected.LineAlignment = System.Drawing.StringAlignment.Near;
            this.radioButtonSelected.Name = "radioButtonSelected";
            this.radioButtonSelected.Size = new System.Drawing.Size(261, 17);
            this.radioButtonSelected.TabStop = false;
            this.radioButtonSelected.Text = "Selected Folders";
            // 
            // checkBoxFrom
            // 
            this.checkBoxFrom.Name = "checkBoxFrom";
            this.checkBoxFrom.Size = new System.Drawing.Size(151, 24);
            this.checkBoxFrom.Text = "Sync Music from:";
            // 
            // checkBoxTo
            // 
            this.checkBoxTo.Name = "checkBoxTo";
            this.checkBoxTo.Size = new System.Drawing.Size(381, 24);
            this.checkBoxTo.Text = "Put any new music + playlists detected on my mobile device";
            // 
            // treeView
            // 
            this.treeView.Name = "treeView";
            this.treeView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeView_MouseUp);
            // 
            // selectedSource
            // 
            this.selectedSource.Location = new System.Drawing.Point(320, 72);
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
            this.labelSubTitle.TabIndex = 42;
            this.labelSubTitle.Text = "Choose your preferred music management program and/or folders that contain the m" +
				"usic you want to sync between your Mobile device and Computer and click \"Continu" +
				"e\".";
            // 
            // labelTitle
            // 
            this.labelTitle.BackColor = System.Drawing.Color.Transparent;
            this.labelTitle.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.labelTitle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(115)), ((System.Byte)(199)), ((System.Byte)(0)));
            this.labelTitle.Location = new System.Drawing.Point(16, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(168, 23);
            this.labelTitle.TabIndex = 41;
            this.labelTitle.Text = "Music Sync Setup";
            // 
            // lbMusic
            // 
            this.lbMusic.BackColor = System.Drawing.Color.Transparent;
            this.lbMusic.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lbMusic.ForeColor = System.Drawing.Color.DimGray;
            this.lbMusic.Location = new System.Drawing.Point(16, 240);
            this.lbMusic.Name = "lbMusic";
            this.lbMusic.Size = new System.Drawing.Size(112, 40);
            this.lbMusic.TabIndex = 145;
            this.lbMusic.Text = "Music";
            this.lbMusic.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // PageMusic
            // 
            this.BackColor = System.Drawing.Color.Black;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.lbMusic);
            this.Controls.Add(this.labelSubTitle);
            this.Controls.Add(this.labelTitle);
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "PageMusic";
            this.Size = new System.Drawing.Size(550, 362);
            this.Controls.SetChildIndex(this.labelTitle, 0);
            this.Controls.SetChildIndex(this.labelSubTitle, 0);
            this.Controls.SetChildIndex(this.lbMusic, 0);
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
        private void init()
        {
            this.radioButtonAll.Text = Localizer.GetString("AllSongsAndPlaylistsText");
            this.radioButtonSelected.Text = Localizer.GetString("SelectedFolders");
            // Both check box texts are localized here as well, so any check box text set in the
            // designer is replaced at run time.
            this.checkBoxFrom.Text = Localizer.GetString("SyncMusicFrom");
            this.checkBoxTo.Text = Localizer.GetString("PutAnyNewMusic");
            this.labelSubTitle.Text = Localizer.GetString("ChooseYourPreferredMusic");
            this.labelTitle.Text = Localizer.GetString("MusicSyncSetup");
            this.lbMusic.Text = Localizer.GetString("MusicText");
        }

        private void treeView_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
                // Rechecks whether Continue may be enabled after each click in the folder tree,
                // since ticking nodes changes the selection.
                IsContinueEnabled();
        }
        #endregion

        #region Implementing defined interfaces.
        /// <summary>
        /// Gets the MediaTypeFlags type that represents this page.
        /// </summary>
        public override MediaTypeFlags mediaType
        {
            // The page returns Audio, not a flag named after music, so any code that matches on
            // this value must look for Audio.
            get
            {
                // Identifies this page to the wizard as the Music step.
                return MediaTypeFlags.Audio;
            }
        }

        #endregion
    }
}
