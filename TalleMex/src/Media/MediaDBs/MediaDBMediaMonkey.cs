using System;
using System.IO;
using System.Collections;
using TalleMex.Media.Pathes;
using TalleMex.Media.Formats;
using TalleMex.Media.Formats.MediaFormats;
using TalleMex.Media.IDS;
using TalleMex.Media.MediaLocations;
using TalleMex.Media.MediaProps;
using TalleMex.Media.Exceptions;
using TalleMex.Capabilities;
using TalleMex.Util;
using TalleMex.Util.Localization;
using TalleMex.DeviceManager;
using Microsoft.Win32;

namespace TalleMex.Media.MediaDBs
{
	/// <summary>
	/// Summary description for MediaDBMediaMonkey. 
	/// </summary>
	public class MediaDBMediaMonkey : MediaDBGeneric
	{
		/// <summary>
		/// Fixed identifier passed to the base class so this database type can be told apart from
		/// the other media databases; changing it changes that identity.
		/// </summary>
		private const string MEDIADB_MEDIA_MONKEY_GUID = "2D6E7AF4-AD16-4438-8278-B74BA4213144";
		private const string MEDIA_MONKEY_APPLICATION_KEY = "Applications\\MediaMonkey.exe\\shell\\open\\Command";
		private const string MEDIA_MONKEY_FILE_KEY = "MediaMonkey.File\\Shell\\open\\Command";
		private const string MEDIA_MONKEY_DATA_PATH = "MediaMonkey";
		private const string MEDIA_MONKEY_INI_FILE_NAME = "MediaMonkey.ini";
		private const string MEDIA_MONKEY_MDB_FILE_NAME = "MediaMonkey.mdb";
		private const string MEDIA_MONKEY_SYSTEM_SECTION_NAME = "System";
		private const string MEDIA_MONKEY_DBNAME_KEY_NAME = "DBName";

		private string m_dataSource;
		private bool m_bInstalled;

		/// <summary>
		/// Installation and the data source path are resolved once, here; isSupported and every
		/// load or save rely on that result and never look again.
		/// </summary>
		public MediaDBMediaMonkey(DeviceIdGeneric _deviceId) : base(MEDIADB_MEDIA_MONKEY_GUID, _deviceId)
		{
			SetMediaMonkeyInstalled();
		}


		//*****************************************************************
		// public Methods
		//*****************************************************************

		/// <summary>
		/// Checks if MediaMonkey media database is supported (MediaMonkey application installed)
		/// </summary>
		/// <returns>boolean result</returns>
		public override bool isSupported()
		{
			return m_bInstalled;
		}


		/// <summary>
		/// Returns the Display Name
		/// </summary>
		/// <returns>Display Name</returns>
		public override string getDisplayName()
		{
			return MEDIA_MONKEY_DATA_PATH;
		}


		/// <summary>
		/// Gets default media list format
		/// </summary>
		/// <returns>media list format</returns>
		public override MediaListFormat GetDefaultMediaListFormat()
		{
			// MediaMonkey playlist
			return MediaListFormat.MediaMonkeyPlaylist;
		}


		/// <summary>
		/// Gets the DB environment
		/// </summary>
		/// <returns></returns>
		public override MediaDBEnvironment getEnvironment()
		{
			return MediaDBEnvironment.computer;
		}


		/// <summary>
		/// Returns value indicating whether the Media Database supports reading, writing or both
		/// </summary>
		/// <returns>MediaDBDisplayCapabilityFlags</returns>
		public override MediaDBDisplayCapabilityFlags getDisplayCapability()
		{
			return MediaDBDisplayCapabilityFlags.canRead;
		}


		/// <summary>
		/// Loads all MediaLists from the Media Database.
		/// Completely change the MediaLists part of the object to be loaded from the database. Any previous content will be discarded.
		/// </summary>
		/// <returns>boolean result</returns>
		public override bool loadMediaLists(ref ExceptionList errorList)
		{
			bool result = false;

			// When MediaMonkey is not installed or its database file is missing, nothing is
			// cleared and false is returned, so earlier lists stay in place.
			if (isSupported())
			{
				clearMediaLists();

				MediaMonkeyUtils.Instance.OpenConnection(m_dataSource);
				ArrayList playlistIdIndexArray = new ArrayList();
				ArrayList playlistNameArray = new ArrayList();
				// The two lists are read as parallel arrays, so the id and the name at the same
				// index belong to one playlist.
				if (MediaMonkeyUtils.Instance.ReadPlaylists(ref playlistIdIndexArray, ref playlistNameArray))
				{
					result = true;
					for (int i = 0; i < playlistIdIndexArray.Count; i++)
					{
						// Each playlist is addressed by its numeric id, not by its name, so
						// renaming a playlist keeps the same location.
						PathMediaMonkeyPlaylist pathMediaMonkeyPlaylist = new PathMediaMonkeyPlaylist(deviceId, (int)playlistIdIndexArray[i]);
						UniversalLocation loc = new UniversalLocation(pathMediaMonkeyPlaylist);
						MediaCollection oList = new MediaCollection(this);
				        // One failed playlist makes the overall result false, but the loop still
				        // goes on and loads the rest.
				        result &= loadMediaList(loc, ref oList, null, ref errorList);
						// The name is set after loadMediaList has run, so the database name
						// replaces any name the load itself gave the list.
						oList.displayName = playlistNameArray[i].ToString();
					}
				}
				// The connection is closed even when ReadPlaylists fails, so an open connection
				// never outlives this call.
				MediaMonkeyUtils.Instance.CloseConnection();
			}

			return result;
		}


