using System;
using System.Drawing;
// drawing
using System.Text;
using System.Windows.Forms;
// winforms

using Microsoft.Win32;

using VelraLor;
using ButtonsEx; // Customize buttons
using VelraLor.LabelsEx;
using TalleMex.Util;
using TalleMex.Util.Localization;

namespace SlingShotMusicPlugIn.MusicPlugInWizardPages
{
    public class WelcomeScreen : UserControl
    {
        #region Member Variables
        private ButtonsEx.BitmapButton bitmapButtonExit;
        private ButtonsEx.BitmapButton bitmapButtonOK;
        private ButtonsEx.BitmapCheckBox bitmapCheckBoxDoNotShowAgain;
        private ButtonsEx.BitmapButton bitmapButtonThirdPartyOffer;
        private ButtonsEx.BitmapButton bitmapButtonProductLogo;
        private VelraLor.LabelsEx.LanguageLabel label1;
        private System.ComponentModel.IContainer components;

        #region Event ExitDelegate
        public delegate void ExitDelegate();
        public event ExitDelegate onExit;
        private void _onExit()
        {
            if (this.onExit != null) this.onExit();
        }
        #endregion
        #region Event OKDelegate
        public delegate void OKDelegate();
        public event OKDelegate onOK;
        private void _onOK()
        {
            if (this.onOK != null) this.onOK();
        }
        #endregion

        #endregion

        #region Constructors

        #endregion
        #region Properties
        public bool ShowAgain
        {
            get
            {
                return this.bitmapCheckBoxDoNotShowAgain.Checked;
            }
            set
            {
                this.bitmapCheckBoxDoNotShowAgain.Checked = value;
            }
        }
        #endregion
        #region Constructor
        public WelcomeScreen()
        {
            InitializeComponent();
            

            Init();
            this.SuspendLayout();
            this.bitmapButtonThirdPartyOffer.ImageButtonNormal = BrandingConfig.Images.ThirdPartyOfferButtonNormal;
            this.bitmapButtonThirdPartyOffer.ImageButtonDisabled = BrandingConfig.Images.ThirdPartyOfferButtonDisabled;
            this.bitmapButtonThirdPartyOffer.ImageButtonMouseDown = BrandingConfig.Images.ThirdPartyOfferButtonMouseDown;
            this.bitmapButtonThirdPartyOffer.ImageButtonMouseEnter = BrandingConfig.Images.ThirdPartyOfferButtonMouseEnter;
          

            this.ResumeLayout(false);

        }

