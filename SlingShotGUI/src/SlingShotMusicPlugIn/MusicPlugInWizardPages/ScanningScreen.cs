/*
 * A wizard page that shows scanning progress: a localized title, the path being scanned, an
 * image-based progress bar with a percent label, and a Cancel button. Callers push progress
 * through UpdateProgressBarPosition and UpdateScanFilesInfo, and subscribe to onStop, which is
 * raised when Cancel is clicked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SlingShotMusicPlugIn.MusicPlugInWizardPages {
    public class ScanningScreen : UserControl {
        public delegate void StopDelegate();
        /// <summary>
        /// Raised through _onStop from the Cancel button's Click handler.
        /// </summary>
        public event StopDelegate onStop;

        private VelraLor.LabelsEx.LanguageLabel labelScanFilesInfo;
        private VelraLor.LabelsEx.LanguageLabel labelScanFiles;
        private FenteVia.FenteVia fenteVia;
        private ButtonsEx.BitmapButton bitmapButtonCancel;
        private VelraLor.LabelsEx.LanguageLabel labelPercent;
        private VelraLor.LabelsEx.LanguageLabel label1;

        //Container for the designer
        private System.ComponentModel.IContainer components = null;
        public ScanningScreen() {
            InitializeComponent();
            // Init must run after InitializeComponent, because the labels it fills are created
            // there.
            Init();
        }

        /// <summary>
        /// Inits all texts
        /// </summary>
        public void Init() {
            label1.Text = TalleMex.Util.Localization.Localizer.GetString ("ScanningTitle");
            labelScanFiles.Text = TalleMex.Util.Localization.Localizer.GetString ("ScanFiles");
        }
        private void _onStop() {
            // With no subscriber, clicking Cancel does nothing.
            if (onStop != null)
                onStop();
        }

        /// <summary>
        /// Enables or disables the Stop button.
        /// </summary>
        public void SetButtonStopEnabled(bool enabled) {
            bitmapButtonCancel.Enabled = enabled;
        }

        /// <summary>
        /// Updates the scanned files info.
        /// </summary>
        public void UpdateScanFilesInfo(string path) {
            labelScanFilesInfo.Text = path;
        }

        void buttonStop_Click(object sender, EventArgs e) {
            _onStop();
        }

        /// <summary>
        /// Updates the progressbar of the screen
        /// </summary>
        public void UpdateProgressBarPosition(int position) {
            // The position is shown unchanged with a percent sign, so 42 gives "42%". No clamping
            // is done here.
            fenteVia.Value = position;
            labelPercent.Text = String.Format ("{0}%", position);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The bar starts at Value 100, while labelPercent shows "0%" until the first update.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ScanningScreen));
            labelScanFilesInfo = new VelraLor.LabelsEx.LanguageLabel();
            labelScanFiles = new VelraLor.LabelsEx.LanguageLabel();
            fenteVia = new FenteVia.FenteVia();
            bitmapButtonCancel = new ButtonsEx.BitmapButton(components);
            labelPercent = new VelraLor.LabelsEx.LanguageLabel();
            label1 = new VelraLor.LabelsEx.LanguageLabel();
            SuspendLayout();
            //
            // labelScanFilesInfo
            //
            labelScanFilesInfo.BackColor = Color.Transparent;
            labelScanFilesInfo.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            labelScanFilesInfo.ForeColor = Color.FromArgb(64, 64, 64);
            labelScanFilesInfo.Location = new Point(168, 199);
            labelScanFilesInfo.Name = "labelScanFilesInfo";
            labelScanFilesInfo.Size = new Size(271, 16);
            labelScanFilesInfo.TabIndex = 9;
            //
            // labelScanFiles
            //
            labelScanFiles.BackColor = Color.Transparent;
            labelScanFiles.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            labelScanFiles.ForeColor = Color.FromArgb(64, 64, 64);
            labelScanFiles.Location = new Point(97, 199);
            labelScanFiles.Name = "labelScanFiles";
            labelScanFiles.Size = new Size(72, 23);
            labelScanFiles.TabIndex = 8;
            //
            // fenteVia
            //
            fenteVia.BackColor = Color.Transparent;
            fenteVia.CursorEndX = 740;
            fenteVia.CursorStartX = 65;
            fenteVia.CursorY = 20;
            fenteVia.ImageBarCenter = ((Image)(resources.GetObject("fenteVia.ImageBarCenter")));
            fenteVia.ImageBarEnd = ((Image)(resources.GetObject("fenteVia.ImageBarEnd")));
            fenteVia.ImageBarLeft = ((Image)(resources.GetObject("fenteVia.ImageBarLeft")));
            fenteVia.ImageBarRight = ((Image)(resources.GetObject("fenteVia.ImageBarRight")));
            fenteVia.ImageCircle = ((Image)(resources.GetObject("fenteVia.ImageCircle")));
            fenteVia.ImageCircleAlt = null;
            fenteVia.Location = new Point(50, 137);
            fenteVia.Name = "fenteVia";
            fenteVia.RotateCircle = true;
            fenteVia.Size = new Size(742, 64);
            fenteVia.TabIndex = 12;
            fenteVia.TranslateX = 32F;
            fenteVia.TranslateY = 32.5F;
            fenteVia.UseDefaultImageCircle = true;
            fenteVia.Value = 100;
            //
            // bitmapButtonCancel
            //
            bitmapButtonCancel.BackColor = Color.Transparent;
            bitmapButtonCancel.Image = ((Image)(resources.GetObject("bitmapButtonCancel.Image")));
            bitmapButtonCancel.ImageButtonDisabled = ((Image)(resources.GetObject("bitmapButtonCancel.ImageButtonDisabled")));
            bitmapButtonCancel.ImageButtonMouseDown = ((Image)(resources.GetObject("bitmapButtonCancel.ImageButtonMouseDown")));
            bitmapButtonCancel.ImageButtonMouseEnter = ((Image)(resources.GetObject("bitmapButtonCancel.ImageButtonMouseEnter")));
            bitmapButtonCancel.ImageButtonNormal = ((Image)(resources.GetObject("bitmapButtonCancel.ImageButtonNormal")));
            bitmapButtonCancel.Location = new Point(745, 522);
            bitmapButtonCancel.Name = "bitmapButtonCancel";
            bitmapButtonCancel.Size = new Size(91, 40);
            bitmapButtonCancel.TabIndex = 13;
            bitmapButtonCancel.Text = "Cancel";
            bitmapButtonCancel.Click += new EventHandler(buttonStop_Click);
            //
            // labelPercent
            //
            labelPercent.BackColor = Color.Transparent;
            labelPercent.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            labelPercent.ForeColor = Color.FromArgb(64, 64, 64);
            labelPercent.Location = new Point(702, 128);
            labelPercent.Name = "labelPercent";
            labelPercent.Size = new Size(64, 23);
            labelPercent.TabIndex = 15;
            labelPercent.Text = "0%";
            labelPercent.TextAlign = ContentAlignment.MiddleRight;
            //
            // label1
            //
            label1.BackColor = Color.Transparent;
            label1.Location = new Point(40, 32);
            label1.Name = "label1";
            label1.Size = new Size(248, 64);
            label1.TabIndex = 16;
            //
            // ScanningScreen
            //
            BackgroundImage = ((Image)(resources.GetObject("$this.BackgroundImage")));
            Controls.Add(label1);
            Controls.Add(labelScanFilesInfo);
            Controls.Add(labelPercent);
            Controls.Add(bitmapButtonCancel);
            Controls.Add(labelScanFiles);
            Controls.Add(fenteVia);
            Name = "ScanningScreen";
            Size = new Size(850, 568);
            ResumeLayout(false);
        }

    }
}
