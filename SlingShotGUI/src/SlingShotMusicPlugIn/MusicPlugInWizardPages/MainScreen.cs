/*
 * A wizard page shown after a sync, with a count of synced items and four image buttons: sync
 * again, new scan, upgrade and exit. Each button's Click handler raises its own parameterless
 * event (onSync, onNewSearch, onUpgrade or onExit) and does no work itself, so the subscribing
 * host drives the wizard. An event with no subscribers makes its click a no-op. The count label is
 * the only state set from outside, through UpdateSyncedItemsCount. Init resets every label to
 * localized text, so a host that calls Init after UpdateSyncedItemsCount must call
 * UpdateSyncedItemsCount again to show the count.
 */
using System;
using System.Text;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;


using ButtonsEx;
using VelraLor;
using VelraLor.LabelsEx;
using TalleMex.Util.Localization;

namespace SlingShotMusicPlugIn.MusicPlugInWizardPages
{
    public class MainScreen : System.Windows.Forms.UserControl
    {
        private ButtonsEx.BitmapButton bitmapButtonSyncAgain;
        private ButtonsEx.BitmapButton bitmapButtonNewScan;
        private VelraLor.LabelsEx.LanguageLabel labelSyncedItemsCount;
        private VelraLor.LabelsEx.LanguageLabel labelSyncAgainInfo;
        private VelraLor.LabelsEx.LanguageLabel labelNewScanInfo;
        /// <summary>
        /// This button is created hidden in InitializeComponent, so onUpgrade cannot fire from a
        /// click until something makes the button visible.
        /// </summary>
        private ButtonsEx.BitmapButton bitmapButtonUpgrade;
        private ButtonsEx.BitmapButton bitmapButtonExit;
        private VelraLor.LabelsEx.LanguageLabel label1;
        /// <summary>
        /// This container owns the BitmapButtons, which are constructed with it, and Dispose
        /// releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The string is read on every call, so it follows the current Localizer language. It is
        /// formatted with one argument, so {0} is the count, and a placeholder such as {1} would
        /// make String.Format throw FormatException.
        /// </summary>
        private static string SyncedItemsCountFormat
        {
            get { return Localizer.GetString("SyncedItemsCountFormat"); }
        }

        public delegate void UpgradeDelegate();
        private UpgradeDelegate upgradeHandler;
        /// <summary>
        /// The accessors are Synchronized, so they lock on this instance while the handler chain is
        /// combined or split.
        /// </summary>
        public event UpgradeDelegate onUpgrade
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { upgradeHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { upgradeHandler -= value; }
        }
        private void _onUpgrade() { if (upgradeHandler != null) upgradeHandler(); }

        public delegate void SyncDelegate();
        private SyncDelegate syncHandler;
        public event SyncDelegate onSync
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { syncHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { syncHandler -= value; }
        }
        private void _onSync() { if (syncHandler != null) syncHandler(); }

        public delegate void NewSearchDelegate();
        private NewSearchDelegate newSearchHandler;
        public event NewSearchDelegate onNewSearch
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { newSearchHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { newSearchHandler -= value; }
        }
        private void _onNewSearch() { if (newSearchHandler != null) newSearchHandler(); }

        public delegate void ExitDelegate();
        private ExitDelegate exitHandler;
        public event ExitDelegate onExit
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { exitHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { exitHandler -= value; }
        }
        private void _onExit() { if (exitHandler != null) exitHandler(); }

        /// <summary>
        /// Updates the items synced count on the main panel to the passed in integer.
        /// </summary>
        /// <param name="count"></param>
        public void UpdateSyncedItemsCount(int count)
        {
            // Example: if the format is "Synced {0} items" and count is 12, the label reads
            // "Synced 12 items". Zero and negative counts are formatted as given.
            this.labelSyncedItemsCount.Text = String.Format(SyncedItemsCountFormat, count);
        }

        public MainScreen()
        {
            InitializeComponent();
            // This runs after InitializeComponent because it writes to the labels that call
            // creates.
            Init();
        }

        public void Init()
        {
            // in case the panel is only being in show location, the labels will never be reset without this.
            label1.Text = Localizer.GetString("SyncCompleteTitle");
            // This replaces any formatted count with the plain localized string, undoing an
            // earlier UpdateSyncedItemsCount.
            labelSyncedItemsCount.Text = Localizer.GetString("SyncedItemsCount");
            labelSyncAgainInfo.Text = Localizer.GetString("SyncAgainInfo");
            labelNewScanInfo.Text = Localizer.GetString("NewScanInfo");
        }

