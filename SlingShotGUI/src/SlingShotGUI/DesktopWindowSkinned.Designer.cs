#region Using directives

using System;
using System.Threading;
using System.Reflection;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using SlingShot;

using TalleMex.Engine;
using TalleMex.Engine.EngineParts;
using TalleMex.Engine.DeviceProfiles;
using TalleMex.Util;
using TalleMex.Util.Licensing;
using TalleMex.Util.Localization;
using TalleMex.Util.CustomData;
using TalleMex.DeviceManager;
using TalleMex.Media;
using TalleMex.Media.MediaDBs;

using SlingShotGUI.DeviceSetupWizard;
using SlingShotGUI.Tools.Scale9;


using FileBrowser;

#endregion

namespace SlingShotGUI
{
	/// <summary>
    /// Skinned version of the DesktopWindow form (main form).
	/// </summary>
	public partial class DesktopWindowSkinned : Scale9Form
	{
		private void initialize()
		{
			// Setting selectors
			mediaSelector = new MediaSelector();
			mediaSelector.Initialize(m_MidLeft);

			deviceSelector = new DeviceSelector();
			deviceSelector.Initialize(m_MidLeft);

			// Setting selector bindings
			bindSelector = new BindSelector();
			bindSelector.MediaSelector = mediaSelector;
			bindSelector.DeviceSelector = deviceSelector;

			m_MidLeft.SelectedMediaTypeChanged += new Scale9MediaDevicesSection.SelectedMediaTypeChangedDelegate(mediaSelector_SelectedMediaTypeChanged);
			m_MidLeft.SelectedIndexChanged += new Scale9MediaDevicesSection.SelectedIndexChangedDelegate(deviceSelector_SelectedIndexChanged);

			// Setting selectors
			profileSelector = new ProfileSelector();
			profileSelector.Initialize(m_TopMid);

			// Setting selector bindings
			bindSelector.ProfileSelector = profileSelector;

			m_TopMid.SelectedIndexChanged += new Scale9ProfileListSection.SelectedIndexChangedDelegate(profileSelector_SelectedIndexChanged);
			m_TopMid.TextChangedByUserInput += new Scale9ProfileListSection.TextChangedByUserInputDelegate(profileSelector_TextChangedByUserInput);
			m_TopMid.TextChangingByUserInput += new Scale9ProfileListSection.TextChangingByUserInputDelegate(profileSelector_TextChangingByUserInput);
			m_TopMid.SyncButton.Enabled = false;
			m_TopLeft.AddProfileButton.Enabled = false;
			m_TopLeft.RemoveProfileButton.Enabled = false;
			m_TopMid.CloseButton.Enabled = false;

			{
				// Set TalvetraGridEx object for each category.
				gridProfileContact = this.fileManagerContact.Grid;
				gridProfileMusic = this.fileManagerMusic.Grid;
				gridProfilePicture = this.fileManagerPicture.Grid;
				gridProfileVideo = this.fileManagerVideo.Grid;

				explorerGrid = this.fileManager2.Grid;

				// Register Wheel message for each TalvetraGridEx for supporting scroll with mouse wheel
				gridProfileContact.Wheel += new MouseEventHandler(gridProfileContents_Wheel);
				gridProfileContact.SelectedIndexChanged += new EventHandler(explorerGrid_SelectedIndexChanged);
				gridProfileMusic.SelectedIndexChanged += new EventHandler(explorerGrid_SelectedIndexChanged);
				gridProfileMusic.Wheel += new MouseEventHandler(gridProfileContents_Wheel);
				gridProfilePicture.SelectedIndexChanged += new EventHandler(explorerGrid_SelectedIndexChanged);
				gridProfilePicture.Wheel += new MouseEventHandler(gridProfileContents_Wheel);
				gridProfileVideo.SelectedIndexChanged += new EventHandler(explorerGrid_SelectedIndexChanged);
				gridProfileVideo.Wheel += new MouseEventHandler(gridProfileContents_Wheel);

				// Register grid events for supporting drag and drop
				this.fileManagerContact.Grid.QueryDrag += new Grid.TalvetraGridEx.QueryDragEventHandler(fileManager1_grid_QueryDrag);
				this.fileManagerMusic.Grid.QueryDrag += new Grid.TalvetraGridEx.QueryDragEventHandler(fileManager1_grid_QueryDrag);
				this.fileManagerPicture.Grid.QueryDrag += new Grid.TalvetraGridEx.QueryDragEventHandler(fileManager1_grid_QueryDrag);
				this.fileManagerVideo.Grid.QueryDrag += new Grid.TalvetraGridEx.QueryDragEventHandler(fileManager1_grid_QueryDrag);
				this.fileManager2.Grid.QueryDrag += new Grid.TalvetraGridEx.QueryDragEventHandler(fileManager2_grid_QueryDrag);
			}

            setManagersButtonsEnabled(false);
        }

