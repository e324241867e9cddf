/*
 * Exposes the local Picasa install as a read-only media database for one device. The constructor
 * looks in the registry to see whether Picasa is installed and whether it is version 3, and picks
 * the db3 or db2 folder to match. loadMediaLists and loadMediaCollections both clear the current
 * lists and rebuild them from three sources, in this order: folder locations read by
 * PicasaUtils.ReadPicturesLocations, the screensaver and star lists in that folder, and the .pal
 * album files under Picasa2Albums. Each item loads inside its own try/catch, so a failure is
 * merged into errorList and loading goes on, while the boolean result only records whether every
 * load succeeded. The writing members create nothing, and createNewMediaLocation only builds
 * target file paths for items copied out of Picasa.
 */
using System;
using System.Collections;
using System.IO;

using TalleMex.Util;
using TalleMex.DeviceManager;
using TalleMex.Media.Exceptions;
using TalleMex.Media.Formats;
using TalleMex.Media.IDS;
using TalleMex.Media.MediaProps;
using TalleMex.Media.MediaLocations;
using TalleMex.Media.Pathes;

using Microsoft.Win32;

namespace TalleMex.Media.MediaDBs {
	public class MediaDBPicasa : MediaDBGeneric {
        /// <summary>
        /// Hides the base field of the same name. Static initializers run in textual order, so this
        /// must stay above the three paths built from it; moved below them, they would pass null to
        /// Path.Combine, which throws.
        /// </summary>
        new protected static string
            GOOGLE_USER_FOLDER = Path.Combine(
                Environment.GetFolderPath(
                    Environment.SpecialFolder.LocalApplicationData), "Google");
        new private static string PICASA_DB2_PATH = 
            Path.Combine(GOOGLE_USER_FOLDER, @"Picasa2\db2");
        /// <summary>
        /// Sits inside the same Picasa2 folder as db2; only the last segment differs.
        /// </summary>
        private static string PICASA_DB3_PATH = 
            Path.Combine(GOOGLE_USER_FOLDER, @"Picasa2\db3");
        new private static string PICASA_ALBUMS_PATH = 
            Path.Combine(GOOGLE_USER_FOLDER, @"Picasa2Albums");
        private const string
            MEDIADB_PICASA_GUID = "4F6ECCCF-6FD2-48e5-A927-444D1B57CF16";
        private const string
            PICASA_USER_REG_KEY = @"Software\Google\Picasa\Picasa2\Runtime";
        private const string
            PICASA_LOCAL_REG_KEY = @"SOFTWARE\Google\Picasa\Picasa2\Installer";
        /// <summary>
        /// Set once in the constructor from the version flag; every load method reads the location
        /// list, saverlist.txt and starlist.txt from this folder.
        /// </summary>
        private string PICASA_DB_PATH;
        private bool m_bInstalled;
        private bool m_bIsPicasa3 = false;