		/// <summary>
		/// Saves (updates) all MediaLists to the Media Database.
		/// </summary>
		/// <returns>boolean result</returns>
		public override bool saveMediaLists(ref ExceptionList errorList)
		{
			bool result = false;

			if (isSupported())
			{
				result = true;
				MediaMonkeyUtils.Instance.OpenConnection(m_dataSource);
				foreach (MediaCollection mediaCollection in mediaLists.Values)
				{
					// Every list held here must have a MediaMonkey playlist path, because the cast
					// fails for any other location type. The playlist name is written first, and
					// then its items.
					result &= MediaMonkeyUtils.Instance.SavePlaylist(((PathMediaMonkeyPlaylist)mediaCollection.location.nativePath).playlistId, mediaCollection.displayName);
					result &= saveMediaList(mediaCollection.location, mediaCollection, ref errorList);
				}
				MediaMonkeyUtils.Instance.CloseConnection();
			}

			return result;
		}


		/// <summary>
		/// Adds MediaCollection to the DB at the specified location
		/// </summary>
		/// <param name="collection"></param>
		/// <returns>operation result status</returns>
		public override bool addMediaCollection(MediaCollection collection)
		{
			bool bResult = false;
			// Returns false when a list with the same ID is already present, and the existing
			// entry is kept.
			if (!mediaLists.Contains(collection.ID))
			{
				mediaLists.Add(collection.ID, collection);
				bResult = true;
			}
			return bResult;
		}


		/// <summary>
		/// Obtains supported media types
		/// </summary>
		/// <returns></returns>
		public override MediaTypeFlags getSupportedMediaTypes()
		{
			return MediaTypeFlags.Audio;
		}


		/// <summary>
		/// Creates new MediaCollectionItem based on the MediaCollectionItem specified, transforming to this type
		/// </summary>
		/// <param name="sourceDB">source MediaDB for the older object</param>
		/// <param name="oldList">MediaList of the existing media collection</param>
		/// <param name="oldItem">item to be transformed</param>
		/// <param name="targetCollectionID">target collection ID</param>
		/// <param name="targetMediaProps">source MediaProps converted to this MediaDBs formats</param>
		/// <returns>newly create MediaCollectionItem from this object (new object is not added to the source MediaCollection)</returns>
		public override MediaCollectionItem createNewMediaCollectionItem(MediaDBGeneric sourceDB, MediaCollection oldList, MediaCollectionItem oldItem, ref MediaListId targetCollectionID, MediaPropsGeneric targetMediaProps, ref ExceptionList errorList)
		{
			return base.createNewMediaCollectionItem(sourceDB, oldList, oldItem, ref targetCollectionID, targetMediaProps, ref errorList);
		}

		/// <summary>
		/// The library is only read, so no list is created in it.
		/// </summary>
		public override MediaCollection createNewMediaCollection(MediaCollection oldCollection, MediaCollection parentCollection, ref ExceptionList errorList)
		{
			return null;
		}


		/// <summary>
		/// Returns a collection of supported media formats (as instances of a "media format" class objects)
		/// </summary>
		public override ArrayList SupportedMediaFormats
		{
			get
			{
				if (m_supportedMediaFormats == null)
				{
					// The list is created empty and stays empty, so no format is ever reported as
					// supported for this database.
					m_supportedMediaFormats = new ArrayList();
				}

				return m_supportedMediaFormats;
			}
		}


		/// <summary>
		/// loadMediaCollection
		/// </summary>
		/// <param name="mediaCollection"></param>
		/// <returns></returns>
		public override bool loadMediaCollection(MediaCollection mediaCollection)
		{
			// The base load reads through the shared connection, so it is opened just before that
			// load and closed right after it.
			MediaMonkeyUtils.Instance.OpenConnection(m_dataSource);
		    bool bResult = base.loadMediaCollection(mediaCollection);
			MediaMonkeyUtils.Instance.CloseConnection();
			return bResult;
		}


