/*
 * A wizard page that shows how many songs will be copied, lists the memory cards the host adds,
 * and raises cancel, go-back and sync events to the host. The host calls AddMemoryCard for each
 * card, sets SongsCount, and reads GetSelectedDevice and ConvertAllSongsToMP3 when sync fires. The
 * fields noMemoryCard, selectedDevice and the drop-down contents form shared state: ClearDevices
 * resets it, AddMemoryCard moves it out of the placeholder state, and the drop-down selection
 * handler fills selectedDevice. Cancel and go-back reset that state before notifying the host,
 * while sync leaves it intact.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using VelraLor.LabelsEx;
using TalleMex.Util.Localization;
using TalleMex.DeviceManager;
using System.ComponentModel;
using System.Resources;

namespace SlingShotMusicPlugIn.MusicPlugInWizardPages
{
    /// <summary>
    /// Summary page before copying. Sync stays disabled until at least one memory card is added.
    /// </summary>
    public class SyncSummaryScreen : UserControl
    {
        /// <summary>
        /// The three events use parameterless delegates, so handlers receive no sender or arguments
        /// and must query the page for anything they need.
        /// </summary>
        public delegate void CancelDelegate();
        public delegate void GoBackDelegate();
        public delegate void SyncDelegate();

        /// <summary>
        /// Read through the localizer on each access, so the text follows the current language.
        /// </summary>
        private static string NoMemoryCard { get { return Localizer.GetString("NoMemoryCard"); } }
        /// <summary>
        /// Looked up on each access like NoMemoryCard; the SongsCount setter is its only reader
        /// here.
        /// </summary>
        private static string SummaryMessageFormat { get { return Localizer.GetString("SummaryMessageFormat"); } }

        /// <summary>
        /// Stays null until the user picks a DeviceDisplay entry; AddMemoryCard does not set it,
        /// and ClearDevices resets it to null.
        /// </summary>
        SyncSummaryScreen.DeviceDisplay selectedDevice = null;
        /// <summary>
        /// Changed only through the SongsCount setter, which also rewrites labelSummary, so the
        /// stored count and the shown text move together.
        /// </summary>
        int songsCount = 0;
        /// <summary>
        /// True while the list holds only a placeholder entry; AddMemoryCard uses it to clear that
        /// entry once, before the first real card.
        /// </summary>
        bool noMemoryCard = true;

        /// <summary>
        /// Owns the button, check box and drop-down controls created with it in
        /// InitializeComponent, and is disposed with this page.
        /// </summary>
        IContainer components = null;
        private ButtonsEx.BitmapButton bitmapButtonSync;
        private ButtonsEx.BitmapButton bitmapButtonGoBack;
        private ButtonsEx.BitmapButton bitmapButtonCancel;
        private ButtonsEx.BitmapCheckBox bitmapCheckBoxConvert;
        private System.Windows.Forms.PictureBox pictureBoxMemoryCardEnabled;
        private System.Windows.Forms.PictureBox pictureBoxMemoryCardDisabled;
        private System.Windows.Forms.PictureBox pictureBoxMemoryCard;
        public DropDownList.TalvetraDropDownList deviceComboBox;
        public VelraLor.LabelsEx.LanguageLabel labelSummary;
        private VelraLor.LabelsEx.LanguageLabel label1;
        
        public SyncSummaryScreen()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because it writes to labels that are created
            // there.
            Init();
            // This placeholder has noMemoryCard still true, so the first added card replaces it.
            deviceComboBox.AddItem(Localizer.GetString("SyncSummaryNoDevice"));
            deviceComboBox.Enabled = false;
            bitmapButtonSync.Enabled = false;
        }

        /// <summary>
        /// Replaces the summary label with the plain localized text, so the song count shown by
        /// SongsCount is lost until SongsCount is set again.
        /// </summary>
        public void Init()
        {
            label1.Text = Localizer.GetString("SyncSummaryTitle");
            labelSummary.Text = Localizer.GetString("SyncSummary");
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SyncSummaryScreen));
            this.bitmapButtonSync = new ButtonsEx.BitmapButton(this.components);
            this.bitmapButtonGoBack = new ButtonsEx.BitmapButton(this.components);
            this.bitmapButtonCancel = new ButtonsEx.BitmapButton(this.components);
            this.bitmapCheckBoxConvert = new ButtonsEx.BitmapCheckBox(this.components);
            this.pictureBoxMemoryCardEnabled = new System.Windows.Forms.PictureBox();
            this.pictureBoxMemoryCardDisabled = new System.Windows.Forms.PictureBox();
            this.pictureBoxMemoryCard = new System.Windows.Forms.PictureBox();
            this.deviceComboBox = new DropDownList.TalvetraDropDownList(this.components);
            this.labelSummary = new VelraLor.LabelsEx.LanguageLabel();
            this.label1 = new VelraLor.LabelsEx.LanguageLabel();
            this.SuspendLayout();
            // 
            // bitmapButtonSync
            // 
            this.bitmapButtonSync.BackColor = System.Drawing.Color.Transparent;
            this.bitmapButtonSync.Image = ((System.Drawing.Image)(resources.GetObject("bitmapButtonSync.Image")));
            this.bitmapButtonSync.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("bitmapButtonSync.ImageButtonDisabled")));
            this.bitmapButtonSync.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("bitmapButtonSync.ImageButtonMouseDown")));
            this.bitmapButtonSync.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapButtonSync.ImageButtonMouseEnter")));
            this.bitmapButtonSync.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("bitmapButtonSync.ImageButtonNormal")));
            this.bitmapButtonSync.Location = new System.Drawing.Point(749, 523);
            this.bitmapButtonSync.Name = "bitmapButtonSync";
            this.bitmapButtonSync.Size = new System.Drawing.Size(91, 40);
            this.bitmapButtonSync.TabIndex = 12;
            this.bitmapButtonSync.Text = "Sync";
            this.bitmapButtonSync.Click += new System.EventHandler(this.bitmapButtonSync_Click);
            // 
            // bitmapButtonGoBack
            // 
            this.bitmapButtonGoBack.BackColor = System.Drawing.Color.Transparent;
            this.bitmapButtonGoBack.Image = ((System.Drawing.Image)(resources.GetObject("bitmapButtonGoBack.Image")));
            this.bitmapButtonGoBack.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("bitmapButtonGoBack.ImageButtonDisabled")));
            this.bitmapButtonGoBack.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("bitmapButtonGoBack.ImageButtonMouseDown")));
            this.bitmapButtonGoBack.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapButtonGoBack.ImageButtonMouseEnter")));
            this.bitmapButtonGoBack.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("bitmapButtonGoBack.ImageButtonNormal")));
            this.bitmapButtonGoBack.Location = new System.Drawing.Point(653, 523);
            this.bitmapButtonGoBack.Name = "bitmapButtonGoBack";
            this.bitmapButtonGoBack.Size = new System.Drawing.Size(91, 40);
            this.bitmapButtonGoBack.TabIndex = 11;
            this.bitmapButtonGoBack.Text = "GoBack";
            this.bitmapButtonGoBack.Click += new System.EventHandler(this.bitmapButtonGoBack_Click);
            // 
            // bitmapButtonCancel
            // 
            this.bitmapButtonCancel.BackColor = System.Drawing.Color.Transparent;
            this.bitmapButtonCancel.Image = ((System.Drawing.Image)(resources.GetObject("bitmapButtonCancel.Image")));
            this.bitmapButtonCancel.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("bitmapButtonCancel.ImageButtonDisabled")));
            this.bitmapButtonCancel.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("bitmapButtonCancel.ImageButtonMouseDown")));
            this.bitmapButtonCancel.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapButtonCancel.ImageButtonMouseEnter")));
            this.bitmapButtonCancel.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("bitmapButtonCancel.ImageButtonNormal")));
            this.bitmapButtonCancel.Location = new System.Drawing.Point(557, 523);
            this.bitmapButtonCancel.Name = "bitmapButtonCancel";
            this.bitmapButtonCancel.Size = new System.Drawing.Size(91, 40);
            this.bitmapButtonCancel.TabIndex = 10;
            this.bitmapButtonCancel.Text = "Cancel";
            this.bitmapButtonCancel.Click += new System.EventHandler(this.bitmapButtonCancel_Click);
            // 
            // bitmapCheckBoxConvert
            // 
            this.bitmapCheckBoxConvert.BackColor = System.Drawing.Color.Transparent;
            this.bitmapCheckBoxConvert.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.bitmapCheckBoxConvert.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBoxConvert.Image")));
            this.bitmapCheckBoxConvert.ImageCheckedDisabled = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBoxConvert.ImageCheckedDisabled")));
            this.bitmapCheckBoxConvert.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBoxConvert.ImageCheckedMouseEnter")));
            this.bitmapCheckBoxConvert.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBoxConvert.ImageCheckedNormal")));
            this.bitmapCheckBoxConvert.ImageUncheckedDisabled = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBoxConvert.ImageUncheckedDisabled")));
            this.bitmapCheckBoxConvert.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBoxConvert.ImageUncheckedMouseEnter")));
            this.bitmapCheckBoxConvert.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBoxConvert.ImageUncheckedNormal")));
            this.bitmapCheckBoxConvert.Location = new System.Drawing.Point(16, 528);
            this.bitmapCheckBoxConvert.Name = "bitmapCheckBoxConvert";
            this.bitmapCheckBoxConvert.Size = new System.Drawing.Size(496, 24);
            this.bitmapCheckBoxConvert.TabIndex = 13;
            this.bitmapCheckBoxConvert.Text = "Convert all my non-compatible songs to MP3 before syncing to my mobile device";
            // 
            // pictureBoxMemoryCardEnabled
            // 
            this.pictureBoxMemoryCardEnabled.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxMemoryCardEnabled.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxMemoryCardEnabled.Image")));
            this.pictureBoxMemoryCardEnabled.Location = new System.Drawing.Point(376, 240);
            this.pictureBoxMemoryCardEnabled.Name = "pictureBoxMemoryCardEnabled";
            this.pictureBoxMemoryCardEnabled.Size = new System.Drawing.Size(92, 93);
            this.pictureBoxMemoryCardEnabled.TabIndex = 17;
            this.pictureBoxMemoryCardEnabled.TabStop = false;
            this.pictureBoxMemoryCardEnabled.Visible = false;
            // 
            // pictureBoxMemoryCardDisabled
            // 
            this.pictureBoxMemoryCardDisabled.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxMemoryCardDisabled.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxMemoryCardDisabled.Image")));
            this.pictureBoxMemoryCardDisabled.Location = new System.Drawing.Point(376, 240);
            this.pictureBoxMemoryCardDisabled.Name = "pictureBoxMemoryCardDisabled";
            this.pictureBoxMemoryCardDisabled.Size = new System.Drawing.Size(92, 93);
            this.pictureBoxMemoryCardDisabled.TabIndex = 18;
            this.pictureBoxMemoryCardDisabled.TabStop = false;
            this.pictureBoxMemoryCardDisabled.Visible = false;
            // 
            // pictureBoxMemoryCard
            // 
            this.pictureBoxMemoryCard.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxMemoryCard.Location = new System.Drawing.Point(376, 240);
            this.pictureBoxMemoryCard.Name = "pictureBoxMemoryCard";
            this.pictureBoxMemoryCard.Size = new System.Drawing.Size(92, 93);
            this.pictureBoxMemoryCard.TabIndex = 19;
            this.pictureBoxMemoryCard.TabStop = false;
            this.pictureBoxMemoryCard.Visible = false;
            // 
            // deviceComboBox
            // 
            this.deviceComboBox.BackColor = System.Drawing.Color.White;
            this.deviceComboBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("deviceComboBox.BackgroundImage")));
            this.deviceComboBox.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.deviceComboBox.ForeColor = System.Drawing.Color.Black;
            this.deviceComboBox.Location = new System.Drawing.Point(361, 352);
            this.deviceComboBox.Name = "deviceComboBox";
            this.deviceComboBox.SelectedIndex = -1;
            this.deviceComboBox.SelectedItem = null;
            this.deviceComboBox.Size = new System.Drawing.Size(134, 24);
            this.deviceComboBox.TabIndex = 40;
            this.deviceComboBox.Triangle = ((System.Drawing.Image)(resources.GetObject("deviceComboBox.Triangle")));
            this.deviceComboBox.SelectedIndexChanged += new System.EventHandler(this.deviceComboBox_SelectedIndexChanged);
            // 
            // labelSummary
            // 
            this.labelSummary.BackColor = System.Drawing.Color.Transparent;
            this.labelSummary.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelSummary.Location = new System.Drawing.Point(256, 136);
            this.labelSummary.Name = "labelSummary";
            this.labelSummary.Size = new System.Drawing.Size(472, 23);
            this.labelSummary.TabIndex = 41;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(40, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(400, 48);
            this.label1.TabIndex = 42;
            // 
            // SyncSummaryScreen
            // 
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelSummary);
            this.Controls.Add(this.deviceComboBox);
            this.Controls.Add(this.pictureBoxMemoryCard);
            this.Controls.Add(this.pictureBoxMemoryCardDisabled);
            this.Controls.Add(this.pictureBoxMemoryCardEnabled);
            this.Controls.Add(this.bitmapCheckBoxConvert);
            this.Controls.Add(this.bitmapButtonSync);
            this.Controls.Add(this.bitmapButtonGoBack);
            this.Controls.Add(this.bitmapButtonCancel);
            this.Name = "SyncSummaryScreen";
            this.Size = new System.Drawing.Size(850, 568);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Both state images sit hidden in the same place; only this box is shown, with one of
        /// their images copied in.
        /// </summary>
        private void setMemoryCardImage(bool enabled)
        {
            if (enabled)
                pictureBoxMemoryCard.Image = pictureBoxMemoryCardEnabled.Image;
            else
                pictureBoxMemoryCard.Image = pictureBoxMemoryCardDisabled.Image;
        }


        public bool ConvertAllSongsToMP3
        {
            get
            {
                // Read live from the check box, so the value reflects the box at the moment the
                // host asks, typically when sync fires.
                return bitmapCheckBoxConvert.Checked;
            }
        }

        public int SongsCount
        {
            get
            {
                return songsCount;
            }

            set
            {
                songsCount = value;
                // The format string takes the count as argument zero, e.g. 12 songs fills "{0}"
                // with 12.
                labelSummary.Text = string.Format(SyncSummaryScreen.SummaryMessageFormat, songsCount);
            }
        }

        public event CancelDelegate onCancel;
        /// <summary>
        /// Devices are cleared only when someone listens, so the page is reset just before the host
        /// leaves it.
        /// </summary>
        private void _onCancel()
        {
            if (onCancel != null) 
            {
                ClearDevices();
                onCancel();
            }
        }

        public event GoBackDelegate onGoBack;
        private void _onGoBack()
        {
            // Same pattern as cancel: the list is reset only when a handler is attached, then the
            // host is told.
            if (onGoBack != null) 
            {
                ClearDevices();
                onGoBack();
            }
        }

        public event SyncDelegate onSync;
        private void _onSync()
        {
            // Sync does not clear devices, so the host can still read the chosen card and the
            // convert option inside its handler.
            if (onSync != null) onSync();
        }

        /// <summary>
        /// Puts the page back to the no-card state so cards from an earlier visit are not offered
        /// again.
        /// </summary>
        public void ClearDevices()
        {
            selectedDevice = null;
            setMemoryCardImage(false);
            noMemoryCard = true;
            deviceComboBox.ClearItems();
            // This placeholder is a plain string, so the selection handler ignores it and
            // selectedDevice stays null.
            deviceComboBox.AddItem("No Device");
            deviceComboBox.Enabled = false;
            bitmapButtonSync.Enabled = false;
        }

        /// <summary>
        /// Returns null before any card entry is chosen and after ClearDevices.
        /// </summary>
        public DeviceDisplay GetSelectedDevice()
        {
            return selectedDevice;
        }

        public void AddMemoryCard(SyncSummaryScreen.DeviceDisplay memoryCard)
        {
            // A null card is ignored and leaves the list and buttons as they were.
            if (memoryCard == null) return;

            // Only the first card clears the list; later cards are appended after it.
            if (noMemoryCard)
            {
                deviceComboBox.ClearItems();
                deviceComboBox.Enabled = true;
                noMemoryCard = false;
            }

            // The drop-down shows the card through DeviceDisplay.ToString, i.e. its display name.
            deviceComboBox.AddItem(memoryCard);
            setMemoryCardImage(true);
            // Sync becomes available as soon as one card is listed, even if none is selected yet.
            bitmapButtonSync.Enabled = true;
        }

        private void bitmapButtonCancel_Click(object sender, EventArgs e)
        {
            _onCancel();
        }

        private void bitmapButtonGoBack_Click(object sender, EventArgs e)
        {
            _onGoBack();
        }

        private void bitmapButtonSync_Click(object sender, EventArgs e)
        {
            _onSync();
        }

        private void deviceComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The placeholder entries are plain strings, so choosing one keeps the previous
            // selection.
            if (deviceComboBox.SelectedItem is DeviceDisplay)
            {
                // The cast is safe because the type check above has just passed.
                selectedDevice = (DeviceDisplay)deviceComboBox.SelectedItem;
                setMemoryCardImage(true);
            }
        }

        /// <summary>
        /// List entry pairing a device id with the text shown; ToString supplies that text to the
        /// drop-down.
        /// </summary>
        public class DeviceDisplay
        {
            /// <summary>
            /// Set once in the constructor and exposed read-only, so an entry always refers to the
            /// device it was built with.
            /// </summary>
            private DeviceIdGeneric deviceId;
            public DeviceIdGeneric DeviceId { get { return deviceId; } }

            private string displayName;

            public DeviceDisplay(DeviceIdGeneric deviceId, string displayName)
            {
                this.deviceId = deviceId;
                this.displayName = displayName;
            }

            public override string ToString()
            {
                // The display name is returned unchanged, so two cards with equal names look
                // identical in the list.
                return displayName;
            }
        }
    }
}
