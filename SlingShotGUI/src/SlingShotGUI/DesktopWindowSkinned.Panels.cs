/*
 * Drives the profile side of the desktop window: it creates and deletes device profiles through
 * the engine singleton, runs synchronization with the active device, switches between the explorer
 * and the media panels, and fills the per-media tree grids. The methods share form state:
 * `activeProfileInfo` holds per-media counts, `activeProfileComputerMediaDBs` and
 * `activeProfilePreferences` hold loaded engine data, and four `needUpdate` flags mark panels that
 * still need filling. `setActiveProfileInfo` must run before `getSelectedMediaTypeByActiveProfile`
 * or `updateMediaButtonsInfo` can give current answers. Both load methods must run before
 * `fillContent` can fill a tree grid. Each engine call reports failure through a `ref Exception`
 * that is passed to `checkError` right after the call.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using SlingShot;
using SlingShotGUI.Tools;
using SlingShotGUI.Tools.Scale9;
using SlingShotGUI.Disable;
using TreeContainer;
using Grid;
using TalleMex.Engine;
using TalleMex.Util;
using TalleMex.Util.CustomData;
using TalleMex.Util.Licensing;
using TalleMex.DeviceManager;
using TalleMex.Engine.DeviceProfiles;
using TalleMex.Engine.DeviceProfiles.Preferences;
using TalleMex.Media;
using TalleMex.Media.MediaDBs;

namespace SlingShotGUI
{
	public partial class DesktopWindowSkinned : Scale9Form
	{

		#region DesktopWindowSkinned.cs

		private MediaTypeFlags getSelectedMediaType()
		{
			return mediaSelector.SelectedMediaType;
		}

		/// <summary>
		/// Returns the first media type with a nonzero count, in the fixed order Pictures, Audio,
		/// Video, Contacts, or none when all are zero. For example, 0 photos, 12 songs and 3 videos
		/// give Audio. The counts come from `setActiveProfileInfo`.
		/// </summary>
		private MediaTypeFlags getSelectedMediaTypeByActiveProfile()
		{
			MediaTypeFlags mediaType = MediaTypeFlags.none;

			if (activeProfileInfo.PhotosCount > 0)
			{
				mediaType = MediaTypeFlags.Pictures;
			}
			else if (activeProfileInfo.MusicCount > 0)
			{
				mediaType = MediaTypeFlags.Audio;
			}
			else if (activeProfileInfo.VideoCount > 0)
			{
				mediaType = MediaTypeFlags.Video;
			}
			else if (activeProfileInfo.ContactsCount > 0)
			{
				mediaType = MediaTypeFlags.Contacts;
			}

			return mediaType;
		}



		/// <summary>
		/// Contacts get only a count, because `ProfileInfo` keeps no contacts size.
		/// </summary>
		private void updateMediaButtonsInfo(ProfileInfo profileInfo)
		{
			mediaSelector.UpdatePhotosMediaInfo(profileInfo.PhotosCount, profileInfo.PhotosSizeMB);
			mediaSelector.UpdateMusicMediaInfo(profileInfo.MusicCount, profileInfo.MusicSizeMB);
			mediaSelector.UpdateVideosMediaInfo(profileInfo.VideoCount, profileInfo.VideoSizeMB);
			mediaSelector.UpdateContactsMediaInfo(profileInfo.ContactsCount);
		}

		#region Child Controls Events Handlers

		/// <summary>
		/// Creates a placeholder profile and makes it active, because the later save calls act on
		/// the active profile. It then runs the wizard. If the wizard returns OK, the placeholder
		/// becomes the configured profile and is appended to the selector. Any other result
		/// restores the previous active profile and removes the placeholder.
		/// </summary>
		private void addProfile()
		{
			Exception e = null;
			DeviceProfile newProfile = AppEngine.instance.addProfile("New Profile", ref e, false);
			checkError(e);
			e = null;
			AppEngine.instance.setActiveProfile(newProfile, ref e, false);
			// The selector has not changed yet, so it still returns the profile that was selected
			// before the placeholder became active. That profile is restored on cancel.
			DeviceProfile prevProfile = (DeviceProfile)profileSelector.SelectedProfile;
			checkError(e);

			ComputerProfileWizard wizard = new ComputerProfileWizard();
			DialogResult wizardResult = wizard.ShowDialog(this);

			if (wizardResult == DialogResult.OK)
			{
				// The name is set on the profile object before `renameProfile` is called with that
				// object.
				newProfile.displayName = wizard.GetProfileName();
				
				e = null;
				AppEngine.instance.renameProfile(newProfile, ref e, false);
				checkError(e);

				// Only pages whose target database id is non-null add an entry, so the collection
				// can hold from zero to four items.
				ProfileCustomData profileCustomData = new ProfileCustomData();

				if (wizard.PageMusic.TargetMediaDBId != null)
				{
					profileCustomData.TargetData.Items.Add(new ProfileCustomDataCollectionItem("MusicDevice2PC", wizard.PageMusic.TargetMediaDBId, MediaTypeFlags.Audio));
				}
				if (wizard.PagePhoto.TargetMediaDBId != null)
				{
					profileCustomData.TargetData.Items.Add(new ProfileCustomDataCollectionItem("PhotosDevice2PC", wizard.PagePhoto.TargetMediaDBId, MediaTypeFlags.Pictures));
				}
				if (wizard.PageVideo.TargetMediaDBId != null)
				{
					profileCustomData.TargetData.Items.Add(new ProfileCustomDataCollectionItem("VideosDevice2PC", wizard.PageVideo.TargetMediaDBId, MediaTypeFlags.Video));
				}
				if (wizard.PageContacts.TargetMediaDBId != null)
				{
					profileCustomData.TargetData.Items.Add(new ProfileCustomDataCollectionItem("ContactsDevice2PC", wizard.PageContacts.TargetMediaDBId, MediaTypeFlags.Contacts));
				}

				e = null;
				AppEngine.instance.saveActiveProfileCustomData(profileCustomData, ref e, false);
				checkError(e);

				// Preferences come only from groups checked on the start page. A page for an
				// unchecked group adds nothing here, even if its target entry was saved above.
				PrefCollection preferences = new PrefCollection();

				if (wizard.PageStart.mediaGroupsCheckedListBoxEx.PhotosChecked == true)
					wizard.PagePhoto.GetUserPreferences(preferences);

				if (wizard.PageStart.mediaGroupsCheckedListBoxEx.MusicChecked == true)
					wizard.PageMusic.GetUserPreferences(preferences);

				if (wizard.PageStart.mediaGroupsCheckedListBoxEx.VideoChecked == true)
					wizard.PageVideo.GetUserPreferences(preferences);


				if (wizard.PageStart.mediaGroupsCheckedListBoxEx.ContactsChecked == true)
					wizard.PageContacts.GetUserPreferences(preferences);

				e = null;
				AppEngine.instance.setActiveProfilePreferences(ref e, false, preferences);
				checkError(e);

				// Every database whose preference is `selectedToSync` is marked for the snapshot.
				// The final `saveActiveProfile` call then persists the profile with these marks.
				foreach (MediaDBPref pref in preferences.dbPrefs.Values)
				{
					if (pref.userChoice == UserChoice.selectedToSync)
					{
						e = null;
						AppEngine.instance.markMediaDBToBeSavedInSnapshot(ref e, false, pref.mediaDBId, true);
						checkError(e);
					}
				}

				e = null;
				AppEngine.instance.saveActiveProfile(ref e, false);
				checkError(e);

				profileSelector.AddProfile(newProfile);
				// The new profile was appended, so `Count - 1` is its index.
				profileSelector.SelectedIndex = (profileSelector.Count - 1);
			}
			else
			{
				e = null;
				// The previous profile is made active again first, so the placeholder is no longer
				// the active profile when it is removed.
				AppEngine.instance.setActiveProfile(prevProfile, ref e, false);
				checkError(e);

				e = null;
				AppEngine.instance.removeProfile(newProfile, ref e, false);
				checkError(e);
			}
		}

		/// <summary>
		/// Acts only when the dialog returns Yes and a profile is selected. The engine's active
		/// profile is cleared before the removal. The selector entry is then removed at the current
		/// selected index.
		/// </summary>
		private void deleteProfile()
		{
			DeleteMessageBox deleteMessageBox = new DeleteMessageBox();
			DialogResult dialogResult = deleteMessageBox.ShowDialog();

			if (dialogResult == DialogResult.Yes)
			{
				DeviceProfile removeProfile = (DeviceProfile)profileSelector.SelectedProfile;
				if (removeProfile != null)
				{
					Exception e = null;
					AppEngine.instance.setActiveProfile(null, ref e, false);
					checkError(e);

					e = null;
					AppEngine.instance.removeProfile(removeProfile, ref e, false);
					checkError(e);
					profileSelector.RemoveProfile(profileSelector.SelectedIndex);
				}
			}
		}

		/// <summary>
		/// Fills `activeProfileInfo` with file counts and sizes for pictures, audio and video from
		/// the active profile. Each field is assigned before `checkError` runs. The contacts count
		/// is queried only when the license enables contacts; otherwise `ContactsCount` keeps its
		/// earlier value.
		/// </summary>
		private void setActiveProfileInfo()
		{
			Exception e = null;
			ProfileSize profileSize = AppEngine.instance.getActiveProfileSize(ref e, false, MediaTypeFlags.Pictures);
			activeProfileInfo.PhotosCount = profileSize.nFiles;
			activeProfileInfo.PhotosSizeMB = profileSize.sizeMB;
			checkError(e);

			e = null;
			profileSize = AppEngine.instance.getActiveProfileSize(ref e, false, MediaTypeFlags.Audio);
			activeProfileInfo.MusicCount = profileSize.nFiles;
			activeProfileInfo.MusicSizeMB = profileSize.sizeMB;
			checkError(e);

			e = null;
			profileSize = AppEngine.instance.getActiveProfileSize(ref e, false, MediaTypeFlags.Video);
			activeProfileInfo.VideoCount = profileSize.nFiles;
			activeProfileInfo.VideoSizeMB = profileSize.sizeMB;
			checkError(e);

			if (LicensingManager.isContactsFeaturesEnabled())
			{
				e = null;
				profileSize = AppEngine.instance.getActiveProfileSize(ref e, false, MediaTypeFlags.Contacts);
				activeProfileInfo.ContactsCount = profileSize.nFiles;
				checkError(e);
			}
		}

		/// <summary>
		/// `fillContent` fills no tree grid until both this field and `activeProfilePreferences`
		/// are non-null.
		/// </summary>
		private void loadComputerMediaDBsForActiveProfile()
		{
			Exception e = null;
			activeProfileComputerMediaDBs = AppEngine.instance.listComputerMediaDBs(ref e, false);
			checkError(e);
		}

		private void loadActiveProfilePreferences()
		{
			Exception e = null;
			activeProfilePreferences = AppEngine.instance.requestActiveProfilePreferences(ref e, false);
			checkError(e);
		}

		/// <summary>
		/// Returns false only when a profile with a different id has exactly the same display name.
		/// The profile's own id is skipped, so keeping a profile's current name still counts as
		/// unique. `string.CompareTo` compares case-sensitively with the current culture, so "Work"
		/// and "work" count as different names.
		/// </summary>
		private bool isProfileNameUnique(DeviceProfileId profileId, string name)
		{
			bool result = true;

			Exception e = null;
			DeviceProfileCollection profiles = AppEngine.instance.requestProfiles(ref e, false);
			checkError(e);

			foreach (DeviceProfile pf in profiles.profiles)
			{
				if (pf.profileId.CompareTo(profileId) != 0 && pf.displayName.CompareTo(name) == 0)
				{
					result = false;
					break;
				}
			}

			return result;
		}

		/// <summary>
		/// The form image is captured before anything else, so it is taken even when the method
		/// returns early. It returns without syncing when no device is active. It also returns when
		/// the device client check fails, unless the device id is a Symbian id. Both early returns
		/// happen before the disabler is switched off, so the form stays enabled.
		/// </summary>
		private void synchronize()
		{
			disabler.Form = this;
			disabler.ResetFormImage();
			disabler.MakeFormImage();
			DeviceGeneric activeDevice = (DeviceGeneric)deviceSelector.ActiveDevice;
			if (activeDevice != null)
			{
				uploadDeviceClient(activeDevice.ID);
			}
			else
			{
				return;
			}
			Exception exception = null;

			bool bExist = AppEngine.instance.checkDeviceClient(activeDevice.ID, ref exception, false);

			if (bExist == false)
			{
				if (!(activeDevice.ID is DeviceIdSymbian))
				{
					return;
				}
			}

			exception = null;
			// The file count for all media types in the active profile becomes the planned number
			// of items sent to the device.
			ProfileSize profileSizeTarget = AppEngine.instance.getActiveProfileSize(ref exception, false, MediaTypeFlags.All);
			checkError(exception);

			ArrayList devices = new ArrayList();
			devices.Add(activeDevice.ID);

			SyncDialog syncDialog = new SyncDialog(devices);
			syncDialog.SynchronizedItemsToDeviceCountPlanned = profileSizeTarget.nFiles;
			disabler.IsGray = true;
			disabler.IsEnable = false;
			// `DoEvents` lets the grayed, disabled form image paint before the blocking `DoSync`
			// call.
			Application.DoEvents();

			SyncDialog.SynchronizationResult syncResult = syncDialog.DoSync(this, activeProfileInfo);

			// Only Success and Abort show a summary. Any other result closes without a message,
			// but the form is still re-enabled below.
			if (syncResult == SyncDialog.SynchronizationResult.Success)
			{
				MessageBoxOK.Show(this, String.Format(SyncCompleteMessageFormat,
					syncDialog.SynchronizedItemsToDeviceCount, profileSizeTarget.nFiles,
					syncDialog.SynchronizedItemsFromDeviceCount, syncDialog.SynchronizedItemsFromDeviceCountPlanned));
			}
			else if (syncResult == SyncDialog.SynchronizationResult.Abort)
			{
				MessageBoxOK.Show(this, String.Format(SyncCanceledMessageFormat,
					syncDialog.SynchronizedItemsToDeviceCount, profileSizeTarget.nFiles,
					syncDialog.SynchronizedItemsFromDeviceCount, syncDialog.SynchronizedItemsFromDeviceCountPlanned));
			}

			disabler.IsEnable = true;
		}

		/// <summary>
		/// Disabling also collapses the explorer panel. Enabling does not expand it again.
		/// </summary>
		private void setManagersButtonsEnabled(bool enabled)
		{
			explorerHeader.VisibleButtonEnabled = enabled;
			if (!enabled)
			{
				collapseExplorerPanel(true);
			}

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

		#endregion

		#region navigationInfo Property

		/// <summary>
		/// The label is cleared first, so it stays empty when nothing matches. With a media type
		/// selected and a profile selected, the text becomes " {profile} &gt; {MyMediaText} &gt;
		/// {PhotosText}" for pictures. With no media type selected, the device path is shown. A
		/// combined or unknown flag leaves the media name empty.
		/// </summary>
		private void setNavigationInfo()
		{
			m_Middle.labelNavigationInfo.Text = string.Empty;

			if (mediaSelector.SelectedMediaType != MediaTypeFlags.none)
			{
				string strMediaTypeName = string.Empty;
				switch (mediaSelector.SelectedMediaType)
				{
					case MediaTypeFlags.Pictures:
						strMediaTypeName = PhotosText;
						break;
					case MediaTypeFlags.Audio:
						strMediaTypeName = MusicText;
						break;
					case MediaTypeFlags.Video:
						strMediaTypeName = VideosText;
						break;
					case MediaTypeFlags.Contacts:
						strMediaTypeName = ContactsText;
						break;
				}

				if (profileSelector.SelectedIndex != -1)
				{
					m_Middle.labelNavigationInfo.Text = string.Format(" {0} > {1} > {2}", profileSelector.SelectedProfile.ToString(), MyMediaText, strMediaTypeName);
					m_Middle.labelNavigationInfo.Update();
				}
			}
			else
			{
				if (deviceSelector.SelectedIndex != -1)
				{
					m_Middle.labelNavigationInfo.Text = string.Format(" {0} > {1}", MyDevicesText, deviceSelector.SelectedDevice.ToString());
					m_Middle.labelNavigationInfo.Update();
				}
			}
		}
		#endregion

		#endregion

		#region DesktopWindow.cs

		#region Activation
		#region Private data

		/// <summary>
		/// Counts filled by `setActiveProfileInfo`. The two fields below stay null until their load
		/// methods run.
		/// </summary>
		private ProfileInfo activeProfileInfo = new ProfileInfo();
		private MediaDBCollection activeProfileComputerMediaDBs = null;
		private PrefCollection activeProfilePreferences = null;
		private Disabler disabler = new Disabler();
		private DeviceIdGeneric deviceIdForUpload = null;
		private System.ComponentModel.Container components = null;

		#endregion

		private DesktopWindowSkinned()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Reports an engine error with this form as the owner window.
		/// </summary>
		private void checkError(Exception e)
		{
			Program.CheckError(this, e);
		}

		private void beginWait()
		{
			this.Cursor = Cursors.WaitCursor;
		}

		private void endWait()
		{
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// The custom activation message restores a minimized window and brings it to the front,
		/// and it is not passed to the base handler. `WM_ERASEBKGND` returns 1 to report the
		/// background as erased, which skips the default erase. A work-area change recomputes the
		/// maximum size and then reapplies the Maximized state if the window had it before.
		/// </summary>
		protected override void DefWndProc(ref Message m)
		{
			if (m.Msg == Program.ActivateSlingshotDesktopMessage)
			{
				if (WindowState == FormWindowState.Minimized)
				{
					Show();
					WindowState = FormWindowState.Normal;
				}

				Activate();
				Focus();
			}
			else
			{
				switch (m.Msg)
				{
					case Win32.WM_ERASEBKGND:
						m.Result = (IntPtr)1;
						break;
					case Win32.WM_NCACTIVATE:
						OnNcActivate((int)m.WParam != 0);
						base.DefWndProc(ref m);
						break;
					case Win32.WM_SETTINGCHANGE:
						if ((int)m.WParam == SPI_SETWORKAREA)
						{
							bool restoreMaximized = (WindowState == FormWindowState.Maximized);
							SetMaximumSize();
							if (restoreMaximized)
							{
								WindowState = FormWindowState.Maximized;
							}
						}
						break;
					default:
						base.DefWndProc(ref m);
						break;
				}
			}
		}

		#endregion

		#region Explorer

		//Explorer panel control (Button change and calls collapseExplorerPanel)
		#region explorerHeader

		private bool firstExpand = true;
		/// <summary>
		/// `firstExpand` makes the file browser initialize only on the first expand. Later toggles
		/// only resize and place the panel.
		/// </summary>
		private bool _collapsed = true;
		private void collapseExplorerPanel(bool collapse)
		{
			_collapsed = collapse;
			if ((!collapse) && (firstExpand))
			{
				firstExpand = false;
				initializeFileBrowserCtrl();
			}

			SizeAndPlacePanel_Explorer(collapse);
		}

		/// <summary>
		/// The header is disabled while the handler runs, so the user cannot toggle it again
		/// mid-update. Showing the explorer hides the profile contents and clears the media
		/// selection. Hiding it selects the active profile's first media type with content, or
		/// Pictures when the profile is empty.
		/// </summary>
		private void CheckedChanged(object sender, EventArgs e)
		{
			explorerHeader.Enabled = false;
			profileContentsContainer.Visible = !explorerHeader.ExplorerVisible;

			if (explorerHeader.ExplorerVisible)
				mediaSelector.SelectMediaType(MediaTypeFlags.none, false);

			collapseExplorerPanel(!explorerHeader.ExplorerVisible);

			if (explorerHeader.ExplorerVisible)
			{
				if (fileBrowserCtrl != null && fileBrowserCtrl.SelectedItem != null)
				{
					m_Middle.labelNavigationInfo.Text = " " + fileBrowserCtrl.SelectedItem.Path;
				}
			}
			else
			{
				if (profileSelector.SelectedIndex != -1)
				{
					MediaTypeFlags mediaType = getSelectedMediaTypeByActiveProfile();
					if (mediaType == MediaTypeFlags.none)
						mediaSelector.SelectMediaType(MediaTypeFlags.Pictures);
					else
						mediaSelector.SelectMediaType(mediaType);
				}
			}
			explorerHeader.Enabled = true;
		}

		#endregion

		#endregion

		#region Navigation and Content Panel

		#region Private Members

		/// <summary>
		/// Dirty flags, one per media panel. `UpdateNeededPanels` fills a panel once and clears its
		/// flag, until `SetUpdateStateForAllPanels(true)` marks all panels again.
		/// </summary>
		bool needUpdateContactPanel = true;
		bool needUpdatePicturePanel = true;
		bool needUpdateMusicPanel = true;
		bool needUpdateVideoPanel = true;

		#endregion

		#region Panels Updating

		private void HideAllPanels()
		{
			panelMusic.Visible = false;
			panelPicture.Visible = false;
			panelVideo.Visible = false;
			panelContact.Visible = false;
		}

		/// <summary>
		/// Maps one single media type to its panel. Any other value, such as none or a combined
		/// flag, does nothing. `BeginInvoke` queues the change on the panel's UI thread, so the
		/// call returns before the visibility changes.
		/// </summary>
		private void ShowNeededPanel(MediaTypeFlags mediaType, bool visible)
		{
			Panel panel = null;

			if (mediaType == MediaTypeFlags.Audio)
			{
				panel = panelMusic;
			}
			else if (mediaType == MediaTypeFlags.Contacts)
			{
				panel = panelContact;
			}
			else if (mediaType == MediaTypeFlags.Pictures)
			{
				panel = panelPicture;
			}
			else if (mediaType == MediaTypeFlags.Video)
			{
				panel = panelVideo;
			}

			if (panel != null)
				panel.BeginInvoke(new ChangePanelVisibilityDelegate(ChangePanelVisibility), panel, visible);
		}

		private void ChangePanelVisibility(Panel panel, bool visible)
		{
			panel.Visible = visible;
			// `Invalidate` followed by `Update` forces the repaint now instead of waiting for the
			// next paint cycle.
			panel.Invalidate();
			panel.Update();
		}

		private void SetUpdateStateForAllPanels(bool state)
		{
			needUpdateContactPanel = state;
			needUpdateMusicPanel = state;
			needUpdatePicturePanel = state;
			needUpdateVideoPanel = state;
		}

		/// <summary>
		/// Types are compared by equality, so at most one branch runs. A combined flag matches none
		/// of them.
		/// </summary>
		private void UpdateNeededPanels(MediaTypeFlags type)
		{
			if (needUpdateContactPanel && type == MediaTypeFlags.Contacts)
			{
				fillContent(type);
				needUpdateContactPanel = false;
			}

			if (needUpdateMusicPanel && type == MediaTypeFlags.Audio)
			{
				fillContent(type);
				needUpdateMusicPanel = false;
			}

			if (needUpdatePicturePanel && type == MediaTypeFlags.Pictures)
			{
				fillContent(type);
				needUpdatePicturePanel = false;
			}

			if (needUpdateVideoPanel && type == MediaTypeFlags.Video)
			{
				fillContent(type);
				needUpdateVideoPanel = false;
			}
		}

		#endregion

		#region Private Routine Functions

		/// <summary>
		/// Like the two lookups below, this maps each of the four single media types to its control
		/// and returns null for any other value.
		/// </summary>
		private TalvetraTreeGrid GetNeededTreeGrid(MediaTypeFlags mediaType)
		{
			if (mediaType == MediaTypeFlags.Audio)
			{
				return talvetraTreeGridMusic;
			}
			else if (mediaType == MediaTypeFlags.Contacts)
			{
				return talvetraTreeGridContact;
			}
			else if (mediaType == MediaTypeFlags.Pictures)
			{
				return talvetraTreeGridPicture;
			}
			else if (mediaType == MediaTypeFlags.Video)
			{
				return talvetraTreeGridVideo;
			}

			return null;
		}

		private TalvetraGridEx GetNeededGridEx(MediaTypeFlags mediaType)
		{
			if (mediaType == MediaTypeFlags.Audio)
			{
				return gridProfileMusic;
			}
			else if (mediaType == MediaTypeFlags.Contacts)
			{
				return gridProfileContact;
			}
			else if (mediaType == MediaTypeFlags.Pictures)
			{
				return gridProfilePicture;
			}
			else if (mediaType == MediaTypeFlags.Video)
			{
				return gridProfileVideo;
			}

			return null;
		}

		private FileManager.FileManager GetNeededFileManager(MediaTypeFlags mediaType)
		{
			if (mediaType == MediaTypeFlags.Audio)
			{
				return fileManagerMusic;
			}
			else if (mediaType == MediaTypeFlags.Contacts)
			{
				return fileManagerContact;
			}
			else if (mediaType == MediaTypeFlags.Pictures)
			{
				return fileManagerPicture;
			}
			else if (mediaType == MediaTypeFlags.Video)
			{
				return fileManagerVideo;
			}

			return null;
		}

		#endregion

		#region TreeNode Fill Functions

		/// <summary>
		/// Grid columns are set whenever a grid exists for the type. The tree grid is filled only
		/// after the computer media databases and the preferences have both been loaded.
		/// </summary>
		private void fillContent(MediaTypeFlags type)
		{
			TalvetraGridEx grid = GetNeededGridEx(type);
			if (grid != null)
			{
				setGridColumns(grid, type);
			}

			if (activeProfileComputerMediaDBs != null && activeProfilePreferences != null)
			{
				TalvetraTreeGrid treeGrid = GetNeededTreeGrid(type);
				if (treeGrid != null)
				{
					fillProfileContentsTreeGrid(treeGrid, activeProfileComputerMediaDBs, activeProfilePreferences.dbPrefs, type);
				}
			}
		}

		/// <summary>
		/// Rebuilds the grid with one top-level item for each database that supports any bit of
		/// `mediaType`. For example, a database supporting Audio|Video is listed when `mediaType`
		/// is Video. An item's check state comes from the database preference keyed by the database
		/// ID, when one exists. The first item is then selected.
		/// </summary>
		private void fillProfileContentsTreeGrid(TalvetraTreeGrid talvetraTreeGrid, MediaDBCollection mediaDBCollection, SortedList dbPreferences, MediaTypeFlags mediaType)
		{

			talvetraTreeGrid.Clear();

				if (mediaDBCollection != null)
				{
					ArrayList root = new ArrayList();
					foreach (MediaDBGeneric eachMediaDB in mediaDBCollection.MediaDBs)
					{
						MediaTypeFlags mediaDBTypeFlags = eachMediaDB.getSupportedMediaTypes();
						if ((mediaDBTypeFlags & mediaType) != MediaTypeFlags.none)
						{
							TreeContainer.Item item = new TreeContainer.Item();
							item.Data.Value = eachMediaDB;
							item.Data.Text = NameTranslator.translateIndividualName(eachMediaDB.displayName);
							item.Data.ExpandedVisible = true;

							if (dbPreferences != null)
							{
								MediaDBPref mediaDBPref = dbPreferences[eachMediaDB.ID] as MediaDBPref;
								if (mediaDBPref != null)
								{
									item.Data.State = mediaDBPref.GetCheckState(mediaType);
								}
							}
							root.Add(item);
						}
					}

					talvetraTreeGrid.Add(root);
				}

			if (talvetraTreeGrid.Items.Count > 0)
			{
				talvetraTreeGrid.Items[0].Data.IsSelected = true;
			}
		}

		/// <summary>
		/// Adds matching collections and then matching items under `treeGridNode`, taking their
		/// check states from the list and item preferences keyed by `CompleteId`. Items get only
		/// Checked or Unchecked. The node's state is then recomputed, and the profile is saved at
		/// once if that state changed.
		/// </summary>
		private void fillProfileContentsTreeGridItem(TreeContainer.IItem treeGridNode, ArrayList mediaCollections, SortedList mediaItems, PrefCollection prefCollection, MediaTypeFlags mediaType)
		{
			if (mediaCollections != null)
			{
				foreach (MediaCollection eachCollection in mediaCollections)
				{
					if ((mediaType & eachCollection.mediaType) != MediaTypeFlags.none)
					{
						MediaCollectionTreeGridNode collectionNode = new MediaCollectionTreeGridNode(eachCollection);

						collectionNode.Data.Text = NameTranslator.translateIndividualName(eachCollection.displayName);

						if (prefCollection != null && collectionNode.CompleteId != null)
						{
							MediaListPref listPref = prefCollection.listPrefs[collectionNode.CompleteId] as MediaListPref;
							if (listPref != null)
							{
								collectionNode.Data.State = listPref.GetCheckState(mediaType);
							}
						}

						treeGridNode.Add(collectionNode);
					}
				}
			}

			if (mediaItems != null)
			{
				foreach (MediaCollectionItem eachItem in mediaItems.Values)
				{
					if (eachItem.MediaProps != null &&
						(mediaType & eachItem.MediaProps.MediaType) != MediaTypeFlags.none)
					{
						// `as` gives null for the parent when `treeGridNode` is a database item
						// rather than a collection node.
						MediaItemTreeGridNode mediaItemTreeGridNode = new MediaItemTreeGridNode(eachItem, treeGridNode as MediaCollectionTreeGridNode);

						if (prefCollection != null && mediaItemTreeGridNode.CompleteId != null)
						{
							MediaItemPref itemPref = prefCollection.itemPrefs[mediaItemTreeGridNode.CompleteId] as MediaItemPref;
							if (itemPref != null)
							{
								mediaItemTreeGridNode.Data.State = (itemPref.userChoice == UserChoice.selectedToSync) ? CheckState.Checked : CheckState.Unchecked;
							}
						}

						treeGridNode.Add(mediaItemTreeGridNode);
					}
				}
			}

			if (prefCollection != null)
			{
				if (checkUserPreferences(treeGridNode, prefCollection, mediaType) == true)
				{
					Exception exception = null;
					AppEngine.instance.saveActiveProfile(ref exception, false);
					checkError(exception);
				}
			}
		}

		/// <summary>
		/// Compares the state derived by `GetNeededTreeGridNodeState` with the node's current
		/// state. When they differ, it writes the new state to the node. For a collection node it
		/// also updates that list's preference and propagates upward. For a database node it
		/// updates the database preference. It returns true on any change, even for a node of
		/// neither kind, so the caller saves only when something changed.
		/// </summary>
		private bool checkUserPreferences(IItem treeGridNode, PrefCollection prefCollection, MediaTypeFlags mediaType)
		{
			bool result = false;

			CheckState state = GetNeededTreeGridNodeState(treeGridNode);
			if (state != treeGridNode.Data.State)
			{
				treeGridNode.Data.State = state;

				MediaCollectionTreeGridNode collectionTreeGridNode = treeGridNode as MediaCollectionTreeGridNode;
				if(collectionTreeGridNode != null)
				{
					prefCollection.updateListCheckState(collectionTreeGridNode.CompleteId, state, mediaType);
					updateUserPreferencesUp(collectionTreeGridNode, prefCollection, mediaType);
				}
				else
				{
					MediaDBGeneric dbGeneric = treeGridNode.Data.Value as MediaDBGeneric;
					if (dbGeneric != null)
					{
						prefCollection.updateDBCheckState(dbGeneric.ID, state, mediaType);
					}
				}

				result = true;
			}

			return result;
		}

		#endregion

		#endregion
		#endregion

		#region DesktopWindow.cs

		#region Navigation Threads
		private Thread updateLoopProfilesGridThread = null;
		private Thread updateLoopExplorerGridThread = null;
		#endregion

		#region Drop Down Menu

		/// <summary>
		/// Font and brushes for drawing the drop-down menu items, created with each form instance.
		/// </summary>
		private Font dropDownMenuFont = new Font("Verdana", 8.25f);
		private Brush dropDownMenuBackGroundBrush = new SolidBrush(Color.FromArgb(255, 252, 220));
		private Brush dropDownMenuSelectedItemBackGroundBrush = new SolidBrush(Color.FromArgb(109, 207, 246));
		#endregion

		private bool _dragWindowsEnabled = false;

		#endregion
	}
}