		/// <summary>
		/// This function runs synchronous code.
		/// </summary>
		private void postInitialize()
		{
			// Close splash
			Program.SplashClose();

			// Set cursor to application start
			this.Cursor = Cursors.AppStarting;

			// Set event handlers for this class
			SetEventHandlersForAppEngine();

			// Request for profiles
			AppEngine.instance.requestProfilesN();

			// List devices
			AppEngine.instance.listDevicesN(DeviceType.Symbian);
			AppEngine.instance.listDevicesN(DeviceType.WinMobile);
			AppEngine.instance.listDevicesN(DeviceType.PELRINOR);
			AppEngine.instance.listDevicesN(DeviceType.BlackBerry);
			AppEngine.instance.listDevicesN(DeviceType.BREW);

			// Initialize computer
			AppEngine.instance.initializeComputerN();

			// Register device hotplug event
			AppEngine.instance.registerDeviceEventsN();
		}

		private void initializationComplete()
		{
			// Enable panel
			deviceSelector.Enabled = true;
			if (deviceSelector.Count > 0)
			{
				deviceSelector.ActiveIndex = 0;
			}

			// Enable panel
			profileSelector.Enabled = true;
			if (profileSelector.Count > 0)
			{
				profileSelector.SelectedIndex = 0;
			}

			// Enable button
			m_TopLeft.AddProfileButton.Enabled = true;

			// Enable button
			m_TopMid.CloseButton.Enabled = true;

			// Set cursor to default
			this.Cursor = Cursors.Default;
		}

		private void initializeFileBrowserCtrl()
		{
			beginWait();
			this.fileBrowserCtrl = new FileBrowser.FileBrowserCtrl();
			this.panel2.Controls.Add(this.fileBrowserCtrl);
			this.fileBrowserCtrl.Dock = DockStyle.Left;
			this.fileBrowserCtrl.Location = new System.Drawing.Point(0, 0);
			this.fileBrowserCtrl.Name = "fileBrowserCtrl";
			this.fileBrowserCtrl.ShowTreeView = true;
			this.fileBrowserCtrl.Size = new System.Drawing.Size(200, 264);
			this.fileBrowserCtrl.TabIndex = 0;
			this.fileBrowserCtrl.SelectedFolderChanged += new FileBrowser.FileBrowserCtrl.SelectedFolderChangedEventHandler(fileBrowserCtrl_SelectedFolderChanged);

			// Scale the control
			Program.ScaleControl(this.fileBrowserCtrl, Program.GetScale(this));

			explorerGrid.GridItemClick += new Grid.TalvetraGridEx.GridItemClickEventHandler(explorerGrid_GridItemClick);
			fileBrowserCtrl.SelectPath("Desktop", true);
			endWait();
		}

		#region AppEngine-related delegates

		private void addProfileInvoke(object profile)
		{
			if (profileSelector != null)
			{
				this.Invoke(new AddItemDelegate(profileSelector.AddProfile), new object[] { profile });
			}
		}

		private void addDeviceInvoke(object device)
		{
			if (deviceSelector != null)
			{
				this.Invoke(new AddItemDelegate(deviceSelector.AddDevice), new object[] { device });
			}
		}

		private void removeDeviceInvoke(int index)
		{
			this.Invoke(new RemoveItemDelegate(deviceSelector.RemoveDevice), new object[] { index });
		}

		private void initializationCompleteInvoke()
		{
			this.BeginInvoke(new InitializationCompleteDelegate(initializationComplete));
		}

