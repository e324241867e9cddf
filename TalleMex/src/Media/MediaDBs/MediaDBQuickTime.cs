/*
 * Presents the session playlists of an installed desktop media player as a media database. Each
 * constructor detects the installation by checking two registry keys and the player's executable,
 * and stores the result in a static flag. Every instance therefore reports the outcome of the most
 * recent check. Loading builds exactly two playlists, keyed "favorite" and "recent". Saving sends
 * each held collection back to one of those two keys by comparing its location. New collections
 * from other databases map onto the favorite playlist unless they already carry a playlist path of
 * this type.
 */
namespace TalleMex.Media.MediaDBs
{
	using System;
	using System.IO;
	using System.Collections;

	using Microsoft.Win32;
	using TalleMex.Util;
	using TalleMex.Media.IDS;
	using TalleMex.Media.Exceptions;
	using TalleMex.Media.Pathes;
    using TalleMex.Media.MediaProps;
    using TalleMex.Media.MediaLocations;
    using TalleMex.Media.Formats.MediaFormats;
    using TalleMex.Media.Formats;

	/// <summary>
	/// Summary description for MediaDBQuickTime.
	/// </summary>
	public class MediaDBQuickTime : MediaDBGeneric
	{
		// Static Members
        //----------------------------------------------------------
		private const String MEDIADB_QUICK_TIME_GUID = "ABDAB3D5-3D80-488d-B500-A579D5D73D12";
		/// <summary>
		/// Current-user subkey whose FolderPath value names the player's session folder. The
		/// install check requires only that this key opens.
		/// </summary>
		public const String  QUICKTIME_REG_PATH_LOCAL_USER    = @"Software\Apple Computer, Inc.\QuickTime\LocalUserPreferences";
        /// <summary>
        /// Local-machine subkey whose InstallDir value is joined with the executable name to
        /// confirm the player exists on disk.
        /// </summary>
        public const String  QUICKTIME_REG_PATH_LOCAL_MACHINE = @"Software\Apple Computer, Inc.\QuickTime";
        public const String  QUICKTIME_REG_KEYNAME_LOCAL_USER = @"FolderPath";
        public const String  QUICKTIME_REG_KEYNAME_LOCAL_MACHINE = @"InstallDir";
        public const String  QUICKTIME_APP_NAME = @"QuickTime";
        public const String  QUICKTIME_EXE_NAME = @"QuickTimePlayer.exe";		
        public const string  DEFAULT_PLAYLIST_FILE = "QTPlayerSession.xml";
        /// <summary>
        /// Install folder read from the registry. It is static, so each instance's install check
        /// overwrites it.
        /// </summary>
        private static String QuickTimePath;
		/// <summary>
		/// Shared by all instances and reset to false at the start of each check. A failed check in
		/// a later constructor therefore turns support off for earlier instances as well.
		/// </summary>
		private static bool m_bInstalled = false;

		public MediaDBQuickTime(TalleMex.DeviceManager.DeviceIdGeneric _deviceId) : base(MediaDBQuickTime.MEDIADB_QUICK_TIME_GUID , _deviceId)
		{
            // Runs before any other member is used. Loading, saving and adding all return false
            // while the flag is false.
            SetQuickTimeInstalled();
		}
			
		public override bool isSupported()
		{
			return m_bInstalled;
		}

        /// <summary>
        /// Sets the flag only when every step succeeds: the user key opens, the machine key opens,
        /// InstallDir has a value, and the executable exists in that folder. Any missing piece
        /// returns early with the flag still false. For example, an InstallDir of C:\Player is
        /// checked as C:\Player joined with the executable name.
        /// </summary>
        private void SetQuickTimeInstalled()
        {
            m_bInstalled = false;
            RegistryKey regLocalUser = Registry.CurrentUser.OpenSubKey(MediaDBQuickTime.QUICKTIME_REG_PATH_LOCAL_USER);
            if (regLocalUser == null) return;
            RegistryKey regLocalMachine = Registry.LocalMachine.OpenSubKey(MediaDBQuickTime.QUICKTIME_REG_PATH_LOCAL_MACHINE);
            if (regLocalMachine == null) return;
            Object installDir = regLocalMachine.GetValue(QUICKTIME_REG_KEYNAME_LOCAL_MACHINE);
            QuickTimePath = (installDir == null) ? null : installDir.ToString();
            if (QuickTimePath == null) return;

            m_bInstalled = SafeIO.FileExists( Path.Combine(QuickTimePath , QUICKTIME_EXE_NAME ) );
        }

