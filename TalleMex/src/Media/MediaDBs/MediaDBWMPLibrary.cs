using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.IO;
using WMPLib;

using TalleMex.Media.MediaLocations;
using TalleMex.Media.MediaProps;
using TalleMex.Media.IDS;
using TalleMex.Media.Pathes;
using TalleMex.Media.Formats;
using TalleMex.Media.Formats.MediaFormats;
using TalleMex.DeviceManager;
using TalleMex.Util.Localization;
using TalleMex.Media.ApiManagers;
using TalleMex.Media.Exceptions;
using TalleMex.Util;

namespace TalleMex.Media.MediaDBs
{
    /// <summary>
    /// This class implements MediaDB specific functions for Windows Media Library
    /// </summary>
    public class MediaDBWMPLibrary : MediaDBGeneric
    {
        /// <summary>
        /// Public fixed identifier of the WMP library MediaDB, handed to the base class; it differs
        /// from the playlist MediaDB identifier.
        /// </summary>
        public const string MEDIADB_WMPLibrary_GUID = "32283AFB-1AA0-4666-B142-96E85728823D";

        #region constants for accessing wmp library
        /// <summary>
        /// The same attribute name selects the audio, video, photo and playlist views of the
        /// library.
        /// </summary>
        public const string ATTRIB_NAME_MEDIA_TYPE = "MediaType";
        /// <summary>
        /// Attribute values for the three whole-library views loaded first in both load methods.
        /// </summary>
        public const string ATTRIB_VALUE_AUDIO = "audio";
        public const string ATTRIB_VALUE_VIDEO = "video";
        public const string ATTRIB_VALUE_PHOTO = "photo";
        /// <summary>
        /// Value that selects the saved playlists in the library.
        /// </summary>
        public const string ATTRIB_VALUE_PLAYLIST = "playlist";

        /// <summary>
        /// Used in saveMediaLists to check whether a written playlist file is already registered.
        /// </summary>
        private const string ATTRIB_NAME_SOURCE_URL = "SourceUrl";

        //this is not an attribute of WMP playlist, but an attribute of WMP media.
        //Since only media is used for content of each playlist
        private const string ATTRIB_NAME_MEDIA_CONTENT_TYPES = "MediaContentTypes";//type of all media contained in this playlist
        #endregion //constants for accessing wmp library

        #region public methods
        //--------------------------------------------------------------------
        // public methods & properties
        //--------------------------------------------------------------------
        
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="deviceID">device id object</param>
        public MediaDBWMPLibrary(DeviceIdGeneric deviceID)
            : base(MediaDBWMPLibrary.MEDIADB_WMPLibrary_GUID, deviceID)
        {
        }