        //-----------------------------------------------------------------
        /// <param name="_deviceId">DeviceId to find a Picasa for</param>
		public MediaDBPicasa(DeviceIdGeneric _deviceId) : base(MEDIADB_PICASA_GUID, _deviceId) {
            // Must run first, because it sets both m_bInstalled and the m_bIsPicasa3 flag that the
            // branch below tests.
            SetPicasaInstalled();
            if(m_bIsPicasa3) {
                PICASA_DB_PATH = PICASA_DB3_PATH;
            } else {
                PICASA_DB_PATH = PICASA_DB2_PATH;
            }
		}
        public override bool isSupported() {
            // Fixed at construction; a later install or uninstall is not seen until a new instance
            // is made.
            return m_bInstalled;
        }
        public override bool loadMediaLists(ref ExceptionList errorList) {
            if (!isSupported())
            {
                return false;
            }

            // Empties the existing lists so that a second call rebuilds them instead of adding
            // duplicates.
            this.clearMediaLists();
            // Combined with &= below, so one failed loadMediaList leaves it false even if later
            // loads succeed; an exception does not change it, it only adds to errorList.
            bool returnResult = true;

            ArrayList albumTitles = new ArrayList();
            ArrayList albumLocations = new ArrayList();
            string starDataFile = String.Empty;
            string scrDataFile = String.Empty;

            Logger.VerboseWrite("Loading Picasa's locations listed in {0}...", Logger.LogStyle.none, PICASA_DB_PATH);
            // Fills albumTitles and albumLocations by ref as parallel lists, so entry i of one
            // pairs with entry i of the other, and also returns the data files used by the
            // screensaver and star lists below.
            TalleMex.Util.PicasaUtils.ReadPicturesLocations(
                PICASA_DB_PATH, 
                ref albumTitles,
                ref albumLocations,
                ref starDataFile,
                ref scrDataFile);

            for (int i = 0; i < albumTitles.Count; i++) {
                try {
                    PathFileSystem path = new PathFileSystem(this.deviceId, (String)albumLocations[i]);
                    UniversalLocation loc = new UniversalLocation(path);
                    MediaCollection rootCollection = null;

                    // rootCollection starts as null and is expected to be assigned through the ref
                    // parameter; if it stays null, the next line throws NullReferenceException,
                    // which the catch below merges into errorList.
                    returnResult &= this.loadMediaList(loc, ref rootCollection, null, ref errorList);
                    rootCollection.displayName = (String)albumTitles[i];
                    this.FilterCollection(ref rootCollection);
                }
                catch (Exception ex) {
                    Logger.VerboseWrite("Exception occurred while loading items from {0}", (String)albumLocations[i]);
                    errorList = ExceptionList.Merge (errorList, ex);
                }
            }
            Logger.VerboseWrite("Loading Picasa's locations listed in {0}... Done!", Logger.LogStyle.none, PICASA_DB_PATH);


            // Optional: if the file is missing, this block is skipped without any error, and only
            // the log lines show it.
            String saverlistPath = Path.Combine(PICASA_DB_PATH, "saverlist.txt");
            Logger.VerboseWrite("Loading Picasa's ScreenSavers listed in {0} file...", Logger.LogStyle.none, saverlistPath);
            if (SafeIO.FileExists(saverlistPath)) {
                try { 
                    
                    MediaCollection screenSaverCollection = new MediaCollection(this);
                    // Pairs the list file with the screensaver data file found by
                    // ReadPicturesLocations and the tag "]screensaver"; the star block below does
                    // the same with its own file and tag.
                    PathPicasaAlbum pathSavers = new PathPicasaDefaultAlbum(this.deviceId, saverlistPath, scrDataFile, "]screensaver");
                    UniversalLocation locSavers = new UniversalLocation(pathSavers);

                    returnResult &= this.loadMediaList(locSavers, ref screenSaverCollection, null, ref errorList);

                    this.FilterCollection(ref screenSaverCollection);
                }
                catch (Exception ex) {
                    Logger.VerboseWrite("Exception occurred while loading Picasa's ScreenSavers.");
                    errorList = ExceptionList.Merge (errorList, ex);
                }
            }
            Logger.VerboseWrite("Loading Picasa's ScreenSavers listed in {0} file...Done!", Logger.LogStyle.none, saverlistPath);

            String starlistPath = Path.Combine(PICASA_DB_PATH, "starlist.txt");
            Logger.VerboseWrite("Loading Picasa's StarList listed in {0} file...", Logger.LogStyle.none, starlistPath);
            if (SafeIO.FileExists(starlistPath)) {
                try {                     
                    MediaCollection starCollection = new MediaCollection(this);
                    PathPicasaAlbum pathStar = new PathPicasaDefaultAlbum (this.deviceId, starlistPath, starDataFile, "]star");
                    UniversalLocation locStar = new UniversalLocation(pathStar);

                    returnResult &= this.loadMediaList(locStar, ref starCollection, null, ref errorList);

                    this.FilterCollection(ref starCollection);
                }
                catch (Exception ex) {
                    Logger.VerboseWrite("Exception occurred while loading Picasa's StarList.");
                    errorList = ExceptionList.Merge (errorList, ex);
                }
            }
            Logger.VerboseWrite("Loading Picasa's StarList listed in {0} file...Done!", Logger.LogStyle.none, starlistPath);




            Logger.VerboseWrite("Loading Picasa's Albums (*.pal) located at {0}...", Logger.LogStyle.none, PICASA_ALBUMS_PATH);
            String[] directories = new String[0];
            // Only .pal files inside these subfolders are read; a .pal file placed directly in
            // PICASA_ALBUMS_PATH is never passed to GetFiles.
            directories = SafeIO.GetDirectories(PICASA_ALBUMS_PATH);
            foreach (String dir in directories) {
                String[] palFiles = new string[0];
                palFiles = SafeIO.GetFiles (dir, "*.pal");
                foreach (String palFile in palFiles) {
                    Logger.VerboseWrite("Loading Picasa's Album {0}...", palFile);
                    try {
                        // Each album gets a new collection; a failure in one album is caught per
                        // file, so the rest still load.
                        MediaCollection rootCollection = new MediaCollection(this);
                        PathPicasaAlbum path = new PathPicasaAlbum(this.deviceId, palFile);
                        UniversalLocation loc = new UniversalLocation(path);

                        returnResult &= this.loadMediaList(loc, ref rootCollection, null, ref errorList);
                        this.FilterCollection(ref rootCollection);
                    }
                    catch (Exception ex) {
                        Logger.VerboseWrite("Exception occurred while loading Picasa's Album from {0}.", palFile);
                        errorList = ExceptionList.Merge (errorList, ex);
                    }
                    Logger.VerboseWrite("Loading Picasa's Album {0}...Done!", palFile);
                }
            }
            Logger.VerboseWrite("Loading Picasa's Albums (*.pal) located at {0}...Done!", Logger.LogStyle.none, PICASA_ALBUMS_PATH);

            // True only if the location lists, the screensaver and star lists and every album all
            // loaded.
            return returnResult;
        }
        public override bool saveMediaLists(ref ExceptionList errorList) {
            // Nothing is written back to Picasa; reporting success lets callers go on as though
            // saving had worked.
            return true;
        }
        /// <summary>
        /// Keys mediaLists by collection ID; if the ID is already present, the existing collection
        /// is kept and false is returned.
        /// </summary>
        public override bool addMediaCollection(MediaCollection collection) {
            bool added = false;
            if (!this.mediaLists.Contains(collection.ID))
            {
                this.mediaLists.Add (collection.ID, collection);
                added = true;
            }

            return added;
        }
        public override MediaCollectionItem createNewMediaCollectionItem(MediaDBGeneric sourceDB, MediaCollection oldList, MediaCollectionItem oldItem, ref MediaListId targetCollectionID, MediaPropsGeneric targetMediaProps, ref ExceptionList errorList) {
            // Creates no items in this database, so callers always get null here.
            return null;
        }
        public override MediaListFormat GetDefaultMediaListFormat() {
            return (MediaListFormat.PicasaAlbum);
        }
        public override ArrayList SupportedMediaFormats {
            get {
                // Built on first use and cached in the inherited field; later calls return the
                // same list of picture and video formats.
                if(m_supportedMediaFormats == null) {
                    m_supportedMediaFormats = new ArrayList();
                    m_supportedMediaFormats.Add(new Formats.MediaFormats.FormatPicture_BMP());
                    m_supportedMediaFormats.Add(new Formats.MediaFormats.FormatPicture_GIF());
                    m_supportedMediaFormats.Add(new Formats.MediaFormats.FormatPicture_JPEG());
                    m_supportedMediaFormats.Add(new Formats.MediaFormats.FormatVideo_AVI());
                    m_supportedMediaFormats.Add(new Formats.MediaFormats.FormatVideo_MPEG1());
                    m_supportedMediaFormats.Add(new Formats.MediaFormats.FormatVideo_MPEG2());
                    m_supportedMediaFormats.Add(new Formats.MediaFormats.FormatVideo_WMV());
                    m_supportedMediaFormats.Add(new Formats.MediaFormats.FormatVideo_MOV());
                    m_supportedMediaFormats.Add(new Formats.MediaFormats.FormatVideo_3GP());
                }
                return m_supportedMediaFormats;
            }
        }
        public override MediaCollection createNewMediaCollection(MediaCollection oldCollection, MediaCollection parentCollection, ref ExceptionList errorList) {
            // Always null: new collections are never created inside Picasa.
            return null;
        }
        public override MediaTypeFlags getSupportedMediaTypes() {
            return (MediaTypeFlags.Video |
                    MediaTypeFlags.Pictures);
        }
        public override MediaDBEnvironment getEnvironment() {
            return MediaDBEnvironment.computer;
        }
        private void SetPicasaInstalled() {
            // Both flags are reset first, so a machine where neither registry key is found reports
            // not installed and version 2.
            m_bIsPicasa3 = false;
            m_bInstalled = false;
            RegistryKey key = Registry.CurrentUser.OpenSubKey(PICASA_USER_REG_KEY);
            // The per-user Runtime key is checked first; the machine-wide Installer key is read
            // only when this gives no existing file.
            if (key != null) {
                // A missing AppPath value reads as an empty path, which does not exist.
                string path = key.GetValue("AppPath", string.Empty).ToString();
                m_bInstalled = SafeIO.FileExists(path);
                // Any "3" after the first character of the path counts, e.g. a path ending in
                // "Picasa3.exe" sets the flag, while a path with no "3" leaves it false.
                m_bIsPicasa3 = (path.ToLower().LastIndexOf("3") > 0);
            }
            if (!m_bInstalled) {
                key = Registry.LocalMachine.OpenSubKey(PICASA_LOCAL_REG_KEY);
                if (key != null) {
                    // The machine-wide key stores the program path under "RunPicasa" rather than
                    // "AppPath"; a missing value reads as empty, which does not exist.
                    string path = key.GetValue("RunPicasa", string.Empty).ToString();
                    m_bInstalled = SafeIO.FileExists(path);
                    m_bIsPicasa3 = (path.ToLower().LastIndexOf("3") > 0);
                }
            }
        }

