using System;
using System.IO;
using System.Collections;
using WMPLib;

using TalleMex.Media.Formats;
using TalleMex.Media.Formats.MediaFormats;
using TalleMex.Media.MediaProps;
using TalleMex.Media.Pathes;
using TalleMex.Media.IDS;
using TalleMex.Media.MediaLocations;
using TalleMex.Media.ApiManagers;
using TalleMex.Media.Exceptions;
using TalleMex.Util.Localization;
using TalleMex.Util;
using TalleMex.DeviceManager;


namespace TalleMex.Media.MediaDBs
{
    /// <summary>
    /// This class implements MediaDB specific functions for av Windows Media Player
    /// </summary>
    public class MediaDBWMP : MediaDBGeneric
    {
        /// <summary>
        /// Fixed identifier handed to the base class to tell the WMP playlist MediaDB apart from
        /// the others; it differs from the WMP library MediaDB identifier.
        /// </summary>
        private const string MEDIADB_WMP_GUID = "63CA1C3C-2E77-4895-877F-37E164477F51";

        /// <summary>
        /// Attribute name and value passed to getByAttribute to select the playlist entries from
        /// the player's media collection.
        /// </summary>
        private static string ATTRIB_NAME_MEDIA_TYPE = "MediaType";
        /// <summary>
        /// Value of the MediaType attribute that marks playlist entries.
        /// </summary>
        private static string ATTRIB_VALUE_PLAYLIST = "playlist";
        /// <summary>
        /// Attribute used in saveMediaLists to find out whether a playlist file is already
        /// registered with the player.
        /// </summary>
        private static string ATTRIB_NAME_SOURCE_URL = "SourceUrl";

        //--------------------------------------------------------------------
        // public methods & properties
        //--------------------------------------------------------------------
        #region public methods and properties
        
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="_deviceId">device id object</param>
        public MediaDBWMP(DeviceIdGeneric _deviceId)
            : base(MediaDBWMP.MEDIADB_WMP_GUID, _deviceId)
        {
        }

        /// <summary>
        /// This method returns if the MediaDB and its API is supported by this machine
        /// </summary>
        /// <returns>Returns true, if MediaDB and API is supported, false if not</returns>
        public override bool isSupported()
        {
            // Checks only that the player is installed; the player's API is initialized later, in
            // the load and save methods.
            return WMPApiManager.isWMPInstalled;
        }

        #region list management methods
        /// <summary>
        /// This method loads all MediaLists
        /// </summary>
        /// <param name="errorList">Returns reference to exceptionList</param>
        /// <returns>Returns true, if successful, false if not.</returns>
        public override bool loadMediaLists(ref ExceptionList errorList)
        {
            // Initialization is retried on every call; if it fails, the method returns before any
            // list is cleared.
            WMPApiManager.Initialize();
            if (!WMPApiManager.WMPInitialized)
                return false;

            // Cleared only after the player is known to be usable, so a failed initialization
            // keeps the lists from an earlier load.
            clearMediaLists();

            // The same player object is used for both the query and the item access below.
            WindowsMediaPlayerClass wmpApp = WMPApiManager.GetWMPApp();

            // Starts true and becomes false when any single playlist fails; the remaining
            // playlists are still loaded.
            bool success = true;

            //search all MediaCollections
            IWMPPlaylist playlist = wmpApp.getByAttribute(ATTRIB_NAME_MEDIA_TYPE, ATTRIB_VALUE_PLAYLIST);
            // Read once before the loop; an empty library gives zero and the method returns true
            // with no lists.
            int listCount = playlist.count;
            for (int i = 0; i < listCount; i++)
            {
                // Each entry is a media object for a playlist file, and its sourceURL is the file
                // path that is loaded below.
                IWMPMedia pMedia = playlist[i];
                // Passed as null so that loadMediaList creates the collection; the display name is
                // set only after it succeeds.
                MediaCollection newMediaCollection = null;

                //create universal location
                PathFileSystem path = new PathFileSystem(deviceId, pMedia.sourceURL);
                // Each playlist is addressed as a plain file-system path, so this MediaDB reads
                // the playlist files themselves rather than asking the player for their contents.
                UniversalLocation location = new UniversalLocation(path);

                // On failure the collection may still be null, so the display name is set only on
                // success.
                if (loadMediaList(location, ref newMediaCollection, null, ref errorList))
                {
                    // The player's name for the playlist replaces whatever name was derived from
                    // the file.
                    newMediaCollection.displayName = pMedia.name;
                }
                else
                    success = false;
            }

            // A false result can still come with some playlists loaded.
            return success;
        }

