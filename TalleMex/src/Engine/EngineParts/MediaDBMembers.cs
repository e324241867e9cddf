using System;
using System.Windows.Forms;
using System.Collections;

using TalleMex.DeviceManager;
using TalleMex.Media;
using TalleMex.Media.IDS;
using TalleMex.Media.MediaDBs;
using TalleMex.Util;


using TalleMex.Engine.Exceptions;
using TalleMex.Engine.MediaLists;
using TalleMex.Engine.MediaGroups;
using TalleMex.Engine.DeviceProfiles;
using TalleMex.Engine.DeviceProfiles.Preferences;
using TalleMex.Engine.EngineParts.Commands;


namespace TalleMex.Engine.EngineParts {
	/// <summary>
	/// Every method that touches profile data takes the active profile's critical_section first, so
	/// these calls are serialized against other engine parts that use the same profile.
	/// </summary>
	public class MediaDBMembers {
		#region Fields

		private AppEngine engine;

		#endregion

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="_engine">Engine.</param>
		public MediaDBMembers(AppEngine _engine) {
			engine = _engine;
		}

		/// <summary>
		/// Lists the computer media Databases.
		/// </summary>
		/// <param name="error">Error.</param>
		/// <param name="sendNotification">Send notification.</param>
		/// <returns>Computer media databases.</returns>
		public MediaDBCollection _listComputerMediaDBs(ref Exception error, bool sendNotification) {
			// This stays null when there is no active profile; in that case checkActiveProfile is
			// expected to have set error.
			MediaDBCollection	computerMediaDBs	= null;
			
			// Require active profile
			if (engine.profileMembers.checkActiveProfile(ref error)) {
				DeviceProfileContext activeProfile = engine.profileMembers.activeProfile;
				lock (activeProfile.critical_section) {
					computerMediaDBs = DeviceManager.DeviceManager.Instance.Computer.getMediaDBs(activeProfile.profileId);
				}
			}
			
			return computerMediaDBs;
		}

		/// <summary>
		/// Lists the media collections.
		/// </summary>
		/// <param name="error">Error.</param>
		/// <param name="sendNotification">Send notification.</param>
		/// <param name="mediaDB">Media database.</param>
		/// <returns>Media Collections</returns>
		public ArrayList _listMediaCollections(ref Exception error, bool sendNotification, MediaDBGeneric mediaDB) {
			// The mediaDB must not be null; there is no check before the call.
			return mediaDB.listMediaCollections();
		}

		/// <summary>
		/// Loads the media collections.
		/// </summary>
		/// <param name="error">Error.</param>
		/// <param name="sendNotification">Send notification.</param>
		/// <param name="mediaDBId">Media Database ID.</param>
		/// <param name="recursive">Recursive.</param>
		/// <returns>Media Collections.</returns>
		public ArrayList _loadMediaCollections(ref Exception error, bool sendNotification, MediaDBId mediaDBId, bool recursive) {
			ArrayList mediaCollections = null;
			
			// If Devices are initialized
			MediaDBGeneric mediaDB = DeviceManager.DeviceManager.Instance.GetMediaDB(mediaDBId);
			// GetMediaDB returns null when the database is not currently known to the device
			// manager, so the result is null rather than an error.
			if(mediaDB != null) {
				mediaCollections = mediaDB.listMediaCollections(recursive);			
			}
			
			return mediaCollections;
		}

		/// <summary>
		/// Lists the media collections.
		/// </summary>
		/// <param name="error">Error.</param>
		/// <param name="sendNotification">Send notification.</param>
		/// <param name="mediaCollection">Media Collection.</param>
		/// <returns>Media collections.</returns>
		public ArrayList _listMediaCollections(ref Exception error, bool sendNotification, MediaCollection mediaCollection) {
			return mediaCollection.listMediaCollections();
		}

		/// <summary>
		/// Lists the media items.
		/// </summary>
		/// <param name="error">Error.</param>
		/// <param name="sendNotification">Send notification.</param>
		/// <param name="mediaCollection">Media Collection.</param>
		/// <returns>Media items.</returns>
		public SortedList _listMediaItems(ref Exception error, bool sendNotification, MediaCollection mediaCollection) {
			return mediaCollection.listMediaItems();
		}

