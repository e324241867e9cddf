/*
 * Handles the desktop window's profile, device and media-type selection, and keeps the selectors,
 * media buttons, panels and the AppEngine's active profile in step. A profile change sets the
 * engine's active profile, reads its per-media sizes into activeProfileInfo and its media DBs and
 * preferences into fields, then either re-runs the device handler or picks a media type, which
 * leads to the media-type handler. Engine calls report failures through a ref Exception that is
 * reset to null before each call and then passed to checkError. Adding, renaming, deleting and
 * synchronizing profiles, and installing the device client from a worker thread through
 * deviceIdForUpload, also run through these members.
 */
using System;
using TalleMex.DeviceManager;
using TalleMex.Engine.DeviceProfiles;
using TalleMex.Engine.DeviceProfiles.Preferences;
using System.Windows.Forms;
using TalleMex.Util.Licensing;
using TalleMex.Media.MediaDBs;
using System.Collections;
using System.Threading;
using SlingShot;
using TalleMex.Media;
using TalleMex.Util.CustomData;
using VelraLor.Buttons;
using sg = TalleMex.Engine;
using cc = VelraLor;
using SlingShotGUI.DeviceSetupWizard;


namespace SlingShotGUI
{
    /// <summary>
    /// This is the most important form in the application. This is the desktop window. 
    /// This form contains all the basic program navigation functionality. 
    /// 
    /// The Window contains several panels. In this panels are showed device informations, 
    /// settings and synchroniztion contents. 
    /// 
    /// To control the mobile devices use the DeviceSelector. 
    /// To control synchronizations use the ProfileSelector.
    /// To view the type of synhronizing data use the MediaSelector.
    /// </summary>
    public partial class DesktopWindow : Form
    {
        /// <summary>
        /// This method gets executed when the user has the changed currently 
        /// selected media type in the MediaSelector control.
        /// 
        /// 
        /// </summary>
        /// <param name="mediaType"> The given media type. </param>
        private void mediaSelector_SelectedMediaTypeChanged(MediaTypeFlags mediaType)
        {
            // An open explorer is closed first; collapseExplorerPanel receives the negated flag,
            // so after ExplorerVisible becomes false it is called with true.
            if (explorerHeader.ExplorerVisible)
            {
                explorerHeader.ExplorerVisible = false;
                collapseExplorerPanel(!explorerHeader.ExplorerVisible);
            }

            // setNavigationInfo reads mediaSelector.SelectedMediaType, so the label already
            // reflects the newly chosen type here.
            setNavigationInfo();
            // The device info view is used only when there is no media type, no profile at all and
            // a selected device; every other case shows the explorer and profile contents instead.
            if (mediaType == MediaTypeFlags.none
                && profileSelector.Count == 0
                && deviceSelector.SelectedIndex != -1)
            {
                panelExplorer.Visible = profileContentsContainer.Visible = false;
                panelDeviceInfo.Visible = true;
                // Re-running the device handler fills the device details, initializes the device
                // in the engine and sets the label again.
                deviceSelector_SelectedIndexChanged(deviceSelector, deviceSelector.SelectedIndex, deviceSelector.SelectedDevice);
            }
            else
            {
                panelExplorer.Visible = profileContentsContainer.Visible = true;
                panelDeviceInfo.Visible = false;
            }
            // Panels are hidden before the ones for the new type are updated and shown, so panels
            // of the previous type do not stay visible.
            HideAllPanels();
            UpdateNeededPanels(mediaType);
            ShowNeededPanel(mediaType, true);

            // Any running image load for the profiles grid is stopped before a new load starts for
            // the new media type.
            stopLoadingImagesForProfilesGrid();
            loadImagesForProfilesGrid();
        }