        /// <summary>
        /// This method saves all MediaLists.
        /// </summary>
        /// <param name="errorList">Returns reference to exceptionList</param>
        /// <returns></returns>
        public override bool saveMediaLists(ref ExceptionList errorList)
        {
            // Returns false at once if the player cannot be initialized; nothing is saved in that
            // case.
            WMPApiManager.Initialize();
            if (!WMPApiManager.WMPInitialized)
                return false;

            // Used below to check whether each saved file is already registered with the player,
            // and to register it if not.
            WindowsMediaPlayerClass wmpApp = WMPApiManager.GetWMPApp();

            // Combined with &= per collection, so one failed save makes the whole result false
            // while the other collections are still saved.
            bool success = true;

            //WMP has sometimes problems.
            //Here is a workaround to avoid that the "decrypt.dll" can't be deleted after deletion of a playlist through WMP
            GC.Collect();
            // Waits for finalizers between two collections so that COM wrappers the player
            // released get freed before any files are written.
            GC.WaitForPendingFinalizers();
            // The second collection frees the objects whose finalizers have just run.
            GC.Collect();


            // Every collection is cast below to a file-system path, so this relies on each list
            // here having a file location, as built in createNewMediaCollection.
            foreach (MediaCollection mediaCollection in mediaLists.Values)
            {
                    // The file path is taken before saving; the same string is used both to look
                    // up and to register the playlist.
                    string sourceUrl = ((Media.Pathes.PathFileSystem)mediaCollection.location.nativePath).devicePath;
                    // The file is written before it is registered with the player, so add below
                    // points at a file that already exists.
                    success &= saveMediaList(mediaCollection.location, mediaCollection, ref errorList);

                    //This method should find all playlist in Windows Media and convert them together.
                    //Unfortunality there was no method found for it.
                    //playlist.Count is at all time 0
                    IWMPPlaylist playlist = wmpApp.getByAttribute(ATTRIB_NAME_SOURCE_URL, sourceUrl);
                    // A missing or empty lookup result counts as not registered, and the file is
                    // added to the player's library under the collection's display name.
                    if (playlist == null || playlist.count == 0)
                    {

                        // Registration is attempted even when the save above failed; unlike
                        // MediaDBWMPLibrary, this code does not check that the file exists first.
                        IWMPMedia pMedia = wmpApp.mediaCollection.add(sourceUrl);
                        // The name shown in the player is taken from the collection's display
                        // name, not from the file name.
                        pMedia.name = mediaCollection.displayName;
                    }
            }

            // Registering with the player does not affect this result; it reports only the file
            // saves.
            return success;
        }

        #endregion // list management methods

        /// <summary>
        /// adds a media collection to this media db
        /// </summary>
        /// <param name="collection">source collection</param>
        /// <returns>Returns true, if operation is successful, false, if it fails.</returns>
        public override bool addMediaCollection(MediaCollection collection)
        {
            // Rejects collections when the player is missing, so nothing ends up queued for
            // saveMediaLists.
            if (!WMPApiManager.isWMPInstalled)
                return false;

            // Adding a collection whose ID is already present is ignored, so the earlier instance
            // stays in place.
            if (!mediaLists.Contains(collection.ID))
            {
                mediaLists.Add(collection.ID, collection);
            }

            // Reports success both for a new ID and for a duplicate.
            return true;
        }

