/*
 * Runs the video page of the sync wizard: the parameterless constructor builds the controls and
 * then fills their captions from the localizer. A mouse release on the tree re-runs the continue
 * check, and the page reports Video as its media type.
 */
using SlingShotGUI;
using System.Windows.Forms;
using System.Text;
using TalleMex;
using TalleMex.Util;
using TalleMex.Util.Localization;
using SlingShotMusicPlugIn;
using TalleMex.Media;

namespace SlingShotGUI.SlingShotGUIWizardPages
{
    public partial class PageVideo : MediaPage
    {
        #region Designer/IComponent

        public PageVideo()
        {
            InitializeComponent();

            // Must follow InitializeComponent, because init sets text on the labels that method
            // creates.
            this.init();
        }
        #endregion;

        #region Internal code

        private void init()
        {
            this.radioButtonAll.Text = Localizer.GetString("AllVideos");
            this.radioButtonSelected.Text = Localizer.GetString("SelectedFolders");
            this.checkBoxFrom.Text = Localizer.GetString("SyncVideosfrom");
            this.checkBoxTo.Text = Localizer.GetString("PutAnyNewVideos");
            this.labelSubTitle.Text = Localizer.GetString("ChooseYourPreferredVideo");
            this.labelTitle.Text = Localizer.GetString("VideoSyncSetup");
            this.lbVideos.Text = Localizer.GetString("VideosText");
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Contained components are released only on an explicit Dispose, not when called with
            // false.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void treeView_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Re-runs the continue check after each mouse release on the tree.
            this.IsContinueEnabled();
        }

        #endregion

        #region Public code

        public override MediaTypeFlags mediaType
        {
            // The value is fixed, so this page always reports Video.
            get { return MediaTypeFlags.Video; }
        }

        #endregion
    }
}