		private void setGridElementImageInvoke(Grid.TalvetraGridEx grid, int index, Image image)
		{
			object[] parameterArray = new object[2];
			parameterArray[0] = index;
			parameterArray[1] = image;

			MethodInvoker mi = new MethodInvoker(delegate() { grid.Invoke(new SetGridElementImageDelegate(grid.SetGridElementImage), parameterArray); });
			if (mi != null)
				mi();
		}

		private void setItemPropInvoke(Grid.TalvetraGridEx grid, int itemIndex, int subItemIndex, string newValue)
		{
			object[] parameterArray = new object[3];
			parameterArray[0] = itemIndex;
			parameterArray[1] = subItemIndex;
			parameterArray[2] = newValue;

			MethodInvoker mi = new MethodInvoker(delegate() { grid.Invoke(new SetItemPropDelegate(grid.SetItemProp), parameterArray); });
			if (mi != null)
				mi();
		}

		private void updateGridElementInvoke(Grid.TalvetraGridEx grid, int itemIndex, MediaCollectionItem item, Image defaultImage)
		{
			object[] parameterArray = new object[4];
			parameterArray[0] = grid;
			parameterArray[1] = itemIndex;
			parameterArray[2] = item;
			parameterArray[3] = defaultImage;

			MethodInvoker mi = new MethodInvoker(delegate() { grid.Invoke(new UpdateGridElementDelegate(ListViewElementGenerator.UpdateListViewElement), parameterArray); });
			if (mi != null)
				mi();
		}

		#endregion // AppEngine-related delegates

		#region Localized strings

		private static string PhotosText
		{
			get { return Localizer.GetString("PhotosText"); }
		}

		private static string VideosText
		{
			get { return Localizer.GetString("VideosText"); }
		}

		private static string ContactsText
		{
			get { return Localizer.GetString("ContactsText"); }
		}

		private static string MyMediaText
		{
			get { return Localizer.GetString("MyMediaText"); }
		}

		private static string MyDevicesText
		{
			get { return Localizer.GetString("MyDevicesText"); }
		}

		private static string SyncCompleteMessageFormat
		{
			get { return Localizer.GetString("SyncCompleteMessageFormat"); }
		}

		private static string SyncCanceledMessageFormat
		{
			get { return Localizer.GetString("SyncCanceledMessageFormat"); }
		}

		private static string UpdatesSource
		{
			get
			{
				string ret = Localizer.GetString("UpdatesSource");
				ret += "&buildid=" + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Build.ToString();
				return ret;
			}
		}

		private static string SupportSource
		{
			get { return Localizer.GetString("SupportSource"); }
		}

		private static string BitmapRadioButtonPhotosUpdateText
		{
			get { return Localizer.GetString("BitmapRadioButtonPhotosUpdateText"); }
		}

		private static string BitmapRadioButtonMusicUpdateText
		{
			get { return Localizer.GetString("BitmapRadioButtonMusicUpdateText"); }
		}

		private static string BitmapRadioButtonVideoUpdateText
		{
			get { return Localizer.GetString("BitmapRadioButtonVideoUpdateText"); }
		}

		private static string BitmapRadioButtonContactsUpdateText
		{
			get { return Localizer.GetString("BitmapRadioButtonContactsUpdateText"); }
		}

        private static string MusicText
        {
            get { return Localizer.GetString("MusicText"); }
        }

        private static string VideoText
        {
            get { return Localizer.GetString("VideoText"); }
        }

		private static string ProfileNameIsNotUnique
		{
			get { return Localizer.GetString("ProfileNameIsNotUnique"); }
		}

		private static string ProfileNameIsEmpty
		{
			get { return Localizer.GetString("ProfileNameIsEmpty"); }
		}

		private static string WarningText
		{
			get { return Localizer.GetString("WarningText"); }
		}

		private static string HelpFileNotFound
		{
			get { return Localizer.GetString("HelpFileNotFound"); }
		}

		private static string ErrorMessageBoxCaption
		{
			get { return Localizer.GetString("ErrorMessageBoxCaption"); }
		}

		private static string ReleaseNotesFileNotFound
		{
			get { return Localizer.GetString("ReleaseNotesFileNotFound"); }
		}

		#endregion // Localized strings