		/// <summary>
		/// Requests the media Databases.
		/// </summary>
		/// <param name="error">Error.</param>
		/// <param name="sendNotification">Send notification.</param>
		/// <param name="deviceId">Device identifier.</param>
		/// <param name="mediaType">Media type.</param>
		/// <returns>Media Databases.</returns>
		public MediaDBDisplayCollection _requestMediaDBs(ref Exception error, bool sendNotification, DeviceIdGeneric deviceId, MediaTypeFlags mediaType) {
			MediaDBDisplayCollection mediaDBDisplays = null;
			
			// Require active profile
			if (engine.profileMembers.checkActiveProfile(ref error)) {
				DeviceProfileContext activeProfile = engine.profileMembers.activeProfile;
				lock (activeProfile.critical_section) {
					if (deviceId == null) {
						// A null deviceId means every device's databases for the profile;
						// otherwise only that device's.
						mediaDBDisplays = DeviceManager.DeviceManager.Instance.GetDisplayMediaDBs(activeProfile.profileId);
					} 
					else {
						mediaDBDisplays = DeviceManager.DeviceManager.Instance.GetDisplayMediaDBs(deviceId, activeProfile.profileId);
					}
					
					// Filter the resulting MediaDBs so that only the ones matching the MediaType criteria remain
					if (mediaDBDisplays != null && mediaType != MediaTypeFlags.All) {
						int removalCount = mediaDBDisplays.MediaDBs.Count;
						// The loop walks backwards so that RemoveAt does not shift entries that
						// are still to be visited. For example, with 3 entries, index goes 2, 1,
						// 0.
						for (int index = (removalCount - 1); index >= 0; index--) {
							MediaDBDisplay mediaDBDisplay = (MediaDBDisplay)mediaDBDisplays.MediaDBs[index];
							MediaTypeFlags mediaDBMediaTypeFlags = mediaDBDisplay.supportedMediaTypes;
							
							// Logical check if the devices supports the desired MediaType = easier than it appears
							if((mediaDBMediaTypeFlags & mediaType) == MediaTypeFlags.none) {
								mediaDBDisplays.MediaDBs.RemoveAt(index);
							}
						}
					}
				}
			}
			
			return mediaDBDisplays;
		}

		/// <summary>
		/// Requests the individual media Databases.
		/// </summary>
		/// <param name="error">Error.</param>
		/// <param name="sendNotification">Send notification.</param>
		/// <param name="deviceId">Device identifier.</param>
		/// <returns>Media Databases</returns>
		public MediaDBDisplayCollection _requestIndividualMediaDBs(ref Exception error, bool sendNotification, DeviceIdGeneric deviceId) {
			MediaDBDisplayCollection mediaDBDisplays = null;
			
			// Require active profile
			if (engine.profileMembers.checkActiveProfile(ref error)) {
				DeviceProfileContext activeProfile = engine.profileMembers.activeProfile;
				lock (activeProfile.critical_section) {
					if (deviceId == null) {
						mediaDBDisplays = DeviceManager.DeviceManager.Instance.GetDisplayIndividualMediaDBs(activeProfile.profileId);
					} 
					else {
						mediaDBDisplays = DeviceManager.DeviceManager.Instance.GetDisplayIndividualMediaDBs(deviceId, activeProfile.profileId);
					}
				}
			}
			
			return mediaDBDisplays;
		}

		/// <summary>
		/// Requests the media Database.
		/// </summary>
		/// <param name="error">Error.</param>
		/// <param name="sendNotification">Send notification.</param>
		/// <param name="mediaDBId">Media Database ID.</param>
		/// <returns>Media Database.</returns>
		public MediaDBDisplay _requestMediaDB(ref Exception error, bool sendNotification, MediaDBId mediaDBId) {
			return DeviceManager.DeviceManager.Instance.GetDisplayMediaDB(mediaDBId);
		}

		/// <summary>
		/// Creates the custom file system media Database.
		/// </summary>
		/// <param name="error">Error.</param>
		/// <param name="sendNotification">Send notification.</param>
		/// <param name="_mediaTypeFlags">Media type flags.</param>
		/// <param name="_locations">Locations.</param>
		/// <returns>Media database.</returns>
		public MediaDBGeneric _createMediaDBFileSystemCustom(ref Exception error, bool sendNotification, MediaTypeFlags _mediaTypeFlags, ArrayList _locations) {
			MediaDBGeneric mediaDBFileSystem = null;
			
			// Require active profile
			if (engine.profileMembers.checkActiveProfile(ref error)) {
				DeviceProfileContext activeProfile = engine.profileMembers.activeProfile;
				lock (activeProfile.critical_section) {
					mediaDBFileSystem = DeviceManager.DeviceManager.Instance.Computer.createMediaDBFileSystemCustom(activeProfile.profileId, _mediaTypeFlags, _locations);
				}
			}
			
			return mediaDBFileSystem;
		}