        /// <summary>
        /// This method gets executed when the user has the changed currently selected
        /// device in the deviceSelector combobox. 
        /// 
        /// The method gets information about the device and shows device information 
        /// if there is no profiles. The method also gets device profile information if 
        /// there are profiles.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="index">The given selected index.</param>
        /// <param name="device">Th given device.</param>
        private void deviceSelector_SelectedIndexChanged(DeviceSelector sender, int index, object device)
        {
            // The label is set before the view switch; with a media type selected it shows the
            // profile path, otherwise the device path.
            setNavigationInfo();
            if (explorerHeader.ExplorerVisible)
            {
                explorerHeader.ExplorerVisible = false;
                collapseExplorerPanel(!explorerHeader.ExplorerVisible);
            }
            // The device info view is shown before the device is checked; if the argument is not a
            // DeviceGeneric (null included), the else branch switches back to the explorer view.
            panelExplorer.Visible = profileContentsContainer.Visible = false;
            panelDeviceInfo.Visible = true;

            // Device options only make sense for a selected profile, so the panel is hidden when
            // no profile is selected.
            deviceOptions.Visible = profileSelector.SelectedIndex != -1;

            DeviceGeneric newDevice = device as DeviceGeneric;

            if (newDevice != null)
            {
                // Runs on the UI thread here, so a missing client can open the setup wizard
                // modally before the engine initializes the device.
                uploadDeviceClient(newDevice.ID);

                // The wait cursor covers device initialization and the profile reads; endWait
                // restores it at the end of this branch.
                beginWait();
                Exception error = null;
                sg.AppEngine.instance.initializeDevice(newDevice.ID, false, ref error, false);
                checkError(error);

                deviceInfo.DeviceGeneric = newDevice;
                deviceInfo.FillFields();

                // The options panel needs both the computer media DB list and the active profile's
                // custom data, which are handed over before FillFields reads them.
                if (profileSelector.SelectedIndex != -1)
                {
                    error = null;
                    MediaDBCollection computerMediaDBs = sg.AppEngine.instance.listComputerMediaDBs(ref error, false);
                    // A direct cast: a null result passes through, while an object of another type
                    // throws InvalidCastException.
                    ProfileCustomData profileCustomData = (ProfileCustomData)sg.AppEngine.instance.requestActiveProfileCustomData(ref error, false);
                    deviceOptions.mediaDBCollection = computerMediaDBs;
                    deviceOptions.profileCustomData = profileCustomData;
                    deviceOptions.FillFields();
                }
                endWait();
            }
            else
            {
                panelExplorer.Visible = profileContentsContainer.Visible = true;
                panelDeviceInfo.Visible = false;
            }
        }

        /// <summary>
        /// This method gets executed when the user has the changed currently 
        /// selected device profile in the profileSelector combobox. 
        /// 
        /// This method sets the current device profile to the AppEngine. 
        /// This method changes the media control button states according to the the
        /// contents of the profile. 
        /// 
        /// This method also changes the enabled state of the remove profile picturebutton. 
        /// 
        /// This method also updates the profileinformation of the active profile.
        /// 
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="index">The given selected index.</param>
        /// <param name="profile">The given profile.</param>
        private void profileSelector_SelectedIndexChanged(ProfileSelector sender, int index, object profile)
        {
            // A null profile means the selection was cleared; this flag drives every enabled state
            // set below.
            bool somethingSelected = profile != null;

            //Select active profile in the device manager.
            Exception error = null;

            // Must run first: the size, media DB and preference reads below all query the engine's
            // active profile, which may be set to null here.
            sg.AppEngine.instance.setActiveProfile((DeviceProfile)profile, ref error, false);
            checkError(error);

            if (!somethingSelected)
            {
                // Without a profile no media view applies, so the media type is reset to none.
                mediaSelector.SelectMediaType(MediaTypeFlags.none);
            }
            //Change enabled state of the mediabuttons
            setMediaButtonsEnabled(somethingSelected);

            //Change enabled state of the remove profile picturebutton.
            pictureButtonDeleteProfile.Enabled = somethingSelected;
            // Synchronizing needs both a profile and an active device.
            pictureButtonSync.Enabled = (somethingSelected && deviceSelector.ActiveIndex != -1);

            setManagersButtonsEnabled(somethingSelected);
            SetUpdateStateForAllPanels(true);

            // The order matters: setActiveProfileInfo fills activeProfileInfo, which the media
            // button updates and getSelectedMediaTypeByActiveProfile read afterwards.
            if (somethingSelected)
            {
                //Read the medialDBs for the current profile.
                loadComputerMediaDBsForActiveProfile();

                loadActiveProfilePreferences();

                //Read current profile information.
                setActiveProfileInfo();

                mediaSelector.UpdatePhotosMediaInfo(activeProfileInfo.PhotosCount, activeProfileInfo.PhotosSizeMB);
                mediaSelector.UpdateMusicMediaInfo(activeProfileInfo.MusicCount, activeProfileInfo.MusicSizeMB);
                mediaSelector.UpdateVideosMediaInfo(activeProfileInfo.VideoCount, activeProfileInfo.VideoSizeMB);
                mediaSelector.UpdateContactsMediaInfo(activeProfileInfo.ContactsCount);

                if (!explorerHeader.ExplorerVisible)
                {
                    if (deviceSelector.SelectedIndex != -1)
                    {
                        // With a device selected, the device view takes precedence over any media
                        // view.
                        deviceSelector_SelectedIndexChanged(deviceSelector, deviceSelector.SelectedIndex, deviceSelector.SelectedDevice);
                    }
                    else
                    {
                        // The first media type with content is chosen. If it equals the current
                        // type, or is none while a type is already shown, the handler runs
                        // directly with the current type, keeping the view; otherwise
                        // SelectMediaType switches. Example: current Audio, profile with no
                        // content gives none, so Audio stays and is refreshed.
                        MediaTypeFlags selectedMediaType = getSelectedMediaTypeByActiveProfile();
                        if (selectedMediaType == mediaSelector.SelectedMediaType
                            || (selectedMediaType == MediaTypeFlags.none && mediaSelector.SelectedMediaType != MediaTypeFlags.none))
                        {
                            mediaSelector_SelectedMediaTypeChanged(mediaSelector.SelectedMediaType);
                        }
                        else
                        {
                            mediaSelector.SelectMediaType(selectedMediaType);
                        }
                    }
                }
            }
            else
            {
                // Clearing the selection replaces activeProfileInfo with a new ProfileInfo so
                // counts of the previous profile are not reused.
                activeProfileInfo = new ProfileInfo();
            }
        }