        protected override void Dispose(bool disposing)
        {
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainScreen));
            this.bitmapButtonSyncAgain = new ButtonsEx.BitmapButton(this.components);
            this.bitmapButtonNewScan = new ButtonsEx.BitmapButton(this.components);
            this.labelSyncedItemsCount = new VelraLor.LabelsEx.LanguageLabel();
            this.labelSyncAgainInfo = new VelraLor.LabelsEx.LanguageLabel();
            this.labelNewScanInfo = new VelraLor.LabelsEx.LanguageLabel();
            this.bitmapButtonUpgrade = new ButtonsEx.BitmapButton(this.components);
            this.bitmapButtonExit = new ButtonsEx.BitmapButton(this.components);
            this.label1 = new VelraLor.LabelsEx.LanguageLabel();
            this.SuspendLayout();
            // 
            // bitmapButtonSyncAgain
            // 
            this.bitmapButtonSyncAgain.BackColor = System.Drawing.Color.Transparent;
            this.bitmapButtonSyncAgain.Image = ((System.Drawing.Image)(resources.GetObject("bitmapButtonSyncAgain.Image")));
            this.bitmapButtonSyncAgain.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("bitmapButtonSyncAgain.ImageButtonDisabled")));
            this.bitmapButtonSyncAgain.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("bitmapButtonSyncAgain.ImageButtonMouseDown")));
            this.bitmapButtonSyncAgain.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapButtonSyncAgain.ImageButtonMouseEnter")));
            this.bitmapButtonSyncAgain.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("bitmapButtonSyncAgain.ImageButtonNormal")));
            this.bitmapButtonSyncAgain.Location = new System.Drawing.Point(51, 88);
            this.bitmapButtonSyncAgain.Name = "bitmapButtonSyncAgain";
            this.bitmapButtonSyncAgain.Size = new System.Drawing.Size(182, 142);
            this.bitmapButtonSyncAgain.TabIndex = 0;
            this.bitmapButtonSyncAgain.Text = "SyncAgain";
            this.bitmapButtonSyncAgain.Click += new System.EventHandler(this.buttonSync_Click);
            // 
            // bitmapButtonNewScan
            // 
            this.bitmapButtonNewScan.BackColor = System.Drawing.Color.Transparent;
            this.bitmapButtonNewScan.Image = ((System.Drawing.Image)(resources.GetObject("bitmapButtonNewScan.Image")));
            this.bitmapButtonNewScan.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("bitmapButtonNewScan.ImageButtonDisabled")));
            this.bitmapButtonNewScan.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("bitmapButtonNewScan.ImageButtonMouseDown")));
            this.bitmapButtonNewScan.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapButtonNewScan.ImageButtonMouseEnter")));
            this.bitmapButtonNewScan.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("bitmapButtonNewScan.ImageButtonNormal")));
            this.bitmapButtonNewScan.Location = new System.Drawing.Point(267, 88);
            this.bitmapButtonNewScan.Name = "bitmapButtonNewScan";
            this.bitmapButtonNewScan.Size = new System.Drawing.Size(182, 142);
            this.bitmapButtonNewScan.TabIndex = 1;
            this.bitmapButtonNewScan.Text = "NewScan";
            this.bitmapButtonNewScan.Click += new System.EventHandler(this.buttonNewSearch_Click);
            // 
            // labelSyncedItemsCount
            // 
            this.labelSyncedItemsCount.BackColor = System.Drawing.Color.Transparent;
            this.labelSyncedItemsCount.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelSyncedItemsCount.Location = new System.Drawing.Point(24, 48);
            this.labelSyncedItemsCount.Name = "labelSyncedItemsCount";
            this.labelSyncedItemsCount.Size = new System.Drawing.Size(464, 32);
            this.labelSyncedItemsCount.TabIndex = 2;
            this.labelSyncedItemsCount.Text = "You have successfully synced 0 items to your device. What would you like to do no" +
                "w?";
            // 
            // labelSyncAgainInfo
            // 
            this.labelSyncAgainInfo.BackColor = System.Drawing.Color.Transparent;
            this.labelSyncAgainInfo.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelSyncAgainInfo.Location = new System.Drawing.Point(64, 232);
            this.labelSyncAgainInfo.Name = "labelSyncAgainInfo";
            this.labelSyncAgainInfo.Size = new System.Drawing.Size(160, 32);
            this.labelSyncAgainInfo.TabIndex = 3;
            this.labelSyncAgainInfo.Text = "Sync my music selections to another device";
            // 
            // labelNewScanInfo
            // 
            this.labelNewScanInfo.BackColor = System.Drawing.Color.Transparent;
            this.labelNewScanInfo.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelNewScanInfo.Location = new System.Drawing.Point(280, 232);
            this.labelNewScanInfo.Name = "labelNewScanInfo";
            this.labelNewScanInfo.Size = new System.Drawing.Size(160, 32);
            this.labelNewScanInfo.TabIndex = 4;
            this.labelNewScanInfo.Text = "Scan for new music on my computer";
            // 
            // bitmapButtonUpgrade
            // 
            this.bitmapButtonUpgrade.BackColor = System.Drawing.Color.Transparent;
            this.bitmapButtonUpgrade.Image = ((System.Drawing.Image)(resources.GetObject("bitmapButtonUpgrade.Image")));
            this.bitmapButtonUpgrade.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("bitmapButtonUpgrade.ImageButtonDisabled")));
            this.bitmapButtonUpgrade.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("bitmapButtonUpgrade.ImageButtonMouseDown")));
            this.bitmapButtonUpgrade.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapButtonUpgrade.ImageButtonMouseEnter")));
            this.bitmapButtonUpgrade.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("bitmapButtonUpgrade.ImageButtonNormal")));
            this.bitmapButtonUpgrade.Location = new System.Drawing.Point(304, 272);
            this.bitmapButtonUpgrade.Name = "bitmapButtonUpgrade";
            this.bitmapButtonUpgrade.Size = new System.Drawing.Size(91, 40);
            this.bitmapButtonUpgrade.TabIndex = 5;
            this.bitmapButtonUpgrade.Text = "Upgrade";
            this.bitmapButtonUpgrade.Visible = false;
            this.bitmapButtonUpgrade.Click += new System.EventHandler(this.bitmapButtonUpgrade_Click);
            // 
            // bitmapButtonExit
            // 
            this.bitmapButtonExit.BackColor = System.Drawing.Color.Transparent;
            this.bitmapButtonExit.Image = ((System.Drawing.Image)(resources.GetObject("bitmapButtonExit.Image")));
            this.bitmapButtonExit.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("bitmapButtonExit.ImageButtonDisabled")));
            this.bitmapButtonExit.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("bitmapButtonExit.ImageButtonMouseDown")));
            this.bitmapButtonExit.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapButtonExit.ImageButtonMouseEnter")));
            this.bitmapButtonExit.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("bitmapButtonExit.ImageButtonNormal")));
            this.bitmapButtonExit.Location = new System.Drawing.Point(400, 272);
            this.bitmapButtonExit.Name = "bitmapButtonExit";
            this.bitmapButtonExit.Size = new System.Drawing.Size(91, 40);
            this.bitmapButtonExit.TabIndex = 6;
            this.bitmapButtonExit.Text = "Exit";
            this.bitmapButtonExit.Click += new System.EventHandler(this.bitmapButtonExit_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(176, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(152, 24);
            this.label1.TabIndex = 5;
            // 
            // MainScreen
            // 
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.bitmapButtonExit);
            this.Controls.Add(this.bitmapButtonUpgrade);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelNewScanInfo);
            this.Controls.Add(this.labelSyncAgainInfo);
            this.Controls.Add(this.labelSyncedItemsCount);
            this.Controls.Add(this.bitmapButtonNewScan);
            this.Controls.Add(this.bitmapButtonSyncAgain);
            this.Name = "MainScreen";
            this.Size = new System.Drawing.Size(500, 319);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Invokes the sync method call back.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSync_Click(object sender, System.EventArgs e)
        {
            // Subscribers run synchronously on the UI thread that raised Click, so a long sync in
            // a handler blocks this page until it returns.
            _onSync();
        }

        /// <summary>
        /// Invokes the new search method call back.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonNewSearch_Click(object sender, System.EventArgs e)
        {
            _onNewSearch();            
        }

        private void bitmapButtonUpgrade_Click(object sender, System.EventArgs e)
        {
            _onUpgrade();
        }

        private void bitmapButtonExit_Click(object sender, System.EventArgs e)
        {
            // This only raises onExit, and closing the page or form is left to the subscriber.
            _onExit();
        }
    }
}