        /// <summary>
        /// Creates a new MediaCollectionItem for saving it in this MediaDB.
        /// In this method the target collection is normally not necessary.
        /// But it is important for some collection based MediaDBs like WMP.
        /// </summary>
        /// <param name="sourceDB">source media db object</param>
        /// <param name="oldList">source collection object</param>
        /// <param name="oldItem">source collection item object</param>
        /// <param name="targetCollectionID">id of target collection</param>
        /// <param name="targetMediaProps">The properties for new media item. If this value is null, target media file will not be generated</param>
        /// <param name="errorList">Returns reference to exceptionList</param>
        /// <returns></returns>
        public override MediaCollectionItem createNewMediaCollectionItem(MediaDBGeneric sourceDB, MediaCollection oldList, MediaCollectionItem oldItem, ref MediaListId targetCollectionID, MediaPropsGeneric targetMediaProps, ref ExceptionList errorList)
        {
            // The base class may return null; only a non-null item gets a new location.
            MediaCollectionItem newItem = base.createNewMediaCollectionItem(sourceDB, oldList, oldItem,
                                        ref targetCollectionID, targetMediaProps, ref errorList);

            if (newItem != null)
            {
                // The root folder is decided from the old and new item by the base class.
                string baseFolder = getRootFolderForNewItem(deviceId, oldItem, newItem, null);

                //create new media location
                UniversalLocation newMediaLocation = sourceDB.createNewMediaLocation(deviceId, oldItem, newItem, null, null, baseFolder);

                //set media location back to newItem
                newItem.location = newMediaLocation;
            }

            // May be null, and callers then get no item back.
            return newItem;
        }

        /// <summary>
        /// returns the default MediaListFormat for this MediaDB
        /// </summary>
        /// <returns>Returns the default MediaListFormat enum for this MediaDB</returns>
        public override MediaListFormat GetDefaultMediaListFormat()
        {
            // New playlists are written as WPL, which matches the .wpl extension chosen in
            // createNewMediaCollection.
            return MediaListFormat.wpl;
        }

        /// <summary>
        /// Gets a list of supported MediaFormats for this MediaDB.
        /// </summary>
        public override ArrayList SupportedMediaFormats
        {
            get
            {
                // Built lazily on first access and then cached; the list is filled only once.
                if (null == m_supportedMediaFormats)
                {
                    m_supportedMediaFormats = new ArrayList();

                    // Video formats.
                    m_supportedMediaFormats.Add(new FormatVideo_AVI());
                    m_supportedMediaFormats.Add(new FormatVideo_WMV());
                    m_supportedMediaFormats.Add(new FormatVideo_MOV());

                    // MP3 is the only audio format listed.
                    m_supportedMediaFormats.Add(new FormatAudio_MP3());

                    // Picture formats; GIF appears here but not in the WMP library MediaDB.
                    m_supportedMediaFormats.Add(new FormatPicture_JPEG());
                    m_supportedMediaFormats.Add(new FormatPicture_BMP());
                    m_supportedMediaFormats.Add(new FormatPicture_GIF());

                }
                return m_supportedMediaFormats;
            }
        }

        /// <summary>
        /// This method should create a new collection on the storage device or in
        /// the windows media library.
        /// </summary>
        /// <param name="oldCollection">The sorce collection from with the collection details could be taken.</param>
        /// <param name="parentCollection">The parent folder that should contain the new collection. If this parameter is null, the target collection will be generated in the root directory of the storage device.</param>
        /// <returns>If a collection can be generated on the target device, it should return true, but if an error occured, the method should return false.</returns>
        public override MediaCollection createNewMediaCollection(MediaCollection oldCollection, MediaCollection parentCollection, ref ExceptionList errorList)
        {
            // Placeholder default; the switch below overwrites it in every branch, the default
            // branch included.
            string baseFolder = PathGenerator.GetMyDocuments();
            // Picks the target folder by media type, so a new playlist lands in the matching known
            // user folder.
            switch (oldCollection.mediaType)
            {
                case MediaTypeFlags.Audio:
                    baseFolder = PathGenerator.GetMyMusic();
                    break;

                case MediaTypeFlags.Video:
                    baseFolder = PathGenerator.GetMyVideos();
                    break;

                case MediaTypeFlags.Pictures:
                    baseFolder = PathGenerator.GetMyPictures();
                    break;

                default:
                    // Unknown or mixed types are placed in My Videos.
                    baseFolder = PathGenerator.GetMyVideos();
                    break;
            }

            //Windows Media Player goesn't work good if the MediaCollectionItem has different file extension to
            //the containing MediaCollection.
            //E.g. if you want to save a mediacollectionitem in .wpl format, than the media file has to end with .wpl also, otherwise
            //Windows Media Player doesn't show anything in the playlist.
            //But if we want to save it in .mpl format MPL must be replaced with .wpl
            int indexOfLastDirSep = oldCollection.displayName.LastIndexOf(Path.DirectorySeparatorChar);
            // The name with its folder part removed; it is also used as the new collection's
            // display name.
            string windowsCollectionName = oldCollection.displayName.Substring(indexOfLastDirSep + 1);

            // The old extension is replaced with .wpl. Example: "Party.mpl" under My Music gives
            // "<My Music>\Party.wpl".
            string mediaLocation = Path.Combine(baseFolder, Path.GetFileNameWithoutExtension(windowsCollectionName) + ".wpl");

            PathFileSystem path = new PathFileSystem(deviceId, mediaLocation);
            UniversalLocation location = new UniversalLocation(path);
            
            // Only a collection object is created here; no file is written until saveMediaLists
            // runs.
            MediaCollection newCollection = new MediaCollection(this);
            newCollection.displayName = windowsCollectionName;//set the original name to displayName
            // The media type is copied so the same type decides the folder the next time.
            newCollection.mediaType = oldCollection.mediaType;
            // A file-system location is required, since saveMediaLists casts every location to a
            // file-system path.
            newCollection.location = location;

            return newCollection;
        }