        /// <summary>
        /// While the user is typing a profile name in place, add, delete and sync are disabled so
        /// none of them acts on a half-edited name; TextChangedByUserInput enables them again.
        /// </summary>
        private void profileSelector_TextChangingByUserInput(object sender, int index, object profile)
        {
            pictureButtonAddProfile.Enabled = false;
            pictureButtonDeleteProfile.Enabled = false;
            pictureButtonSync.Enabled = false;
        }

        /// <summary>
        /// After an in-place edit the new caption is checked. An empty or duplicate name is
        /// reverted to the stored displayName with a warning; otherwise it becomes the profile's
        /// displayName and tooltip and is renamed in the engine.
        /// </summary>
        private void profileSelector_TextChangedByUserInput(object sender, int index, object profile)
        {
            pictureButtonAddProfile.Enabled = true;
            pictureButtonDeleteProfile.Enabled = true;
            // Here sync is enabled when at least one device is listed.
            pictureButtonSync.Enabled = deviceSelector.Count > 0;

            PictureListBoxButton pictureListBoxButton = sender as PictureListBoxButton;
            // A direct cast lets a null profile through, and the null check below then skips
            // validation.
            DeviceProfile deviceProfile = (DeviceProfile)profile;

            if (pictureListBoxButton != null && deviceProfile != null)
            {
                // Trim makes whitespace-only names count as empty, for example "   " has length 0
                // after trimming.
                if (pictureListBoxButton.Caption.Trim().Length == 0)
                {
                    pictureListBoxButton.Caption = deviceProfile.displayName;
                    MessageBox.Show(this, ProfileNameIsEmpty, WarningText, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The profile's own ID is excluded from the check, so keeping its current name
                // passes while taking another profile's name fails.
                if (!isProfileNameUnique(deviceProfile.profileId, pictureListBoxButton.Caption))
                {
                    pictureListBoxButton.Caption = deviceProfile.displayName;
                    MessageBox.Show(this, ProfileNameIsNotUnique, WarningText, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The profile object is updated before the engine call, so the selector and the
                // engine use the same name.
                deviceProfile.displayName = pictureListBoxButton.Caption;
                pictureListBoxButton.ToolTip = pictureListBoxButton.Caption;

                Exception error = null;
                sg.AppEngine.instance.renameProfile(deviceProfile, ref error, false);
            }
        }

        /// <summary>
        /// Linear search comparing device IDs with CompareTo; returns the first matching index, or
        /// -1 when no device matches or the list is empty. Each listed device is cast to
        /// DeviceGeneric.
        /// </summary>
        private int getDeviceIndex(DeviceGeneric device)
        {
            int result = -1;
            for (int i = 0; i < deviceSelector.Count; i++)
            {
                DeviceIdGeneric compareId = ((DeviceGeneric)deviceSelector.GetDevice(i)).ID;
                if (compareId.CompareTo(device.ID) == 0)
                {
                    result = i;
                    break;
                }
            }
            return result;
        }


        /// <summary>
        /// Marshals the upload onto the UI thread with Control.Invoke, which blocks the calling
        /// worker thread until uploadDeviceClient returns, so the setup wizard is shown by the
        /// thread that owns the window.
        /// </summary>
        private void uploadDeviceClientInvoke(DeviceIdGeneric deviceID)
        {
            object[] args = new object[] { deviceID };
            this.Invoke(new UploadDeviceClientDelegate(uploadDeviceClient), args);
        }

        /// <summary>
        /// Devices with a Symbian ID are skipped. For other devices the engine checks whether the
        /// client exists on the device, and if not the setup wizard is run modally with this window
        /// as owner; deviceID is passed by ref, so the wizard may replace the local value.
        /// </summary>
        private void uploadDeviceClient(DeviceIdGeneric deviceID)
        {
            if (deviceID is DeviceIdSymbian)
            {
                return;
            }
            Exception error = null;
            bool clientDeviceExist = sg.AppEngine.instance.checkDeviceClient(deviceID, ref error, false);
            if (!clientDeviceExist)
            {
                clientDeviceExist = DeviceSetupWizard.DeviceSetupWizard.DoInstall(this, ref deviceID, ref error);
            }
        }

        /// <summary>
        /// Parameterless overload that serves as the thread entry point; it reads the device ID
        /// from deviceIdForUpload rather than from an argument.
        /// </summary>
        private void uploadDeviceClient()
        {
            if (deviceIdForUpload != null)
            {
                uploadDeviceClientInvoke(deviceIdForUpload);
            }
        }

        /// <summary>
        /// The field is assigned before the thread starts so the worker reads the intended ID.
        /// </summary>
        private void startUploadDeviceClient(DeviceIdGeneric deviceID)
        {
            deviceIdForUpload = deviceID;
            // The parameterless uploadDeviceClient overload matches ThreadStart, so this is the
            // one the thread runs.
            Thread uploadDeviceThread = new Thread(uploadDeviceClient);
            uploadDeviceThread.Name = "Upload Device Client Thread";
            uploadDeviceThread.Start();
        }

        /// <summary>
        /// Reuses the list-complete handler to update the device list, then picks a default. With
        /// no media type and the explorer hidden, profiles with no devices select a media type from
        /// the active profile, and devices without an active one select the first device. Otherwise
        /// only the first device is made active.
        /// </summary>
        private void appEngine_onDeviceConnectedOrDisconnectedNonBlocked(Exception error, DeviceType deviceType, ArrayList connectedDevices, ArrayList disconnectedDevices)
        {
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
            else
            {
                if (deviceSelector.ActiveIndex == -1 && deviceSelector.Count > 0)
                {
                    deviceSelector.ActiveIndex = 0;
                }
            }

            // Sync is enabled only with an active device and a selected profile, checked after the
            // device defaults above.
            pictureButtonSync.Enabled = (deviceSelector.ActiveIndex != -1
                && profileSelector.SelectedIndex != -1);
        }

        /// <summary>
        /// This method changes the enabled state of the media buttons depending
        /// on the given enabled value.
        /// 
        /// If enabled is true the method decides the media button enabled state 
        /// depending on the license state. If enabled is false then methods disables 
        /// all media buttons. 
        /// 
        /// </summary>
        /// <param name="enabled">The given enabled value.</param>
        private void setMediaButtonsEnabled(bool enabled)
        {
            // Photos and music need both the enabled flag and their license; either one false
            // disables the button.
            mediaSelector.SetMediaButtonPhotosEnabled(enabled
                && LicensingManager.isPicturesFeaturesEnabled());
            mediaSelector.SetMediaButtonMusicEnabled(enabled
                && LicensingManager.isAudioFeaturesEnabled());

            // Unlicensed video and contacts buttons stay enabled even when enabled is false and
            // show their alternate image; licensed ones follow enabled with the normal image.
            // Example: no profile and no video license leaves the video button clickable with the
            // alternate image.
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

        /// <summary>
        /// Returns the currently selected media type.
        /// </summary>
        /// <returns>The currently selected media type.</returns>
        private MediaTypeFlags getSelectedMediaType()
        {
            return mediaSelector.SelectedMediaType;
        }

        /// <summary>
        /// Returns selected media type for the given active profile.
        /// </summary>
        /// <returns>The currently selected media type.</returns>
        private MediaTypeFlags getSelectedMediaTypeByActiveProfile()
        {
            // Priority is photos, music, videos, then contacts; example: 0 photos and 12 music
            // files gives Audio. With no content at all it returns none.
            MediaTypeFlags selectedMediaType = MediaTypeFlags.none;
            if (activeProfileInfo.PhotosCount > 0)
            {
                selectedMediaType = MediaTypeFlags.Pictures;
            }
            else if (activeProfileInfo.MusicCount > 0)
            {
                selectedMediaType = MediaTypeFlags.Audio;
            }
            else if (activeProfileInfo.VideoCount > 0)
            {
                selectedMediaType = MediaTypeFlags.Video;
            }
            else if (activeProfileInfo.ContactsCount > 0)
            {
                selectedMediaType = MediaTypeFlags.Contacts;
            }

            return selectedMediaType;
        }

        /// <summary>
        /// Same updates as in the profile handler but from the given info; contacts show only a
        /// count, with no size.
        /// </summary>
        private void updateMediaButtonsInfo(ProfileInfo profileInfo)
        {
            mediaSelector.UpdatePhotosMediaInfo(profileInfo.PhotosCount, profileInfo.PhotosSizeMB);
            mediaSelector.UpdateMusicMediaInfo(profileInfo.MusicCount, profileInfo.MusicSizeMB);
            mediaSelector.UpdateVideosMediaInfo(profileInfo.VideoCount, profileInfo.VideoSizeMB);
            mediaSelector.UpdateContactsMediaInfo(profileInfo.ContactsCount);
        }

        /// <summary>
        /// Creates a profile named "New Profile" and activates it so the wizard's results are saved
        /// to it. On OK the name, custom data, preferences and snapshot marks are saved and the
        /// profile is added and selected; on cancel the previous profile is reactivated and the new
        /// one removed.
        /// </summary>
        private void addProfile()
        {
            Exception error = null;
            DeviceProfile newProfile;

            newProfile = sg.AppEngine.instance.addProfile("New Profile", ref error, false);
            checkError(error);
            error = null;
            sg.AppEngine.instance.setActiveProfile(newProfile, ref error, false);
            // Read from the selector, not the engine, so it still holds the selection from before
            // the new profile was activated.
            DeviceProfile oldProfile = (DeviceProfile)profileSelector.SelectedProfile;
            checkError(error);
            ComputerProfileWizard profileWizard = new ComputerProfileWizard();
            DialogResult dialogResult = profileWizard.ShowDialog(this);

            if (dialogResult == DialogResult.OK)
            {
                newProfile.displayName = profileWizard.GetProfileName();
                error = null;
                sg.AppEngine.instance.renameProfile(newProfile, ref error, false);
                checkError(error);

                ProfileCustomData profileCustomData = new ProfileCustomData();

                // Each wizard page with a target DB adds an item keyed by a direction name and
                // media type, and flags the chosen DB object with SaveDBIntoSnapshot.
                if (profileWizard.PageMusic.TargetMediaDBId != null)
                {
                    profileCustomData.TargetData.Items.Add(new ProfileCustomDataCollectionItem(
                        "MusicDevice2PC",
                        profileWizard.PageMusic.TargetMediaDBId,
                        MediaTypeFlags.Audio));
                    MediaDBGeneric selectedMediaDB = profileWizard.PageMusic.selectedTarget.SelectedItem as MediaDBGeneric;
                    selectedMediaDB.SaveDBIntoSnapshot = true;
                }


                if (profileWizard.PagePhoto.TargetMediaDBId != null)
                {
                    profileCustomData.TargetData.Items.Add(new ProfileCustomDataCollectionItem(
                        "PhotosDevice2PC",
                        profileWizard.PagePhoto.TargetMediaDBId,
                        MediaTypeFlags.Pictures));
                    MediaDBGeneric selectedMediaDB = profileWizard.PagePhoto.selectedTarget.SelectedItem as MediaDBGeneric;
                    selectedMediaDB.SaveDBIntoSnapshot = true;
                }


                if (profileWizard.PageVideo.TargetMediaDBId != null)
                {
                    profileCustomData.TargetData.Items.Add(new ProfileCustomDataCollectionItem(
                        "VideosDevice2PC",
                        profileWizard.PageVideo.TargetMediaDBId,
                        MediaTypeFlags.Video));
                    MediaDBGeneric selectedMediaDB = profileWizard.PageVideo.selectedTarget.SelectedItem as MediaDBGeneric;
                    selectedMediaDB.SaveDBIntoSnapshot = true;
                }


                if (profileWizard.PageContacts.TargetMediaDBId != null)
                {
                    profileCustomData.TargetData.Items.Add(new ProfileCustomDataCollectionItem(
                        "ContactsDevice2PC",
                        profileWizard.PageContacts.TargetMediaDBId,
                        MediaTypeFlags.Contacts));
                    MediaDBGeneric selectedMediaDB = profileWizard.PageContacts.selectedTarget.SelectedItem as MediaDBGeneric;
                    selectedMediaDB.SaveDBIntoSnapshot = true;
                }


                error = null;
                // The custom data is saved to the active profile, which at this point is the new
                // one.
                sg.AppEngine.instance.saveActiveProfileCustomData(profileCustomData, ref error, false);
                checkError(error);

                // Preferences are collected only from pages whose media group was checked on the
                // start page; each page adds its entries to the shared collection.
                PrefCollection preferences = new PrefCollection();
                if (profileWizard.PageStart.mediaGroupsCheckedListBoxEx.PhotosChecked)
                {
                    profileWizard.PagePhoto.GetUserPreferences(preferences);
                }

                if (profileWizard.PageStart.mediaGroupsCheckedListBoxEx.MusicChecked)
                {
                    profileWizard.PageMusic.GetUserPreferences(preferences);
                }

                if (profileWizard.PageStart.mediaGroupsCheckedListBoxEx.VideoChecked)
                {
                    profileWizard.PageVideo.GetUserPreferences(preferences);
                }

                if (profileWizard.PageStart.mediaGroupsCheckedListBoxEx.ContactsChecked)
                {
                    profileWizard.PageContacts.GetUserPreferences(preferences);
                }

                error = null;
                sg.AppEngine.instance.setActiveProfilePreferences(ref error, false, preferences);
                checkError(error);

                // Every DB preference marked selectedToSync is marked for saving in the snapshot;
                // example: three preferences with two selectedToSync lead to two engine calls.
                foreach (MediaDBPref pref in preferences.dbPrefs.Values)
                {
                    if (pref.userChoice == UserChoice.selectedToSync)
                    {
                        error = null;
                        sg.AppEngine.instance.markMediaDBToBeSavedInSnapshot(ref error, false, pref.mediaDBId, true);
                        checkError(error);
                    }
                }

                error = null;
                // Saving the active profile comes after the rename, custom data and preferences.
                sg.AppEngine.instance.saveActiveProfile(ref error, false);
                checkError(error);

                profileSelector.AddProfile(newProfile);
                // The new profile is appended, so Count - 1 selects it.
                profileSelector.SelectedIndex = profileSelector.Count - 1;
            }
            else
            {
                // Cancel path: the previous profile becomes active again before the new profile is
                // removed.
                error = null;
                sg.AppEngine.instance.setActiveProfile(oldProfile, ref error, false);
                checkError(error);
                error = null;
                sg.AppEngine.instance.removeProfile(newProfile, ref error, false);
                checkError(error);
            }
        }

        /// <summary>
        /// Runs only after the user answers Yes. The engine's active profile is set to null before
        /// the selected profile is removed from the engine, and then from the selector at its
        /// index; with no selection nothing is removed.
        /// </summary>
        private void deleteProfile()
        {
            DeleteMessageBox deleteMessageBox = new DeleteMessageBox();
            DialogResult dialogResult = deleteMessageBox.ShowDialog();
            if (dialogResult == DialogResult.Yes)
            {
                DeviceProfile profileForRemove = (DeviceProfile)profileSelector.SelectedProfile;
                if (profileForRemove != null)
                {
                    Exception error = null;
                    sg.AppEngine.instance.setActiveProfile(null, ref error, false);
                    checkError(error);
                    error = null;
                    sg.AppEngine.instance.removeProfile(profileForRemove, ref error, false);
                    checkError(error);
                    profileSelector.RemoveProfile(profileSelector.SelectedIndex);
                }
            }
        }

        /// <summary>
        /// Queries the active profile's file count and size for pictures, audio and video, writing
        /// into activeProfileInfo before each error check. Contacts are queried only when licensed
        /// and only their count is stored; otherwise ContactsCount keeps the value it had.
        /// </summary>
        private void setActiveProfileInfo()
        {
            Exception error = null;
            TalleMex.Engine.DeviceProfiles.ProfileSize profileSize;

            profileSize = sg.AppEngine.instance.getActiveProfileSize(ref error, false, MediaTypeFlags.Pictures);
            activeProfileInfo.PhotosCount = profileSize.nFiles;
            activeProfileInfo.PhotosSizeMB = profileSize.sizeMB;
            checkError(error);

            error = null;
            profileSize = sg.AppEngine.instance.getActiveProfileSize(ref error, false, MediaTypeFlags.Audio);
            activeProfileInfo.MusicCount = profileSize.nFiles;
            activeProfileInfo.MusicSizeMB = profileSize.sizeMB;
            checkError(error);

            error = null;
            profileSize = sg.AppEngine.instance.getActiveProfileSize(ref error, false, MediaTypeFlags.Video);
            activeProfileInfo.VideoCount = profileSize.nFiles;
            activeProfileInfo.VideoSizeMB = profileSize.sizeMB;
            checkError(error);

            if (LicensingManager.isContactsFeaturesEnabled())
            {
                error = null;
                profileSize = sg.AppEngine.instance.getActiveProfileSize(ref error, false, MediaTypeFlags.Contacts);
                activeProfileInfo.ContactsCount = profileSize.nFiles;
                checkError(error);
            }
        }

        /// <summary>
        /// Reads the computer mediaDBs for the active profile.
        /// </summary>
        private void loadComputerMediaDBsForActiveProfile()
        {
            Exception error = null;
            // The list is kept in activeProfileComputerMediaDBs; the device handler reads its own
            // copy from the engine.
            activeProfileComputerMediaDBs = sg.AppEngine.instance.listComputerMediaDBs(ref error, false);
            checkError(error);
        }

        /// <summary>
        /// Reads the preferences for the active profile.
        /// </summary>
        private void loadActiveProfilePreferences()
        {
            Exception error = null;
            // The preferences are kept in activeProfilePreferences for later use by the window.
            activeProfilePreferences = sg.AppEngine.instance.requestActiveProfilePreferences(ref error, false);
            checkError(error);
        }

        /// <summary>
        /// Returns false when any other profile, compared by ID, has the same display name.
        /// String.CompareTo is culture-aware and case-sensitive, so "Home" and "home" count as
        /// different names.
        /// </summary>
        private bool isProfileNameUnique(DeviceProfileId profileId, string name)
        {
            bool result = true;
            Exception error = null;
            DeviceProfileCollection profileCollection = sg.AppEngine.instance.requestProfiles(ref error, false);
            checkError(error);

            foreach (DeviceProfile profile in profileCollection.profiles)
            {
                if ((profile.profileId.CompareTo(profileId) != 0)
                    && (profile.displayName.CompareTo(name) == 0))
                {
                    result = false;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// This method starts synchronization.
        /// 
        /// It shows the synchronization dialog for the active device and
        /// reports the result when the synchronization is done.
        /// 
        /// </summary>
        private void synchronize()
        {
            // The disabler captures an image of the form before any work; it is later grayed and
            // disabled while the sync dialog runs.
            disabler.Form = this;
            disabler.ResetFormImage();
            disabler.MakeFormImage();

            DeviceGeneric activeDevice = (DeviceGeneric)deviceSelector.ActiveDevice;
            if (activeDevice == null)
            {
                return;
            }
            // May run the setup wizard; the client is checked again right after, because the
            // wizard can be cancelled.
            uploadDeviceClient(activeDevice.ID);

            Exception error = null;
            bool clientDeviceExist = sg.AppEngine.instance.checkDeviceClient(activeDevice.ID, ref error, false);
            // Devices with a Symbian ID go ahead without a client check; other devices stop here
            // if no client is present.
            if (!clientDeviceExist && !(activeDevice.ID is DeviceIdSymbian))
            {
                return;
            }

            error = null;
            // The total file count across all media types is the planned number of items sent to
            // the device.
            TalleMex.Engine.DeviceProfiles.ProfileSize profileSizeAll = sg.AppEngine.instance.getActiveProfileSize(ref error, false, TalleMex.Media.MediaTypeFlags.All);
            checkError(error);

            ArrayList devices = new ArrayList();
            devices.Add(activeDevice.ID);
            SyncDialog syncDialog = new SyncDialog(devices);
            syncDialog.SynchronizedItemsToDeviceCountPlanned = profileSizeAll.nFiles;

            disabler.IsGray = true;
            disabler.IsEnable = false;
            // DoEvents processes pending messages so the grayed disabler is drawn before the modal
            // sync dialog starts.
            System.Windows.Forms.Application.DoEvents();

            // The sync dialog runs for the active device with activeProfileInfo.
            SyncDialog.SynchronizationResult result = syncDialog.DoSync(this, activeProfileInfo);

            // Success and abort each show four numbers: items sent to the device, items planned
            // for it, items received and items planned from it. Other results show no message.
            if (result == SyncDialog.SynchronizationResult.Success)
            {
                MessageBoxOK.Show(this, string.Format(SyncCompleteMessageFormat,
                    syncDialog.SynchronizedItemsToDeviceCount,
                    profileSizeAll.nFiles,
                    syncDialog.SynchronizedItemsFromDeviceCount,
                    syncDialog.SynchronizedItemsFromDeviceCountPlanned));
            }
            else if (result == SyncDialog.SynchronizationResult.Abort)
            {
                MessageBoxOK.Show(this, string.Format(SyncCanceledMessageFormat,
                    syncDialog.SynchronizedItemsToDeviceCount,
                    profileSizeAll.nFiles,
                    syncDialog.SynchronizedItemsFromDeviceCount,
                    syncDialog.SynchronizedItemsFromDeviceCountPlanned));

            }
            // Re-enables the form after the dialog, whatever its result.
            disabler.IsEnable = true;
        }

        /// <summary>
        /// This method changes the enabled state of the explorer panels.
        /// </summary>
        /// <param name="enabled">The given enabled value.</param>
        private void setManagersButtonsEnabled(bool enabled)
        {
            // Disabling also collapses the explorer panel, while enabling leaves it collapsed
            // until the user opens it.
            explorerHeader.VisibleButtonEnabled = enabled;
            if (!enabled)
            {
                collapseExplorerPanel(!enabled);
            }
            // Thumbnail and list buttons of all five file managers follow the same flag.
            fileManagerContact.ThumbnailButtonEnabled = enabled;
            fileManagerContact.ListButtonEnabled = enabled;
            fileManagerMusic.ThumbnailButtonEnabled = enabled;
            fileManagerMusic.ListButtonEnabled = enabled;
            fileManagerPicture.ThumbnailButtonEnabled = enabled;
            fileManagerPicture.ListButtonEnabled = enabled;
            fileManagerVideo.ThumbnailButtonEnabled = enabled;
            fileManagerVideo.ListButtonEnabled = enabled;
            fileManager2.ThumbnailButtonEnabled = enabled;
            fileManager2.ListButtonEnabled = enabled;
        }

        /// <summary>
        /// This method sets the navigation label to the path of the selected profile 
        /// and media type, or to the path of the selected device when no media type is selected.
        /// </summary>
        private void setNavigationInfo()
        {
            // The label is cleared first so no stale path remains; with a media type but no
            // profile it stays empty.
            labelNavigationInfo.Text = string.Empty;

            if (mediaSelector.SelectedMediaType != MediaTypeFlags.none)
            {
                string MediaName = string.Empty;
                // Types other than these four leave MediaName empty.
                switch (mediaSelector.SelectedMediaType)
                {
                    case MediaTypeFlags.Pictures: MediaName = PhotosText; break;
                    case MediaTypeFlags.Audio: MediaName = MusicText; break;
                    case MediaTypeFlags.Video: MediaName = VideosText; break;
                    case MediaTypeFlags.Contacts: MediaName = ContactsText; break;
                }

                if (profileSelector.SelectedIndex != -1)
                {
                    // Gives text such as " Profile > MyMediaText > PhotosText", built from the
                    // profile's ToString and the localized texts.
                    labelNavigationInfo.Text = string.Format(" {0} > {1} > {2}",
                        profileSelector.SelectedProfile.ToString(), MyMediaText, MediaName);
                    labelNavigationInfo.Update();
                }
            }
            else if (deviceSelector.SelectedIndex != -1)
            {
                // The device path is shown only when no media type is selected.
                labelNavigationInfo.Text = string.Format(" {0} > {1}", MyDevicesText, deviceSelector.SelectedDevice.ToString());
                labelNavigationInfo.Update();
            }
        }

        /// <summary>
        /// Disposes the form's components only when called with disposing set to true, then lets
        /// the base Form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Passes the engine error to Program.CheckError with this window as owner.
        /// </summary>
        private void checkError(Exception e)
        {
            Program.CheckError(this, e);
        }

        /// <summary>
        /// Shows the wait cursor over this window; endWait restores the default cursor.
        /// </summary>
        private void beginWait()
        {
            this.Cursor = Cursors.WaitCursor;
        }

        private void endWait()
        {
            this.Cursor = Cursors.Default;
        }
    }
}