        public override bool loadMediaLists(ref ExceptionList errorList)
        {
            // Returns false without clearing the held lists when the player was not detected.
            // Otherwise it clears them and loads both playlists.
            if (m_bInstalled == false) return false;
			clearMediaLists();
            String userPath = Registry.CurrentUser.OpenSubKey(MediaDBQuickTime.QUICKTIME_REG_PATH_LOCAL_USER).GetValue(QUICKTIME_REG_KEYNAME_LOCAL_USER).ToString();
            String sessionFile = Path.Combine(userPath , DEFAULT_PLAYLIST_FILE);

			// The &= operator does not short-circuit, so the recent playlist still loads when the
			// favorite one fails. The result is false if either load fails.
			bool bLoadedOK = true;
            // LOAD Favorite List
            MediaCollection favoriteCollection = new MediaCollection(this);
            PathQuickTimePlaylist favoriteCollectionNativePath = 
                new PathQuickTimePlaylist(deviceId , "favorite");
            UniversalLocation favoritePlaylistLocation = new UniversalLocation(favoriteCollectionNativePath);
            bLoadedOK &= loadMediaList(favoritePlaylistLocation , ref favoriteCollection , null , ref errorList);

		    // load RECENT PLAYLIST
            favoriteCollection = new MediaCollection(this);
            favoriteCollectionNativePath = 
                new PathQuickTimePlaylist(deviceId , "recent");
            favoritePlaylistLocation = new UniversalLocation(favoriteCollectionNativePath);
            bLoadedOK &= loadMediaList(favoritePlaylistLocation , ref favoriteCollection , null , ref errorList);
			return bLoadedOK;
		}

		/// <summary>
		/// Returns false when the player was not detected. Otherwise it saves every held collection
		/// and reports false if any single save fails.
		/// </summary>
		public override bool saveMediaLists(ref ExceptionList errorList)
		{
            if (m_bInstalled == false) return false;

            PathQuickTimePlaylist favoriteCollectionNativePath = 
                new PathQuickTimePlaylist(deviceId , "favorite");
            UniversalLocation favoritePlaylistLocation = new UniversalLocation(favoriteCollectionNativePath);

            PathQuickTimePlaylist recentCollectionNativePath = 
                new PathQuickTimePlaylist(deviceId , "recent");
            UniversalLocation recentPlaylistLocation = new UniversalLocation(recentCollectionNativePath);

            bool result = true;
            // Only a collection whose location compares equal to the favorite location goes to the
            // favorite key. Every other collection, whatever its path, is saved to the recent key.
            foreach(MediaCollection collection in mediaLists.Values)
            {
                if (collection.location.CompareTo(favoritePlaylistLocation) == 0)
                {
                    result &= saveMediaList(favoritePlaylistLocation , collection , ref errorList);
                }
                else
                {
                    // The "recent" save writes the collection being iterated.
                    result &= saveMediaList(recentPlaylistLocation  , collection  , ref errorList);
                }
            }

			return result;
		}

        /// <summary>
        /// When more than one list is held, as after loading both playlists, items are copied into
        /// the held favorite playlist, and only if the incoming collection's own path is keyed
        /// "favorite". Any other key adds nothing, yet the method still returns true. With zero or
        /// one list held, the collection itself is registered under its ID unless that ID is
        /// already present. The casts throw InvalidCastException for native paths of another type.
        /// </summary>
        public override bool addMediaCollection(MediaCollection collection)
        {
            if (m_bInstalled == false) return false;

            // ADD media item to the FAVORITE playlist
            if (mediaLists.Count > 1)
            {
                foreach(MediaCollection mCollection in mediaLists.Values)
                {
                    if (((PathQuickTimePlaylist) (mCollection.location.nativePath)).key == 
                        "favorite")
                    {
                        for (int i = 0 ; i < collection.mediaCollectionItems.Count ; i++)
                        {
                            if (((PathQuickTimePlaylist) (collection.location.nativePath)).key == 
                                "favorite")
                            {
                                MediaCollectionItem item = (MediaCollectionItem) collection.mediaCollectionItems.GetByIndex(i);
                                mCollection.AddItem(item);
                            }
                        }
                    }
                }
            }
            else
            {
                if (!mediaLists.Contains(collection.ID))
                    mediaLists.Add(collection.ID , collection);
            }
            return true;
        }