        /// <summary>
        /// Returns supported types of media like audio, video and pictures.
        /// </summary>
        /// <returns>Returns supported types of media like audio, video and pictures.</returns>
        public override MediaTypeFlags getSupportedMediaTypes()
        {
            // Contacts are not included; they are handled by the contacts MediaDB.
            return (MediaTypeFlags.Audio | MediaTypeFlags.Pictures | MediaTypeFlags.Video); 
        }

        /// <summary>
        /// Returns the media db environment (computer or device)
        /// </summary>
        /// <returns></returns>
        public override MediaDBEnvironment getEnvironment()
        {
            // The player's playlists live on the computer, not on a device.
            return MediaDBEnvironment.computer;
        }

        #endregion //public methods and properties

        //--------------------------------------------------------------------
        // private methods & Properties
        //--------------------------------------------------------------------
        #region private methods

        public override string getDisplayName()
        {
            // Fixed product name; it is not localized, unlike the other MediaDBs.
            return "Windows Media Player";
        }

        /// <summary>
        /// This method loads only the MediaCollections from the storage device or Windows Media Library.
        /// </summary>
        /// <param name="errorList">Returns reference to exceptionList</param>
        /// <returns>Returns true, if MediaCollections could be loaded successfully</returns>
        public override bool loadMediaCollections(ref ExceptionList errorList)
        {
            // Returns false before clearing if initialization fails, leaving earlier collections
            // in place.
            WMPApiManager.Initialize();
            if (!WMPApiManager.WMPInitialized)
                return false;

            // Cleared only once the player is known to be usable.
            clearMediaLists();

            // The same player object is used for the query and for item access.
            WindowsMediaPlayerClass wmpApp = WMPApiManager.GetWMPApp();

            // Set to false when any playlist's collection cannot be created; the loop keeps going.
            bool success = true;

            //search all MediaCollections
            IWMPPlaylist playlist = wmpApp.getByAttribute(ATTRIB_NAME_MEDIA_TYPE, ATTRIB_VALUE_PLAYLIST);
            // Counted once; with zero playlists the method succeeds with no collections.
            int listCount = playlist.count;
            for (int i = 0; i < listCount; i++)
            {
                IWMPMedia pMedia = playlist[i];

                // Each playlist is addressed by its file path, as in loadMediaLists.
                PathFileSystem path = new PathFileSystem(deviceId, pMedia.sourceURL);
                UniversalLocation location = new UniversalLocation(path);

                // Only the collection is created; its items are not loaded here.
                MediaCollection newCollection = createMediaCollection(location, null, ref errorList);
                if (newCollection == null)
                    success = false;
                else
                {
                    //store collection name in displayName of newCollection
                    newCollection.displayName = pMedia.name;
                }
            }

            // A false result may come with a partial set of collections.
            return success;
        }

        #endregion //private methods
    }
}