		/// <summary>
		/// loadMediaCollections
		/// </summary>
		/// <returns></returns>
		public override bool loadMediaCollections(ref ExceptionList errorList)
		{
			bool result = false;

			if (isSupported())
			{
				clearMediaLists();

				MediaMonkeyUtils.Instance.OpenConnection(m_dataSource);
				ArrayList playlistIdIndexArray = new ArrayList();
				ArrayList playlistNameArray = new ArrayList();
				if (MediaMonkeyUtils.Instance.ReadPlaylists(ref playlistIdIndexArray, ref playlistNameArray))
				{
					result = true;
					for (int i = 0; i < playlistIdIndexArray.Count; i++)
					{
						PathMediaMonkeyPlaylist pathMediaMonkeyPlaylist = new PathMediaMonkeyPlaylist(deviceId, (int)playlistIdIndexArray[i]);
						UniversalLocation loc = new UniversalLocation(pathMediaMonkeyPlaylist);
						// A playlist that cannot be created makes the result false, and the
						// remaining playlists are still processed.
						MediaCollection oList = createMediaCollection(loc, null, ref errorList);
						if (oList == null)
						{
							result = false;
						}
						else
						{
							oList.displayName = playlistNameArray[i].ToString();
						}
					}
				}
				MediaMonkeyUtils.Instance.CloseConnection();
			}

			return result;
		}


		/// <summary>
		/// Reads the default command of the given HKEY_CLASSES_ROOT key. For example,
		/// "C:\MM\MediaMonkey.exe" "%1" becomes C:\MM\MediaMonkey.exe, and its folder is returned
		/// only when that file exists.
		/// </summary>
		private bool isMediaMonkeyInstalled(string mediaMonkeyKeyName, ref string applicationDirectoryName)
		{
			bool bResult = false;

			RegistryKey mediaMonkeyKey = Registry.ClassesRoot.OpenSubKey(mediaMonkeyKeyName);
			if (mediaMonkeyKey != null)
			{
				string mediaMonkeyCmd = mediaMonkeyKey.GetValue(string.Empty, string.Empty).ToString();
				// The leading quote is stripped, and the text is cut at the next quote, which
				// drops the arguments that follow a quoted executable path.
				mediaMonkeyCmd = mediaMonkeyCmd.TrimStart('"');
				int quoteIndex = mediaMonkeyCmd.IndexOf('"');
				if (quoteIndex >= 0)
				{
					mediaMonkeyCmd = mediaMonkeyCmd.Substring(0, quoteIndex);
				}
				// This is an assignment, not a comparison: the result is whether the executable
				// file exists.
				if (bResult = SafeIO.FileExists(mediaMonkeyCmd))
				{
					applicationDirectoryName = Path.GetDirectoryName(mediaMonkeyCmd);
				}
			}

			return bResult;
		}


		/// <summary>
		/// The application key is tried first, then the file association key. The INI file is
		/// looked for in My Music\MediaMonkey, then beside the executable. Without a DBName, the
		/// default .mdb file in My Music is used.
		/// </summary>
		private void SetMediaMonkeyInstalled()
		{
			string mediaMonkeyApplicationDatapath = string.Empty;

			m_bInstalled  = isMediaMonkeyInstalled(MEDIA_MONKEY_APPLICATION_KEY, ref mediaMonkeyApplicationDatapath);
			if (!m_bInstalled)
			{
				m_bInstalled  = isMediaMonkeyInstalled(MEDIA_MONKEY_FILE_KEY, ref mediaMonkeyApplicationDatapath);
			}

			if (m_bInstalled)
			{
				string mediaMonkeyDatapath = Path.Combine(PathGenerator.GetMyMusic(), MEDIA_MONKEY_DATA_PATH); 
				IniFile iniFile = new IniFile(Path.Combine(mediaMonkeyDatapath, MEDIA_MONKEY_INI_FILE_NAME));
				if (SafeIO.FileExists(iniFile.Path))
				{
					m_dataSource = iniFile.GetString(MEDIA_MONKEY_SYSTEM_SECTION_NAME, MEDIA_MONKEY_DBNAME_KEY_NAME);
				}
				else
				{
					iniFile.Path = Path.Combine(mediaMonkeyApplicationDatapath, MEDIA_MONKEY_INI_FILE_NAME);
					if (SafeIO.FileExists(iniFile.Path))
					{
						m_dataSource = iniFile.GetString(MEDIA_MONKEY_SYSTEM_SECTION_NAME, MEDIA_MONKEY_DBNAME_KEY_NAME);
					}
				}

				if (string.IsNullOrEmpty(m_dataSource))
				{
					m_dataSource = Path.Combine(mediaMonkeyDatapath, MEDIA_MONKEY_MDB_FILE_NAME);
				}

				// Being installed also needs the database file to exist, so a found executable
				// with no database still reports as unsupported.
				m_bInstalled = SafeIO.FileExists(m_dataSource);
			}
		}
	}
}