		#region Handling AppEngine events
		private void appEngine_onListDevicesComplete(Exception error, ArrayList connectedDevices, ArrayList disconnectedDevices)
		{
			if (error == null)
			{
				foreach (DeviceGeneric device in connectedDevices)
				{
					// if device is not already added to list of connected devices
					if (getDeviceIndex(device) == -1)
					{
						addDeviceInvoke(device);
					}
				}

				foreach (DeviceGeneric device in disconnectedDevices)
				{
					int index = getDeviceIndex(device);
					// if device is already added to list of connected devices
					if (index != -1)
					{
						removeDeviceInvoke(index);
					}
				}
			}
			else
			{
				checkError(error);
			}
		}

		private void appEngine_onRequestProfilesComplete(Exception error, DeviceProfileCollection profileCollection)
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

		private void appEngine_onInitializeComputerComplete(Exception error)
		{
			initializationCompleteInvoke();
		}

		private void appEngine_onDeviceConnectedOrDisconnected(Exception error, DeviceType deviceType, ArrayList connectedDevices, ArrayList disconnectedDevices)
		{
			this.BeginInvoke(new OnDeviceConnectedOrDisconnectedNonBlockedDelegate(appEngine_onDeviceConnectedOrDisconnectedNonBlocked), new object[] { error, deviceType, connectedDevices, disconnectedDevices });
		}

        private void SetEventHandlersForAppEngine()
        {
            AppEngine.instance.onRequestProfilesComplete +=
                new EventsAndDelegates.onRequestProfilesCompleteDelegate(appEngine_onRequestProfilesComplete);
            AppEngine.instance.onListDevicesComplete +=
                new EventsAndDelegates.onListDevicesCompleteDelegate(appEngine_onListDevicesComplete);
            AppEngine.instance.onInitializeComputerComplete +=
                new EventsAndDelegates.onInitializeComputerCompleteDelegate(appEngine_onInitializeComputerComplete);
            AppEngine.instance.onDeviceConnectedOrDisconnected +=
                new EventsAndDelegates.onDeviceConnectedOrDisconnectedDelegate(appEngine_onDeviceConnectedOrDisconnected);
        }

        private void UnsetEventHandlersForAppEngine()
        {
            AppEngine.instance.onRequestProfilesComplete -=
                new EventsAndDelegates.onRequestProfilesCompleteDelegate(appEngine_onRequestProfilesComplete);
            AppEngine.instance.onListDevicesComplete -=
                new EventsAndDelegates.onListDevicesCompleteDelegate(appEngine_onListDevicesComplete);
            AppEngine.instance.onInitializeComputerComplete -=
                new EventsAndDelegates.onInitializeComputerCompleteDelegate(appEngine_onInitializeComputerComplete);
            AppEngine.instance.onDeviceConnectedOrDisconnected -=
                new EventsAndDelegates.onDeviceConnectedOrDisconnectedDelegate(appEngine_onDeviceConnectedOrDisconnected);
        }

        /// <summary>
        /// This function runs synchronous code.
        /// </summary>
        private void uninitialize()
        {
            UnsetEventHandlersForAppEngine();

            // Uninitialize all devices
            Exception exception = null;
            AppEngine.instance.uninitializeDevices(ref exception, false);
        }
        #endregion //Handling AppEngine events

        /// <summary>
        /// This event is raised when user makes a decision to close or quit the application.
        /// </summary>
        private void DesktopWindow_Closing(object sender, CancelEventArgs e)
        {
            // if sync is not in progress
            e.Cancel = !(m_TopMid.CloseButton.Enabled);

            // if sync is not in progress
            if (m_TopMid.CloseButton.Enabled)
            {
                uninitialize();
            }
        }

		/// <summary>
		/// Re-scale controls in this window so that font size of their is matched to DPI.
		/// </summary>
		private void Scale()
		{
			float scale = Program.GetScale(this);
			// Set new font object for context menu
			dropDownMenuFont = Program.ScaleFont(dropDownMenuFont, scale);

			// Scale controls manually
			Program.ScaleControl(talvetraTreeGridContact, scale);
			Program.ScaleControl(talvetraTreeGridMusic, scale);
			Program.ScaleControl(talvetraTreeGridPicture, scale);
			Program.ScaleControl(talvetraTreeGridVideo, scale);
			Program.ScaleControl(fileManager2, scale);
			Program.ScaleControl(fileManagerContact, scale);
			Program.ScaleControl(fileManagerMusic, scale);
			Program.ScaleControl(fileManagerPicture, scale);
			Program.ScaleControl(fileManagerVideo, scale);
		}

