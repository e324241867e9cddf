/*
 * A wizard page that offers two ways to find music, an automatic scan and a manual path, shown as
 * two large image buttons side by side under a localized heading. Each button's Click handler
 * raises its own parameterless event, onAutoScan or onManual, so the host that subscribes decides
 * what happens next. If nothing has subscribed, a click does nothing. The constructor runs Init
 * after InitializeComponent has built the controls, and Init gives the labels their localized
 * text.
 */
using System;
using System.Text;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using VelraLor;
using ButtonsEx;

using VelraLor.LabelsEx;

using TalleMex.Util.Localization;

namespace SlingShotMusicPlugIn.MusicPlugInWizardPages
{
    public class FirstScreen : System.Windows.Forms.UserControl
    {
        private VelraLor.LabelsEx.LanguageLabel labelExpressSetup;
        private ButtonsEx.BitmapButton bitmapButtonAutoScan;
        private ButtonsEx.BitmapButton bitmapButtonManual;
        private VelraLor.LabelsEx.LanguageLabel label1;

        private static string AutomaticallyScanMyMusicFolder
        {
            get { return Localizer.GetString("AutomaticallyScanMyMusicFolder"); }
        }

        public delegate void AutoScanDelegate();
        private AutoScanDelegate autoScanHandler;
        /// <summary>
        /// Add and remove are Synchronized, so they lock on this instance and two concurrent
        /// subscribers cannot lose each other's handlers.
        /// </summary>
        public event AutoScanDelegate onAutoScan
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { autoScanHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { autoScanHandler -= value; }
        }
        private void _onAutoScan() { if (autoScanHandler != null) autoScanHandler(); }

        public delegate void ManualDelegate();
        private ManualDelegate manualHandler;
        public event ManualDelegate onManual
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { manualHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { manualHandler -= value; }
        }
        private void _onManual() { if (manualHandler != null) manualHandler(); }

        private System.ComponentModel.IContainer components = null;

        public FirstScreen()
        {
            // This must run first, because Init writes to labels that exist only after this call.
            InitializeComponent();
            Init();
        }

        public void Init()
        {
            // This overwrites the designer's fixed English text, and calling Init again restores
            // these strings.
            labelExpressSetup.Text = Localizer.GetString("AutomaticScan");
            label1.Text = Localizer.GetString("MusicScanOptions");
        }

        protected override void Dispose(bool disposing)
        {
            // The container holds the BitmapButtons that were built with it. The labels are child
            // controls, so the base class disposes them.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FirstScreen));
            this.labelExpressSetup = new VelraLor.LabelsEx.LanguageLabel();
            this.bitmapButtonAutoScan = new ButtonsEx.BitmapButton(this.components);
            this.bitmapButtonManual = new ButtonsEx.BitmapButton(this.components);
            this.label1 = new VelraLor.LabelsEx.LanguageLabel();
            this.SuspendLayout();
            // 
            // labelExpressSetup
            // 
            this.labelExpressSetup.BackColor = System.Drawing.Color.Transparent;
            this.labelExpressSetup.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelExpressSetup.Location = new System.Drawing.Point(208, 392);
            this.labelExpressSetup.Name = "labelExpressSetup";
            this.labelExpressSetup.Size = new System.Drawing.Size(160, 16);
            this.labelExpressSetup.TabIndex = 2;
            this.labelExpressSetup.Text = "Automatic Scan";
            this.labelExpressSetup.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // bitmapButtonAutoScan
            // 
            this.bitmapButtonAutoScan.BackColor = System.Drawing.Color.Transparent;
            this.bitmapButtonAutoScan.Image = ((System.Drawing.Image)(resources.GetObject("bitmapButtonAutoScan.Image")));
            this.bitmapButtonAutoScan.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("bitmapButtonAutoScan.ImageButtonDisabled")));
            this.bitmapButtonAutoScan.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("bitmapButtonAutoScan.ImageButtonMouseDown")));
            this.bitmapButtonAutoScan.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapButtonAutoScan.ImageButtonMouseEnter")));
            this.bitmapButtonAutoScan.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("bitmapButtonAutoScan.ImageButtonNormal")));
            this.bitmapButtonAutoScan.Location = new System.Drawing.Point(32, 112);
            this.bitmapButtonAutoScan.Name = "bitmapButtonAutoScan";
            this.bitmapButtonAutoScan.Size = new System.Drawing.Size(385, 380);
            this.bitmapButtonAutoScan.TabIndex = 5;
            this.bitmapButtonAutoScan.Text = "bitmapButton1";
            this.bitmapButtonAutoScan.Click += new System.EventHandler(this.buttonAutoScan_Click);
            // 
            // bitmapButtonManual
            // 
            this.bitmapButtonManual.BackColor = System.Drawing.Color.Transparent;
            this.bitmapButtonManual.Image = ((System.Drawing.Image)(resources.GetObject("bitmapButtonManual.Image")));
            this.bitmapButtonManual.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("bitmapButtonManual.ImageButtonDisabled")));
            this.bitmapButtonManual.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("bitmapButtonManual.ImageButtonMouseDown")));
            this.bitmapButtonManual.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapButtonManual.ImageButtonMouseEnter")));
            this.bitmapButtonManual.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("bitmapButtonManual.ImageButtonNormal")));
            this.bitmapButtonManual.Location = new System.Drawing.Point(432, 112);
            this.bitmapButtonManual.Name = "bitmapButtonManual";
            this.bitmapButtonManual.Size = new System.Drawing.Size(385, 380);
            this.bitmapButtonManual.TabIndex = 6;
            this.bitmapButtonManual.Text = "bitmapButton1";
            this.bitmapButtonManual.Click += new System.EventHandler(this.buttonManual_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(32, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(528, 64);
            this.label1.TabIndex = 3;
            // 
            // FirstScreen
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.bitmapButtonManual);
            this.Controls.Add(this.bitmapButtonAutoScan);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelExpressSetup);
            this.Name = "FirstScreen";
            this.Size = new System.Drawing.Size(850, 568);
            this.ResumeLayout(false);

        }
        #endregion

        private void buttonAutoScan_Click(object sender, System.EventArgs e)
        {
            _onAutoScan();
        }

        private void buttonManual_Click(object sender, System.EventArgs e)
        {
            _onManual();
        }

    }
}