        public override MediaListFormat GetDefaultMediaListFormat()
        {
            return MediaListFormat.QuickTime;
        }
        
        /// <summary>
        /// Built on first access into the inherited field and reused afterwards. It holds fourteen
        /// entries: eight video, three picture and three audio formats.
        /// </summary>
        public override ArrayList SupportedMediaFormats
        {
            get
            {
                if (m_supportedMediaFormats == null)
                {
                    m_supportedMediaFormats = new ArrayList();
                    m_supportedMediaFormats.Add(new FormatVideo_AVI());
                    m_supportedMediaFormats.Add(new FormatVideo_MOV());
                    m_supportedMediaFormats.Add(new FormatVideo_MPEG1());
                    m_supportedMediaFormats.Add(new FormatVideo_MPEG2());
                    m_supportedMediaFormats.Add(new FormatVideo_MPEG4());
                    m_supportedMediaFormats.Add(new FormatVideo_DV());
                    m_supportedMediaFormats.Add(new FormatVideo_3GP());
                    m_supportedMediaFormats.Add(new FormatVideo_3GP2());
                    m_supportedMediaFormats.Add(new FormatPicture_GIF());
                    m_supportedMediaFormats.Add(new FormatPicture_JPEG());
                    m_supportedMediaFormats.Add(new FormatPicture_BMP());
                    m_supportedMediaFormats.Add(new FormatAudio_MP3());
                    m_supportedMediaFormats.Add(new FormatAudio_WAV());
                    m_supportedMediaFormats.Add(new FormatAudio_AAC());

                }
                return m_supportedMediaFormats;
            }
        }

        /// <summary>
        /// The base class builds the item. This override then asks the source database to compute a
        /// location for this device, under the root folder chosen for the new item, and copies the
        /// old item's display name. A null item from the base is returned unchanged.
        /// </summary>
        public override MediaCollectionItem createNewMediaCollectionItem(MediaDBGeneric sourceDB, MediaCollection oldList, MediaCollectionItem oldItem, ref MediaListId targetCollectionID , MediaPropsGeneric targetMediaProps , ref ExceptionList errorList)
        {
            MediaCollectionItem item = base.createNewMediaCollectionItem(sourceDB, oldList, oldItem, ref targetCollectionID , targetMediaProps , ref errorList);
            if (item != null)
            {
                // convert mediaLocation
                String destinationRootFolder = getRootFolderForNewItem(deviceId , oldItem , item , null);
                UniversalLocation location = sourceDB.createNewMediaLocation(this.deviceId , oldItem , item , null , null , destinationRootFolder);

                item.location = location;
                item.displayName = oldItem.displayName;
            }
            return item;
        }

        /// <summary>
        /// Copies the action and display name. A collection already on a playlist path of this type
        /// keeps its location; any other collection is pointed at the favorite playlist. The result
        /// is not added to mediaLists here.
        /// </summary>
        public override MediaCollection createNewMediaCollection(MediaCollection oldCollection, MediaCollection parentCollection, ref ExceptionList errorList)
        {
            MediaCollection result = new MediaCollection(this);
            result.action = oldCollection.action;
            result.displayName = oldCollection.displayName;

            if (oldCollection.location.nativePath is PathQuickTimePlaylist)
                result.location = oldCollection.location;
            else
            {
                PathQuickTimePlaylist playlist = new PathQuickTimePlaylist(deviceId , "favorite");
                UniversalLocation location = new UniversalLocation(playlist);
                result.location = location;
            }
            return result;
        }

		public override TalleMex.Media.MediaTypeFlags getSupportedMediaTypes()
        {
            return TalleMex.Media.MediaTypeFlags.Audio | TalleMex.Media.MediaTypeFlags.Video;
        }

        public override TalleMex.Media.MediaDBEnvironment getEnvironment()
        {
            return TalleMex.Media.MediaDBEnvironment.computer;
        }

        public override String getDisplayName()
        {
            return MediaDBQuickTime.QUICKTIME_APP_NAME;
        }

        #region deprecated
        ///////////////////////////////////////
        // DEPRECATED stuff
        public override bool loadMediaCollections(ref ExceptionList errorList)
        {
            // Any call logs the class name and then throws NotImplementedException.
            TalleMex.Util.Logger.Write("Method {0}.loadMediaCollections is not implemented!" , TalleMex.Util.Logger.LogStyle.DarkRed , this.GetType().Name);
            throw new NotImplementedException();
        }
        #endregion
    }
}