        #endregion
        #region Init
        public void Init()
        {
            this.label1.Text = Localizer.GetString("WelcomeTitle");
        }
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WelcomeScreen));
            this.bitmapButtonExit = new ButtonsEx.BitmapButton(this.components);
            this.bitmapButtonOK = new ButtonsEx.BitmapButton(this.components);
            this.bitmapCheckBoxDoNotShowAgain = new ButtonsEx.BitmapCheckBox(this.components);
            this.bitmapButtonThirdPartyOffer = new ButtonsEx.BitmapButton(this.components);
            this.bitmapButtonProductLogo = new ButtonsEx.BitmapButton(this.components);
            this.label1 = new VelraLor.LabelsEx.LanguageLabel();
            this.SuspendLayout();
            // 
            // bitmapButtonExit
            // 
            this.bitmapButtonExit.BackColor = System.Drawing.Color.Transparent;
            this.bitmapButtonExit.Image = ((System.Drawing.Image)(resources.GetObject("bitmapButtonExit.Image")));
            this.bitmapButtonExit.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("bitmapButtonExit.ImageButtonDisabled")));
            this.bitmapButtonExit.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("bitmapButtonExit.ImageButtonMouseDown")));
            this.bitmapButtonExit.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapButtonExit.ImageButtonMouseEnter")));
            this.bitmapButtonExit.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("bitmapButtonExit.ImageButtonNormal")));
            this.bitmapButtonExit.Location = new System.Drawing.Point(749, 524);
            this.bitmapButtonExit.Name = "bitmapButtonExit";
            this.bitmapButtonExit.Size = new System.Drawing.Size(91, 40);
            this.bitmapButtonExit.TabIndex = 3;
            this.bitmapButtonExit.Text = "Exit";
            this.bitmapButtonExit.Click += new System.EventHandler(this.bitmapButtonExit_Click);
            // 
            // bitmapButtonOK
            // 
            this.bitmapButtonOK.BackColor = System.Drawing.Color.Transparent;
            this.bitmapButtonOK.Image = ((System.Drawing.Image)(resources.GetObject("bitmapButtonOK.Image")));
            this.bitmapButtonOK.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("bitmapButtonOK.ImageButtonDisabled")));
            this.bitmapButtonOK.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("bitmapButtonOK.ImageButtonMouseDown")));
            this.bitmapButtonOK.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapButtonOK.ImageButtonMouseEnter")));
            this.bitmapButtonOK.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("bitmapButtonOK.ImageButtonNormal")));
            this.bitmapButtonOK.Location = new System.Drawing.Point(653, 524);
            this.bitmapButtonOK.Name = "bitmapButtonOK";
            this.bitmapButtonOK.Size = new System.Drawing.Size(91, 40);
            this.bitmapButtonOK.TabIndex = 4;
            this.bitmapButtonOK.Text = "OK";
            this.bitmapButtonOK.Visible = false;
            this.bitmapButtonOK.Click += new System.EventHandler(this.bitmapButtonOK_Click);
            // 
            // bitmapCheckBoxDoNotShowAgain
            // 
            this.bitmapCheckBoxDoNotShowAgain.BackColor = System.Drawing.Color.Transparent;
            this.bitmapCheckBoxDoNotShowAgain.Checked = true;
            this.bitmapCheckBoxDoNotShowAgain.CheckState = System.Windows.Forms.CheckState.Checked;
            this.bitmapCheckBoxDoNotShowAgain.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.bitmapCheckBoxDoNotShowAgain.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBoxDoNotShowAgain.Image")));
            this.bitmapCheckBoxDoNotShowAgain.ImageCheckedDisabled = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBoxDoNotShowAgain.ImageCheckedDisabled")));
            this.bitmapCheckBoxDoNotShowAgain.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBoxDoNotShowAgain.ImageCheckedMouseEnter")));
            this.bitmapCheckBoxDoNotShowAgain.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBoxDoNotShowAgain.ImageCheckedNormal")));
            this.bitmapCheckBoxDoNotShowAgain.ImageUncheckedDisabled = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBoxDoNotShowAgain.ImageUncheckedDisabled")));
            this.bitmapCheckBoxDoNotShowAgain.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBoxDoNotShowAgain.ImageUncheckedMouseEnter")));
            this.bitmapCheckBoxDoNotShowAgain.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBoxDoNotShowAgain.ImageUncheckedNormal")));
            this.bitmapCheckBoxDoNotShowAgain.Location = new System.Drawing.Point(16, 528);
            this.bitmapCheckBoxDoNotShowAgain.Name = "bitmapCheckBoxDoNotShowAgain";
            this.bitmapCheckBoxDoNotShowAgain.Size = new System.Drawing.Size(344, 24);
            this.bitmapCheckBoxDoNotShowAgain.TabIndex = 5;
            this.bitmapCheckBoxDoNotShowAgain.Text = "Show this screen next time I launch Talvetra Mobile Tunes";
            // 
            // bitmapButtonThirdPartyOffer
            // 
            this.bitmapButtonThirdPartyOffer.BackColor = System.Drawing.Color.Transparent;
            this.bitmapButtonThirdPartyOffer.Image = null;
            this.bitmapButtonThirdPartyOffer.Location = new System.Drawing.Point(32, 112);
            this.bitmapButtonThirdPartyOffer.Name = "bitmapButtonThirdPartyOffer";
            this.bitmapButtonThirdPartyOffer.Size = new System.Drawing.Size(385, 380);
            this.bitmapButtonThirdPartyOffer.TabIndex = 14;
            this.bitmapButtonThirdPartyOffer.Text = "bitmapButton1";
            this.bitmapButtonThirdPartyOffer.Click += new System.EventHandler(this.bitmapButtonThirdPartyOffer_Click);
            // 
            // bitmapButtonProductLogo
            // 
            this.bitmapButtonProductLogo.BackColor = System.Drawing.Color.Transparent;
            this.bitmapButtonProductLogo.Image = ((System.Drawing.Image)(resources.GetObject("bitmapButtonProductLogo.Image")));
            this.bitmapButtonProductLogo.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("bitmapButtonProductLogo.ImageButtonDisabled")));
            this.bitmapButtonProductLogo.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("bitmapButtonProductLogo.ImageButtonMouseDown")));
            this.bitmapButtonProductLogo.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapButtonProductLogo.ImageButtonMouseEnter")));
            this.bitmapButtonProductLogo.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("bitmapButtonProductLogo.ImageButtonNormal")));
            this.bitmapButtonProductLogo.Location = new System.Drawing.Point(434, 111);
            this.bitmapButtonProductLogo.Name = "bitmapButtonProductLogo";
            this.bitmapButtonProductLogo.Size = new System.Drawing.Size(385, 380);
            this.bitmapButtonProductLogo.TabIndex = 16;
            this.bitmapButtonProductLogo.Text = "bitmapButton1";
            this.bitmapButtonProductLogo.Click += new System.EventHandler(this.bitmapButtonOK_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(32, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(304, 64);
            this.label1.TabIndex = 0;
            // 
            // WelcomeScreen
            // 
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.bitmapButtonProductLogo);
            this.Controls.Add(this.bitmapButtonThirdPartyOffer);
            this.Controls.Add(this.bitmapButtonExit);
            this.Controls.Add(this.bitmapCheckBoxDoNotShowAgain);
            this.Controls.Add(this.bitmapButtonOK);
            this.Controls.Add(this.label1);
            this.Name = "WelcomeScreen";
            this.Size = new System.Drawing.Size(850, 568);
            this.ResumeLayout(false);

        }
        #endregion

        private void bitmapButtonExit_Click(object sender, EventArgs e)
        {
            this._onExit();
        }
        private void bitmapButtonOK_Click(object sender, EventArgs e)
        {
            this._onOK();
        }

        private void bitmapButtonThirdPartyOffer_Click(object sender, EventArgs e)
        {      
            BrowserUtil.OpenUrl(BrandingConfig.Strings.ThirdPartyOfferURL);
        }
    }
}
