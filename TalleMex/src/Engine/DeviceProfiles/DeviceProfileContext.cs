using System;
using System.Collections;
using System.IO;
using System.Xml.Serialization;
using TalleMex.Engine.MediaLists;
using TalleMex.Engine.Exceptions;
using TalleMex.Engine.MediaGroups;
using TalleMex.Engine.DeviceProfiles.Preferences;
using TalleMex.Engine.MegaMultiMaps;
using TalleMex.Util;
using TalleMex.Util.Xml;
using TalleMex.Media;
using TalleMex.Media.IDS;
using TalleMex.Devices;

namespace TalleMex.Engine.DeviceProfiles
{
	/// <summary>
	/// Holds all persisted data which was collected during synchronization process
	/// to represent profile
	/// </summary>
	public class DeviceProfileContext
	{
		#region data members

		/// <summary>
		/// Reference to synchronizer object.
		/// </summary>
		private SynchronizerGeneric	m_synchronizer = null;
		/// <summary>
		/// TaskId of one that created current synchroniser object. 
		/// </summary>
		private	TaskId						m_synchronizerTaskId = null;

		/// <summary>
		/// List of media groups bound to this profile
		/// </summary>
		private MediaGroupContextCollection m_mediaGroups;
		/// <summary>
		/// Media items bound to profiles
		/// </summary>
		private static SerializableMegaMultiMap m_itemsMegaMap;
		/// <summary>
		/// Lists bound to profiles
		/// </summary>
		private static SerializableMegaMultiMap m_listsMegaMap;
		/// <summary>
		/// Preferences data
		/// </summary>
		private PrefCollection m_prefCollection;

		#endregion

		#region Accessors

		/// <summary>
		/// Use this field to store custom user data related to the profile
		/// </summary>
		public IALTSerializable customData
		{
			get{return m_customData;}
			set{m_customData = value;}
		}

		/// <summary>
		/// Provides access to critical section object.
		/// </summary>
		public object critical_section
		{
			get{return m_critical_section;}
		}

		/// <summary>
		/// Accessor for m_synchronizer
		/// </summary>
		public SynchronizerGeneric synchronizer
		{
			get{return m_synchronizer;}
			set{m_synchronizer = value;}
		}

		/// <summary>
		/// Accessor for m_synchronizerTaskId
		/// </summary>
		public TaskId synchronizerTaskId
		{
			get{return m_synchronizerTaskId;}
			set{m_synchronizerTaskId = value;}
		}

		/// <summary>
		/// Indicates that profile is fully extracted from DataBase and device isn't connected
		/// </summary>
		private	bool	loaded = false;
		/// <summary>
		/// Indicates that profile was synchronized once, and saved to xml file.
		/// </summary>
		private	bool	m_draft = false;

		#endregion

		#region data members

		/// <summary>
		/// Holds custom user data collecteon
		/// </summary>
		IALTSerializable	m_customData = null;

		/// <summary>
		/// Critical section object
		/// </summary>
		private object m_critical_section = new object();

		#endregion

		#region Constructors
		public DeviceProfileContext()
		{
			loaded = false; // default to draft copy of profie with only display name.
		}

		/// <summary>
		/// as standard constructor above but contains the parameter so that device client controller
		/// can block unnecessary load of profile.
		/// </summary>
		/// <param name="newProfile">if true - this profile is just to collect the information about
		/// new profile and to add it. Profile won't be laod from data base.</param>
		public DeviceProfileContext(bool newProfile)
		{
			loaded = newProfile; // just created for new profile.
		}

		/// <summary>
		/// returns information whether profile data was already loaded from data bases to memory.
		/// </summary>
		/// <returns>true- loaded.</returns>
		public bool isLoaded()
		{
			return loaded;
		}
		#endregion

		#region Accessors

		/// <summary>
		/// List of media groups bound to this profile
		/// </summary>
		public MediaGroupContextCollection mediaGroups
		{
			get
			{
				if (m_mediaGroups==null)
				{
					m_mediaGroups = new MediaGroupContextCollection();
				}
				return m_mediaGroups;
			}
		}

		/// <summary>
		/// key to access values in megaMap
		/// </summary>
		public DeviceProfileId profileId
		{
			get{return this.m_profileId;}
			set{this.m_profileId = value;}
		}
		DeviceProfileId	m_profileId;

