/*
 * Main desktop form that lists connected devices and saved profiles and shows their media in grids
 * and a folder browser; a single shared instance is handed out through Instance. On Load,
 * postInitialize subscribes to the AppEngine events and then starts the asynchronous engine
 * requests: profiles, one device listing per device type, computer initialization and device event
 * registration. The engine callbacks marshal their work onto the form's thread with Invoke or
 * BeginInvoke before touching the device and profile selectors. When computer initialization
 * completes, initializationComplete enables the selectors, picks the first entries and unlocks the
 * Add Profile and Close buttons. Closing is refused until then; once allowed, the form
 * unsubscribes from the engine and shuts its devices down.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Threading;
using System.Security.Cryptography;

using TalleMex.Engine;
using TalleMex.Engine.EngineParts;
using TalleMex.Media;
using TalleMex.Util.Localization;
using TalleMex.DeviceManager;
using TalleMex.Engine.DeviceProfiles;
using TalleMex.Engine.DeviceProfiles.Preferences;
using TalleMex.Media.MediaDBs;

using BrandingConfig;

using SlingShotGUI.Disable;
using ButtonsEx;
using TreeContainer;
using FileBrowser;
using FileManager;
using FennoRex;
using Container;
using Grid;
using System.Text;
using VelraLor;
using ExplorerPanel;

namespace SlingShotGUI
{
	public partial class DesktopWindow : System.Windows.Forms.Form
	{
		/// <summary>
		/// Win32 window and class style bits that CreateParams combines below; WS_CLIPCHILDREN
		/// keeps the form's own painting out of the areas covered by child controls.
		/// </summary>
		private const int WS_CLIPCHILDREN = 0x02000000;		//WS_CLIPCHILDREN
		private const int WS_MINIMIZEBOX = 0x00020000;    	//minimize
		private const int WS_SYSMENU = 0x00080000;     		//show system menu
		/// <summary>
		/// Class style that lets the window receive double-click messages.
		/// </summary>
		private const int CS_DBLCLKS = 0x00000008;

		/// <summary>
		/// Kept for the profile currently selected; the fields that follow up to the selectors are
		/// created and wired outside this part, except where initialize assigns them.
		/// </summary>
		private ProfileInfo activeProfileInfo;
		private TalleMex.Media.MediaDBs.MediaDBCollection activeProfileComputerMediaDBs;
		private TalleMex.Engine.DeviceProfiles.Preferences.PrefCollection activeProfilePreferences;
		private SlingShotGUI.Disable.Disabler disabler;
		/// <summary>
		/// The media, device and profile selectors are tied together through bindSelector in
		/// initialize.
		/// </summary>
		private MediaSelector mediaSelector;
		private DeviceSelector deviceSelector;
		private ProfileSelector profileSelector;
		private BindSelector bindSelector;
		private System.Windows.Forms.Panel panelExplorer;
		private TreeContainer.BottomPanel bottomPanel1;
		private TreeContainer.TopPanel topPanel1;
		private TreeContainer.LeftPanel leftPanel1;
		private FennoRex.FennoRex fennoRex1;
		private TreeContainer.BottomPanel bottomPanel2;
		private TreeContainer.TopPanel topPanel2;
		private TreeContainer.LeftPanel leftPanel2;
		private FennoRex.FennoRex fennoRex3;
		private TreeContainer.BottomPanel bottomPanel3;
		private TreeContainer.TopPanel topPanel3;
		private TreeContainer.LeftPanel leftPanel3;
		private FennoRex.FennoRex fennoRex4;
		private TreeContainer.BottomPanel bottomPanel4;
		private TreeContainer.TopPanel topPanel4;
		private TreeContainer.LeftPanel leftPanel4;
		private FennoRex.FennoRex fennoRex6;
		private System.Windows.Forms.ImageList defaultPreviewImagesForListView;
		private Container.TalvetraContainer profileContentsContainer;
		private ExplorerPanel.TalvetraExplorerPanel explorerHeader;
		private System.Windows.Forms.Panel panel2;
		private FileBrowser.FileBrowserCtrl fileBrowserCtrl;
		private Container.TalvetraSplitter talvetraSplitter2;
		private System.Windows.Forms.ContextMenu contextMenuDropDown;
		private System.Windows.Forms.MenuItem menuItemCheckForUpdates;
		private System.Windows.Forms.MenuItem menuItemSupport;
		private System.Windows.Forms.MenuItem menuItemAbout;
		private System.ComponentModel.IContainer components;
		private FileManager.FileManager fileManager2;
		/// <summary>
		/// These four profile grid fields are replaced in initialize by the grids owned by the
		/// matching FileManager controls.
		/// </summary>
		private Grid.TalvetraGridEx gridProfilePicture;
		private Grid.TalvetraGridEx gridProfileMusic;
		private Grid.TalvetraGridEx gridProfileVideo;
		private Grid.TalvetraGridEx gridProfileContact;
		/// <summary>
		/// Replaced in initialize by fileManager2's grid; it receives clicks once the folder
		/// browser is built.
		/// </summary>
		private Grid.TalvetraGridEx explorerGrid;
		private System.Windows.Forms.Panel panelPicture;
		private BelnoTix.HorizontalScrollBar horizontalScrollBar1;
		private FennoRex.FennoRex fennoRex2;
		private Grid.ListViewEx listViewEx1;
		private ButtonsEx.BitmapButton bitmapButton1;
		private ButtonsEx.BitmapButton bitmapButton2;
		private ButtonsEx.BitmapButton bitmapButton3;
		private ButtonsEx.BitmapButton bitmapButton4;
		private FennoRex.FennoRex fennoRex5;
		private BelnoTix.HorizontalScrollBar horizontalScrollBar2;
		private TreeContainer.BottomPanel bottomPanel5;
		private TreeContainer.TopPanel topPanel5;
		private TreeContainer.LeftPanel leftPanel5;
		private System.Windows.Forms.Panel panelMusic;
		private BelnoTix.HorizontalScrollBar horizontalScrollBar3;
		private FennoRex.FennoRex fennoRex7;
		private Grid.ListViewEx listViewEx2;
		private ButtonsEx.BitmapButton bitmapButton5;
		private ButtonsEx.BitmapButton bitmapButton6;
		private ButtonsEx.BitmapButton bitmapButton7;
		private ButtonsEx.BitmapButton bitmapButton8;
		private FennoRex.FennoRex fennoRex8;
		private BelnoTix.HorizontalScrollBar horizontalScrollBar4;
		private TreeContainer.BottomPanel bottomPanel6;
		private TreeContainer.TopPanel topPanel6;
		private TreeContainer.LeftPanel leftPanel6;
		private System.Windows.Forms.Panel panelVideo;
		private BelnoTix.HorizontalScrollBar horizontalScrollBar5;
		private FennoRex.FennoRex fennoRex9;
		private Grid.ListViewEx listViewEx3;
		private ButtonsEx.BitmapButton bitmapButton9;
		private ButtonsEx.BitmapButton bitmapButton10;
		private ButtonsEx.BitmapButton bitmapButton11;
		private ButtonsEx.BitmapButton bitmapButton12;
		private FennoRex.FennoRex fennoRex10;
		private BelnoTix.HorizontalScrollBar horizontalScrollBar6;
		private TreeContainer.BottomPanel bottomPanel7;
		private TreeContainer.TopPanel topPanel7;
		private TreeContainer.LeftPanel leftPanel7;
		private System.Windows.Forms.Panel panelContact;
		private BelnoTix.HorizontalScrollBar horizontalScrollBar7;
		private FennoRex.FennoRex fennoRex11;
		private Grid.ListViewEx listViewEx4;
		private ButtonsEx.BitmapButton bitmapButton13;
		private ButtonsEx.BitmapButton bitmapButton14;
		private ButtonsEx.BitmapButton bitmapButton15;
		private ButtonsEx.BitmapButton bitmapButton16;
		private FennoRex.FennoRex fennoRex12;
		private BelnoTix.HorizontalScrollBar horizontalScrollBar8;
		private TreeContainer.BottomPanel bottomPanel8;
		private TreeContainer.TopPanel topPanel8;
		private TreeContainer.LeftPanel leftPanel8;
		private Container.TalvetraSplitter talvetraSplitterContact;
		private TreeContainer.TalvetraTreeGrid talvetraTreeGridContact;
		private FileManager.FileManager fileManagerMusic;
		private Container.TalvetraSplitter talvetraSplitterMusic;
		private TreeContainer.TalvetraTreeGrid talvetraTreeGridMusic;
		private FileManager.FileManager fileManagerPicture;
		private Container.TalvetraSplitter talvetraSplitterPicture;
		private TreeContainer.TalvetraTreeGrid talvetraTreeGridPicture;
		private FileManager.FileManager fileManagerVideo;
		private Container.TalvetraSplitter talvetraSplitterVideo;
		private TreeContainer.TalvetraTreeGrid talvetraTreeGridVideo;
		private FileManager.FileManager fileManagerContact;
		private System.Windows.Forms.Panel panelInstruction;
		private VelraLor.LabelsEx.LanguageLabel labelCaption;
		private VelraLor.LabelsEx.LanguageLabel labelInstruction1;
		private System.Windows.Forms.Label labelMarker3;
		private System.Windows.Forms.Label labelMarker2;
		private System.Windows.Forms.Label labelMarker1;
		private VelraLor.LabelsEx.LanguageLabel labelInstruction3;
		private VelraLor.LabelsEx.LanguageLabel labelInstruction2;
		private System.Windows.Forms.ImageList devicePictures;
		private VelraLor.Buttons.PictureListBoxButton pictureListBoxButton8;
		private VelraLor.Buttons.PictureListBoxButton pictureListBoxButton7;
		private VelraLor.Buttons.PictureListBoxButton pictureListBoxButton6;
		private VelraLor.Buttons.PictureListBoxButton pictureListBoxButton5;
		private VelraLor.Buttons.PictureListBoxButton pictureListBoxButton4;
		private VelraLor.Buttons.PictureListBoxButton pictureListBoxButton3;
		private VelraLor.Buttons.PictureListBoxButton pictureListBoxButton2;
		private VelraLor.Buttons.PictureListBoxButton pictureListBoxButton1;
		private VelraLor.Buttons.PictureButton pictureButtonProfileArrowRight;
		private VelraLor.Buttons.PictureButton pictureButtonProfileArrowLeft;
		private VelraLor.Buttons.PictureDeviceBoxButton pictureDeviceBoxButton3;
		private VelraLor.Buttons.PictureDeviceBoxButton pictureDeviceBoxButton2;
		private VelraLor.Buttons.PictureDeviceBoxButton pictureDeviceBoxButton1;
		private VelraLor.Buttons.PictureButton pictureButtonDeviceArrowDown;
		private VelraLor.Buttons.PictureButton pictureButtonDeviceArrowUp;
		private VelraLor.Buttons.PictureListBoxButton pictureListBoxButtonContacts;
		private VelraLor.Buttons.PictureListBoxButton pictureListBoxButtonVideos;
		private VelraLor.Buttons.PictureListBoxButton pictureListBoxButtonMusic;
		private VelraLor.Buttons.PictureListBoxButton pictureListBoxButtonPhotos;
		private VelraLor.Buttons.PictureButton pictureButtonSync;
		private VelraLor.Buttons.PictureButton pictureButtonDeleteProfile;
		private VelraLor.Buttons.PictureButton pictureButtonAddProfile;
		private VelraLor.Buttons.PictureButton pictureButtonSetting;
		private VelraLor.Buttons.PictureButton pictureButtonHelp;
		private VelraLor.Buttons.PictureButton pictureButtonMinimize;
		private System.Windows.Forms.Panel panelDragAndDrop;
		private System.Windows.Forms.Panel panelDeviceInfo;
		private VelraLor.LabelsEx.LanguageLabel labelNavigationInfo;
		private VelraLor.DeviceInfo.DeviceInfo deviceInfo;
		private System.Windows.Forms.ImageList imageListDefaultPreviews;
		private VelraLor.DeviceOptions.DeviceOptions deviceOptions;
		private VelraLor.LabelsEx.LanguageLabel labelMyMedia;
		private VelraLor.LabelsEx.LanguageLabel labelMyDevices;
		private VelraLor.LabelsEx.LanguageLabel labelSync;
		private VelraLor.Buttons.PictureButton pictureButtonClose;
		/// <summary>
		/// The flags and threads below are not read or written in this part of the class.
		/// </summary>
		private TalleMex.DeviceManager.DeviceIdGeneric deviceIdForUpload;
		private System.Drawing.Point mousePosition;
		private bool firstExpand;
		private bool needUpdateContactPanel;
		private bool needUpdatePicturePanel;
		private bool needUpdateMusicPanel;
		private bool needUpdateVideoPanel;
		private System.Threading.Thread updateLoopProfilesGridThread;
		private System.Threading.Thread updateLoopExplorerGridThread;
		private System.Drawing.Font dropDownMenuFont;
		private System.Drawing.Brush dropDownMenuBackGroundBrush;
		private System.Drawing.Brush dropDownMenuSelectedItemBackGroundBrush;

		/// <summary>
		/// Every localized text property calls Localizer.GetString on each read instead of caching,
		/// so the text follows whatever language is active at the time of the read.
		/// </summary>
		private static String PhotosText { get { return Localizer.GetString("PhotosText"); } }
        private static String VideosText { get { return Localizer.GetString("VideosText"); } }
        private static String ContactsText { get { return Localizer.GetString("ContactsText"); } }
        private static String MyMediaText { get { return Localizer.GetString("MyMediaText"); } }
        private static String MyDevicesText { get { return Localizer.GetString("MyDevicesText"); } }
        private static String SyncCompleteMessageFormat { get { return Localizer.GetString("SyncCompleteMessageFormat"); } }
        private static String SyncCanceledMessageFormat { get { return Localizer.GetString("SyncCanceledMessageFormat"); } }
        /// <summary>
        /// Update address built from the localized base string plus the running assembly's build
        /// number.
        /// </summary>
        private static String UpdatesSource
        {
            get 
            {
                String path = Localizer.GetString("UpdatesSource");
                path += "&buildid=" + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Build.ToString();
                return path;
            }
        }

        private static String SupportSource { get { return Localizer.GetString("SupportSource"); } }
        private static String BitmapRadioButtonPhotosUpdateText { get { return Localizer.GetString("BitmapRadioButtonPhotosUpdateText"); } }
        private static String BitmapRadioButtonMusicUpdateText { get { return Localizer.GetString("BitmapRadioButtonMusicUpdateText"); } }
        private static String BitmapRadioButtonVideoUpdateText { get { return Localizer.GetString("BitmapRadioButtonVideoUpdateText"); } }
        private static String BitmapRadioButtonContactsUpdateText { get { return Localizer.GetString("BitmapRadioButtonContactsUpdateText"); } }
        private static String MusicText { get { return Localizer.GetString("MusicText"); } }
        private static String VideoText { get { return Localizer.GetString("VideoText"); } }

        private static String ProfileNameIsNotUnique { get { return Localizer.GetString("ProfileNameIsNotUnique"); } }
        private static String ProfileNameIsEmpty { get { return Localizer.GetString("ProfileNameIsEmpty"); } }
        private static String WarningText { get { return Localizer.GetString("WarningText"); } }
        private static String HelpFileNotFound { get { return Localizer.GetString("HelpFileNotFound"); } }
        private static String ErrorMessageBoxCaption { get { return Localizer.GetString("ErrorMessageBoxCaption"); } }
        private static String ReleaseNotesFileNotFound { get { return Localizer.GetString("ReleaseNotesFileNotFound"); } }

		private static DesktopWindow instance = null;

		/// <summary>
		/// Created on the first read and reused on every later read, so all callers share one form.
		/// </summary>
		public static DesktopWindow Instance
		{
			get
			{
				if (instance == null)
					instance = new DesktopWindow();
				return instance;
			}
		}

        /// <summary>
        /// Fills the three section headings with localized text.
        /// </summary>
        private void Init()
        {
            this.labelMyMedia.Text = Localizer.GetString("MyMediaText");
            this.labelMyDevices.Text = Localizer.GetString("MyDevicesText");
            this.labelSync.Text = Localizer.GetString("SyncText");
        }
		#region Items Invoke

        /// <summary>
        /// Control.Invoke blocks the calling thread until the form's thread has run the delegate,
        /// so each profile is in the selector before this returns; the single argument is packed
        /// into the array Invoke expects.
        /// </summary>
        private void addProfileInvoke(object profile)
		{
            object[] args = { profile };
            Invoke(new AddItemDelegate(profileSelector.AddProfile), args);
		}

        /// <summary>
        /// Synchronous like addProfileInvoke, so a following getDeviceIndex sees the device that
        /// was just added.
        /// </summary>
        private void addDeviceInvoke(object device)
		{
            object[] args = { device };
            Invoke(new AddItemDelegate(deviceSelector.AddDevice), args);
		}

        /// <summary>
        /// Also synchronous, so the index passed in is consumed before the caller looks up the next
        /// one.
        /// </summary>
        private void removeDeviceInvoke(int index)
        {
            object[] args = { index };
            Invoke(new RemoveItemDelegate(deviceSelector.RemoveDevice), args);
        }

		/// <summary>
		/// BeginInvoke only queues initializationComplete on the form's thread and returns without
		/// waiting for it.
		/// </summary>
		private void initializationCompleteInvoke()
		{
			BeginInvoke(new InitializationCompleteDelegate(initializationComplete));
		}

        /// <summary>
        /// Invokes on the grid rather than the form, so the call runs on the thread that owns the
        /// grid's handle.
        /// </summary>
        private void setGridElementImageInvoke(TalvetraGridEx grid, int index, Image image)
        {
            object[] args = { index, image };
            grid.Invoke(new SetGridElementImageDelegate(grid.SetGridElementImage), args);
        }

        private void setItemPropInvoke(TalvetraGridEx grid, int itemIndex, int subItemIndex, String newValue)
        {
            object[] args = { itemIndex, subItemIndex, newValue };
            grid.Invoke(new SetItemPropDelegate(grid.SetItemProp), args);
        }

        /// <summary>
        /// UpdateListViewElement is called through a static class, so the grid itself travels as
        /// the first argument ahead of the index, item and fallback image.
        /// </summary>
        private void updateGridElementInvoke(TalvetraGridEx grid, int itemIndex, MediaCollectionItem item, Image defaultImage)
        {
            object[] args = { grid, itemIndex, item, defaultImage };
            grid.Invoke(new UpdateGridElementDelegate(ListViewElementGenerator.UpdateListViewElement), args);
        }
		#endregion

		#region Event Handlers

		/// <summary>
		/// Merges one device listing into the selector: connected devices are added only when
		/// getDeviceIndex returns -1, so results from the several per-type listings never add the
		/// same device twice.
		/// </summary>
		private void appEngine_onListDevicesComplete(System.Exception error, ArrayList connectedDevices, ArrayList disconnectedDevices)
		{
            if (error == null)
            {
                foreach (DeviceGeneric device in connectedDevices)
                {
                    if (getDeviceIndex(device) == -1)
                    {
                        addDeviceInvoke(device);
                    }
                }

                int index;
                // Each index is looked up right before its removal, so indexes stay correct after
                // earlier devices in the loop have shifted the list.
                foreach (DeviceGeneric device in disconnectedDevices)
                {
                    index = getDeviceIndex(device);
                    if (index != -1)
                    {
                        removeDeviceInvoke(index);
                    }
                }
            }
            else
            {
                // On error the selector is left unchanged and the error goes to checkError.
                checkError(error);
            }
		}

        /// <summary>
        /// Adds profiles one by one in collection order; on error nothing is added.
        /// </summary>
        private void appEngine_onRequestProfilesComplete(System.Exception error, DeviceProfileCollection profileCollection)
        {
            if (error == null)
            {
                foreach (DeviceProfile profile in profileCollection.profiles)
                {
                    addProfileInvoke(profile);
                }
            }
            else
            {
                checkError(error);
            }
        }

		/// <summary>
		/// Hands off to the form's thread without looking at error, so initializationComplete runs
		/// either way.
		/// </summary>
		private void appEngine_onInitializeComputerComplete(System.Exception error)
		{
			initializationCompleteInvoke();
		}

        /// <summary>
        /// Queued with BeginInvoke so the engine's thread does not wait for the form; the
        /// NonBlocked handler later runs on the form's thread with the same four arguments in this
        /// order.
        /// </summary>
        private void appEngine_onDeviceConnectedOrDisconnected(Exception error, DeviceType deviceType, ArrayList connectedDevices, ArrayList disconnectedDevices)
        {
            //Events Invoke
            OnDeviceConnectedOrDisconnectedNonBlockedDelegate dlg = new OnDeviceConnectedOrDisconnectedNonBlockedDelegate(appEngine_onDeviceConnectedOrDisconnectedNonBlocked);
            Object[] args = { error, deviceType, connectedDevices, disconnectedDevices };
            this.BeginInvoke(dlg, args);
        }
		#endregion

		#region Load and Closing

        /// <summary>
        /// Must run before any engine request is issued, or a completion raised early would find no
        /// handler and be lost.
        /// </summary>
        private void SetEventHandlersForAppEngine()
        {
            AppEngine.instance.onRequestProfilesComplete += new EventsAndDelegates.onRequestProfilesCompleteDelegate(appEngine_onRequestProfilesComplete);
            AppEngine.instance.onListDevicesComplete += new EventsAndDelegates.onListDevicesCompleteDelegate(appEngine_onListDevicesComplete);
            AppEngine.instance.onInitializeComputerComplete += new EventsAndDelegates.onInitializeComputerCompleteDelegate(appEngine_onInitializeComputerComplete);
            AppEngine.instance.onDeviceConnectedOrDisconnected += new EventsAndDelegates.onDeviceConnectedOrDisconnectedDelegate(appEngine_onDeviceConnectedOrDisconnected);
        }

        /// <summary>
        /// Removal works with fresh delegate objects because delegates compare equal by target and
        /// method.
        /// </summary>
        private void UnsetEventHandlersForAppEngine()
        {
            AppEngine.instance.onRequestProfilesComplete -= new EventsAndDelegates.onRequestProfilesCompleteDelegate(appEngine_onRequestProfilesComplete);
            AppEngine.instance.onListDevicesComplete -= new EventsAndDelegates.onListDevicesCompleteDelegate(appEngine_onListDevicesComplete);
            AppEngine.instance.onInitializeComputerComplete -= new EventsAndDelegates.onInitializeComputerCompleteDelegate(appEngine_onInitializeComputerComplete);
            AppEngine.instance.onDeviceConnectedOrDisconnected -= new EventsAndDelegates.onDeviceConnectedOrDisconnectedDelegate(appEngine_onDeviceConnectedOrDisconnected);
        }

		/// <summary>
		/// Assigns rather than ORs the styles, so the base caption, border and maximize bits are
		/// dropped: the window gets a system menu, minimize support and child clipping but no
		/// standard title bar or sizing frame.
		/// </summary>
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;

				cp.Style = WS_SYSMENU | WS_MINIMIZEBOX | WS_CLIPCHILDREN;
				// The class style is likewise replaced, leaving only double-click support.
				cp.ClassStyle = CS_DBLCLKS; // Set double click events

				return cp;
			}
		}

        /// <summary>
        /// All engine start-up is deferred to Load so the form exists before any engine callback
        /// tries to invoke onto it.
        /// </summary>
        private void DesktopWindow_Load(object sender, System.EventArgs e)
        {
            postInitialize();
        }

        /// <summary>
        /// Creates the selectors and wires the grids; the buttons disabled here are re-enabled
        /// elsewhere, Add Profile and Close in initializationComplete.
        /// </summary>
        private void initialize()
        {
            mediaSelector = new MediaSelector();

            bindSelector = new BindSelector();
            // bindSelector receives the device selector field as it stands now, so that field must
            // already be set when initialize runs.
            bindSelector.MediaSelector = mediaSelector;
            bindSelector.DeviceSelector = deviceSelector;

            profileSelector = new ProfileSelector();
            bindSelector.ProfileSelector = profileSelector;

            //Disable until Engine completely loaded
            pictureButtonSync.Enabled = false;
            pictureButtonAddProfile.Enabled = false;
            pictureButtonDeleteProfile.Enabled = false;
            pictureButtonClose.Enabled = false;

            // From here the fields refer to the FileManager controls' own grids, so the handlers
            // attached below act on those grids.
            gridProfileContact = fileManagerContact.Grid;
            gridProfileMusic = fileManagerMusic.Grid;
            gridProfilePicture = fileManagerPicture.Grid;
            gridProfileVideo = fileManagerVideo.Grid;

            explorerGrid = fileManager2.Grid;

            // All four profile grids share one selection handler and one wheel handler, and the
            // selection handler is the same one used for the explorer grid.
            gridProfileContact.Wheel += new MouseEventHandler(gridProfileContents_Wheel);
            gridProfileContact.SelectedIndexChanged += new EventHandler(explorerGrid_SelectedIndexChanged);
            gridProfileMusic.SelectedIndexChanged += new EventHandler(explorerGrid_SelectedIndexChanged);
            gridProfileMusic.Wheel += new MouseEventHandler(gridProfileContents_Wheel);
            gridProfilePicture.SelectedIndexChanged += new EventHandler(explorerGrid_SelectedIndexChanged);
            gridProfilePicture.Wheel += new MouseEventHandler(gridProfileContents_Wheel);
            gridProfileVideo.SelectedIndexChanged += new EventHandler(explorerGrid_SelectedIndexChanged);
            gridProfileVideo.Wheel += new MouseEventHandler(gridProfileContents_Wheel);

            // Drags from the four profile grids go to one handler and drags from the explorer grid
            // to another, which lets the drop side tell the source apart.
            fileManagerContact.Grid.QueryDrag += new TalvetraGridEx.QueryDragEventHandler(fileManager1_grid_QueryDrag);
            fileManagerMusic.Grid.QueryDrag += new TalvetraGridEx.QueryDragEventHandler(fileManager1_grid_QueryDrag);
            fileManagerPicture.Grid.QueryDrag += new TalvetraGridEx.QueryDragEventHandler(fileManager1_grid_QueryDrag);
            fileManagerVideo.Grid.QueryDrag += new TalvetraGridEx.QueryDragEventHandler(fileManager1_grid_QueryDrag);
            fileManager2.Grid.QueryDrag += new TalvetraGridEx.QueryDragEventHandler(fileManager2_grid_QueryDrag);

            setManagersButtonsEnabled(false);
            
            pictureButtonAddProfile.Caption = Localizer.GetString("AddProfile");
            pictureButtonDeleteProfile.Caption = Localizer.GetString("DeleteProfile");

            pictureListBoxButtonContacts.TitleText = Localizer.GetString("ContactsText");
            pictureListBoxButtonVideos.TitleText = Localizer.GetString("VideosText");
            pictureListBoxButtonMusic.TitleText = Localizer.GetString("MusicText");
            pictureListBoxButtonPhotos.TitleText = Localizer.GetString("PhotosText");
        }

        /// <summary>
        /// Closes the splash screen and sets the AppStarting cursor, which initializationComplete
        /// resets to Default.
        /// </summary>
        private void postInitialize()
        {
            SlingShot.Program.SplashClose();
            this.Cursor = Cursors.AppStarting;

            SetEventHandlersForAppEngine();

            // Each call only starts a request; results arrive through the handlers attached just
            // above, one device listing per device type.
            AppEngine.instance.requestProfilesN();
            AppEngine.instance.listDevicesN(DeviceType.FlashDrive);
            AppEngine.instance.listDevicesN(DeviceType.WinMobile);
            AppEngine.instance.listDevicesN(DeviceType.Symbian);
            AppEngine.instance.listDevicesN(DeviceType.BlackBerry);
            AppEngine.instance.listDevicesN(DeviceType.PELRINOR);
            AppEngine.instance.initializeComputerN();
            AppEngine.instance.registerDeviceEventsN();
            
        }

        /// <summary>
        /// Runs on the form's thread via BeginInvoke; with no devices or no profiles the selector
        /// stays enabled but nothing is selected.
        /// </summary>
        private void initializationComplete()
        {
            deviceSelector.Enabled = true;
            if (deviceSelector.Count > 0)
            {
                deviceSelector.ActiveIndex = 0;
            }

            profileSelector.Enabled = true;
            if (profileSelector.Count > 0)
            {
                profileSelector.SelectedIndex = 0;
            }

            // Close is enabled only here, which is what lets DesktopWindow_Closing allow the form
            // to close.
            pictureButtonAddProfile.Enabled = true;
            pictureButtonClose.Enabled = true;
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Builds the folder browser at run time between beginWait and endWait.
        /// </summary>
        private void initializeFileBrowserCtrl()
        {
            beginWait();

            fileBrowserCtrl = new FileBrowserCtrl();

            this.panel2.Controls.Add(this.fileBrowserCtrl);
            // Fill docking sizes the control to panel2, so the fixed size below only applies until
            // layout runs.
            this.fileBrowserCtrl.Dock = DockStyle.Fill;
            this.fileBrowserCtrl.Location = new System.Drawing.Point(0, 0);
            this.fileBrowserCtrl.Name = "fileBrowserCtrl";
            this.fileBrowserCtrl.ShowTreeView = true;
            this.fileBrowserCtrl.Size = new System.Drawing.Size(200, 264);
            this.fileBrowserCtrl.TabIndex = 0;
            this.fileBrowserCtrl.SelectedFolderChanged += new FileBrowser.FileBrowserCtrl.SelectedFolderChangedEventHandler(fileBrowserCtrl_SelectedFolderChanged);

            // Scaled with the same factor as the form so it matches the designer-built controls
            // that Scale adjusts.
            SlingShot.Program.ScaleControl(fileBrowserCtrl, SlingShot.Program.GetScale(this));

            explorerGrid.GridItemClick += new TalvetraGridEx.GridItemClickEventHandler(explorerGrid_GridItemClick);

            // Selecting the start folder comes last, after SelectedFolderChanged is attached, so a
            // change raised by this selection reaches the handler.
            fileBrowserCtrl.SelectPath("Desktop", true);

            endWait();
        }

        /// <summary>
        /// Unsubscribes first so engine events raised while the devices shut down no longer reach
        /// this form.
        /// </summary>
        private void uninitialize()
        {
            UnsetEventHandlersForAppEngine();

            Exception error = null;
            AppEngine.instance.uninitializeDevices(ref error, false);
        }

        /// <summary>
        /// While the Close button is disabled, before initializationComplete has run, closing is
        /// cancelled; otherwise the engine is torn down as the form closes.
        /// </summary>
        private void DesktopWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = !pictureButtonClose.Enabled;

            if (pictureButtonClose.Enabled)
            {
                uninitialize();
            }
        }

        /// <summary>
        /// The font field is replaced by its scaled copy, so a second call would compound the
        /// factor: 1.25 applied twice gives 1.5625.
        /// </summary>
        private void Scale()
        {
            float scale = SlingShot.Program.GetScale(this);

            dropDownMenuFont = SlingShot.Program.ScaleFont(dropDownMenuFont, scale);

            SlingShot.Program.ScaleControl(talvetraTreeGridContact, scale);
            SlingShot.Program.ScaleControl(talvetraTreeGridMusic, scale);
            SlingShot.Program.ScaleControl(talvetraTreeGridPicture, scale);
            SlingShot.Program.ScaleControl(talvetraTreeGridVideo, scale);

            SlingShot.Program.ScaleControl(fileManager2, scale);
            SlingShot.Program.ScaleControl(fileManagerContact, scale);
            SlingShot.Program.ScaleControl(fileManagerMusic, scale);
            SlingShot.Program.ScaleControl(fileManagerPicture, scale);
            SlingShot.Program.ScaleControl(fileManagerVideo, scale);
        }
		#endregion

        #region Buttons click
        /// <summary>
        /// Raises the Closing event, so DesktopWindow_Closing still decides whether the form closes
        /// and runs uninitialize.
        /// </summary>
        private void pictureButtonClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The window has no standard caption bar, so this button minimizes it instead.
        /// </summary>
        private void pictureButtonMinimize_Click(object sender, System.EventArgs e)
        {
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
        }

        /// <summary>
        /// Passes the help file name together with the localized text for a missing help file.
        /// </summary>
        private void pictureButtonHelp_Click(object sender, System.EventArgs e)
        {
            OpenDocument("MobileMedia.chm", HelpFileNotFound);
        }

        /// <summary>
        /// Places the drop-down menu in form coordinates, 163 pixels left of the button and 5
        /// pixels above its bottom edge; a button at (700, 10) with height 30 puts the menu at
        /// (537, 35).
        /// </summary>
        private void pictureButtonSetting_Click(object sender, System.EventArgs e)
        {
            contextMenuDropDown.Show(this, new System.Drawing.Point(pictureButtonSetting.Location.X - 163, pictureButtonSetting.Location.Y + pictureButtonSetting.Height - 5));
        }

        /// <summary>
        /// Profile creation, deletion and sync are carried out by addProfile, deleteProfile and
        /// synchronize, elsewhere in this partial class.
        /// </summary>
        private void pictureButtonAddProfile_Click(object sender, System.EventArgs e)
        {
            addProfile();
        }

        private void pictureButtonDeleteProfile_Click(object sender, System.EventArgs e)
        {
            deleteProfile();
        }

        private void pictureButtonSync_Click(object sender, System.EventArgs e)
        {
            synchronize();
        }
        #endregion
    }
}
