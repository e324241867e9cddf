/*
 * A wizard page where the user picks a memory card or a mobile phone as the music sync target. The
 * host resets it with ClearDevices, fills it through AddMemoryCard and AddMobilePhone, and after
 * the onSync event reads GetSelectedDevice and ConvertAllSongsToMP3. Cards go into the combo box
 * and phones into a private list. The noMemoryCard flag and the two radio buttons' CheckedChanged
 * handlers decide whether the combo box and Sync are enabled. The three buttons only raise events,
 * so any page navigation is left to subscribers.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

using TalleMex;
using TalleMex.DeviceManager;

using TalleMex.Util.Localization;
namespace SlingShotMusicPlugIn.MusicPlugInWizardPages
{
    public class DeviceOptionScreen : System.Windows.Forms.UserControl
    {
        private VelraLor.LabelsEx.LanguageLabel labelCaption;
        private System.Windows.Forms.ComboBox comboBoxDevice;
        private ButtonsEx.BitmapButton bitmapButtonCancel;
        private ButtonsEx.BitmapButton bitmapButtonGoBack;
        private ButtonsEx.BitmapButton bitmapButtonSync;
        private ButtonsEx.BitmapRadioButton bitmapRadioButtonCard;
        private ButtonsEx.BitmapRadioButton bitmapRadioButtonMobile;
        private ButtonsEx.BitmapCheckBox bitmapCheckBoxConvert;
        private VelraLor.LabelsEx.LanguageLabel label1;
        private VelraLor.LabelsEx.LanguageLabel label2;
        private VelraLor.LabelsEx.LanguageLabel label3;
        private VelraLor.LabelsEx.LanguageLabel label4;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// These three strings are fetched from the Localizer on every read and serve only as the
        /// text and caption of the warnings raised by the phone option.
        /// </summary>
        private static string NoMobilePhones
        {
            get
            {
                return Localizer.GetString("NoMobilePhones");
            }
        }

        private static string WarningText
        {
            get
            {
                return Localizer.GetString("WarningText");
            }
        }

        private static string ManyPhonesAreDetected
        {
            get
            {
                return Localizer.GetString("ManyPhonesAreDetected");
            }
        }

        /// <summary>
        /// True while the combo box holds no real card, either empty or showing the placeholder.
        /// Its starting value means the first AddMemoryCard, even before any ClearDevices call,
        /// takes the path that clears the list and enables the controls.
        /// </summary>
        private bool noMemoryCard = true;

        private ArrayList mobilePhones = null;

        /// <summary>
        /// Created on first use, so the list is never null for callers.
        /// </summary>
        private ArrayList MobilePhones
        {
            get
            {
                if (mobilePhones == null)
                    mobilePhones = new ArrayList();
                return mobilePhones;
            }
        }

        /// <summary>
        /// Reads the check box directly, so the value reflects its state when queried, not when
        /// Sync was pressed.
        /// </summary>
        public bool ConvertAllSongsToMP3
        {
            get
            {
                return bitmapCheckBoxConvert.Checked;
            }
        }

        /// <summary>
        /// The three events carry no arguments, so a handler that needs the chosen device or the
        /// conversion choice must query GetSelectedDevice and ConvertAllSongsToMP3 itself.
        /// </summary>
        public delegate void CancelDelegate();
        public event CancelDelegate onCancel;
        /// <summary>
        /// Null check avoids an exception when no handler is attached.
        /// </summary>
        private void _onCancel()
        {
            if (onCancel != null)
                onCancel();
        }

        public delegate void GoBackDelegate();
        public event GoBackDelegate onGoBack;
        private void _onGoBack()
        {
            if (onGoBack != null)
                onGoBack();
        }

        public delegate void SyncDelegate();
        public event SyncDelegate onSync;
        private void _onSync()
        {
            if (onSync != null)
                onSync();
        }

        /// <summary>
        /// Resets to the empty state: one placeholder item, combo box and Sync disabled, no phones.
        /// AddMemoryCard relies on noMemoryCard being true here to remove the placeholder on the
        /// first real card.
        /// </summary>
        public void ClearDevices()
        {
            comboBoxDevice.Items.Clear();
            // The placeholder is a plain string, not a DeviceDisplay, which is why
            // GetSelectedDevice guards on the combo box's Enabled state before casting.
            comboBoxDevice.Items.Add("No Memory Card");
            comboBoxDevice.SelectedIndex = 0;
            comboBoxDevice.Enabled = false;
            noMemoryCard = true;
            // Phones are reset as well, so after this call the phone option finds none and its
            // handler shows the no-phones warning.
            MobilePhones.Clear();
            bitmapButtonSync.Enabled = false;
        }

        /// <summary>
        /// Returns the device to sync to, or null when none is usable. With the card option it is
        /// the selected combo item; with the phone option it is always the first phone added, even
        /// when several are present.
        /// </summary>
        public DeviceDisplay GetSelectedDevice()
        {
            DeviceDisplay deviceDisplay = null;
            if (this.bitmapRadioButtonCard.Checked)
            {
                // The combo box is disabled whenever it holds only the "No Memory Card"
                // placeholder string, so this check keeps the cast below from meeting that
                // non-DeviceDisplay item.
                if (comboBoxDevice.Enabled && comboBoxDevice.SelectedIndex != -1)
                {
                    deviceDisplay = (DeviceDisplay)comboBoxDevice.SelectedItem;
                }
            }
            else
            {
                // Example: phone A is added, then phone B. Count is 2 and A is returned, while B
                // can never be chosen here.
                if (this.MobilePhones.Count > 0)
                {
                    deviceDisplay = (DeviceDisplay)this.MobilePhones[0];
                }
            }

            return deviceDisplay;
        }

        /// <summary>
        /// A null phone is ignored. Duplicates are not checked, so adding the same phone twice
        /// counts as two and causes the many-phones warning.
        /// </summary>
        public void AddMobilePhone(DeviceDisplay mobilePhone)
        {
            if (mobilePhone != null)
            {
                MobilePhones.Add(mobilePhone);
                // Sync is enabled only when the phone option is active. Otherwise it is set when
                // that option is chosen.
                if (this.bitmapRadioButtonMobile.Checked)
                {
                    bitmapButtonSync.Enabled = true;
                }
            }
        }

        /// <summary>
        /// A null card is ignored and duplicates are not filtered, so the same card added twice
        /// shows up twice in the list.
        /// </summary>
        public void AddMemoryCard(DeviceDisplay memoryCard)
        {
            if (memoryCard != null)
            {
                // Only the first card after a reset clears the placeholder. Later cards are
                // appended.
                if (noMemoryCard)
                {
                    comboBoxDevice.Items.Clear();
                    noMemoryCard = false;
                    // If the phone option is active, the combo box and Sync stay disabled here.
                    // The card option's CheckedChanged enables them later from noMemoryCard.
                    if (bitmapRadioButtonCard.Checked)
                    {
                        comboBoxDevice.Enabled = true;
                        bitmapButtonSync.Enabled = true;
                    }
                }
                // Trace: after ClearDevices the items are the placeholder at index 0. The first
                // card clears them (SelectedIndex -1), is added, and index 0 is selected. A second
                // card is appended and the selection stays at 0.
                comboBoxDevice.Items.Add(memoryCard);
                // Selects the first card when nothing is selected, so a newly filled list never
                // shows a blank selection.
                if (comboBoxDevice.SelectedIndex == -1 && comboBoxDevice.Items.Count > 0)
                {
                    comboBoxDevice.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Wraps a device id for list display. ToString supplies the text the combo box shows.
        /// </summary>
        public class DeviceDisplay
        {
            /// <summary>
            /// The wrapped id is exposed read-only. The display name is reachable only through
            /// ToString, and neither value is checked by the constructor.
            /// </summary>
            public DeviceIdGeneric DeviceId { get { return deviceId; } }
            private DeviceIdGeneric deviceId;
            private string displayName;

            public DeviceDisplay(DeviceIdGeneric deviceId, string displayName)
            {
                this.deviceId = deviceId;
                this.displayName = displayName;
            }

            public override string ToString()
            {
                return displayName;
            }
        }

        public DeviceOptionScreen()
        {
            InitializeComponent();

            // Runs after InitializeComponent so the localized strings replace the designer-set
            // texts.
            Init();
        }

        /// <summary>
        /// Only the caption and the four labels are localized. The radio buttons, check box and
        /// bitmap buttons keep the texts set in InitializeComponent.
        /// </summary>
        private void Init()
        {
            label1.Text = Localizer.GetString("OptionsChooseDevice");
            labelCaption.Text = Localizer.GetString("OptionsChooseDeviceCaption");
            label2.Text = Localizer.GetString("OptionsPortableDevice");
            label3.Text = Localizer.GetString("OptionsMobilePhone");
            label4.Text = Localizer.GetString("OptionsConjunction");
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposing the container releases the controls that were created with it in
            // InitializeComponent. When disposing is false, only the base class cleanup runs.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DeviceOptionScreen));
            this.labelCaption = new VelraLor.LabelsEx.LanguageLabel();
            this.comboBoxDevice = new System.Windows.Forms.ComboBox();
            this.bitmapButtonCancel = new ButtonsEx.BitmapButton(this.components);
            this.bitmapButtonGoBack = new ButtonsEx.BitmapButton(this.components);
            this.bitmapButtonSync = new ButtonsEx.BitmapButton(this.components);
            this.bitmapRadioButtonCard = new ButtonsEx.BitmapRadioButton(this.components);
            this.bitmapRadioButtonMobile = new ButtonsEx.BitmapRadioButton(this.components);
            this.bitmapCheckBoxConvert = new ButtonsEx.BitmapCheckBox(this.components);
            this.label1 = new VelraLor.LabelsEx.LanguageLabel();
            this.label2 = new VelraLor.LabelsEx.LanguageLabel();
            this.label3 = new VelraLor.LabelsEx.LanguageLabel();
            this.label4 = new VelraLor.LabelsEx.LanguageLabel();
            this.SuspendLayout();
            // 
            // labelCaption
            // 
            this.labelCaption.BackColor = System.Drawing.Color.Transparent;
            this.labelCaption.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((System.Byte)(204)));
            this.labelCaption.Location = new System.Drawing.Point(56, 56);
            this.labelCaption.Name = "labelCaption";
            this.labelCaption.Size = new System.Drawing.Size(408, 23);
            this.labelCaption.TabIndex = 0;
            this.labelCaption.Text = "Choose which device you want to sync your music to:";
            // 
            // comboBoxDevice
            // 
            this.comboBoxDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDevice.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(204)));
            this.comboBoxDevice.Location = new System.Drawing.Point(95, 216);
            this.comboBoxDevice.Name = "comboBoxDevice";
            this.comboBoxDevice.TabIndex = 6;
            // 
            // bitmapButtonCancel
            // 
            this.bitmapButtonCancel.BackColor = System.Drawing.Color.Transparent;
            this.bitmapButtonCancel.Image = ((System.Drawing.Image)(resources.GetObject("bitmapButtonCancel.Image")));
            this.bitmapButtonCancel.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("bitmapButtonCancel.ImageButtonDisabled")));
            this.bitmapButtonCancel.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("bitmapButtonCancel.ImageButtonMouseDown")));
            this.bitmapButtonCancel.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapButtonCancel.ImageButtonMouseEnter")));
            this.bitmapButtonCancel.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("bitmapButtonCancel.ImageButtonNormal")));
            this.bitmapButtonCancel.Location = new System.Drawing.Point(208, 272);
            this.bitmapButtonCancel.Name = "bitmapButtonCancel";
            this.bitmapButtonCancel.Size = new System.Drawing.Size(91, 40);
            this.bitmapButtonCancel.TabIndex = 7;
            this.bitmapButtonCancel.Text = "Cancel";
            this.bitmapButtonCancel.Click += new System.EventHandler(this.bitmapButtonCancel_Click);
            // 
            // bitmapButtonGoBack
            // 
            this.bitmapButtonGoBack.BackColor = System.Drawing.Color.Transparent;
            this.bitmapButtonGoBack.Image = ((System.Drawing.Image)(resources.GetObject("bitmapButtonGoBack.Image")));
            this.bitmapButtonGoBack.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("bitmapButtonGoBack.ImageButtonDisabled")));
            this.bitmapButtonGoBack.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("bitmapButtonGoBack.ImageButtonMouseDown")));
            this.bitmapButtonGoBack.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapButtonGoBack.ImageButtonMouseEnter")));
            this.bitmapButtonGoBack.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("bitmapButtonGoBack.ImageButtonNormal")));
            this.bitmapButtonGoBack.Location = new System.Drawing.Point(304, 272);
            this.bitmapButtonGoBack.Name = "bitmapButtonGoBack";
            this.bitmapButtonGoBack.Size = new System.Drawing.Size(91, 40);
            this.bitmapButtonGoBack.TabIndex = 8;
            this.bitmapButtonGoBack.Text = "GoBack";
            this.bitmapButtonGoBack.Click += new System.EventHandler(this.bitmapButtonGoBack_Click);
            // 
            // bitmapButtonSync
            // 
            this.bitmapButtonSync.BackColor = System.Drawing.Color.Transparent;
            this.bitmapButtonSync.Image = ((System.Drawing.Image)(resources.GetObject("bitmapButtonSync.Image")));
            this.bitmapButtonSync.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("bitmapButtonSync.ImageButtonDisabled")));
            this.bitmapButtonSync.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("bitmapButtonSync.ImageButtonMouseDown")));
            this.bitmapButtonSync.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapButtonSync.ImageButtonMouseEnter")));
            this.bitmapButtonSync.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("bitmapButtonSync.ImageButtonNormal")));
            this.bitmapButtonSync.Location = new System.Drawing.Point(400, 272);
            this.bitmapButtonSync.Name = "bitmapButtonSync";
            this.bitmapButtonSync.Size = new System.Drawing.Size(91, 40);
            this.bitmapButtonSync.TabIndex = 9;
            this.bitmapButtonSync.Text = "Sync";
            this.bitmapButtonSync.Click += new System.EventHandler(this.bitmapButtonSync_Click);
            // 
            // bitmapRadioButtonCard
            // 
            this.bitmapRadioButtonCard.Alignment = System.Drawing.StringAlignment.Center;
            this.bitmapRadioButtonCard.BackColor = System.Drawing.Color.Transparent;
            this.bitmapRadioButtonCard.Checked = true;
            this.bitmapRadioButtonCard.Image = ((System.Drawing.Image)(resources.GetObject("bitmapRadioButtonCard.Image")));
            this.bitmapRadioButtonCard.ImageCheckedDisabled = ((System.Drawing.Image)(resources.GetObject("bitmapRadioButtonCard.ImageCheckedDisabled")));
            this.bitmapRadioButtonCard.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapRadioButtonCard.ImageCheckedMouseEnter")));
            this.bitmapRadioButtonCard.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapRadioButtonCard.ImageCheckedNormal")));
            this.bitmapRadioButtonCard.ImageUncheckedDisabled = ((System.Drawing.Image)(resources.GetObject("bitmapRadioButtonCard.ImageUncheckedDisabled")));
            this.bitmapRadioButtonCard.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapRadioButtonCard.ImageUncheckedMouseEnter")));
            this.bitmapRadioButtonCard.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapRadioButtonCard.ImageUncheckedNormal")));
            this.bitmapRadioButtonCard.LineAlignment = System.Drawing.StringAlignment.Center;
            this.bitmapRadioButtonCard.Location = new System.Drawing.Point(109, 112);
            this.bitmapRadioButtonCard.Name = "bitmapRadioButtonCard";
            this.bitmapRadioButtonCard.RadioButtonStyle = ButtonsEx.BitmapRadioButtonStyle.ImageTopTextBottom;
            this.bitmapRadioButtonCard.Size = new System.Drawing.Size(92, 93);
            this.bitmapRadioButtonCard.TabIndex = 10;
            this.bitmapRadioButtonCard.TabStop = true;
            this.bitmapRadioButtonCard.TextRectangle = new System.Drawing.Rectangle(0, 0, 104, 24);
            this.bitmapRadioButtonCard.TrimTextEnabled = true;
            this.bitmapRadioButtonCard.Value = null;
            this.bitmapRadioButtonCard.CheckedChanged += new System.EventHandler(this.bitmapRadioButtonCard_CheckedChanged);
            // 
            // bitmapRadioButtonMobile
            // 
            this.bitmapRadioButtonMobile.Alignment = System.Drawing.StringAlignment.Center;
            this.bitmapRadioButtonMobile.BackColor = System.Drawing.Color.Transparent;
            this.bitmapRadioButtonMobile.Image = ((System.Drawing.Image)(resources.GetObject("bitmapRadioButtonMobile.Image")));
            this.bitmapRadioButtonMobile.ImageCheckedDisabled = ((System.Drawing.Image)(resources.GetObject("bitmapRadioButtonMobile.ImageCheckedDisabled")));
            this.bitmapRadioButtonMobile.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapRadioButtonMobile.ImageCheckedMouseEnter")));
            this.bitmapRadioButtonMobile.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapRadioButtonMobile.ImageCheckedNormal")));
            this.bitmapRadioButtonMobile.ImageUncheckedDisabled = ((System.Drawing.Image)(resources.GetObject("bitmapRadioButtonMobile.ImageUncheckedDisabled")));
            this.bitmapRadioButtonMobile.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapRadioButtonMobile.ImageUncheckedMouseEnter")));
            this.bitmapRadioButtonMobile.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapRadioButtonMobile.ImageUncheckedNormal")));
            this.bitmapRadioButtonMobile.LineAlignment = System.Drawing.StringAlignment.Center;
            this.bitmapRadioButtonMobile.Location = new System.Drawing.Point(297, 112);
            this.bitmapRadioButtonMobile.Name = "bitmapRadioButtonMobile";
            this.bitmapRadioButtonMobile.RadioButtonStyle = ButtonsEx.BitmapRadioButtonStyle.ImageTopTextBottom;
            this.bitmapRadioButtonMobile.Size = new System.Drawing.Size(92, 93);
            this.bitmapRadioButtonMobile.TabIndex = 11;
            this.bitmapRadioButtonMobile.TextRectangle = new System.Drawing.Rectangle(0, 0, 104, 24);
            this.bitmapRadioButtonMobile.TrimTextEnabled = true;
            this.bitmapRadioButtonMobile.Value = null;
            this.bitmapRadioButtonMobile.CheckedChanged += new System.EventHandler(this.bitmapRadioButtonMobile_CheckedChanged);
            // 
            // bitmapCheckBoxConvert
            // 
            this.bitmapCheckBoxConvert.BackColor = System.Drawing.Color.Transparent;
            this.bitmapCheckBoxConvert.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBoxConvert.Image")));
            this.bitmapCheckBoxConvert.ImageCheckedDisabled = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBoxConvert.ImageCheckedDisabled")));
            this.bitmapCheckBoxConvert.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBoxConvert.ImageCheckedMouseEnter")));
            this.bitmapCheckBoxConvert.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBoxConvert.ImageCheckedNormal")));
            this.bitmapCheckBoxConvert.ImageUncheckedDisabled = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBoxConvert.ImageUncheckedDisabled")));
            this.bitmapCheckBoxConvert.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBoxConvert.ImageUncheckedMouseEnter")));
            this.bitmapCheckBoxConvert.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBoxConvert.ImageUncheckedNormal")));
            this.bitmapCheckBoxConvert.Location = new System.Drawing.Point(16, 240);
            this.bitmapCheckBoxConvert.Name = "bitmapCheckBoxConvert";
            this.bitmapCheckBoxConvert.Size = new System.Drawing.Size(424, 24);
            this.bitmapCheckBoxConvert.TabIndex = 12;
            this.bitmapCheckBoxConvert.Text = "Convert all my non-compatible songs to MP3 before syncing to my mobile device";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(144, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(208, 24);
            this.label1.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(88, 88);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(136, 24);
            this.label2.TabIndex = 8;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(288, 88);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(112, 24);
            this.label3.TabIndex = 9;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(232, 152);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(32, 24);
            this.label4.TabIndex = 10;
            // 
            // DeviceOptionScreen
            // 
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.bitmapCheckBoxConvert);
            this.Controls.Add(this.bitmapRadioButtonMobile);
            this.Controls.Add(this.bitmapRadioButtonCard);
            this.Controls.Add(this.bitmapButtonSync);
            this.Controls.Add(this.bitmapButtonGoBack);
            this.Controls.Add(this.bitmapButtonCancel);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBoxDevice);
            this.Controls.Add(this.labelCaption);
            this.Name = "DeviceOptionScreen";
            this.Size = new System.Drawing.Size(850, 600);
            this.ResumeLayout(false);
        }
        #endregion

        #region Events
        /// <summary>
        /// The three click handlers forward straight to the events and do no state checks. Sync can
        /// only be clicked while enabled by the device logic.
        /// </summary>
        private void bitmapButtonCancel_Click(object sender, System.EventArgs e)
        {
            _onCancel();
        }

        private void bitmapButtonGoBack_Click(object sender, System.EventArgs e)
        {
            _onGoBack();
        }

        private void bitmapButtonSync_Click(object sender, System.EventArgs e)
        {
            _onSync();
        }

        /// <summary>
        /// On switching to phones, Sync is enabled only if at least one phone is known. The user is
        /// warned with no phones, and also with several, because only the first one is used.
        /// </summary>
        private void bitmapRadioButtonMobile_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.bitmapRadioButtonMobile.Checked)
            {
                // Example: with two phones Sync is enabled and the many-phones warning follows.
                // With none it stays disabled and the no-phones warning is shown.
                bitmapButtonSync.Enabled = (this.MobilePhones.Count > 0);
                // The combo box lists only cards, so it is locked while phones are the target. The
                // card handler unlocks it again if a card exists.
                comboBoxDevice.Enabled = false;
                if (MobilePhones.Count == 0)
                {
                    MessageBox.Show(this.ParentForm, NoMobilePhones, WarningText, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else if (MobilePhones.Count > 1)
                {
                    MessageBox.Show(this.ParentForm, ManyPhonesAreDetected, WarningText, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// The card option reenables the combo box and Sync only when a real card has replaced the
        /// placeholder.
        /// </summary>
        private void bitmapRadioButtonCard_CheckedChanged(object sender, System.EventArgs e)
        {
            // Both radio buttons raise CheckedChanged when the choice switches. The guard makes
            // only the newly checked one act, so unchecking the card option changes nothing here.
            // Example: if no card was ever added, choosing cards leaves both the combo box and
            // Sync disabled.
            if (this.bitmapRadioButtonCard.Checked)
            {
                comboBoxDevice.Enabled = !noMemoryCard;
                bitmapButtonSync.Enabled = !noMemoryCard;
            }
        }

        #endregion
    }
}
