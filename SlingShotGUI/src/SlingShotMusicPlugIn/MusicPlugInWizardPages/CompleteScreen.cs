/*
 * A wizard page shown once syncing has finished. The constructor fills the progress bar and sets
 * the title and info labels from localized strings. UpdateSyncedItemsCount then swaps the info
 * text for a localized format that includes the synced count. It must be called after
 * construction, or the generic success text set by Init stays. Clicking the exit button only
 * raises onExit to whichever handlers have subscribed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using TalleMex.Util.Localization;

namespace SlingShotMusicPlugIn.MusicPlugInWizardPages
{
    public class CompleteScreen : UserControl
    {
        private ButtonsEx.BitmapButton bitmapButtonExit;
        private VelraLor.LabelsEx.LanguageLabel labelSyncCompleteInfo;
        private FenteVia.FenteVia fenteVia;
        private VelraLor.LabelsEx.LanguageLabel labelPercent;
        private VelraLor.LabelsEx.LanguageLabel label1;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Holds every subscriber as one combined delegate. It is null when nobody has subscribed,
        /// which is why _onExit checks it before calling.
        /// </summary>
        private ExitDelegate exitHandler;

        public delegate void ExitDelegate();

        private static string SyncedItemsCountFormatAndExit
        {
            get
            {
                return Localizer.GetString("SyncedItemsCountFormatAndExit");
            }
        }

        public event ExitDelegate onExit
        {
            // Synchronized locks on this instance, so subscribes and unsubscribes from different
            // threads cannot lose each other's handlers.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.exitHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.exitHandler -= value;
            }
        }

        private void _onExit()
        {
            if (this.exitHandler != null)
            {
                this.exitHandler();
            }
        }

        public void UpdateSyncedItemsCount(int count)
        {
            // For example, a count of 12 fills {0} in the localized format with 12. A format with
            // no {0} drops the count, and a malformed format makes String.Format throw.
            this.labelSyncCompleteInfo.Text = String.Format(SyncedItemsCountFormatAndExit, count);
        }

        public CompleteScreen()
        {
            this.InitializeComponent();
            this.fenteVia.Value = 100; //Make the progress bar fully filled to represent the syncing process is done.
            // Init must run after InitializeComponent, because the labels it writes are created
            // there.
            Init();
        }

        private void Init()
        {
            this.label1.Text = Localizer.GetString("SyncCompleteTitle");
            this.labelSyncCompleteInfo.Text =  Localizer.GetString("SyncCompleteSuccess");
        }

        protected override void Dispose(bool disposing)
        {
            // The exit button was created with this container, so it is disposed here, but only
            // when called from Dispose() rather than from the finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CompleteScreen));
			this.bitmapButtonExit = new ButtonsEx.BitmapButton(this.components);
			this.labelSyncCompleteInfo = new VelraLor.LabelsEx.LanguageLabel();
			this.fenteVia = new FenteVia.FenteVia();
			this.labelPercent = new VelraLor.LabelsEx.LanguageLabel();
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
			this.bitmapButtonExit.Location = new System.Drawing.Point(746, 522);
			this.bitmapButtonExit.Name = "bitmapButtonExit";
			this.bitmapButtonExit.Size = new System.Drawing.Size(91, 40);
			this.bitmapButtonExit.TabIndex = 6;
			this.bitmapButtonExit.Text = "Exit";
			this.bitmapButtonExit.Click += new System.EventHandler(this.bitmapButtonExit_Click);
			// 
			// labelSyncCompleteInfo
			// 
			this.labelSyncCompleteInfo.BackColor = System.Drawing.Color.Transparent;
			this.labelSyncCompleteInfo.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.labelSyncCompleteInfo.Location = new System.Drawing.Point(56, 432);
			this.labelSyncCompleteInfo.Name = "labelSyncCompleteInfo";
			this.labelSyncCompleteInfo.Size = new System.Drawing.Size(304, 72);
			this.labelSyncCompleteInfo.TabIndex = 4;
			this.labelSyncCompleteInfo.Text = "You have successfully synced  {0} songs to your mobile device. Click the button b" +
				"elow to exit the application.";
			// 
			// fenteVia
			// 
			this.fenteVia.BackColor = System.Drawing.Color.Transparent;
			this.fenteVia.CursorEndX = 740;
			this.fenteVia.CursorStartX = 65;
			this.fenteVia.CursorY = 20;
			this.fenteVia.ImageBarCenter = ((System.Drawing.Image)(resources.GetObject("fenteVia.ImageBarCenter")));
			this.fenteVia.ImageBarEnd = ((System.Drawing.Image)(resources.GetObject("fenteVia.ImageBarEnd")));
			this.fenteVia.ImageBarLeft = ((System.Drawing.Image)(resources.GetObject("fenteVia.ImageBarLeft")));
			this.fenteVia.ImageBarRight = ((System.Drawing.Image)(resources.GetObject("fenteVia.ImageBarRight")));
			this.fenteVia.ImageCircle = ((System.Drawing.Image)(resources.GetObject("fenteVia.ImageCircle")));
			this.fenteVia.ImageCircleAlt = null;
			this.fenteVia.Location = new System.Drawing.Point(49, 137);
			this.fenteVia.Name = "fenteVia";
			this.fenteVia.RotateCircle = false;
			this.fenteVia.Size = new System.Drawing.Size(766, 64);
			this.fenteVia.TabIndex = 19;
			this.fenteVia.TranslateX = 32F;
			this.fenteVia.TranslateY = 32.5F;
			this.fenteVia.UseDefaultImageCircle = true;
			this.fenteVia.Value = 100;
			// 
			// labelPercent
			// 
			this.labelPercent.BackColor = System.Drawing.Color.Transparent;
			this.labelPercent.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.labelPercent.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.labelPercent.Location = new System.Drawing.Point(702, 128);
			this.labelPercent.Name = "labelPercent";
			this.labelPercent.Size = new System.Drawing.Size(64, 23);
			this.labelPercent.TabIndex = 20;
			this.labelPercent.Text = "100%";
			this.labelPercent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(24, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(552, 88);
			this.label1.TabIndex = 21;
			this.label1.Text = "syncComplete";
			// 
			// $this
			// 
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.label1);
			this.Controls.Add(this.labelPercent);
			this.Controls.Add(this.fenteVia);
			this.Controls.Add(this.bitmapButtonExit);
			this.Controls.Add(this.labelSyncCompleteInfo);
			this.Name = "CompleteScreen";
			this.Size = new System.Drawing.Size(850, 568);
			this.ResumeLayout(false);

		}

        #endregion

        private void bitmapButtonExit_Click(object sender, EventArgs e)
        {
            // The click only forwards to the subscribers; this control neither closes nor hides
            // itself.
            this._onExit();
        }

    }
}
