/*
 * A wizard page where the user picks a media database to sync from, chooses all or some of its
 * collections and items in a checked tree, and picks a database to sync new items into. Initialize
 * runs once and fills both drop-downs from a MediaDBCollection, keeping only databases whose
 * supported types overlap mediaType. mediaType is virtual and returns none here; with none, every
 * flag test fails, so only the browse entry can be added. Choosing a source rebuilds the top level
 * of the tree. Expanding a collection node loads its children from AppEngine the first time.
 * GetUserPreferences walks the loaded tree and writes item, list and database choices into a
 * PrefCollection. Most control changes raise OnIsContinueEnabled so the host can re-check whether
 * the user may go on.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;

using TalleMex.Engine;
using TalleMex.Engine.DeviceProfiles.Preferences;
using TalleMex.Engine.MediaItems;
using TalleMex.Engine.MediaLists;
using TalleMex.Media;
using TalleMex.Media.IDS;
using TalleMex.Media.MediaDBs;
using TalleMex.Util;

using ButtonsEx;
using CheckedTreeView;
using Gui.Wizard;
using VelraLor.LabelsEx;
using DropDownList;

using TalleMex.Util.Localization;

namespace SlingShotGUI.SlingShotGUIWizardPages
{
	public class MediaPage : WizardPage
	{
		/// <summary>
		/// These are read from the Localizer on every access. The BrowseFolder text is also added
		/// as the last drop-down entry, and the page compares it with a drop-down's Text to spot a
		/// browse request.
		/// </summary>
		private static string CustomFolder { get { return Localizer.GetString("CustomFolder"); } }
        private static string BrowseFolder { get { return Localizer.GetString("BrowseFolder"); } }
        private static string ScanRootFolderMessageText { get { return Localizer.GetString("ScanRootFolderMessageText"); } }
        private static string ScanRootFolderMessageCaption { get { return Localizer.GetString("ScanRootFolderMessageCaption"); } }

		//controls
		public TalvetraDropDownList selectedTarget;
		public BitmapRadioButton radioButtonAll;
		public BitmapRadioButton radioButtonSelected;
		public BitmapCheckBox checkBoxFrom;
		public BitmapCheckBox checkBoxTo;
		private shadowPanel shadowPanel1;
		private ImageList imageList1;
		public CheckedTreeViewEx treeView;
        private AdvanceTreeView scrollingPanel1;

		/// <summary>
		/// Holds the databases that report canRead, plus the browse entry for types other than
		/// Contacts.
		/// </summary>
		public TalvetraDropDownList selectedSource;
		private LanguageLabel labelIntoThe;
		private LanguageLabel labelLibrary;
		private IContainer components;

		#region events
		public delegate void OnIsContinueEnableDelegate();

		/// <summary>
		/// Raised after the radio buttons, check boxes or source selection change, so subscribers
		/// can re-check whether the page may continue.
		/// </summary>
		public event OnIsContinueEnableDelegate OnIsContinueEnabled;
		public void IsContinueEnabled()
		{
			if(OnIsContinueEnabled != null)
			{
				OnIsContinueEnabled();
			}
		}
		#endregion

		#region constructors
		/// <summary>
		/// This flag makes Initialize run once per instance.
		/// </summary>
		private bool isInitialized = false;
		
		public MediaPage(IContainer container)
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			container.Add(this);
			InitializeComponent();
			
			init();
		}

		public MediaPage()
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();
			
			init();
		}

		/// <summary>
		/// Both constructors call this after InitializeComponent, because it reads scrollingPanel1,
		/// which only exists once the designer code has run. The Expand hook is what loads child
		/// nodes lazily. The localized texts replace the designer's placeholder texts.
		/// </summary>
		private void init()
		{
			SetStyle(
				ControlStyles.AllPaintingInWmPaint |
				ControlStyles.UserPaint |
				ControlStyles.DoubleBuffer
				,true);
			
			// treeView is the CheckedTreeView held by the scrolling panel, not a separate control.
			// Every tree method on this page relies on this assignment.
			treeView = scrollingPanel1.CheckedTreeView;
			treeView.Expand += new TreeViewEventHandler(treeView_Expand);

			radioButtonAll.Text = Localizer.GetString("AllText");
			radioButtonSelected.Text = Localizer.GetString("Selected");
			checkBoxFrom.Text = Localizer.GetString("TalvetraSyncContacts");
			checkBoxTo.Text = Localizer.GetString("TalvetraSyncNewContacts");
			labelIntoThe.Text = Localizer.GetString("TalvetraSyncInto");
			labelLibrary.Text = Localizer.GetString("Library");
		}

		//INIT
		//should be run once per instance if MediaPage
		public void Initialize(MediaDBCollection computerMediaDBs)
		{
			// Later calls return here, so a different collection passed later is ignored.
			if(isInitialized)
			{
				return;
			}
			isInitialized = true;
			
			checkBoxFrom.Checked = true;
			checkBoxTo.Checked = true;
			// The radio button is set before the drop-downs are filled. That way updateTreeView,
			// run when a source gets selected, gives the new top-level collections the Checked
			// state.
			radioButtonAll.Checked = true;
			
			fillMediaDBComboBoxes(computerMediaDBs);
		}

		/// <summary>
		/// Each database that supports mediaType goes into the source list if it can read and into
		/// the target list if it can write, so it can appear in both. If several databases are
		/// marked default for mediaType, the last one in enumeration order is selected. With no
		/// default, index 0 is selected. For example, with [A, B] and only B marked default, B is
		/// selected; with no default, A is.
		/// </summary>
		private void fillMediaDBComboBoxes(MediaDBCollection mediaDBCollection)
		{
			selectedSource.Items.Clear();
			selectedTarget.Items.Clear();

			MediaDBGeneric selectedDefaultAutoSync = null;
			MediaDBGeneric selectedDefaultManSync = null;

			foreach (MediaDBGeneric mdb in mediaDBCollection.MediaDBs)
			{
                // This writes the translated name back onto the shared database object, so a
                // second fill would translate the already-translated name.
                mdb.displayName = NameTranslator.translateIndividualName(mdb.displayName);

				MediaTypeFlags flags = mdb.getSupportedMediaTypes();
				MediaTypeFlags defaultFlags = mdb.defaultForMediaTypes();

				if ((flags & mediaType) != 0)
				{
					MediaDBDisplayCapabilityFlags displayCapa = mdb.getDisplayCapability();
												
					if ((displayCapa & MediaDBDisplayCapabilityFlags.canRead) != 0)
					{
						selectedSource.Items.Add(mdb);

						if ((defaultFlags & mediaType) != 0)
							selectedDefaultAutoSync = mdb;
					}

					if ((displayCapa & MediaDBDisplayCapabilityFlags.canWrite) != 0)
					{
						selectedTarget.Items.Add(mdb);

						if ((defaultFlags & mediaType) != 0)
							selectedDefaultManSync = mdb;
					}
				}
			}

			if (selectedDefaultAutoSync != null)
				selectedSource.SelectedItem = selectedDefaultAutoSync;
			else if (selectedSource.Items.Count > 0)
				selectedSource.SelectedIndex = 0;

			if (selectedDefaultManSync != null)
				selectedTarget.SelectedItem = selectedDefaultManSync;
			else if (selectedTarget.Items.Count > 0)
				selectedTarget.SelectedIndex = 0;

			// The browse entry is appended after the default is chosen, so the index-0 fallback
			// never picks it. Contacts pages get no browse entry.
			if (mediaType != MediaTypeFlags.Contacts)
			{
				selectedSource.Items.Add(BrowseFolder);
				selectedTarget.Items.Add(BrowseFolder);
			}
		}
		#endregion

		#region dispose
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MediaPage));
			this.selectedTarget = new DropDownList.TalvetraDropDownList(this.components);
			this.radioButtonAll = new ButtonsEx.BitmapRadioButton(this.components);
			this.radioButtonSelected = new ButtonsEx.BitmapRadioButton(this.components);
			this.checkBoxFrom = new ButtonsEx.BitmapCheckBox(this.components);
			this.checkBoxTo = new ButtonsEx.BitmapCheckBox(this.components);
			this.shadowPanel1 = new CheckedTreeView.shadowPanel(this.components);
            this.scrollingPanel1 = new CheckedTreeView.AdvanceTreeView(this.components);
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.selectedSource = new DropDownList.TalvetraDropDownList(this.components);
			this.labelIntoThe = new VelraLor.LabelsEx.LanguageLabel();
			this.labelLibrary = new VelraLor.LabelsEx.LanguageLabel();
			this.shadowPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// selectedTarget
			// 
			this.selectedTarget.BackColor = System.Drawing.Color.White;
			this.selectedTarget.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.selectedTarget.ForeColor = System.Drawing.Color.Black;
			this.selectedTarget.Location = new System.Drawing.Point(215, 323);
			this.selectedTarget.Name = "selectedTarget";
			this.selectedTarget.SelectedIndex = -1;
			this.selectedTarget.Size = new System.Drawing.Size(207, 24);
			this.selectedTarget.TabIndex = 38;
			this.selectedTarget.Triangle = ((System.Drawing.Image)(resources.GetObject("selectedTarget.Triangle")));
			this.selectedTarget.SelectedIndexChanged += new System.EventHandler(this.selectedTarget_SelectedIndexChanged);
			// 
			// radioButtonAll
			// 
			this.radioButtonAll.Alignment = System.Drawing.StringAlignment.Center;
			this.radioButtonAll.BackColor = System.Drawing.Color.Transparent;
			this.radioButtonAll.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.radioButtonAll.ForeColor = System.Drawing.Color.Black;
			this.radioButtonAll.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonAll.Image")));
			this.radioButtonAll.ImageCheckedDisabled = ((System.Drawing.Image)(resources.GetObject("radioButtonAll.ImageCheckedDisabled")));
			this.radioButtonAll.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("radioButtonAll.ImageCheckedMouseEnter")));
			this.radioButtonAll.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("radioButtonAll.ImageCheckedNormal")));
			this.radioButtonAll.ImageUncheckedDisabled = ((System.Drawing.Image)(resources.GetObject("radioButtonAll.ImageUncheckedDisabled")));
			this.radioButtonAll.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("radioButtonAll.ImageUncheckedMouseEnter")));
			this.radioButtonAll.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("radioButtonAll.ImageUncheckedNormal")));
			this.radioButtonAll.LineAlignment = System.Drawing.StringAlignment.Center;
			this.radioButtonAll.Location = new System.Drawing.Point(179, 107);
			this.radioButtonAll.Name = "radioButtonAll";
			this.radioButtonAll.RadioButtonStyle = ButtonsEx.BitmapRadioButtonStyle.ImageLeftTextRight;
			this.radioButtonAll.Size = new System.Drawing.Size(149, 17);
			this.radioButtonAll.TabIndex = 143;
			this.radioButtonAll.TabStop = true;
			this.radioButtonAll.Text = "All";
			this.radioButtonAll.TextRectangle = new System.Drawing.Rectangle(0, 0, 104, 24);
			this.radioButtonAll.TrimTextEnabled = true;
			this.radioButtonAll.Value = null;
			this.radioButtonAll.CheckedChanged += new System.EventHandler(this.radioButtonAll_CheckedChanged);
			// 
			// radioButtonSelected
			// 
			this.radioButtonSelected.Alignment = System.Drawing.StringAlignment.Center;
			this.radioButtonSelected.BackColor = System.Drawing.Color.Transparent;
			this.radioButtonSelected.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.radioButtonSelected.ForeColor = System.Drawing.Color.Black;
			this.radioButtonSelected.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonSelected.Image")));
			this.radioButtonSelected.ImageCheckedDisabled = ((System.Drawing.Image)(resources.GetObject("radioButtonSelected.ImageCheckedDisabled")));
			this.radioButtonSelected.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("radioButtonSelected.ImageCheckedMouseEnter")));
			this.radioButtonSelected.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("radioButtonSelected.ImageCheckedNormal")));
			this.radioButtonSelected.ImageUncheckedDisabled = ((System.Drawing.Image)(resources.GetObject("radioButtonSelected.ImageUncheckedDisabled")));
			this.radioButtonSelected.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("radioButtonSelected.ImageUncheckedMouseEnter")));
			this.radioButtonSelected.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("radioButtonSelected.ImageUncheckedNormal")));
			this.radioButtonSelected.LineAlignment = System.Drawing.StringAlignment.Center;
			this.radioButtonSelected.Location = new System.Drawing.Point(179, 131);
			this.radioButtonSelected.Name = "radioButtonSelected";
			this.radioButtonSelected.RadioButtonStyle = ButtonsEx.BitmapRadioButtonStyle.ImageLeftTextRight;
			this.radioButtonSelected.Size = new System.Drawing.Size(149, 17);
			this.radioButtonSelected.TabIndex = 144;
			this.radioButtonSelected.TabStop = true;
			this.radioButtonSelected.Text = "Selected";
			this.radioButtonSelected.TextRectangle = new System.Drawing.Rectangle(0, 0, 104, 24);
			this.radioButtonSelected.TrimTextEnabled = true;
			this.radioButtonSelected.Value = null;
			// 
			// checkBoxFrom
			// 
			this.checkBoxFrom.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxFrom.ForeColor = System.Drawing.Color.Black;
			this.checkBoxFrom.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxFrom.Image")));
			this.checkBoxFrom.ImageCheckedDisabled = ((System.Drawing.Image)(resources.GetObject("checkBoxFrom.ImageCheckedDisabled")));
			this.checkBoxFrom.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("checkBoxFrom.ImageCheckedMouseEnter")));
			this.checkBoxFrom.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("checkBoxFrom.ImageCheckedNormal")));
			this.checkBoxFrom.ImageUncheckedDisabled = ((System.Drawing.Image)(resources.GetObject("checkBoxFrom.ImageUncheckedDisabled")));
			this.checkBoxFrom.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("checkBoxFrom.ImageUncheckedMouseEnter")));
			this.checkBoxFrom.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("checkBoxFrom.ImageUncheckedNormal")));
			this.checkBoxFrom.Location = new System.Drawing.Point(153, 74);
			this.checkBoxFrom.Name = "checkBoxFrom";
			this.checkBoxFrom.Size = new System.Drawing.Size(123, 24);
			this.checkBoxFrom.TabIndex = 45;
			this.checkBoxFrom.Text = "Sync Contatcs from:";
			this.checkBoxFrom.Click += new System.EventHandler(this.checkBoxFrom_Click);
			// 
			// checkBoxTo
			// 
			this.checkBoxTo.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxTo.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.checkBoxTo.ForeColor = System.Drawing.Color.Black;
			this.checkBoxTo.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxTo.Image")));
			this.checkBoxTo.ImageCheckedDisabled = ((System.Drawing.Image)(resources.GetObject("checkBoxTo.ImageCheckedDisabled")));
			this.checkBoxTo.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("checkBoxTo.ImageCheckedMouseEnter")));
			this.checkBoxTo.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("checkBoxTo.ImageCheckedNormal")));
			this.checkBoxTo.ImageUncheckedDisabled = ((System.Drawing.Image)(resources.GetObject("checkBoxTo.ImageUncheckedDisabled")));
			this.checkBoxTo.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("checkBoxTo.ImageUncheckedMouseEnter")));
			this.checkBoxTo.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("checkBoxTo.ImageUncheckedNormal")));
			this.checkBoxTo.Location = new System.Drawing.Point(155, 296);
			this.checkBoxTo.Name = "checkBoxTo";
			this.checkBoxTo.Size = new System.Drawing.Size(336, 24);
			this.checkBoxTo.TabIndex = 46;
			this.checkBoxTo.Text = "Put any new contacts detected on my mobile device";
			this.checkBoxTo.Click += new System.EventHandler(this.checkBoxTo_Click);
			// 
			// shadowPanel1
			// 
			this.shadowPanel1.BackColor = System.Drawing.Color.White;
			this.shadowPanel1.Controls.Add(this.scrollingPanel1);
			this.shadowPanel1.Location = new System.Drawing.Point(200, 150);
			this.shadowPanel1.Name = "shadowPanel1";
			this.shadowPanel1.Size = new System.Drawing.Size(320, 140);
			this.shadowPanel1.TabIndex = 47;
			// 
			// scrollingPanel1
			// 
			this.scrollingPanel1.ArrowDown = ((System.Drawing.Image)(resources.GetObject("scrollingPanel1.ArrowDown")));
            this.scrollingPanel1.ArrowUp = ((System.Drawing.Image)(resources.GetObject("scrollingPanel1.ArrowUp")));
			this.scrollingPanel1.BackColor = System.Drawing.SystemColors.Window;
            this.scrollingPanel1.DownArrovDown = ((System.Drawing.Image)(resources.GetObject("scrollingPanel1.DownArrovDown")));
            this.scrollingPanel1.DownArrovUp = ((System.Drawing.Image)(resources.GetObject("scrollingPanel1.DownArrovUp")));
            this.scrollingPanel1.hArrowDown = ((System.Drawing.Image)(resources.GetObject("scrollingPanel1.hArrowDown")));
            this.scrollingPanel1.hArrowUp = ((System.Drawing.Image)(resources.GetObject("scrollingPanel1.hArrowUp")));
            this.scrollingPanel1.hDownArrovDown = ((System.Drawing.Image)(resources.GetObject("scrollingPanel1.hDownArrovDown")));
            this.scrollingPanel1.hDownArrovUp = ((System.Drawing.Image)(resources.GetObject("scrollingPanel1.hDownArrovUp")));
            this.scrollingPanel1.hOverArrowDown = ((System.Drawing.Image)(resources.GetObject("scrollingPanel1.hOverArrowDown")));
            this.scrollingPanel1.hOverArrowUp = ((System.Drawing.Image)(resources.GetObject("scrollingPanel1.hOverArrowUp")));
			this.scrollingPanel1.Location = new System.Drawing.Point(4, 4);
			this.scrollingPanel1.Name = "scrollingPanel1";
            this.scrollingPanel1.OverArrowDown = ((System.Drawing.Image)(resources.GetObject("scrollingPanel1.OverArrowDown")));
            this.scrollingPanel1.OverArrowUp = ((System.Drawing.Image)(resources.GetObject("scrollingPanel1.OverArrowUp")));
			this.scrollingPanel1.Size = new System.Drawing.Size(316, 136);
			this.scrollingPanel1.TabIndex = 0;
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(14, 14);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// selectedSource
			// 
			this.selectedSource.BackColor = System.Drawing.Color.White;
			this.selectedSource.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.selectedSource.ForeColor = System.Drawing.Color.Black;
			this.selectedSource.Location = new System.Drawing.Point(281, 77);
			this.selectedSource.Name = "selectedSource";
			this.selectedSource.SelectedIndex = -1;
			this.selectedSource.Size = new System.Drawing.Size(207, 24);
			this.selectedSource.TabIndex = 48;
			this.selectedSource.Triangle = ((System.Drawing.Image)(resources.GetObject("selectedSource.Triangle")));
			this.selectedSource.SelectedIndexChanged += new System.EventHandler(this.selectedSource_SelectedIndexChanged);
			// 
			// labelIntoThe
			// 
			this.labelIntoThe.BackColor = System.Drawing.Color.Transparent;
			this.labelIntoThe.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.labelIntoThe.ForeColor = System.Drawing.Color.Black;
			this.labelIntoThe.Location = new System.Drawing.Point(161, 323);
			this.labelIntoThe.Name = "labelIntoThe";
			this.labelIntoThe.Size = new System.Drawing.Size(48, 23);
			this.labelIntoThe.TabIndex = 49;
			this.labelIntoThe.Text = "into the";
			this.labelIntoThe.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelLibrary
			// 
			this.labelLibrary.BackColor = System.Drawing.Color.Transparent;
			this.labelLibrary.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.labelLibrary.ForeColor = System.Drawing.Color.Black;
			this.labelLibrary.Location = new System.Drawing.Point(428, 323);
			this.labelLibrary.Name = "labelLibrary";
			this.labelLibrary.Size = new System.Drawing.Size(88, 23);
			this.labelLibrary.TabIndex = 50;
			this.labelLibrary.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// MediaPage
			// 
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.labelLibrary);
			this.Controls.Add(this.labelIntoThe);
			this.Controls.Add(this.selectedSource);
			this.Controls.Add(this.shadowPanel1);
			this.Controls.Add(this.checkBoxTo);
			this.Controls.Add(this.checkBoxFrom);
			this.Controls.Add(this.radioButtonSelected);
			this.Controls.Add(this.radioButtonAll);
			this.Controls.Add(this.selectedTarget);
			this.Name = "MediaPage";
			this.Size = new System.Drawing.Size(550, 365);
			this.shadowPanel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region properties
		/// <summary>
		/// Every flag filter on this page tests against this value. That covers the drop-down fill,
		/// the tree building and the lazy child loading.
		/// </summary>
		public virtual MediaTypeFlags mediaType
		{
			get
			{
				return MediaTypeFlags.none;
			}
		}

		/// <summary>
		/// This value is set from outside the page. Both database ID properties return null while
		/// it is false.
		/// </summary>
		private bool isShowed = false;
		public bool IsShowed
		{
			get
			{
				return isShowed;
			}
			set
			{
				isShowed = value;
			}
		}

		/// <summary>
		/// Returns null unless the page is shown and checkBoxFrom is checked. Otherwise it returns
		/// the ID of the MediaDBGeneric selected in the source list.
		/// </summary>
		public MediaDBId SourceMediaDBId
		{
			get
			{
				// if checkBoxFrom is unchecked or the option panel is
				// not shown, the source database is invalid.
				MediaDBId retMediaDBId = null;
				if (IsShowed && checkBoxFrom.Checked)
					retMediaDBId = ((MediaDBGeneric)selectedSource.SelectedItem).ID;
				return retMediaDBId;
			}
		}

		/// <summary>
		/// Works like SourceMediaDBId, but depends on checkBoxTo and the target list.
		/// </summary>
		public MediaDBId TargetMediaDBId
		{
			get
			{
				// if checkBoxTo is unchecked or the option panel is
				// not shown, the target database is invalid.
				MediaDBId retMediaDBdId = null;
				if (IsShowed && checkBoxTo.Checked)
					retMediaDBdId = ((MediaDBGeneric)selectedTarget.SelectedItem).ID;
				return retMediaDBdId;
			}
		}

        /// <summary>
        /// Reads checkBoxTo, the option that writes new contacts found on the device into the
        /// target library.
        /// </summary>
        public bool SyncFromDevice
        {
            get{ return checkBoxTo.Checked;}
        }
		#endregion

		#region methods
		/// <summary>
		/// Returns false whenever syncing from the source is turned off, without looking at the
		/// tree.
		/// </summary>
		public bool IsThereSelectedItems()
		{
			if (checkBoxFrom.Checked == false) return false;
			return IsThereSelectedItemsInternal(treeView.Nodes);
		}

		/// <summary>
		/// A media item node counts if its state is not Unchecked. A collection counts only through
		/// child nodes that are already loaded. So a Checked collection that was never expanded,
		/// and so has no children, does not count on its own. For example, an Indeterminate
		/// collection holding one Checked item returns true.
		/// </summary>
		private bool IsThereSelectedItemsInternal(TreeNodeCollection treeNodes)
		{
			foreach(TalvetraTreeNode treeNode in treeNodes)
			{
				// A node whose text equals TalvetraTreeNode.UniqueName always counts as a
				// selection.
				if (treeNode.Text == TalvetraTreeNode.UniqueName)
					return true;

				MediaItemTreeNode mediaItemTreeNode = treeNode as MediaItemTreeNode;
				if (mediaItemTreeNode != null && mediaItemTreeNode.State != CheckState.Unchecked)
					return true;

				MediaCollectionTreeNode mediaCollectionTreeNode = treeNode as MediaCollectionTreeNode;
				if (mediaCollectionTreeNode != null && mediaCollectionTreeNode.State != CheckState.Unchecked)
					if (IsThereSelectedItemsInternal(mediaCollectionTreeNode.Nodes))
						return true;
			}

			return false;
		}

		#region GetUserPreferences methods
		/// <summary>
		/// Does nothing when syncing from the source is off. Item and list preferences are written
		/// first, then the database-level state.
		/// </summary>
		public void GetUserPreferences(PrefCollection prefCollection)
		{
			if (checkBoxFrom.Checked)
			{
				fillUserPreferences(treeView.Nodes, prefCollection);
				fillUserDBPreferences(treeView.Nodes, prefCollection);
			}
		}

		/// <summary>
		/// Only the top-level nodes are counted. For example, with 3 nodes: 3 Checked gives
		/// Checked, 3 Unchecked gives Unchecked, and any mix or any Indeterminate node gives
		/// Indeterminate. An empty tree matches the first test (0 == 0) and is recorded as Checked.
		/// Nothing is written when SourceMediaDBId is null.
		/// </summary>
		private void fillUserDBPreferences(TreeNodeCollection treeNodes, PrefCollection prefCollection)
		{
			MediaDBId sourceMediaDBId = SourceMediaDBId;

			if (sourceMediaDBId != null)
			{
				int uncheckedCount = 0, checkedCount = 0;
				foreach(TalvetraTreeNode mtn in treeNodes)
				{
					if (mtn.State == CheckState.Checked)
						checkedCount++;
					else if (mtn.State == CheckState.Unchecked)
						uncheckedCount++;
				}
						
				CheckState dbSyncMode = CheckState.Indeterminate;
				if (checkedCount == treeNodes.Count) dbSyncMode = CheckState.Checked;
				else if (uncheckedCount == treeNodes.Count) dbSyncMode = CheckState.Unchecked;

				prefCollection.updateDBCheckState(sourceMediaDBId, dbSyncMode, mediaType);
			}
		}
        
		/// <summary>
		/// Only nodes already loaded into the tree are recorded, recursing through collection
		/// nodes.
		/// </summary>
		private void fillUserPreferences(TreeNodeCollection treeNodes, PrefCollection prefCollection)
		{
			foreach(TalvetraTreeNode treeNode in treeNodes)
			{
				MediaItemTreeNode mediaItemTreeNode = treeNode as MediaItemTreeNode;

				if (mediaItemTreeNode != null)
				{
					// Only Checked counts as selected. An Indeterminate item is recorded as
					// notSelectedToSync.
					UserChoice choice = (mediaItemTreeNode.State == CheckState.Checked) ? UserChoice.selectedToSync : UserChoice.notSelectedToSync;
					MediaItemPref mip = new MediaItemPref(mediaItemTreeNode.CompleteId, choice, mediaItemTreeNode.Item.MediaProps.MediaType, mediaItemTreeNode.Size);
					// When addItemPref returns false, the entry stored under the same ID is
					// replaced with this one.
					if (!prefCollection.addItemPref(mip))
						prefCollection.itemPrefs[mip.ID] = mip;
				}
				else
				{
					MediaCollectionTreeNode mediaCollectionTreeNode = treeNode as MediaCollectionTreeNode;
					if (mediaCollectionTreeNode != null)
					{
						prefCollection.updateListCheckState(mediaCollectionTreeNode.CompleteId, mediaCollectionTreeNode.State, mediaType);
				
						fillUserPreferences(mediaCollectionTreeNode.Nodes, prefCollection);
					}
				}
			}	
		}
		#endregion GetUserPreferences methods
		#region UI methods
		/// <summary>
		/// The tree panel can be edited only in Selected mode. In All mode the top-level nodes are
		/// checked and the panel is disabled.
		/// </summary>
		private void radioButtonAll_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButtonAll.Checked)
				checkAllItems();
			scrollingPanel1.Enabled = !radioButtonAll.Checked;
			IsContinueEnabled();
		}

		/// <summary>
		/// Only the top-level nodes are set directly here.
		/// </summary>
		private void checkAllItems()
		{
			foreach(TalvetraTreeNode mtn in treeView.Nodes)
			{
				mtn.State = CheckState.Checked;
			}
		}

		/// <summary>
		/// Clears the tree and adds one node per collection whose mediaType overlaps flag. Each
		/// node starts Checked in All mode and Unchecked otherwise.
		/// </summary>
		private void updateTreeView(CheckedTreeViewEx treeView, ArrayList mediaCollections, MediaTypeFlags flag)
		{
			treeView.Nodes.Clear();
			treeView.BeginUpdate();
			foreach (MediaCollection mediaColl in mediaCollections)
			{
				if ((flag & mediaColl.mediaType) != 0)
				{
					MediaCollectionTreeNode mediaCollTreeNode = new MediaCollectionTreeNode(mediaColl);
					mediaCollTreeNode.State = radioButtonAll.Checked ? CheckState.Checked : CheckState.Unchecked;
					treeView.AddNode(mediaCollTreeNode);
				}
			}
			treeView.EndUpdate();
		}

		/// <summary>
		/// New child nodes copy the parent's state. treeNode is cast to MediaCollectionTreeNode for
		/// item children, so it must be a collection node. Items without MediaProps are skipped.
		/// ScrollsPlacing runs after all children have been added.
		/// </summary>
		public void updateTreeNode(CheckedTreeViewEx treeView, TalvetraTreeNode treeNode, ArrayList mediaCollections, SortedList mediaItems, MediaTypeFlags flag)
		{
			foreach (MediaCollection mediaColl in mediaCollections)
			{
				if ((flag & mediaColl.mediaType) != 0)
				{
					MediaCollectionTreeNode mediaCollTreeNode = new MediaCollectionTreeNode(mediaColl);
					mediaCollTreeNode.State = treeNode.State;
					treeNode.Nodes.Add(mediaCollTreeNode);

				}
			}

			foreach (MediaCollectionItem mediaItem in mediaItems.Values)
			{
				if (mediaItem.MediaProps != null)
					if ((flag & mediaItem.MediaProps.MediaType) != 0)
					{
						MediaItemTreeNode mediaItemTreeNode = new MediaItemTreeNode((MediaCollectionTreeNode)treeNode, mediaItem);
						mediaItemTreeNode.State = treeNode.State;
						treeNode.Nodes.Add(mediaItemTreeNode);
						
					}
			}
			scrollingPanel1.ScrollsPlacing();
		}
		#endregion UI methods
		#region event handlers
		/// <summary>
		/// Children are fetched only when a collection node has none yet. Errors from either
		/// listing call are logged and not rethrown. A collection with nothing to show is removed
		/// if it has a parent. An empty top-level node stays, and it is queried again on each later
		/// expand.
		/// </summary>
		private void treeView_Expand(object sender, TreeViewEventArgs e)
		{
			MediaCollectionTreeNode mediaCollTreeNode = e.Node as MediaCollectionTreeNode;
			if (mediaCollTreeNode != null && mediaCollTreeNode.Nodes.Count == 0)
			{
				Exception ex = null;
				ArrayList mediaColls = AppEngine.instance.listMediaCollections(ref ex, false, mediaCollTreeNode.Collection);
				if (ex != null) Logger.VerboseWrite(ex);

				ex = null;
				SortedList mediaItems = AppEngine.instance.listMediaItems(ref ex, false, mediaCollTreeNode.Collection);
				if (ex != null) Logger.VerboseWrite(ex);

				if (mediaItems.Count + mediaColls.Count > 0)
				{
					updateTreeNode(treeView, mediaCollTreeNode, mediaColls, mediaItems, mediaType);
					return;
				}
				else
				{
					if(mediaCollTreeNode.Parent!=null)
						mediaCollTreeNode.Remove();
				}
			}
		}

		private void selectedSource_SelectedIndexChanged(object sender, EventArgs e)
		{
			// This runs first so that a browse pick can change the selection before the tree is
			// rebuilt. If the text is still the browse entry afterwards, the tree is left as it
			// was.
			comboBoxX_SelectedIndexChanged(selectedSource);
			
			if (selectedSource.Text != BrowseFolder)
			{
				Exception exception = null;
				ArrayList list = AppEngine.instance.listMediaCollections(ref exception, false, (MediaDBGeneric)selectedSource.SelectedItem);
				if (exception != null)
					Logger.VerboseWrite(exception);

				updateTreeView(treeView, list, mediaType);
			}
			IsContinueEnabled();
		}

		/// <summary>
		/// These hold the last index kept for the source and target lists. A cancelled or refused
		/// browse restores the matching one.
		/// </summary>
		private int indexCombo = 0;
		private int indexComboTarget = 0;
		/// <summary>
		/// A browse pick opens a folder dialog. Choosing a drive root asks for confirmation, where
		/// an answer of No restores the last index. A path that matches an existing entry, compared
		/// case-insensitively through ToString, selects that entry. Any other path creates a new
		/// file-system database and adds it to both lists just before the browse entry. For
		/// example, [A, B, Browse] becomes [A, B, C, Browse], and index 4 - 2 = 2 selects C.
		/// </summary>
		private void comboBoxX_SelectedIndexChanged(TalvetraDropDownList comboBox)
		{
			int lastIndex = (comboBox == selectedTarget) ? indexComboTarget : indexCombo;
			if (comboBox.Text == BrowseFolder)
			{
				string path = GlobalUtil.BrowseFolder(string.Empty,CustomFolder);
				if (path.Length > 0)
				{
					if (path == Path.GetPathRoot(path)) //root folder
					{
						if(MessageBox.Show(ScanRootFolderMessageText, ScanRootFolderMessageCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
						{
							// The user declined to scan a drive root, so the selection goes back
							// to the last one kept for this list.
							comboBox.SelectedIndex = lastIndex;
							return;
						}
					}
					bool shouldCreateNewDB = true;
					for(int i = 0; i < comboBox.Items.Count; i++)
					{
                        if (string.Compare(path, comboBox.Items[i].ToString(), true) == 0)
						{
							shouldCreateNewDB = false;
							comboBox.SelectedIndex = i;
							break;
						}
					}

					if (shouldCreateNewDB)
					{
						ArrayList mediaFolders = new ArrayList();
						mediaFolders.Add(path);

						Exception exception = null;
						MediaDBGeneric mediaDBGeneric = AppEngine.instance.createMediaDBFileSystemCustom(ref exception, false, mediaType, mediaFolders);
						// Creation errors are rethrown and leave this event handler, so neither
						// list has been changed yet.
						if (exception != null) throw(exception);

						selectedSource.Items.Remove(BrowseFolder);
						selectedSource.Items.Add(mediaDBGeneric);
						selectedSource.Items.Add(BrowseFolder);

						selectedTarget.Items.Remove(BrowseFolder);
						selectedTarget.Items.Add(mediaDBGeneric);
						selectedTarget.Items.Add(BrowseFolder);

						comboBox.Text = path;
						if(comboBox.Items.Count > 1)
						{
							comboBox.SelectedIndex = comboBox.Items.Count - 2;
						}
						else
						{
							comboBox.SelectedIndex = 0;
						}
					}
				}
				else
				{
					comboBox.SelectedIndex = lastIndex;
				}
			}
			// Each drop-down keeps its own last index, and every restore above reads the one for
			// this list.
			if (comboBox == selectedTarget)
				indexComboTarget = comboBox.SelectedIndex;
			else
				indexCombo = comboBox.SelectedIndex;

		}

		/// <summary>
		/// Contacts pages have no browse entry in the target list, so the browse handling and the
		/// target index tracking are skipped for them.
		/// </summary>
		private void selectedTarget_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (mediaType != MediaTypeFlags.Contacts)
				comboBoxX_SelectedIndexChanged(selectedTarget);
		}
		#endregion
		#region synchronizationType
		/// <summary>
		/// The continue event is raised before the controls are enabled or disabled. The tree panel
		/// is enabled only when the box is checked and Selected mode is on.
		/// </summary>
		private void checkBoxFrom_Click(object sender, EventArgs e)
		{
			IsContinueEnabled();
			this.selectedSource.Enabled = checkBoxFrom.Checked;
			this.radioButtonAll.Enabled = checkBoxFrom.Checked;
			this.radioButtonSelected.Enabled = checkBoxFrom.Checked;
			
			if (checkBoxFrom.Checked)
				scrollingPanel1.Enabled = !radioButtonAll.Checked;
			else
				scrollingPanel1.Enabled = checkBoxFrom.Checked;
		}

		/// <summary>
		/// Enables the target drop-down only while syncing into the library is turned on.
		/// </summary>
		private void checkBoxTo_Click(object sender, EventArgs e)
		{
			IsContinueEnabled();
			this.selectedTarget.Enabled = checkBoxTo.Checked;
		}
		#endregion
		#endregion methods

		#region MediaTreeNode classes
		/// <summary>
		/// A tree node for one media item. Its CompleteId joins the parent list's CompleteId with
		/// the item's ID, and this ID is the key used for its MediaItemPref.
		/// </summary>
		public class MediaItemTreeNode : TalvetraTreeNode
		{
			private MediaCollectionItem item;
			public MediaCollectionItem Item
			{
				get
				{
					return this.item;
				}
			}

			private long size = 0;
			public double SizeMB
			{
				get
				{
					// Converts bytes to binary megabytes. For example, 5242880 / 1048576.0 gives
					// 5.0.
					return size / 1048576.0;
				}
			}

			public long Size
			{
				get
				{
					return size;
				}
			}

			private CompleteMediaItemId completeId;

			/// <summary>
			/// Gets Id value.
			/// </summary>
			public CompleteMediaItemId CompleteId
			{
				get
				{
					return completeId;
				}
			}

			/// <summary>
			/// parentNode is dereferenced for its CompleteId. Size stays 0 when getFileInfo returns
			/// null.
			/// </summary>
			public MediaItemTreeNode(MediaCollectionTreeNode parentNode, MediaCollectionItem item) : base(item.displayName)
			{
				this.item = item;
				this.completeId = new CompleteMediaItemId(parentNode.CompleteId, item.ID);
				FileProperties properties = item.location.getFileInfo();
				if (properties != null)
					this.size = properties.Size;
			}
		}

		/// <summary>
		/// A tree node for one media collection. Its children are not created here but by
		/// treeView_Expand.
		/// </summary>
		public class MediaCollectionTreeNode : TalvetraTreeNode
		{
			private MediaCollection collection;
			public MediaCollection Collection
			{
				get { return collection; }
			}

			private CompleteMediaListId completeId;

			/// <summary>
			/// Gets Id value.
			/// </summary>
			public CompleteMediaListId CompleteId
			{
				get
				{
					return completeId;
				}
			}

			public MediaCollectionTreeNode(MediaCollection collection) : base(collection.displayName)
			{
				this.collection = collection;
				// ShowPlus is turned on while the node has no children yet, since its children are
				// added only when it is expanded.
				this.ShowPlus = true;
				// The ID joins the ID of the collection's parent database with the collection's
				// own ID. updateListCheckState stores list preferences under this ID.
				this.completeId = new CompleteMediaListId(collection.parentMediaDB.ID, collection.ID);
			}
		}
		#endregion
	}
}