        private void pictureButtonClose_Click(object sender, EventArgs e)
        {
            // Call standard close() to fire an event DesktopWindow_Closing
            this.Close();
        }

        private void pictureButtonMinimize_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        private void pictureButtonMaximize_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Maximized;
        }

        private void pictureButtonRestore_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Normal;
        }

        private void pictureButtonHelp_Click(object sender, EventArgs e)
        {
            OpenDocument("MobileMedia.chm", HelpFileNotFound);
        }

		/// <summary>
		/// This event is fired when user clicks the 'Setting' button. 
		/// This button opens a context-menu.
		/// </summary>
		private void pictureButtonSetting_Click(object sender, EventArgs e)
		{
			// The context-menu is displayed just under the 'Setting' button.
			contextMenuDropDown.Show(this, new Point(
				m_TopMid.SettingsButton.Location.X,
				m_TopMid.SettingsButton.Location.Y + m_TopMid.SettingsButton.Height));
		}

        private void pictureButtonAddProfile_Click(object sender, EventArgs e)
        {
            addProfile();
        }

        private void pictureButtonDeleteProfile_Click(object sender, EventArgs e)
        {
            deleteProfile();
        }

		private void pictureButtonSync_Click(object sender, EventArgs e)
		{
			synchronize();
		}

		private void mediaSelector_SelectedMediaTypeChanged(MediaTypeFlags mediaType)
		{
			if ((mediaType == MediaTypeFlags.Video && m_MidLeft.VideosButton.IsAltImage)
				|| (mediaType == MediaTypeFlags.Contacts && m_MidLeft.ContactsButton.IsAltImage))
			{
				HideAllPanels();
				return;
			}

			if (explorerHeader.ExplorerVisible)
			{
				explorerHeader.ExplorerVisible = false;
				collapseExplorerPanel(!explorerHeader.ExplorerVisible);
			}
			setNavigationInfo();

			if (mediaType == 0 && profileSelector.Count == 0 &&
				deviceSelector.SelectedIndex != -1)
			{
				ShowPanel(Panels.PANEL_DEVICEINFO);
				deviceSelector_SelectedIndexChanged(m_MidLeft, deviceSelector.SelectedIndex, deviceSelector.SelectedDevice);
			}
			else
			{
				ShowPanel(Panels.PANEL_CONTENTS);
			}

			HideAllPanels();
			UpdateNeededPanels(mediaType);
			ShowNeededPanel(mediaType, true);

			stopLoadingImagesForProfilesGrid();
			loadImagesForProfilesGrid();
		}

		private void deviceSelector_SelectedIndexChanged(Scale9MediaDevicesSection sender, int index, object device)
		{
			setNavigationInfo();

			DeviceGeneric myDevice = device as DeviceGeneric;
			if (myDevice != null)
			{
				deviceSelector.ActiveIndex = index;

				if (explorerHeader.ExplorerVisible)
				{
					explorerHeader.ExplorerVisible = false;
					collapseExplorerPanel(!explorerHeader.ExplorerVisible);
				}
				ShowPanel(Panels.PANEL_DEVICEINFO);
				deviceOptions.Visible = !(this.profileSelector.SelectedIndex == -1);

				uploadDeviceClient(myDevice.ID);

				beginWait();

				Exception exception = null;
				AppEngine.instance.initializeDevice(myDevice.ID, false, ref exception, false);
				checkError(exception);

				deviceInfo.DeviceGeneric = myDevice;
				deviceInfo.FillFields();

				if (profileSelector.SelectedIndex != -1)
				{
					exception = null;
					MediaDBCollection mediaDBStates = AppEngine.instance.listComputerMediaDBs(ref exception, false);
					ProfileCustomData profileCustomData = (ProfileCustomData)AppEngine.instance.requestActiveProfileCustomData(ref exception, false);

					deviceOptions.mediaDBCollection = mediaDBStates;
					deviceOptions.profileCustomData = profileCustomData;
					deviceOptions.FillFields();
				}
				endWait();
			}
			else
			{
				ShowPanel(Panels.PANEL_CONTENTS);
			}
		}

		private void profileSelector_SelectedIndexChanged(Scale9ProfileListSection sender, int index, object profile)
		{
			bool isActiveProfileSelected = profile != null;

			Exception error = null;
			AppEngine.instance.setActiveProfile(((DeviceProfile)profile), ref error, false);
			checkError(error);

			if (!isActiveProfileSelected)
			{
				mediaSelector.SelectMediaType(MediaTypeFlags.none);
			}

			setMediaButtonsEnabled(isActiveProfileSelected);
			m_TopLeft.RemoveProfileButton.Enabled = isActiveProfileSelected;
			m_TopMid.SyncButton.Enabled = (isActiveProfileSelected && deviceSelector.ActiveIndex != -1);

			setManagersButtonsEnabled(isActiveProfileSelected);

			SetUpdateStateForAllPanels(true);

			if (isActiveProfileSelected)
			{
				loadComputerMediaDBsForActiveProfile();
				loadActiveProfilePreferences();
				setActiveProfileInfo();

				mediaSelector.UpdatePhotosMediaInfo(activeProfileInfo.PhotosCount, activeProfileInfo.PhotosSizeMB);
				mediaSelector.UpdateMusicMediaInfo(activeProfileInfo.MusicCount, activeProfileInfo.MusicSizeMB);
				mediaSelector.UpdateVideosMediaInfo(activeProfileInfo.VideoCount, activeProfileInfo.VideoSizeMB);
				mediaSelector.UpdateContactsMediaInfo(activeProfileInfo.ContactsCount);

				if (!explorerHeader.ExplorerVisible)
				{
					if (deviceSelector.SelectedIndex != -1)
					{
						deviceSelector_SelectedIndexChanged(m_MidLeft, deviceSelector.SelectedIndex, deviceSelector.SelectedDevice);
					}
					else
					{
						MediaTypeFlags mediaType = getSelectedMediaTypeByActiveProfile();
						if ((mediaType == mediaSelector.SelectedMediaType) ||
							(mediaType == MediaTypeFlags.none && mediaSelector.SelectedMediaType != MediaTypeFlags.none))
						{
							mediaSelector_SelectedMediaTypeChanged(mediaSelector.SelectedMediaType);
						}
						else
						{
							mediaSelector.SelectMediaType(mediaType);
						}
					}
				}
			}
			else
			{
				activeProfileInfo = new ProfileInfo();
			}
		}

		private void profileSelector_TextChangingByUserInput(object sender, int index, object profile)
		{
			m_TopLeft.AddProfileButton.Enabled = false;
			m_TopLeft.RemoveProfileButton.Enabled = false;
			m_TopMid.SyncButton.Enabled = false;
		}

		private void profileSelector_TextChangedByUserInput(object sender, int index, object profile)
		{
			m_TopLeft.AddProfileButton.Enabled = true;
			m_TopLeft.RemoveProfileButton.Enabled = true;
			m_TopMid.SyncButton.Enabled = (deviceSelector.Count > 0);

			VelraLor.Buttons.PictureListBoxButton button = sender as VelraLor.Buttons.PictureListBoxButton;
			DeviceProfile tmpProfile = (DeviceProfile)profile;
			if (button != null && tmpProfile != null)
			{
				if (button.Caption.Trim().Length == 0)
				{
					button.Caption = tmpProfile.displayName;
					MessageBox.Show(this, ProfileNameIsEmpty, WarningText, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				if (!isProfileNameUnique(tmpProfile.profileId, button.Caption))
				{
					button.Caption = tmpProfile.displayName;
					MessageBox.Show(this, ProfileNameIsNotUnique, WarningText, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				tmpProfile.displayName = button.Caption;
				button.ToolTip = button.Caption;

				Exception error = null;
				AppEngine.instance.renameProfile(tmpProfile, ref error, false);
				button.TitleText = button.Caption;
			}
		}

		/// <summary>
		/// Search a device from the internal collection and return an index in the collection.
		/// </summary>
		/// <param name="device">A DeviceGeneric object searhing</param>
		private int getDeviceIndex(DeviceGeneric device)
		{
			int ret = -1;
			for (int i = 0; i < deviceSelector.Count; ++i)
			{
				DeviceIdGeneric id = ((DeviceGeneric)deviceSelector.GetDevice(i)).ID;
				if (id.CompareTo(device.ID) == 0)
				{
					ret = i;
					break;
				}
			}
			return ret;
		}

		/// <summary>
		/// Upload device client while/if device client doesn't exist in the device for targetting.
		/// </summary>
		private void uploadDeviceClientInvoke(DeviceIdGeneric deviceID)
		{
			object[] parameterArray = new object[1];
			parameterArray[0] = deviceID;

			this.Invoke(new UploadDeviceClientDelegate(uploadDeviceClient), parameterArray);
		}

		/// <summary>
		/// Upload device client while/if device client doesn't exist in the device for targetting.
		/// </summary>
		private void uploadDeviceClient(DeviceIdGeneric deviceID)
		{
			if (deviceID is DeviceIdSymbian)
			{
				// On Symbian platform, the device client is not checked or installed here.
				return;
			}
			Exception exception = null;
			bool result = AppEngine.instance.checkDeviceClient(deviceID, ref exception, false);
			if (result == false)
			{
				// If device client doesn't exist in the device, then show Wizard.
				result = DeviceSetupWizard.DeviceSetupWizard.DoInstall(this, ref deviceID, ref exception);
			}
		}

		/// <summary>
		/// Upload device client while/if device client doesn't exist in the device for targetting.
		/// </summary>
		private void uploadDeviceClient()
		{
			if (deviceIdForUpload != null)
			{
				uploadDeviceClientInvoke(deviceIdForUpload);
			}
		}

		private void startUploadDeviceClient(DeviceIdGeneric deviceID)
		{
			deviceIdForUpload = deviceID;

			System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(uploadDeviceClient));
			thread.Name = "Upload Device Client Thread";
			thread.Start();
		}

		private void appEngine_onDeviceConnectedOrDisconnectedNonBlocked(Exception error, DeviceType deviceType, ArrayList connectedDevices, ArrayList disconnectedDevices)
		{
			// this ensures that devices will be added or removed even user is busy in main form
			appEngine_onListDevicesComplete(error, connectedDevices, disconnectedDevices);

			if (mediaSelector.SelectedMediaType == MediaTypeFlags.none && !explorerHeader.ExplorerVisible)
			{
				if (profileSelector.Count > 0 && deviceSelector.Count == 0)
				{
					mediaSelector.SelectMediaType(getSelectedMediaTypeByActiveProfile());
				}
				else if (deviceSelector.ActiveIndex == -1 && deviceSelector.Count > 0)
				{
					deviceSelector.SelectedIndex = 0;
				}
			}
			else if (deviceSelector.ActiveIndex == -1 && deviceSelector.Count > 0)
			{
				deviceSelector.ActiveIndex = 0;
			}
			m_TopMid.SyncButton.Enabled = (deviceSelector.ActiveIndex != -1 &&
				profileSelector.SelectedIndex != -1);
		}

		/// <summary>
		/// Set enabled flag for all media buttons with checking License key informations.
		/// </summary>
		private void setMediaButtonsEnabled(bool enabled)
		{
			mediaSelector.SetMediaButtonPhotosEnabled(enabled && LicensingManager.isPicturesFeaturesEnabled());
			mediaSelector.SetMediaButtonMusicEnabled(enabled && LicensingManager.isAudioFeaturesEnabled());
			if (LicensingManager.isVideoFeaturesEnabled())
			{
				mediaSelector.SetMediaButtonVideosEnabled(enabled);
				mediaSelector.MediaButtonVideos.IsAltImage = false;
			}
			else
			{
				mediaSelector.SetMediaButtonVideosEnabled(true);
				mediaSelector.MediaButtonVideos.IsAltImage = true;
			}

			if (LicensingManager.isContactsFeaturesEnabled())
			{
				mediaSelector.SetMediaButtonContactsEnabled(enabled);
				mediaSelector.MediaButtonContacts.IsAltImage = false;
			}
			else
			{
				mediaSelector.SetMediaButtonContactsEnabled(true);
				mediaSelector.MediaButtonContacts.IsAltImage = true;
			}
		}
	}

}
