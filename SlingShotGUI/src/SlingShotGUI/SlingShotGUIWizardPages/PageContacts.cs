/*
 * Sets up the contacts step of the sync wizard as a MediaPage. InitializeComponent creates three
 * extra labels and adjusts controls that the base page provides. init then replaces their designer
 * text with localized strings. Mouse releases on the inherited tree view are sent to
 * IsContinueEnabled, and mediaType reports Contacts, which ties the page to that media type.
 */
using System;
using System.Windows.Forms;
using TalleMex.Media;
using TalleMex.Util.Localization;

namespace SlingShotGUI.SlingShotGUIWizardPages
{
    public class PageContacts :
        MediaPage
    {
        private VelraLor.LabelsEx.LanguageLabel
            labelSubTitle;

        private VelraLor.LabelsEx.LanguageLabel
            labelTitle;

        private VelraLor.LabelsEx.LanguageLabel
            lbContacts;

        private System.ComponentModel.IContainer components;
        #region Constructors

        public PageContacts(System.ComponentModel.IContainer container)
        {
            // Required for Windows.Forms Class Composition Designer support
            container.Add(this);

            // InitializeComponent must run before init, because init writes to the labels that
            // InitializeComponent creates. In the reverse order, labelSubTitle would still be null
            // when init runs.
            InitializeComponent();
            init();
        }

        public PageContacts()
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
                new System.Resources.ResourceManager(typeof(PageContacts));
            this.labelSubTitle = new VelraLor.LabelsEx.LanguageLabel();
            this.labelTitle = new VelraLor.LabelsEx.LanguageLabel();
            this.lbContacts = new VelraLor.LabelsEx.LanguageLabel();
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
            // 
            // radioButtonSelected
            // 
            this.radioButtonSelected.Alignment = System.Drawing.StringAlignment.Near;
            this.radioButtonSelected.Name = "radioButtonSelected";
            // 
            // checkBoxFrom
            // 
            this.checkBoxFrom.Name = "checkBoxFrom";
            this.checkBoxFrom.Size = new System.Drawing.Size(159, 24);
            // 
            // checkBoxTo
            // 
            this.checkBoxTo.Name = "checkBoxTo";
            this.checkBoxTo.Size = new System.Drawing.Size(365, 24);
            // 
            // treeView
            // 
            this.treeView.Name = "treeView";
            this.treeView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeView_MouseUp);
            // 
            // selectedSource
            // 
            this.selectedSource.Location = new System.Drawing.Point(328, 80);
            this.selectedSource.Name = "selectedSource";
            // 
            // labelSubTitle
            // 
            this.labelSubTitle.BackColor = System.Drawing.Color.Transparent;
            this.labelSubTitle.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.labelSubTitle.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.labelSubTitle.Location = new System.Drawing.Point(16, 16);
            this.labelSubTitle.Name = "labelSubTitle";
            this.labelSubTitle.Size = new System.Drawing.Size(520, 40);
            this.labelSubTitle.TabIndex = 48;
            this.labelSubTitle.Text = "Choose your preferred contact management program and/or folders that contain the " +
				"contacts you want to sync between your Mobile device and Computer and click \"Con" +
				"tinue.\"";
            // 
            // labelTitle
            // 
            this.labelTitle.BackColor = System.Drawing.Color.Transparent;
            this.labelTitle.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.labelTitle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(115)), ((System.Byte)(199)), ((System.Byte)(0)));
            this.labelTitle.Location = new System.Drawing.Point(16, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(168, 23);
            this.labelTitle.TabIndex = 47;
            this.labelTitle.Text = "Contacts Sync Setup";
            // 
            // lbContacts
            // 
            this.lbContacts.BackColor = System.Drawing.Color.Transparent;
            this.lbContacts.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lbContacts.ForeColor = System.Drawing.Color.DimGray;
            this.lbContacts.Location = new System.Drawing.Point(16, 240);
            this.lbContacts.Name = "lbContacts";
            this.lbContacts.Size = new System.Drawing.Size(104, 32);
            this.lbContacts.TabIndex = 145;
            this.lbContacts.Text = "Contacts";
            this.lbContacts.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // PageContacts
            // 
            this.BackColor = System.Drawing.Color.Black;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.lbContacts);
            this.Controls.Add(this.labelSubTitle);
            this.Controls.Add(this.labelTitle);
            this.Name = "PageContacts";
            this.Controls.SetChildIndex(this.labelTitle, 0);
            this.Controls.SetChildIndex(this.labelSubTitle, 0);
            this.Controls.SetChildIndex(this.lbContacts, 0);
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
        /// Replaces the English designer captions with text looked up by key through Localizer. The
        /// captions of checkBoxFrom and checkBoxTo are not touched here, so they keep what
        /// InitializeComponent and the base page gave them.
        /// </summary>
        private void init()
        {
            this.radioButtonAll.Text = Localizer.GetString("AllContactsText");
            this.radioButtonSelected.Text = Localizer.GetString("SelectedContacts");
            this.labelSubTitle.Text = Localizer.GetString("ChooseYourPreferredContact");
            this.labelTitle.Text = Localizer.GetString("ContactsSyncSetup");
            this.lbContacts.Text = Localizer.GetString("ContactsText");
        }

        /// <summary>
        /// Runs on every mouse release over the tree view, so the base page's IsContinueEnabled is
        /// called after each click in the tree.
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
                // A constant, so the page reports the Contacts flag whatever the user has
                // selected.
                return MediaTypeFlags.Contacts;
            }
        }

        #endregion
    }
}