        public override String getDisplayName() {
            // Also used by createNewMediaLocation as the name of the first subfolder under the
            // export folder.
            if(m_bIsPicasa3) {
                return "Picasa3";
            } else {
                return "Picasa2";
            }
        }
        public override MediaDBDisplayCapabilityFlags getDisplayCapability() {
            // Read-only, matching the create and save members above that do nothing.
            return MediaDBDisplayCapabilityFlags.canRead;
        }
        public override UniversalLocation createNewMediaLocation(
            DeviceIdGeneric targetDeviceId,
            MediaCollectionItem oldItem,
            MediaCollectionItem newItem,
            MediaCollection oldList,
            MediaCollection list,
            String folderPath) {
            DeviceGeneric targetDevice = DeviceManager.DeviceManager.Instance.GetDevice(targetDeviceId);

            String mediaExt = null;

            // A new extension is taken only when the media format changes and the new format gives
            // one; otherwise the old file's extension is kept.
            if(newItem.MediaProps.MediaFormat != oldItem.MediaProps.MediaFormat) {
                String path = newItem.MediaProps.MediaFormat.getDefaultExtension();
                if(path != null) {
                    mediaExt = path.ToLower();
                }
            }

            if(mediaExt == null) {
                // With the format unchanged, "IMG_1.JPG" gives ".JPG" and then "JPG"; a name with
                // no extension gives an empty string, so the file becomes "name." below.
                mediaExt = Path.GetExtension(oldItem.location.nativePath.GetFileName());
                if(mediaExt.Length > 0) {
                    mediaExt = mediaExt.Remove(0, 1); /* removes the "." */
                }
            }

            // Items that come from a list are grouped by source and list; e.g. folderPath
            // "D:\Out", Picasa3 and list "Trip" give "D:\Out\Picasa3\Trip". Trim only strips
            // invalid characters from the two ends of a name, not from the middle.
            if(oldList != null) {
                folderPath = Path.Combine(folderPath, this.getDisplayName().Trim(Path.InvalidPathChars));
                folderPath = Path.Combine(folderPath, oldList.displayName.Trim(Path.InvalidPathChars));
            }

            // Keeps the old base name, so two items with the same name in one list map to the same
            // target path.
            String fileName = Path.GetFileNameWithoutExtension(oldItem.location.nativePath.GetFileName());
            String filePath = Path.Combine(folderPath, String.Format("{0}.{1}", fileName, mediaExt));
            PathFileSystem path2 = new PathFileSystem (targetDeviceId, filePath);
            UniversalLocation location = new UniversalLocation(path2);

            return location;

        }
		public override bool loadMediaCollections(ref ExceptionList errorList) 
		{
			if (!isSupported())
			{
				return false;
			}

            this.clearMediaLists();
			bool returnResult = true;

			ArrayList albumTitles = new ArrayList();
			ArrayList albumLocations = new ArrayList();
			string starDataFile = String.Empty;
			string scrDataFile = String.Empty;

			Logger.VerboseWrite("Loading Picasa's locations listed in {0}...", Logger.LogStyle.none, PICASA_DB_PATH);
			TalleMex.Util.PicasaUtils.ReadPicturesLocations(
				PICASA_DB_PATH, 
				ref albumTitles,
				ref albumLocations,
				ref starDataFile,
				ref scrDataFile);

			for (int i = 0; i < albumTitles.Count; i++) 
			{
				try 
				{
					PathFileSystem path = new PathFileSystem(this.deviceId, (String)albumLocations[i]);
					UniversalLocation loc = new UniversalLocation(path);
					// A null return sets returnResult to false; unlike loadMediaList, this call
					// does not itself combine into the result, so the null check is the only
					// failure signal besides exceptions.
					MediaCollection rootCollection = this.createMediaCollection(loc, null, ref errorList);

					if (rootCollection == null)
					{
						returnResult = false;
					}
					else
					{
						rootCollection.displayName = (String)albumTitles[i];
						this.FilterCollection(ref rootCollection);
					}
				}
				catch (Exception ex) 
				{
					Logger.VerboseWrite("Exception occurred while loading items from {0}", (String)albumLocations[i]);
					errorList = ExceptionList.Merge (errorList, ex);
				}
			}
			Logger.VerboseWrite("Loading Picasa's locations listed in {0}... Done!", Logger.LogStyle.none, PICASA_DB_PATH);


			String saverlistPath = Path.Combine(PICASA_DB_PATH, "saverlist.txt");
			Logger.VerboseWrite("Loading Picasa's ScreenSavers listed in {0} file...", Logger.LogStyle.none, saverlistPath);
			if (SafeIO.FileExists(saverlistPath)) 
			{
				try 
				{ 
					// The screensaver list again gets its own data file and tag; the collection is
					// created by createMediaCollection rather than by constructing it here first.
					PathPicasaAlbum pathSavers = new PathPicasaDefaultAlbum(this.deviceId, saverlistPath, scrDataFile, "]screensaver");
					UniversalLocation locSavers = new UniversalLocation(pathSavers);

					MediaCollection screenSaverCollection = this.createMediaCollection(locSavers, null, ref errorList);

					if (screenSaverCollection == null)
					{
						returnResult = false;
					}
					else
					{
						this.FilterCollection(ref screenSaverCollection);
					}
				}
				catch (Exception ex) 
				{
					Logger.VerboseWrite("Exception occurred while loading Picasa's ScreenSavers.");
					errorList = ExceptionList.Merge (errorList, ex);
				}
			}
			Logger.VerboseWrite("Loading Picasa's ScreenSavers listed in {0} file...Done!", Logger.LogStyle.none, saverlistPath);

			String starlistPath = Path.Combine(PICASA_DB_PATH, "starlist.txt");
			Logger.VerboseWrite("Loading Picasa's StarList listed in {0} file...", Logger.LogStyle.none, starlistPath);
			if (SafeIO.FileExists(starlistPath)) 
			{
				try 
				{ 
					PathPicasaAlbum pathStar = new PathPicasaDefaultAlbum (this.deviceId, starlistPath, starDataFile, "]star");
					UniversalLocation locStar = new UniversalLocation(pathStar);

					MediaCollection starCollection = this.createMediaCollection(locStar, null, ref errorList);

					if (starCollection == null)
					{
						returnResult = false;
					}
					else
					{
						this.FilterCollection(ref starCollection);
					}
				}
				catch (Exception ex) 
				{
					Logger.VerboseWrite("Exception occurred while loading Picasa's StarList.");
					errorList = ExceptionList.Merge (errorList, ex);
				}
			}
			Logger.VerboseWrite("Loading Picasa's StarList listed in {0} file...Done!", Logger.LogStyle.none, starlistPath);




			Logger.VerboseWrite("Loading Picasa's Albums (*.pal) located at {0}...", Logger.LogStyle.none, PICASA_ALBUMS_PATH);
			String[] directories = new String[0];
			// Same layout as in loadMediaLists: one level of subfolders, each searched for .pal
			// files.
			directories = SafeIO.GetDirectories(PICASA_ALBUMS_PATH);
			foreach (String dir in directories) 
			{
				String[] palFiles = new string[0];
				palFiles = SafeIO.GetFiles (dir, "*.pal");
				foreach (String palFile in palFiles) 
				{
					Logger.VerboseWrite("Loading Picasa's Album {0}...", palFile);
					try 
					{
						PathPicasaAlbum path = new PathPicasaAlbum(this.deviceId, palFile);
						UniversalLocation loc = new UniversalLocation(path);

						MediaCollection rootCollection = this.createMediaCollection(loc, null, ref errorList);
						if (rootCollection == null)
						{
							returnResult = false;
						}
						else
						{
							this.FilterCollection(ref rootCollection);
						}
					}
					catch (Exception ex) 
					{
						Logger.VerboseWrite("Exception occurred while loading Picasa's Album from {0}.", palFile);
						errorList = ExceptionList.Merge (errorList, ex);
					}
					Logger.VerboseWrite("Loading Picasa's Album {0}...Done!", palFile);
				}
			}
			Logger.VerboseWrite("Loading Picasa's Albums (*.pal) located at {0}...Done!", Logger.LogStyle.none, PICASA_ALBUMS_PATH);

			// False if any source returned null; exceptions show up only in errorList.
			return returnResult;
		}
	}
}