        /// <summary>
        /// This method returns if the MediaDB and its API is supported by this machine
        /// </summary>
        /// <returns>Returns true, if MediaDB and API is supported, false if not</returns>
        public override bool isSupported()
        {
            // Checks only the installation; the API is initialized in the load and save methods.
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
            // If initialization fails, the method returns before any collection is cleared.
            WMPApiManager.Initialize();
            if (!WMPApiManager.WMPInitialized)
                return false; ;
            
            // Each list's result is combined with &=, so any failure makes the whole result false.
            bool success = true;

            // Cleared before the try block; an exception midway leaves only the lists loaded so
            // far.
            clearMediaLists();

            // A COM or loading exception is caught, logged and merged into errorList instead of
            // being thrown to the caller.
            try
            {
                WindowsMediaPlayerClass wmpApp = WMPApiManager.GetWMPApp();

                // The same location and path variables are reused for the three whole-library
                // lists and for each playlist.
                UniversalLocation location = null;
                PathWMPLibrary path = null;


                //create first audio only playlist
                IWMPPlaylist playlist = wmpApp.getByAttribute(ATTRIB_NAME_MEDIA_TYPE, ATTRIB_VALUE_AUDIO);
                // The library views are wrapped as library paths around the player's query result,
                // not as files.
                path = new PathWMPLibrary(deviceId, playlist);
                //create universal location
                location = new UniversalLocation(path);
                MediaCollection newMediaCollection = null;
                // The audio, video and photo views are loaded in that fixed order, so they are
                // added before any saved playlist.
                success &= loadMediaList(location, ref newMediaCollection, null, ref errorList);

                //second create videooly playlist
                playlist = wmpApp.getByAttribute(ATTRIB_NAME_MEDIA_TYPE, ATTRIB_VALUE_VIDEO);
                path = new PathWMPLibrary(deviceId, playlist);
                //create universal location
                location = new UniversalLocation(path);
                MediaCollection newMediaCollection2 = null;
                success &= loadMediaList(location, ref newMediaCollection2, null, ref errorList);

                //create picture playlist
                playlist = wmpApp.getByAttribute(ATTRIB_NAME_MEDIA_TYPE, ATTRIB_VALUE_PHOTO);
                path = new PathWMPLibrary(deviceId, playlist);
                //create universal location
                location = new UniversalLocation(path);
                MediaCollection newMediaCollection3 = null;
                success &= loadMediaList(location, ref newMediaCollection3, null, ref errorList);
                
                //create playlists for each playlist in Windows Media Player library
                playlist = wmpApp.getByAttribute(ATTRIB_NAME_MEDIA_TYPE, ATTRIB_VALUE_PLAYLIST);

                // Saved playlists follow the three library views.
                int listCount = playlist.count;
                for (int i = 0; i < listCount; i++)
                {
                    IWMPMedia pMedia = playlist[i];
                    // Saved playlists are read from their files, as in MediaDBWMP, while the
                    // library views above are read through the player.
                    PathFileSystem sourceUrl = new PathFileSystem(deviceId, pMedia.sourceURL);

                    //create universal location
                    location = new UniversalLocation(sourceUrl);
                    MediaCollection newMediaCollection4 = null;
                    // The display name is set only on success, because the collection can stay
                    // null when loading fails.
                    if (loadMediaList(location, ref newMediaCollection4, null, ref errorList))
                    {
                        // The player's playlist name replaces the name derived from the file.
                        newMediaCollection4.displayName = pMedia.name;
                    }
                    else
                        success = false;
                }
            }
            catch (Exception e)
            {
                // Logs the exception and its stack trace before merging it into the caller's error
                // list.
                Logger.Write("Exception occurs in MediaDBWMPLibrary.loadMediaLists(...). \"{0}\"\n{1}",
                    Util.Logger.LogStyle.none, e, e.StackTrace);

                // The exception is merged into errorList, which may replace the list object the
                // caller passed in.
                errorList = ExceptionList.Merge(errorList, e);

                success = false;
            }

            return success;
        }