		/// <summary>
		/// Indicates that profile was synchronized once, and saved to xml file.
		/// </summary>
		public bool draft
		{
			get{return m_draft;}
			set{m_draft = value;}
		}

		/// <summary>
		/// Displayed name of the device
		/// </summary>
		public string displayName
		{
			get
			{
				if (m_displayName==null)
				{
					m_displayName = "";
				}
				return this.m_displayName;
			}
			set{this.m_displayName = value;}
		}
		string m_displayName;

		/// <summary>
		/// List of media items bound to this profile
		/// </summary>
		static public MegaMultiMap itemsMegaMap
		{
			get
			{
				if (m_itemsMegaMap == null)
				{
					m_itemsMegaMap = new SerializableMegaMultiMap();
				}
				return m_itemsMegaMap;
			}
			set
			{
				m_itemsMegaMap = (SerializableMegaMultiMap) value;
			}
		}

		/// <summary>
		/// List of lists bound to this profile
		/// </summary>
		static public MegaMultiMap listsMegaMap
		{
			get
			{
				if (m_listsMegaMap == null)
				{
					m_listsMegaMap = new SerializableMegaMultiMap();
				}
				return m_listsMegaMap;
			}
			set
			{
				m_listsMegaMap = (SerializableMegaMultiMap) value;
			}
		}

		/// <summary>
		/// Points to preferences data (collections of check boxes' states)
		/// </summary>
		public PrefCollection prefCollection
		{
			get
			{
				if (m_prefCollection == null)
				{
					m_prefCollection = new PrefCollection();
				}
				return m_prefCollection;
			}
			set{m_prefCollection = value;}
		}

		/// <summary>
		/// The backing field is static, so every profile reads and replaces one shared snapshot;
		/// assigning it on one instance changes it for all.
		/// </summary>
		public SnapShot snapShot
		{
			get
			{
				if (m_snapShot == null)
				{
					m_snapShot = new SnapShot();
				}
				return m_snapShot;
			}
			set{m_snapShot = value;}
		}
		private static SnapShot m_snapShot = null;
        #endregion

        #region Methods

