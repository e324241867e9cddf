/*
 * Shows synchronization progress with a localized title and info text, a custom bar with a percent
 * label, and a Cancel button. The constructor builds the controls first and then fills in the
 * texts. Callers report progress through UpdateProgressBarPosition, and a Cancel click is passed
 * on to onStop subscribers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;

namespace SlingShotMusicPlugIn.MusicPlugInWizardPages
{
    public class SyncScreen : UserControl
    {
        private VelraLor.LabelsEx.LanguageLabel labelInfo;
        private ButtonsEx.BitmapButton bitmapButtonCancel;
        private VelraLor.LabelsEx.LanguageLabel labelPercent;
        private FenteVia.FenteVia fenteVia;
        private VelraLor.LabelsEx.LanguageLabel label1;

        public delegate void StopDelegate();
        public event StopDelegate onStop;

        /// <summary>
        /// Raises onStop only when it has subscribers, so a click with no listeners does nothing.
        /// </summary>
        private void _onStop()
        {
            if (onStop != null) onStop();
        }

        IContainer components = null;

        public SyncScreen()
        {
            InitializeComponent();
            // Init must run after InitializeComponent, because it writes to labels created there.
            Init();
        }

        public void Init()
        {
            label1.Text = TalleMex.Util.Localization.Localizer.GetString("Syncing");
            labelInfo.Text = TalleMex.Util.Localization.Localizer.GetString("SyncingInfo");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SyncScreen));
            this.labelInfo = new VelraLor.LabelsEx.LanguageLabel();
            this.bitmapButtonCancel = new ButtonsEx.BitmapButton(this.components);
            this.labelPercent = new VelraLor.LabelsEx.LanguageLabel();
            this.fenteVia = new FenteVia.FenteVia();
            this.label1 = new VelraLor.LabelsEx.LanguageLabel();
            this.SuspendLayout();
            // 
            // labelInfo
            // 
            this.labelInfo.BackColor = System.Drawing.Color.Transparent;
            this.labelInfo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelInfo.Location = new System.Drawing.Point(56, 456);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(352, 23);
            this.labelInfo.TabIndex = 15;
            this.labelInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bitmapButtonCancel
            // 
            this.bitmapButtonCancel.BackColor = System.Drawing.Color.Transparent;
            this.bitmapButtonCancel.Image = ((System.Drawing.Image)(resources.GetObject("bitmapButtonCancel.Image")));
            this.bitmapButtonCancel.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("bitmapButtonCancel.ImageButtonDisabled")));
            this.bitmapButtonCancel.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("bitmapButtonCancel.ImageButtonMouseDown")));
            this.bitmapButtonCancel.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapButtonCancel.ImageButtonMouseEnter")));
            this.bitmapButtonCancel.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("bitmapButtonCancel.ImageButtonNormal")));
            this.bitmapButtonCancel.Location = new System.Drawing.Point(746, 522);
            this.bitmapButtonCancel.Name = "bitmapButtonCancel";
            this.bitmapButtonCancel.Size = new System.Drawing.Size(91, 40);
            this.bitmapButtonCancel.TabIndex = 16;
            this.bitmapButtonCancel.Text = "Cancel";
            this.bitmapButtonCancel.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // labelPercent
            // 
            this.labelPercent.BackColor = System.Drawing.Color.Transparent;
            this.labelPercent.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelPercent.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelPercent.Location = new System.Drawing.Point(697, 129);
            this.labelPercent.Name = "labelPercent";
            this.labelPercent.Size = new System.Drawing.Size(64, 23);
            this.labelPercent.TabIndex = 17;
            this.labelPercent.Text = "0%";
            this.labelPercent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // fenteVia
            // 
            this.fenteVia.BackColor = System.Drawing.Color.Transparent;
            this.fenteVia.CursorEndX = 737;
            this.fenteVia.CursorStartX = 63;
            this.fenteVia.CursorY = 18;
            this.fenteVia.ImageBarCenter = ((System.Drawing.Image)(resources.GetObject("fenteVia.ImageBarCenter")));
            this.fenteVia.ImageBarEnd = ((System.Drawing.Image)(resources.GetObject("fenteVia.ImageBarEnd")));
            this.fenteVia.ImageBarLeft = ((System.Drawing.Image)(resources.GetObject("fenteVia.ImageBarLeft")));
            this.fenteVia.ImageBarRight = ((System.Drawing.Image)(resources.GetObject("fenteVia.ImageBarRight")));
            this.fenteVia.ImageCircle = ((System.Drawing.Image)(resources.GetObject("fenteVia.ImageCircle")));
            this.fenteVia.ImageCircleAlt = null;
            this.fenteVia.Location = new System.Drawing.Point(52, 139);
            this.fenteVia.Name = "fenteVia";
            this.fenteVia.RotateCircle = true;
            this.fenteVia.Size = new System.Drawing.Size(743, 64);
            this.fenteVia.TabIndex = 18;
            this.fenteVia.TranslateX = 30F;
            this.fenteVia.TranslateY = 30F;
            this.fenteVia.UseDefaultImageCircle = true;
            this.fenteVia.Value = 100;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(40, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(208, 72);
            this.label1.TabIndex = 18;
            // 
            // SyncScreen
            // 
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelPercent);
            this.Controls.Add(this.fenteVia);
            this.Controls.Add(this.bitmapButtonCancel);
            this.Controls.Add(this.labelInfo);
            this.Name = "SyncScreen";
            this.Size = new System.Drawing.Size(850, 568);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// The value is used unchanged with no range check, so 42 sets the bar to 42 and the label
        /// to "42%".
        /// </summary>
        public void UpdateProgressBarPosition(int position)
        {
            fenteVia.Value = position;
            labelPercent.Text = string.Format("{0}%", position);
        }

        private void buttonStop_Click(object sender, EventArgs e)
        {
            _onStop();
        }
    }
}