        /// <summary>
        /// This method saves all MediaLists.
        /// </summary>
        /// <param name="errorList">Returns reference to exceptionList</param>
        /// <returns></returns>
        public override bool saveMediaLists(ref ExceptionList errorList)
        {
            // Starts true and is combined with &= per collection, so the other collections are
            // still saved after a failure.
            bool success = true;

            // Returns false without saving if the player is unusable.
            WMPApiManager.Initialize();
            if (!WMPApiManager.WMPInitialized)
                return false;

            // Needed only for the ASX branch below, to check and register playlist files.
            WindowsMediaPlayerClass wmpApp = WMPApiManager.GetWMPApp();

            foreach (MediaCollection mediaCollection in this.mediaLists.Values)
            {
                // Only non-empty ASX collections are saved as files; every other collection, empty
                // ASX ones included, goes into the player's library.
                if (mediaCollection.mediaCollectionItems.Count > 0 &&
                    mediaCollection.mediaListFormat == MediaListFormat.asx)
                {
                    // The path is read before the format changes; the location must be a
                    // file-system path, as createNewMediaCollection builds for ASX sources.
                    string sourceUrl = ((PathFileSystem)mediaCollection.location.nativePath).devicePath;
                    // The format is switched to WPL before saving, so the collection is written in
                    // WPL even though its source was ASX.
                    mediaCollection.mediaListFormat = MediaListFormat.wpl;
                    // The file is written first, so the existence check below can see it.
                    success &= saveMediaList(mediaCollection.location, mediaCollection, ref errorList);
                
                    //This method shoud find all playlist in Windows Media and convert them together.
                    //Unfortunality there was no method found for it.
                    //playlist.Count is at all time 0
                    IWMPPlaylist playlist = wmpApp.getByAttribute(ATTRIB_NAME_SOURCE_URL, sourceUrl);
                    // Registration happens only when the lookup finds nothing and the file really
                    // exists, so a failed save never registers a missing file.
                    if ((playlist == null || playlist.count == 0) && SafeIO.FileExists(sourceUrl))
                    {

                        // The file is added to the player's library and named after the
                        // collection.
                        IWMPMedia pMedia = wmpApp.mediaCollection.add(sourceUrl);
                        pMedia.name = mediaCollection.displayName;
                    }
                
                }
                else
                {
                    // A null playlist is passed to the library path; the save writes into the
                    // player's library rather than to a file.
                    IWMPPlaylist wmpPlaylist = null;
                    PathWMPLibrary pathWMP = new PathWMPLibrary(deviceId, wmpPlaylist);
                    UniversalLocation locationWMP = new UniversalLocation(pathWMP);
                    // The format is set to the library format so that saveMediaList writes to the
                    // player's library.
                    mediaCollection.mediaListFormat = MediaListFormat.WMPLibrary;
                    
                    // The collection's own location is not used in this branch; the library
                    // location is used instead.
                    success &= saveMediaList(locationWMP, mediaCollection, ref errorList);
                }
            }

            // Reports only the save results; registration with the player does not affect it.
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
            // A duplicate ID is ignored, and the earlier collection stays registered.
            if (!mediaLists.Contains(collection.ID))
            {
                mediaLists.Add(collection.ID, collection);
            }
            // Always reports success, whether the collection was new or a duplicate.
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
            // The base class may return null, and then no location is set.
            MediaCollectionItem newItem = base.createNewMediaCollectionItem(sourceDB, oldList, oldItem,
                                        ref targetCollectionID, targetMediaProps, ref errorList);
            if (newItem != null)
            {
                // The root folder is chosen by the base class for the new item.
                string baseFolder = getRootFolderForNewItem(deviceId, oldItem, newItem, null);
                //create new media location
                UniversalLocation newMediaLocation = sourceDB.createNewMediaLocation(deviceId, oldItem, newItem, null, null, baseFolder);

                //set media location back to newItem
                newItem.location = newMediaLocation;
            }

            // May be null when the base call failed.
            return newItem;
        }

        

        /// <summary>
        /// returns the default MediaListFormat for this MediaDB
        /// </summary>
        /// <returns>Returns the default MediaListFormat enum for this MediaDB</returns>
        public override MediaListFormat GetDefaultMediaListFormat()
        {
            // By default lists are written into the player's library, not as files.
            return MediaListFormat.WMPLibrary;
        }