        /// <summary>
        /// Extracts profile data from xml files
        /// </summary>
        /// <returns>Returns true on success</returns>
        public bool load()
        {
            // Media groups are cleared on every load, so calling load twice never stacks groups
            // from the earlier load.
            this.mediaGroups.MediaGroups.Clear();

            Serializer syncedSerializer;
            MemoryStream syncedStream;
            // The two item and list maps are static and shared by all profiles, so the synced
            // stream is read only once per process; later loads of other profiles reuse what is
            // already in memory.
            if (m_listsMegaMap == null)
            {
                syncedSerializer = new Serializer();
                syncedStream = XmlSync.GetSyncedItems();
                // A null or empty synced stream leaves both maps null; the static accessors then
                // create empty maps on first use.
                if (syncedStream != null && syncedStream.Length != 0)
                {
                    syncedSerializer.reader = new BinaryReader(syncedStream);
                    // The three objects must be read in the same order save writes them: lists
                    // map, items map, then snapshot.
                    m_listsMegaMap = (SerializableMegaMultiMap)syncedSerializer.Deserialize();
                    m_itemsMegaMap = (SerializableMegaMultiMap)syncedSerializer.Deserialize();
                    this.snapShot = (SnapShot)syncedSerializer.Deserialize();
                }
            }

            // A null stream means the profile has no stored entry, so load returns false and the
            // profile stays unloaded.
            MemoryStream profileStream = XmlSync.GetProfileData(this.profileId);
            if (profileStream != null)
            {
                // An empty stream still counts as a successful load; preferences then come up
                // empty through the lazy accessor and custom data keeps its current value.
                if (profileStream.Length != 0)
                {
                    BinaryReader reader = new BinaryReader(profileStream);
                    Serializer profileSerializer = new Serializer();
                    profileSerializer.reader = reader;
                    // Read order must match save: preferences first, then custom data.
                    m_prefCollection = (PrefCollection)profileSerializer.Deserialize();
                    m_customData = (IALTSerializable)profileSerializer.Deserialize();
                }
                this.loaded = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Saves profile
        /// </summary>
        /// <returns></returns>
        public bool save()
        {
            // Saving an unloaded profile could overwrite stored preferences with empty ones, so it
            // is refused with an exception.
            if (this.loaded == false)
            {
                throw new ProfileException(ProfileException.ExceptionType.ProfileNotLoaded);
            }

            // Locks are taken lists first, then items; any other code locking both maps should
            // keep this order to avoid deadlock.
            lock (DeviceProfileContext.listsMegaMap)
            {
                lock (DeviceProfileContext.itemsMegaMap)
                {
                    Serializer syncedSerializer = new Serializer();
                    MemoryStream syncedStream = new MemoryStream();
                    syncedSerializer.writer = new BinaryWriter(syncedStream);
                    syncedSerializer.Serialize((SerializableMegaMultiMap)DeviceProfileContext.listsMegaMap);
                    syncedSerializer.Serialize((SerializableMegaMultiMap)DeviceProfileContext.itemsMegaMap);
                    syncedSerializer.Serialize(this.snapShot);
                    // The stream is rewound so the writer reads it from the start.
                    syncedStream.Position = 0;
                    XmlSync.writeSyncedItems(syncedStream);
                }
            }

            MemoryStream profileStream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(profileStream);
            Serializer serializer = new Serializer();
            serializer.writer = writer;
            serializer.Serialize(this.prefCollection);
            serializer.Serialize(this.customData);
            // The profile stream is passed without rewinding, so its position is at the end after
            // the writes.
            XmlSync.UpdateProfileData(this.profileId, profileStream);

            return true;
        }

        /// <summary>
        /// Removes profile from profile XML
        /// </summary>
        /// <returns>On success returns true</returns>
        public bool remove()
        {
            // Only this profile's entry is removed; the shared item and list maps keep their data.
            XmlSync.RemoveProfile(this.profileId);
            this.mediaGroups.MediaGroups.Clear();
            return true;
        }

		/// <summary>
		/// Renames profile
		/// </summary>
		/// <param name="newName">new name of the profile</param>
		/// <returns>Returns true on success</returns>
		public bool rename(string newName)
		{
			XmlSync.RenameProfile(this.profileId, newName);
			this.m_displayName = newName;
			return true;
		}

		/// <summary>
		/// Clears lists of media groups and medial item collections to release resources captured by MediaFile objects. 
		/// </summary>
		/// <returns>Returns true on success</returns>
		public bool unload()
		{
			// Unloading an unloaded profile is treated as a caller error, the same as save.
			if (loaded == false)
			{
				throw new ProfileException(ProfileException.ExceptionType.ProfileNotLoaded);
			}

			this.mediaGroups.MediaGroups.Clear();

			// Collect, wait for finalizers, then collect again, so objects freed by finalizers are
			// reclaimed in the second pass.
			System.GC.Collect();
			System.GC.WaitForPendingFinalizers();
			System.GC.Collect();

			loaded = false;
			return true;
		}

		/// <summary>
		/// Replaces preferences with the states of the specified media collections and their items
		/// </summary>
		/// <param name="mediaCollectionsDisplay">A list of media collections to take states from</param>
		public void updatePrefs(ArrayList mediaCollectionsDisplay)
		{
			// Both preference tables are cleared under their locks, so readers never see the list
			// prefs rebuilt against stale item prefs.
			lock(prefCollection.listPrefs.SyncRoot)
			{
				prefCollection.listPrefs.Clear();
				lock(prefCollection.itemPrefs.SyncRoot)
				{
					prefCollection.itemPrefs.Clear();
					foreach( MediaCollectionDisplay mediaCollectionDisplay in mediaCollectionsDisplay)
					{
						// addListPref returns false for a duplicate id; the existing entry is then
						// only upgraded to selectedToSync when it still holds the default choice,
						// so a selection is never downgraded by a later duplicate.
						if(prefCollection.addListPref(new MediaListPref(mediaCollectionDisplay.ID, mediaCollectionDisplay.userChoice)) == false)
						{
							MediaListPref mediaListPref = (MediaListPref)prefCollection.listPrefs[mediaCollectionDisplay.ID];
							if (mediaListPref.userChoice == default(UserChoice) && mediaCollectionDisplay.userChoice == UserChoice.selectedToSync)
							{
								mediaListPref.userChoice = UserChoice.selectedToSync;
							}
						}
						foreach( MediaCollectionItemDisplay mediaCollectionItemDisplay in mediaCollectionDisplay.items)
						{
							// Duplicate item ids are ignored here: the first one added wins.
							prefCollection.addItemPref(new MediaItemPref(mediaCollectionItemDisplay.ID, mediaCollectionItemDisplay.userChoice, mediaCollectionItemDisplay.mediaType, mediaCollectionItemDisplay.size));
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns preferences of the profile
		/// </summary>
		/// <returns>preferences collection</returns>
		public PrefCollection requestPreferences()
		{
			return prefCollection;
		}

		/// <summary>
		/// Adds or replaces item, list and database preferences
		/// </summary>
		/// <param name="itemPreferences">item preferences</param>
		/// <param name="listPreferences">list preferences</param>
		/// <param name="dbPreferences">database preferences</param>
		public void updatePreferences(ArrayList itemPreferences, ArrayList listPreferences, ArrayList dbPreferences)
		{
			// Locks are taken list, item, db; updatePrefs and addPrefs take list before item too,
			// keeping one lock order.
			lock(prefCollection.listPrefs.SyncRoot)
			{
				lock(prefCollection.itemPrefs.SyncRoot)
				{
					lock(prefCollection.dbPrefs.SyncRoot)
					{
						foreach (MediaItemPref itemPref in itemPreferences)
						{
							// Entries with a null pref or null id are skipped; a duplicate id
							// replaces the stored pref instead of being added.
							if (itemPref != null && itemPref.completeId != null && !prefCollection.addItemPref(itemPref))
							{
								prefCollection.itemPrefs[itemPref.completeId] = itemPref;
							}
						}
						foreach (MediaListPref listPref in listPreferences)
						{
							if (listPref != null && listPref.completeId != null && !prefCollection.addListPref(listPref))
							{
								prefCollection.listPrefs[listPref.completeId] = listPref;
							}
						}
						foreach (MediaDBPref dbPref in dbPreferences)
						{
							if (dbPref != null && dbPref.mediaDBId != null && !prefCollection.addDBPref(dbPref))
							{
								prefCollection.dbPrefs[dbPref.mediaDBId] = dbPref;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// A varient on the updatePrefs(..)method, adding another algorithm so new BlackBerry media can be 
		/// saved with the new profile, even though they've never been backed up before.
		/// </summary>
		/// <param name="mediaCollectionsDisplay">A list of the parent media colections with child media 
		/// colections recursively/parent media item members contained within them</param>
		/// <example>
		/// addPrefs(appEngine.getChildMediaCollections(this.syncOutProfile.ID));
		/// </example>
		public void addPrefs(ArrayList mediaCollectionsDisplay)
		{
			// Unlike updatePrefs, nothing is cleared first: existing prefs are kept and only
			// updated or added.
			lock(prefCollection.listPrefs.SyncRoot)
			{
				lock(prefCollection.itemPrefs.SyncRoot)
				{
					updatePrefsInternal(mediaCollectionsDisplay);
				}
			}
		}

		private void updatePrefsInternal( ArrayList mediaCollectionsDisplay)
		{
			this.updatePrefsInternal(mediaCollectionsDisplay, true);
		}

		/// <summary>
		/// updateParent is true only for the top-level call, so ancestor marking runs once per
		/// top-level collection and not again for each nested child.
		/// </summary>
		private void updatePrefsInternal( ArrayList mediaCollectionsDisplay, bool updateParent)
		{
			foreach( MediaCollectionDisplay mediaCollectionDisplay in mediaCollectionsDisplay)
			{
				if(prefCollection.addListPref(new MediaListPref(mediaCollectionDisplay.ID, mediaCollectionDisplay.userChoice)) == false)
				{
					MediaListPref mediaListPref = (MediaListPref)prefCollection.listPrefs[mediaCollectionDisplay.ID];
					// Unlike updatePrefs, the new choice always overwrites the stored one,
					// including a downgrade.
					mediaListPref.userChoice = mediaCollectionDisplay.userChoice;
				}
				foreach( MediaCollectionItemDisplay mediaCollectionItemDisplay in mediaCollectionDisplay.items)
				{
					if(prefCollection.addItemPref(new MediaItemPref(mediaCollectionItemDisplay.ID, mediaCollectionItemDisplay.userChoice, mediaCollectionItemDisplay.mediaType, mediaCollectionItemDisplay.size)) == false)
					{
						MediaItemPref mediaItemPref = (MediaItemPref) prefCollection.itemPrefs[mediaCollectionItemDisplay.ID];
						mediaItemPref.userChoice = mediaCollectionItemDisplay.userChoice;
					}
				}
				updatePrefsInternal(mediaCollectionDisplay.childCollections, false);
				if(updateParent && mediaCollectionDisplay.userChoice == UserChoice.selectedToSync )
				{
					//If a media collection was marked "selectedToSync", then its parent must should also be marked
					//"SelectedToSync" but will not be returned in the "mediaCollectionDisplay" hashtable since the
					//parent-child hierarchy list only starts from the child back up to the root collection so we need
					//to find from the "DeviceManager" and find the original prefix description, key name, etc...
					updatePrefsInternal4ParentCollection(mediaCollectionDisplay.parentID, UserChoice.selectedToSync);
				}
			}
        }

		/// <summary>
		/// A null parent id marks the root, ending the walk up the hierarchy.
		/// </summary>
		private void updatePrefsInternal4ParentCollection(CompleteMediaListId parentListId, UserChoice userChoice)
		{
			if (parentListId == null)
			{
				return;
			}
			updatePrefsInternal4ParentCollection(TalleMex.DeviceManager.DeviceManager.Instance.GetMediaCollection(parentListId), userChoice, parentListId.mediaDBId);
		}

		private void updatePrefsInternal4ParentCollection(MediaCollection parentList, UserChoice userChoice, MediaDBId dbId)
		{
			if (parentList == null)
			{
				return;
			}
			// Each ancestor gets the child's database id, since a list id is only unique within
			// its database.
			if (prefCollection.addListPref(new MediaListPref(new CompleteMediaListId(dbId, parentList.ID), userChoice)) == false)
			{
				MediaListPref mediaListPref = (MediaListPref)prefCollection.listPrefs[new CompleteMediaListId(dbId, parentList.ID)];
				mediaListPref.userChoice = userChoice;
			}
			// Recursion goes up to the root; it stops when parentCollection is null.
			updatePrefsInternal4ParentCollection(parentList.parentCollection, userChoice, dbId);
		}

		/// <summary>
		/// Calculates number and size of items of the specified media type selected to sync
		/// </summary>
		/// <param name="mediaType">media type flags</param>
		/// <returns>number of files and size in MB</returns>
		public ProfileSize getMediaSize(MediaTypeFlags mediaType)
		{
			ProfileSize profileSize = new ProfileSize();
			profileSize.mediaType = mediaType;
			profileSize.nFiles = 0;
			long totalSize = 0;
			foreach (DictionaryEntry entry in prefCollection.itemPrefs)
			{
				MediaItemPref itemPref = entry.Value as MediaItemPref;
				if (itemPref != null)
				{
					// mediaType is a flag set, so an item counts if it shares any flag with the
					// request, e.g. asking for music and video counts both kinds.
					if ((itemPref.mediaType & mediaType) != 0 && itemPref.userChoice == UserChoice.selectedToSync)
					{
						profileSize.nFiles = profileSize.nFiles + 1;
						totalSize += itemPref.size;
					}
				}
				else
				{
					Logger.Write("Invalid value in item prefs", Logger.LogStyle.none);
				}
			}
			// Bytes are turned into MB with 1048576 = 1024*1024, e.g. 5242880 bytes gives 5.0.
			profileSize.sizeMB = totalSize / 1048576.0;
			return profileSize;
		}

		/// <summary>
		/// Checks whether any item of the specified media type is selected to sync
		/// </summary>
		/// <param name="mediaType">media type flags</param>
		/// <returns>true if at least one item is selected</returns>
		public bool IsThereSyncPrefs(MediaTypeFlags mediaType)
		{
			bool found = false;
			foreach (DictionaryEntry entry in prefCollection.itemPrefs)
			{
				MediaItemPref itemPref = entry.Value as MediaItemPref;
				if (itemPref != null)
				{
					// A non-matching entry skips to the next one, so the log line below is reached
					// only for a null or non-MediaItemPref value.
					if ((itemPref.mediaType & mediaType) == 0 || itemPref.userChoice != UserChoice.selectedToSync)
					{
						continue;
					}
					found = true;
					break;
				}
				Logger.Write("Invalid value in item prefs", Logger.LogStyle.none);
			}
			return found;
		}

        #endregion
    }
}