		/// <summary>
		/// Requests the media Database media collections.
		/// </summary>
		/// <param name="mediaDBId">Media DB Id.</param>
		/// <param name="error">Error.</param>
		/// <param name="sendNotification">Send notification.</param>
		/// <returns>Media Database media collections.</returns>
		public ArrayList _requestMediaDBMediaCollections(MediaDBId mediaDBId, ref Exception error, bool sendNotification) {
			// The collections are fetched before the active-profile check, so with no active
			// profile the list comes back unmarked instead of null.
			ArrayList mediaCollections = DeviceManager.DeviceManager.Instance.GetMediaDBMediaCollections(mediaDBId);
			
			// Require active profile
			if (engine.profileMembers.checkActiveProfile(ref error)) {
				DeviceProfileContext activeProfile = engine.profileMembers.activeProfile;
				lock (activeProfile.critical_section) {
					SortedList itemPrefs = activeProfile.prefCollection.itemPrefs;
					// itemPrefs is locked on its own SyncRoot, nested inside the profile lock;
					// other code taking both locks must use the same order to avoid deadlock.
					lock(itemPrefs.SyncRoot) {
						// Collections are only ever raised to selectedToSync here, never cleared,
						// so a choice already set on a display object stays.
						foreach(MediaCollectionDisplay mediaCollection in mediaCollections) {
							bool isSelected = mediaCollection.isChecked(itemPrefs);
							if(isSelected == true) {
								mediaCollection.userChoice = UserChoice.selectedToSync;
							}
						}
					}
				}
			}
			return mediaCollections;
		}

		/// <summary>
		/// Requests the media collection.
		/// </summary>
		/// <param name="mediaListId">Media List ID.</param>
		/// <param name="error">Error.</param>
		/// <param name="sendNotification">Send notification.</param>
		/// <returns>Media Collection.</returns>
		public MediaCollectionDisplay _requestMediaCollection(CompleteMediaListId mediaListId, ref Exception error, bool sendNotification) {
			// Retrieve the media collection
			MediaCollection mediaCollection = DeviceManager.DeviceManager.Instance.GetMediaCollection(mediaListId);
			MediaCollectionDisplay mediaCollectionDisplay = null;
			
			if(mediaCollection != null) {
				// The display wraps the collection with the database id taken from the requested
				// list id.
				mediaCollectionDisplay = new MediaCollectionDisplay(mediaListId.mediaDBId, mediaCollection); // mediaDBId
				
				// Set the user choices
				// Require active profile
				if (engine.profileMembers.checkActiveProfile(ref error)) {
					DeviceProfileContext activeProfile = engine.profileMembers.activeProfile;
					lock (activeProfile.critical_section) {
						SortedList itemPrefs = activeProfile.prefCollection.itemPrefs;
						lock(itemPrefs.SyncRoot) {
							bool hasItemsToSync = false;
							foreach(MediaCollectionItemDisplay mediaItem in mediaCollectionDisplay.items) {
								// Items with no stored preference keep their default userChoice.
								MediaItemPref itemPref = (MediaItemPref) itemPrefs[mediaItem.ID];
								if(itemPref != null) {
									mediaItem.userChoice = itemPref.userChoice;
									if(mediaItem.userChoice == UserChoice.selectedToSync) {
										hasItemsToSync = true;
									}
								}
							}
							// One selected item is enough to mark the whole collection as selected
							// to sync.
							if(hasItemsToSync == true) {
								mediaCollectionDisplay.userChoice = UserChoice.selectedToSync;
							}
						}
					}
				}
			}
			return mediaCollectionDisplay;
		}

		/// <summary>
		/// Adds the new individual item.
		/// </summary>
		/// <param name="path">Path.</param>
		/// <param name="error">Error.</param>
		/// <param name="sendNotification">Send notification.</param>
		/// <returns>New individual item.</returns>
		public MediaCollectionItemDisplay _addNewIndividualItem(string path, ref Exception error, bool sendNotification) {
			MediaCollectionItemDisplay newMediaCollectionItem = null;
			
			// Require active profile
			if (engine.profileMembers.checkActiveProfile(ref error)) {
				DeviceProfileContext activeProfile = engine.profileMembers.activeProfile;
				lock (activeProfile.critical_section) {
					newMediaCollectionItem = DeviceManager.DeviceManager.Instance.Computer.addNewIndividualItem(path, activeProfile);
				}
			}
			
			return newMediaCollectionItem;
		}
		
		/// <summary>
		/// Adds the individual item.
		/// </summary>
		/// <param name="path">Path.</param>
		/// <param name="error">Error.</param>
		/// <param name="sendNotification">Send notification.</param>
		/// <returns>Pair of media collection display and media collection item display.</returns>
		public Pair _addIndividualItem(string path, ref Exception error, bool sendNotification) {
			Pair pairMediaColItemDisp = null;
			
			// Require active profile
			if (engine.profileMembers.checkActiveProfile(ref error)) {
				DeviceProfileContext activeProfile = engine.profileMembers.activeProfile;
				lock (activeProfile.critical_section) {
					pairMediaColItemDisp = DeviceManager.DeviceManager.Instance.Computer.addIndividualItem(path, activeProfile);
				}
			}
			
			return pairMediaColItemDisp;
		}
		
	}
}