        /// <summary>
        /// Gets a list of supported MediaFormats for this MediaDB.
        /// </summary>
        public override ArrayList SupportedMediaFormats
        {
            get
            {
                // Built lazily once and cached; later calls return the same list.
                if (null == m_supportedMediaFormats)
                {
                    m_supportedMediaFormats = new ArrayList();

                    // Video formats.
                    m_supportedMediaFormats.Add(new FormatVideo_AVI());
                    m_supportedMediaFormats.Add(new FormatVideo_WMV());
                    m_supportedMediaFormats.Add(new FormatVideo_MOV());

                    // MP3 is the only audio format listed.
                    m_supportedMediaFormats.Add(new FormatAudio_MP3());
                    
                    // Picture formats; GIF is not listed here, unlike in MediaDBWMP.
                    m_supportedMediaFormats.Add(new FormatPicture_JPEG());
                    m_supportedMediaFormats.Add(new FormatPicture_BMP());
                    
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
            // The collection is always created here; the branches below only decide how its
            // properties are filled.
            MediaCollection newCollection = new MediaCollection(this);

            // Only ASX playlists stored as files get a new .wpl file path; every other source
            // copies its properties unchanged.
            if (oldCollection.location.nativePath is Media.Pathes.PathFileSystem
                && oldCollection.mediaListFormat == MediaListFormat.asx)
            {
                // Placeholder default; every branch of the switch overwrites it.
                string baseFolder = PathGenerator.GetMyDocuments();
                // The target folder follows the media type, so a new playlist file lands in the
                // matching known user folder.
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
                        // Unknown types go to My Music here, while MediaDBWMP uses My Videos.
                        baseFolder = PathGenerator.GetMyMusic();
                        break;
                }

                //Windows Media Player goesn't work good if the MediaCollectionItem has different file extension to
                //the containing MediaCollection.
                //E.g. if you want to save a mediacollectionitem in .wpl format, than the media file has to end with .wpl also, otherwise
                //Windows Media Player doesn't show anything in the playlist.
                //But if we want to save it in .mpl format MPL must be replaced with .wpl
                int indexOfLastDirSep = oldCollection.displayName.LastIndexOf(Path.DirectorySeparatorChar);
                // Used both for the file name and as the display name.
                string windowsCollectionName = oldCollection.displayName.Substring(indexOfLastDirSep + 1);
                // The extension is replaced with .wpl. Example: "Trip.asx" under My Videos gives
                // "<My Videos>\Trip.wpl".
                string mediaLocation = Path.Combine(baseFolder, Path.GetFileNameWithoutExtension(windowsCollectionName) + ".wpl");

                PathFileSystem path = new PathFileSystem(deviceId, mediaLocation);
                UniversalLocation location = new UniversalLocation(path);
                                
                newCollection.displayName = windowsCollectionName;//set the original name to displayName
                newCollection.mediaType = oldCollection.mediaType;
                // The ASX format is kept on purpose, because saveMediaLists switches to WPL only
                // for collections still marked as ASX.
                newCollection.mediaListFormat = oldCollection.mediaListFormat;
                // A file-system location is required by the cast in saveMediaLists' ASX branch.
                newCollection.location = location;
            }
            else
            {
                // Non-file or non-ASX collections take the old collection's properties, including
                // its location.
                newCollection.CopyPropsFrom(oldCollection);
            }

            return newCollection;
        }

        /// <summary>
        /// Returns supported types of media like audio, video and pictures.
        /// </summary>
        /// <returns>Returns supported types of media like audio, video and pictures.</returns>
        public override MediaTypeFlags getSupportedMediaTypes()
        {
            // Contacts are not included.
            MediaTypeFlags mediaTypeFlags = (MediaTypeFlags.Audio | MediaTypeFlags.Pictures | MediaTypeFlags.Video);
            return mediaTypeFlags;
        }

        /// <summary>
        /// Returns the media db environment (computer or device)
        /// </summary>
        /// <returns></returns>
        public override MediaDBEnvironment getEnvironment()
        {
            // The library lives on the computer, not on a device.
            return MediaDBEnvironment.computer;
        }

        #endregion //public methods and properties

        #region private methods

        public override string getDisplayName()
        {
            // Looked up through the localizer, so the name follows the UI language.
            string displayName = Localizer.GetString("WindowsMediaPlayerLibrary");
            return displayName;
        }

        /// <summary>
        /// This method loads only the MediaCollections from the storage device or Windows Media Library.
        /// </summary>
        /// <param name="errorList">Returns reference to exceptionList</param>
        /// <returns>Returns true, if MediaCollections could be loaded successfully</returns>
        public override bool loadMediaCollections(ref ExceptionList errorList)
        {
            // Returns false before clearing if initialization fails.
            WMPApiManager.Initialize();
            if (!WMPApiManager.WMPInitialized)
                return false;

            // Each collection's result is combined with &=, so a null collection makes the whole
            // result false while the rest are still created.
            bool success = true;

            // Cleared before the try block; an exception leaves a partial set of collections.
            clearMediaLists();

            try
            {
                // The same player object is used for all four queries.
                WindowsMediaPlayerClass wmpApp = WMPApiManager.GetWMPApp();

                UniversalLocation location = null;
                PathWMPLibrary path = null;


                //create first audio only playlist
                IWMPPlaylist playlist = wmpApp.getByAttribute(ATTRIB_NAME_MEDIA_TYPE, ATTRIB_VALUE_AUDIO);
                // Library views are addressed as library paths around the query results.
                path = new PathWMPLibrary(deviceId, playlist);
                //create universal location
                location = new UniversalLocation(path);
                // A null result is kept out of the type assignment but still counts as failure
                // below.
                MediaCollection newMediaCollection = createMediaCollection(location, null, ref errorList);
                if (newMediaCollection != null)
                    newMediaCollection.mediaType = MediaTypeFlags.Audio;
                success &= (newMediaCollection != null);

                //second create videooly playlist
                playlist = wmpApp.getByAttribute(ATTRIB_NAME_MEDIA_TYPE, ATTRIB_VALUE_VIDEO);
                path = new PathWMPLibrary(deviceId, playlist);
                //create universal location
                location = new UniversalLocation(path);
                // The video view gets the same handling as the audio view.
                MediaCollection newMediaCollection2 = createMediaCollection(location, null, ref errorList);
                if (newMediaCollection2 != null)
                    newMediaCollection2.mediaType = MediaTypeFlags.Video;
                success &= (newMediaCollection2 != null);

                //create picture playlist
                playlist = wmpApp.getByAttribute(ATTRIB_NAME_MEDIA_TYPE, ATTRIB_VALUE_PHOTO);
                path = new PathWMPLibrary(deviceId, playlist);
                //create universal location
                location = new UniversalLocation(path);
                // The photo view is mapped to the image media type.
                MediaCollection newMediaCollection3 = createMediaCollection(location, null, ref errorList);
                if (newMediaCollection3 != null)
                    newMediaCollection3.mediaType = MediaTypeFlags.Pictures;
                success &= (newMediaCollection3 != null);




                //create playlists for each playlist in Windows Media Player library
                playlist = wmpApp.getByAttribute(ATTRIB_NAME_MEDIA_TYPE, ATTRIB_VALUE_PLAYLIST);

                // Counted once; with no playlists only the three library views are created.
                int listCount = playlist.count;
                for (int i = 0; i < listCount; i++)
                {
                    IWMPMedia pMedia = playlist[i];

                    //A new WMPLib ICollection contains the information about each WPL playlist.
                    IWMPPlaylist icollection = wmpApp.newPlaylist(pMedia.name, pMedia.sourceURL);
                    PathWMPLibrary icollectionPath = new PathWMPLibrary(deviceId, icollection);
                    UniversalLocation icolletionLoc = new UniversalLocation(icollectionPath);
                    // Only the collection is created; its items are not loaded.
                    MediaCollection newMediaCollection4 = createMediaCollection(icolletionLoc, null, ref errorList);
                    if (newMediaCollection4 != null)
                    {
                        // The player's name is used as the display name.
                        newMediaCollection4.displayName = pMedia.name;
                        // The type is derived from the playlist's content-type attribute, and
                        // unknown values map to UNKNOWN.
                        newMediaCollection4.mediaType = getCollectionType(pMedia);
                    }
                    // One failed playlist makes the result false; the loop carries on.
                    success &= (newMediaCollection4 != null);
                }


            }
            catch (Exception e)
            {
                // Logs the exception text and stack trace before it is merged into the caller's
                // error list.
                Logger.Write("Exception occurs in MediaDBWMPLibrary.loadMediaCollections(...). \"{0}\"\n{1}",
                    Util.Logger.LogStyle.none, e, e.StackTrace);

                // Merging may replace the error list object the caller passed in.
                errorList = ExceptionList.Merge(errorList, e);
                
                success = false;
            }
            
           // False after an exception, even when some collections were created.
           return success;

        }


        /// <summary>
        /// Maps the playlist's content-type attribute to a media type; values without a case, such
        /// as a missing or empty attribute, give UNKNOWN.
        /// </summary>
        private MediaTypeFlags getCollectionType(IWMPMedia playlist)
        {
            // Read as a string, so the switch compares exact text values.
            string mediaTypes = playlist.getItemInfo(ATTRIB_NAME_MEDIA_CONTENT_TYPES);
            switch (mediaTypes)
            {
                case "1":
                    return MediaTypeFlags.Audio;

                case "2":
                    return MediaTypeFlags.none;

                case "3":
                    return MediaTypeFlags.Audio;

                case "4":
                    return MediaTypeFlags.Video;

                case "5":
                    return MediaTypeFlags.Pictures;

                case "6":
                    return MediaTypeFlags.Video;
            }

            return MediaTypeFlags.none;
        }

        #endregion //private methods

    }
}
