/*
 * Builds and keeps the set of media databases and file managers for the local computer device.
 * initializeDevice clears the media DB list, then refills it with the DBs that pass both the
 * license check and isSupported, gated by full-GUI and contacts licensing, and finally hands off
 * to the base class. Custom and individual folder DBs are tracked in this device's mediaDBs, the
 * shared MediaDBsPool and the XML config, which the create, save and remove methods update. The
 * remaining overrides answer device queries with the user's standard folders or fixed values.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using TalleMex.Devices;
using TalleMex.Media.Exceptions;
using TalleMex.Util;
using TalleMex.Media.Pathes;
using TalleMex.Media;
using TalleMex.Media.MediaDBs;
using TalleMex.Media.MediaLocations;
using TalleMex.DeviceManager;
using Microsoft.Win32;
using TalleMex.Engine;
using TalleMex.FileManagers;
using TalleMex.Util.Xml;
using TalleMex.Capabilities;
using TalleMex.Engine.DeviceProfiles;
using TalleMex.Util.Licensing;
using System.Management;

namespace TalleMex.DeviceManager
{
    /// <summary>
    /// Device for the local machine; every folder DB built in this class is tagged
    /// MediaDBEnvironment.computer.
    /// </summary>
    public class DeviceComputer : DeviceGeneric
    {

        //*******************************

        public DeviceComputer(DeviceIdComputer id)
            : base(id)
        {
        }

        /// <summary>
        /// Each optional DB is added only when isLicensedMediaDB and isSupported both pass. A DB's
        /// companion file manager is added only inside that same branch, so within this method no
        /// companion file manager is registered without its DB.
        /// </summary>
        public override bool initializeDevice()
        {
            // The computer file manager is registered first and unconditionally, before any
            // licensing check.
            FileManagerComputer fileManagerComputer = new FileManagerComputer((DeviceIdComputer)this.ID);
            this.fileManagers.AddFileManager(fileManagerComputer);

            if (LicensingManager.isFullGui())
            {
                this.fileManagers.AddFileManager(new FileManagerUniversalContacts(this.ID));

            }
            // Clearing first lets the checks below decide the whole DB list on each call.
            mediaDBs.MediaDBs.Clear();

            // Everything in this block, including the standard-folder DBs and the user-configured
            // folder DBs, exists only in the full GUI edition.
            if (LicensingManager.isFullGui())
            {
                
                //Winamp
                MediaDBWinamp mcMediaDBWinamp = new TalleMex.Media.MediaDBs.MediaDBWinamp(this.ID);
                if (isLicensedMediaDB(mcMediaDBWinamp) && mcMediaDBWinamp.isSupported())
                {
                    mediaDBs.AddMediaDB(mcMediaDBWinamp);
                }

                //WMP library
                MediaDBWMPLibrary mcMediaDBWMPLibrary = new TalleMex.Media.MediaDBs.MediaDBWMPLibrary(this.ID);
                //Filemanager for WMPLibrary
                FileManagerWMPLibrary fileManager;

                if (isLicensedMediaDB(mcMediaDBWMPLibrary) && mcMediaDBWMPLibrary.isSupported())
                {
                    mediaDBs.AddMediaDB(mcMediaDBWMPLibrary);
                    fileManager = new TalleMex.FileManagers.FileManagerWMPLibrary((DeviceIdComputer)this.ID);
                    fileManagers.AddFileManager(fileManager);
                }

                //iTunes
                string sITunesMediaFolder = PathGenerator.GetiTunesMusicFolderPath();

                // A null or empty path skips this DB entirely, so no folder DB is built without a
                // location.
                if (sITunesMediaFolder != null && sITunesMediaFolder.Length > 0)
                {
                    //MediaDBiTunes
                    ArrayList locationsMediaDBiTunes = new ArrayList();
                    //Create Pathes and MediaLocations
                    PathFileSystem mediaDBiTunesPath = new PathFileSystem(this.ID, sITunesMediaFolder);
                    locationsMediaDBiTunes.Add(new UniversalLocation(mediaDBiTunesPath));

                    //Create MediaDBs
                    MediaDBFileSystem mediaDBiTunes = new MediaDBFileSystem(Engine.Resources.STRING_ITUNES_FOLDER_MUSIC, "25674DA7-A3F6-4d30-A30B-BEA2DC4F3064", this.ID, MediaTypeFlags.Audio, MediaDBEnvironment.computer, locationsMediaDBiTunes);

                    // Each standard folder DB here is given its own constant id string, whereas
                    // createMediaDBsFileSystemIndividual generates a new Guid every time.
                    if (isLicensedMediaDB(mediaDBiTunes) && mediaDBiTunes.isSupported())
                    {
                        mediaDBs.AddMediaDB(mediaDBiTunes);
                    }
                }

                //iTunesVideo
                string sITunesVideoMediaFolder = PathGenerator.GetiTunesVideoFolderPath();

                if (sITunesVideoMediaFolder != null && sITunesVideoMediaFolder.Length > 0)
                {
                    //MediaDBiTunesVideo
                    ArrayList locationsITunesVideo = new ArrayList();
                    //Create Pathes and MediaLocations
                    PathFileSystem iTunesVideoPath = new PathFileSystem(this.ID, sITunesVideoMediaFolder);
                    locationsITunesVideo.Add(new UniversalLocation(iTunesVideoPath));
                    //iTunes Podcast Folder
                    string sITunesPodcatsMediaFolder = PathGenerator.GetiTunesPodcatsFolderPath();
                    // The podcast folder is an optional second location of the same video DB; when
                    // its path is null or empty the DB has only the video folder.
                    if (sITunesPodcatsMediaFolder != null && sITunesPodcatsMediaFolder.Length > 0)
                    {
                        PathFileSystem iTunesVideoPathPodCasts = new PathFileSystem(this.ID, sITunesPodcatsMediaFolder);
                        locationsITunesVideo.Add(new UniversalLocation(iTunesVideoPathPodCasts));
                    }

                    //Create MediaDBs
                    MediaDBFileSystem mediaDBiTunesVideo = new MediaDBFileSystemITunesVideo(Engine.Resources.STRING_ITUNES_FOLDER_VIDEOS, "48F69D26-DEA4-419c-BB90-1AED098E4247", this.ID, MediaTypeFlags.Video, MediaDBEnvironment.computer, locationsITunesVideo, sITunesVideoMediaFolder);

                    // The subclass used for this DB also receives the video root path as its own
                    // argument, besides the location list that may hold a second folder.
                    if (isLicensedMediaDB(mediaDBiTunesVideo) && mediaDBiTunesVideo.isSupported())
                    {
                        mediaDBs.AddMediaDB(mediaDBiTunesVideo);
                    }
                }


                //Windows Explorer Folders
                //MyPictures
                string sMyPicturesFolder = PathGenerator.GetMyPictures();

                // The user's pictures, music and videos folders follow the same pattern: one
                // location, a constant id and a single media type flag.
                if (sMyPicturesFolder != null && sMyPicturesFolder.Length > 0)
                {
                    //MyPicturesMediaDB
                    ArrayList locationsMyPicturesMediaDB = new ArrayList();
                    //Create Pathes and MediaLocations
                    PathFileSystem myPicturesMediaDBPath = new PathFileSystem(this.ID, sMyPicturesFolder);
                    locationsMyPicturesMediaDB.Add(new UniversalLocation(myPicturesMediaDBPath));

                    //Create MediaDBs
                    MediaDBFileSystem myPicturesMediaDB = new MediaDBFileSystem(Engine.Resources.STRING_WINDOWS_FOLDER_PICTURES, "43D5CD3B-E362-446a-8844-4858B16F1C79", this.ID, MediaTypeFlags.Pictures, MediaDBEnvironment.computer, locationsMyPicturesMediaDB);

                    if (isLicensedMediaDB(myPicturesMediaDB) && myPicturesMediaDB.isSupported())
                    {
                        mediaDBs.AddMediaDB(myPicturesMediaDB);
                    }
                }

                //MyMusic
                string sMyMusicFolder = PathGenerator.GetMyMusic();

                if (sMyMusicFolder != null && sMyMusicFolder.Length > 0)
                {
                    //MyMusicMediaDB
                    ArrayList locationsMyMusicMediaDB = new ArrayList();
                    //Create Pathes and MediaLocations
                    PathFileSystem myMusicMediaDBPath = new PathFileSystem(this.ID, sMyMusicFolder);
                    locationsMyMusicMediaDB.Add(new UniversalLocation(myMusicMediaDBPath));

                    //Create MediaDBs
                    MediaDBFileSystem myMusicMediaDB = new MediaDBFileSystem(Engine.Resources.STRING_WINDOWS_FOLDER_MUSIC, "04238D19-783D-48ff-BD17-FF693B87F1E6", this.ID, MediaTypeFlags.Audio, MediaDBEnvironment.computer, locationsMyMusicMediaDB);

                    if (isLicensedMediaDB(myMusicMediaDB) && myMusicMediaDB.isSupported())
                    {
                        mediaDBs.AddMediaDB(myMusicMediaDB);
                    }
                }

                //MyVideos
                string sMyVideosFolder = PathGenerator.GetMyVideos();

                if (sMyVideosFolder != null && sMyVideosFolder.Length > 0)
                {
                    //MyVideosMediaDB
                    ArrayList locationsMyMuVideosMediaDB = new ArrayList();
                    //Create Pathes and MediaLocations
                    PathFileSystem myVideosMediaDBPath = new PathFileSystem(this.ID, sMyVideosFolder);
                    locationsMyMuVideosMediaDB.Add(new UniversalLocation(myVideosMediaDBPath));

                    //Create MediaDBs
                    MediaDBFileSystem myVideosMediaDB = new MediaDBFileSystem(Engine.Resources.STRING_WINDOWS_FOLDER_VIDEOS, "F3F19117-9834-4fba-B4BE-E66F6A48F437", this.ID, MediaTypeFlags.Video, MediaDBEnvironment.computer, locationsMyMuVideosMediaDB);

                    if (isLicensedMediaDB(myVideosMediaDB) && myVideosMediaDB.isSupported())
                    {
                        mediaDBs.AddMediaDB(myVideosMediaDB);
                    }
                }

                //Picasa
                MediaDBPicasa mediaDBPicasa = new MediaDBPicasa(this.ID);
                //Filemanager for Picasa
                FileManagerPicasaAlbum filemanagerPicasa;

                if (isLicensedMediaDB(mediaDBPicasa) && mediaDBPicasa.isSupported())
                {
                    mediaDBs.AddMediaDB(mediaDBPicasa);
                    filemanagerPicasa = new TalleMex.FileManagers.FileManagerPicasaAlbum((DeviceIdComputer)this.ID);
                    fileManagers.AddFileManager(filemanagerPicasa);
                }

                //MediaMonkey
                MediaDBMediaMonkey mediaDBMediaMonkey = new TalleMex.Media.MediaDBs.MediaDBMediaMonkey(this.ID);
                //Filemanager
                FileManagerMediaMonkeyPlaylist fileManagerMediaMonkey;

                if (isLicensedMediaDB(mediaDBMediaMonkey) && mediaDBMediaMonkey.isSupported())
                {
                    mediaDBs.AddMediaDB(mediaDBMediaMonkey);
                    fileManagerMediaMonkey = new FileManagerMediaMonkeyPlaylist((DeviceIdComputer)this.ID);
                    fileManagers.AddFileManager(fileManagerMediaMonkey);
                }

                // ShutterFly
                MediaDBShutterFly mediaDBShutterFly = new TalleMex.Media.MediaDBs.MediaDBShutterFly(this.ID);
                //Filemanager for ShutterFly
                FileManagerShutterFlyPlaylist shutterFlyPlaylist;

                if (isLicensedMediaDB(mediaDBShutterFly) && mediaDBShutterFly.isSupported())
                {
                    mediaDBs.AddMediaDB(mediaDBShutterFly);
                    shutterFlyPlaylist = new FileManagerShutterFlyPlaylist((DeviceIdComputer)this.ID);
                    fileManagers.AddFileManager(shutterFlyPlaylist);
                }

                //Config MediaDBFileSystemCustom
                MediaDBCollection mdbColFileSystem = XmlConfig.createMediaDBsFileSystemCustom((DeviceIdComputer)this.ID);
                foreach (MediaDBGeneric mdb in mdbColFileSystem.MediaDBs)
                {
                    if (isLicensedMediaDB(mdb) && mdb.isSupported())
                    {
                        // Marking SaveDBIntoSnapshot makes saveMediaDBFileSystemCustom write these
                        // config-defined DBs back to the config instead of removing them.
                        mdb.SaveDBIntoSnapshot = true;
                        mediaDBs.AddMediaDB(mdb);
                    }
                }

            }

            //individual MdbFileSystem
            MediaDBCollection mdbColIndividual = XmlConfig.createMediaDBsFileSystemIndividual((DeviceIdComputer)this.ID);
            // Individual DBs are loaded in every edition, outside the full-GUI block. The
            // individual file manager after this loop is added even when none of them passes.
            foreach (MediaDBGeneric mdb in mdbColIndividual.MediaDBs)
            {
                if (isLicensedMediaDB(mdb) && mdb.isSupported())
                {
                    mediaDBs.AddMediaDB(mdb);
                }
            }
            //FileManagerIndividual
            fileManagers.AddFileManager(new FileManagerIndividual(this.ID));

            // Contact DBs need both the full GUI and the contacts feature; each of the three is
            // checked on its own, so any subset of them may be added.
            if (LicensingManager.isFullGui() && LicensingManager.isContactsFeaturesEnabled())
            {
                //OutlookDB
                MediaDBOutlook mdbOutlook = new TalleMex.Media.MediaDBs.MediaDBOutlook((DeviceIdComputer)this.ID);
                if (isLicensedMediaDB(mdbOutlook) && mdbOutlook.isSupported())
                {
                    mediaDBs.AddMediaDB(mdbOutlook);
                    FileManagerOutlook fileManagerOutlook = new TalleMex.FileManagers.FileManagerOutlook((DeviceIdComputer)this.ID);
                    fileManagers.AddFileManager(fileManagerOutlook);
                }
                //WABDB
                MediaDBWab mdbWab = new TalleMex.Media.MediaDBs.MediaDBWab((DeviceIdComputer)this.ID);
                if (isLicensedMediaDB(mdbWab) && mdbWab.isSupported())
                {
                    mediaDBs.AddMediaDB(mdbWab);
                    FileManagerWAB fileManagerWAB = new TalleMex.FileManagers.FileManagerWAB((DeviceIdComputer)this.ID);
                    fileManagers.AddFileManager(fileManagerWAB);
                }
                //WindowsContactsDB
                MediaDBWindowsContacts mdbWindowsContacts = new TalleMex.Media.MediaDBs.MediaDBWindowsContacts((DeviceIdComputer)this.ID);
                if (isLicensedMediaDB(mdbWindowsContacts) && mdbWindowsContacts.isSupported())
                {
                    mediaDBs.AddMediaDB(mdbWindowsContacts);
                    FileManagerWindowsContacts fileManagerWindowsContacts = new TalleMex.FileManagers.FileManagerWindowsContacts((DeviceIdComputer)this.ID);
                    fileManagers.AddFileManager(fileManagerWindowsContacts);
                }
            }

            // The base initialization runs only after both lists are filled, and its result
            // becomes this method's result.
            return base.initializeDevice();
        }


        /// <summary>
        /// Returns an existing custom DB that already covers the same media types and folder set,
        /// after adding _profileId to it. Otherwise it builds, loads and registers a new one. An
        /// empty _locations returns null and changes nothing. Every element of _locations must be a
        /// string path, because the foreach casts each one.
        /// </summary>
        public MediaDBGeneric createMediaDBFileSystemCustom(DeviceProfileId _profileId, MediaTypeFlags _mediaTypeFlags, ArrayList _locations)
        {
            MediaDBGeneric mdbCreated = null;
            if (_locations.Count > 0)
            {
                // create properly locations
                ArrayList locationResults = new ArrayList();
                foreach (String locationPathResult in _locations)
                {
                    PathFileSystem pfs = new PathFileSystem(ID, locationPathResult);
                    locationResults.Add(new UniversalLocation(pfs));
                }
                // ArrayList.Sort and the BinarySearch below need UniversalLocation to be
                // comparable, and BinarySearch only gives correct answers on this sorted list.
                // Example: new paths {"D:\B","D:\A"} become [A,B], and an existing DB on {A,B}
                // with the same flags is matched.
                locationResults.Sort();

                // check if mediadb with same locations already exist
                foreach (MediaDBGeneric mediaDB in mediaDBs.MediaDBs)
                {
                    MediaDBFileSystemCustom mdbfs = mediaDB as MediaDBFileSystemCustom;
                    // Two custom DBs count as the same when they have the same media types, the same
                    // number of locations and every existing location is found in the new sorted
                    // list. Order does not matter, so {A,B} matches {B,A}.
                    if (mdbfs != null && mdbfs.getSupportedMediaTypes() == _mediaTypeFlags && mdbfs.locations.Count == locationResults.Count)
                    {
                        // The flag test above is exact equality. A request for Audio plus Video
                        // does not reuse a DB that supports Audio alone.
                        Boolean isEqual = true;
                        foreach (UniversalLocation loc in mdbfs.locations)
                        {
                            if (locationResults.BinarySearch(loc) < 0)
                            {
                                isEqual = false;
                                break;
                            }
                        }
                        if (isEqual)
                        {
                            // add profileId
                            mdbfs.ProfileIDs.Add(_profileId);
                            // The profile id is appended to ProfileIDs and the matched DB is
                            // returned as it is, with no reload of its collections.
                            return mediaDB;
                        }
                    }
                }

                // otherwise create new mediaDB Object
                string frstLoc = (string)_locations[0];
                // The new DB is named after the first path as the caller gave it, not the first
                // after sorting; its location list is the sorted one.
                MediaDBFileSystemCustom mdbCreate = new MediaDBFileSystemCustom(frstLoc, ID, _mediaTypeFlags, MediaDBEnvironment.computer, locationResults, _profileId);
                ExceptionList locExList = null;
                // Collections are loaded before the DB is registered, so it is already filled when
                // it appears in mediaDBs and the pool.
                mdbCreate.loadMediaCollections(ref locExList);
                mediaDBs.AddMediaDB(mdbCreate);
                
                // Registering in the shared pool as well as on this device keeps the two in step;
                // saveMediaDBsFileSystemCustom removes it from both. Its config entry is written
                // later by saveMediaDBFileSystemCustom.
                MediaDBsPool.Instance.AddMediaDB(mdbCreate);
                mdbCreated = mdbCreate;
            }
            return mdbCreated;
        }
        
        
        

        /// <summary>
        /// Writes or drops one custom DB's config entry, but only when the DB is enabled for the
        /// active profile; otherwise it touches nothing and returns false. With isRemove, the
        /// profile-specific removal is used. Otherwise a DB flagged SaveDBIntoSnapshot, or any
        /// individual DB, is saved, and any other custom DB is removed without a profile argument.
        /// The return value is whatever the chosen XmlConfig call returns, whether it saved or
        /// removed.
        /// </summary>
        public static Boolean saveMediaDBFileSystemCustom(DeviceProfileContext activeProfile, MediaDBFileSystemCustom mediaDB, Boolean isRemove)
        {
            Boolean isRemoved = false;

            if (mediaDB.isEnabledForProfile(activeProfile.profileId))
            {
                if (isRemove)
                {
                    isRemoved = XmlConfig.removeMediaDBFileSystemCustom(mediaDB, activeProfile);
                }
                else
                {
                    // otherwise save
                    if (mediaDB.SaveDBIntoSnapshot || mediaDB is MediaDBFileSystemIndividual)
                    {
                        isRemoved = XmlConfig.saveMediaDBFileSystemCustom(mediaDB);
                    }
                    else
                    {
                        isRemoved = XmlConfig.removeMediaDBFileSystemCustom(mediaDB);
                    }
                }
            }
            return isRemoved;
        
        }

        /// <summary>
        /// Shared body of the public save and remove methods. Every custom DB on this device goes
        /// through saveMediaDBFileSystemCustom; when removing, the profile is then detached from
        /// each one. saveConfig runs once at the end in both modes.
        /// </summary>
        private void saveMediaDBsFileSystemCustom(DeviceProfileContext activeProfile, Boolean isRemove)
        {
            ArrayList toRemove = new ArrayList();
            foreach (MediaDBGeneric mediaDB in this.mediaDBs.MediaDBs)
            {
                MediaDBFileSystemCustom customMdb = mediaDB as MediaDBFileSystemCustom;
                if (customMdb != null)
                {
                    if (isRemove)
                    {
                        // Removal from mediaDBs waits for the second loop, so the list is not
                        // changed while this foreach enumerates it.
                        toRemove.Add(customMdb);
                    }


                    saveMediaDBFileSystemCustom(activeProfile, customMdb, isRemove);
                }
            }
            if (isRemove)
            {
                foreach (MediaDBFileSystemCustom customMdb in toRemove)
                {
                    ArrayList profileIDs = customMdb.ProfileIDs;
                    profileIDs.Remove(activeProfile.profileId);
                    // A DB is dropped from the device and the pool only once no profile uses it,
                    // and individual DBs stay even with no profiles left. Example: ProfileIDs
                    // {p1,p2} minus p1 leaves {p2}, so the DB stays; removing p2 later empties the
                    // list and the DB is dropped.
                    if (profileIDs.Count == 0 && !(customMdb is MediaDBFileSystemIndividual))
                    {
                        mediaDBs.RemoveMediaDB(customMdb);
                        MediaDBsPool.Instance.RemoveMediaDB(customMdb);
                    }
                }
            }

            // Called once after all per-DB XmlConfig calls, in both save and remove modes.
            XmlConfig.saveConfig();
        }

        /// <summary>
        /// Save mode: enabled custom DBs are written or dropped according to SaveDBIntoSnapshot; no
        /// profile is detached.
        /// </summary>
        public void saveMediaDBsFileSystemCustom(DeviceProfileContext activeProfile)
        {
            saveMediaDBsFileSystemCustom(activeProfile, false);
        }

        /// <summary>
        /// Remove mode: the profile's entries are removed and the profile is detached from every
        /// custom DB.
        /// </summary>
        public void removeMediaDBsFileSystemCustom(DeviceProfileContext profile)
        {
            saveMediaDBsFileSystemCustom(profile, true);
        }

        /// <summary>
        /// Creates the individual DBs for a new profile: music always, pictures and videos only in
        /// the full GUI. Each gets a fresh Guid string, an empty location list and the new profile
        /// id. Each is added to this device, the shared pool and the XML config, and the config is
        /// saved once at the end.
        /// </summary>
        public void createMediaDBsFileSystemIndividual(DeviceProfileContext newProfile)
        {
            string guid = Guid.NewGuid().ToString(); 
            MediaDBFileSystemIndividual mediaDBfs = new MediaDBFileSystemIndividual(Engine.Resources.STRING_INDIVIDUAL_MUSIC, guid, ID, MediaTypeFlags.Audio,
                MediaDBEnvironment.computer, new ArrayList(), newProfile.profileId);

            mediaDBs.AddMediaDB(mediaDBfs);
            MediaDBsPool.Instance.AddMediaDB(mediaDBfs);
            XmlConfig.saveMediaDBFileSystemCustom(mediaDBfs);

            if (LicensingManager.isFullGui())
            {
                // A new Guid is drawn for each DB, so the ids of the three DBs differ.
                guid = Guid.NewGuid().ToString(); 
                MediaDBFileSystemIndividual mediaDBfsPics = new MediaDBFileSystemIndividual(Engine.Resources.STRING_INDIVIDUAL_PICTURES,
                    guid, ID, MediaTypeFlags.Pictures, MediaDBEnvironment.computer, new ArrayList(), newProfile.profileId);

                mediaDBs.AddMediaDB(mediaDBfsPics);
                MediaDBsPool.Instance.AddMediaDB(mediaDBfsPics);

                string guid2 = Guid.NewGuid().ToString();
                MediaDBFileSystemIndividual mediaDBfsVids = new MediaDBFileSystemIndividual(Engine.Resources.STRING_INDIVIDUAL_VIDEOS,
                    guid2, ID, MediaTypeFlags.Video, MediaDBEnvironment.computer, new ArrayList(), newProfile.profileId);

                mediaDBs.AddMediaDB(mediaDBfsVids);
                MediaDBsPool.Instance.AddMediaDB(mediaDBfsVids);

                XmlConfig.saveMediaDBFileSystemCustom(mediaDBfsPics);
                XmlConfig.saveMediaDBFileSystemCustom(mediaDBfsVids);
            }
            // Runs in every edition, after the one or three DB entries have been added.
            XmlConfig.saveConfig();
        }

        /// <summary>
        /// Wraps the file at path in a new item and hands it to the first individual DB that
        /// matches the item's media type and is enabled for the profile, returning that DB's
        /// display item. Returns null when loadMediaFormat fails or no DB matches. It calls the
        /// DB's addIndividualItem, the reverse of the naming in addIndividualItem below.
        /// </summary>
        public MediaCollectionItemDisplay addNewIndividualItem(string path, DeviceProfileContext activeProfile)
        {
            MediaCollectionItemDisplay mediaItem = null;
            MediaCollectionItem mci = new MediaCollectionItem();
            PathFileSystem pfs = new PathFileSystem(ID, path);
            mci.location = new UniversalLocation(pfs);
            mci.displayName = path;
            // The media type used to pick a DB is read from mci.MediaProps only after
            // loadMediaFormat has returned true.
            if (TalleMex.Media.MediaManager.loadMediaFormat(mci))
            {
                foreach (MediaDBGeneric mediaDB in this.mediaDBs.MediaDBs)
                {
                    MediaDBFileSystemIndividual mdbIndividual = mediaDB as MediaDBFileSystemIndividual;
                    if (mdbIndividual != null)
                    {
                        // Exact equality: an audio item goes only to a DB whose supported types
                        // are exactly Audio, like the music DB made by
                        // createMediaDBsFileSystemIndividual.
                        if (mdbIndividual.getSupportedMediaTypes() == mci.MediaProps.MediaType)
                        {
                            if (mdbIndividual.isEnabledForProfile(activeProfile.profileId))
                            {
                                mediaItem = mdbIndividual.addIndividualItem(mci);
                                // Stopping at the first match means an item is added to one DB at
                                // most.
                                break;
                            }
                        }
                    }
                }
            }
            return mediaItem;
        }

        /// <summary>
        /// Same lookup as addNewIndividualItem, but it calls the DB's addNewIndividualItem and
        /// returns its Pair. The result is null when the format does not load or no DB matches.
        /// </summary>
        public Pair addIndividualItem(string path, DeviceProfileContext activeProfile)
        {
            Pair pairExList = null;
            MediaCollectionItem mci = new MediaCollectionItem();
            PathFileSystem pfs = new PathFileSystem(ID, path);
            mci.location = new UniversalLocation(pfs);
            mci.displayName = path;

            if (TalleMex.Media.MediaManager.loadMediaFormat(mci))
            {
                foreach (MediaDBGeneric mediaDB in this.mediaDBs.MediaDBs)
                {
                    MediaDBFileSystemIndividual mdbIndividual = mediaDB as MediaDBFileSystemIndividual;
                    if (mdbIndividual != null)
                    {
                        if (mdbIndividual.getSupportedMediaTypes() == mci.MediaProps.MediaType)
                        {
                            if (mdbIndividual.isEnabledForProfile(activeProfile.profileId))
                            {
                                pairExList = mdbIndividual.addNewIndividualItem(mci);
                                break;
                            }
                        }
                    }
                }
            }

            return pairExList;
        }

        //---------------------------------------
        // I N F O
        //---------------------------------------
        public override DeviceType getDeviceType()
        {
            return DeviceType.Computer;
        }

        public override string getDisplayName()
        {
            return "PC";
        }

        /// <summary>
        /// Returns the music folder path without its first three characters, which assumes a
        /// drive-letter prefix. Example: "D:\Media\Music" becomes "Media\Music". A null path throws
        /// NullReferenceException, and a path shorter than three characters throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        protected override String GetMusicFolderName()
        {
            string path = PathGenerator.GetMyMusic();

            path = path.Substring(3);// remove C:\ or D:\ at the beginning
            return (path);
        }

        /// <summary>
        /// Same three-character cut as GetMusicFolderName, applied to the pictures folder.
        /// </summary>
        protected override String GetPicturesFolderName()
        {
            string path = PathGenerator.GetMyPictures();

            path = path.Substring(3);// remove C:\ or D:\ at the beginning
            return (path);
        }

        /// <summary>
        /// Same three-character cut as GetMusicFolderName, applied to the videos folder.
        /// </summary>
        protected override String GetVideoFolderName()
        {
            string path = PathGenerator.GetMyVideos();
            path = path.Substring(3);// remove C:\ or D:\ at the beginning
            return (path);
        }

        /// <summary>
        /// The music folder is returned as the destination directory for any itemSize; picture and
        /// video items likewise go to their standard folders.
        /// </summary>
        public override string AddMusicItem(UInt64 itemSize)
        {
            string addDir = PathGenerator.GetMyMusic();

            return addDir;
        }

        public override String AddPictureItem(UInt64 itemSize)
        {
            string addDir = PathGenerator.GetMyPictures();

            return addDir;
        }

        public override String AddVideoItem(UInt64 itemSize)
        {
            string addDir = PathGenerator.GetMyVideos();

            return addDir;
        }

        // DeviceCaps
        public override bool getDeviceCapabilities(DeviceCapabilities devCap)
        {
            devCap.SupportedMediaFormats = null;

            return true;
        }

        public override ArrayList ConfigTags
        {
            get
            {
                // The tag list is built once on first access, and the same ArrayList is returned
                // afterward, holding only Tags.Default unless a caller changes it.
                if (m_configTags == null)
                {
                    m_configTags = new ArrayList();
                    m_configTags.Add(Tags.Default);
                }

                return m_configTags;
            }
        }

        /// <summary>
        /// Does nothing; errorList is left as passed.
        /// </summary>
        public override void PutLinksXml(ref ExceptionList errorList)
        {
        }

        public override bool UploadDeviceClient(ref Exception errorList)
        {
            // Reports success without any upload; checkDeviceClient below likewise returns true.
            return true;
        }

        public override bool checkDeviceClient()
        {
            return true;
        }

        /// <summary>
        /// Strips every trailing backslash, then restores one only for a bare drive such as "C:".
        /// On Windows, "C:" alone names the current directory on that drive rather than its root.
        /// </summary>
        public override string correctDevicePath(string devPath)
        {
            string correctedPath = devPath.TrimEnd('\\');
            // Examples: "D:\Music\\" becomes "D:\Music", and "C:\\" becomes "C:" and then "C:\".
            // An empty string stays empty; a null devPath throws at TrimEnd.
            if ((correctedPath.Length == 2) && (correctedPath[1] == ':'))
            {
                correctedPath += "\\"; //root directory needs to be terminated with a backslash
            }
            return correctedPath;
        }
    }

}
