/*
 * Maps the keyword table of a desktop photo application's SQLite database onto media collections,
 * one collection per keyword row. A static constructor locates the database file under the user's
 * application-data folder. If the file exists, it opens one connection that all instances and the
 * static helpers share. Loading turns every keyword row into a collection. Saving first inserts
 * any keyword row that is missing, then writes the collection. New collections take ids from a
 * per-instance counter seeded from the table's highest id. They are registered at once but written
 * to the database only on save.
 */
namespace TalleMex.Media.MediaDBs
{
	using System;
	using System.Collections;
	
	using Microsoft.Win32;

	using TalleMex.Util;
	using TalleMex.Media.MediaProps;
	using TalleMex.Media.IDS;
	using TalleMex.Media.Exceptions;
	using TalleMex.Media.Pathes;
	using TalleMex.Media.Formats;
	using TalleMex.Media.Formats.MediaFormats;
	using TalleMex.Media.MediaLocations;

	//
	// MediaIDs
	//
	using FileMediaID = System.UInt64;
	using Finisar.SQLite;

	/// <summary>
	/// Summary description for MediaDBShutterFly.
	/// </summary>
	public class MediaDBShutterFly : MediaDBGeneric
	{
        // Static Members
        //----------------------------------------------------------
        private const String MEDIADB_SHUTTERFLY_GUID = "f4b04567-8fc6-491e-b46c-53df76b9b611";
		/// <summary>
		/// Full path of the database file. Installation is judged only by whether this file exists.
		/// </summary>
		private static String ShutterFlyDBPath = null;
		private static String connectionString = null;
		/// <summary>
		/// Builds the same file path as ShutterFlyDBPath, in connection-string form; Version=3
		/// selects the SQLite 3 format.
		/// </summary>
		private const  string connectionFormatString =
			@"Data Source={0}\Shutterfly\Studio\mm_1_1.odb ; Version=3";
		private static SQLiteConnection m_sqliteConnection;
		public static SQLiteConnection ShutterFlySqliteConnection
		{
			get { return m_sqliteConnection; }
		}
    
		/// <summary>
		/// Runs once, before the type is first used. When the file is missing, no connection is
		/// opened and m_sqliteConnection stays null. The instance methods that query the database
		/// check isShutterFlyInstalled first.
		/// </summary>
		static MediaDBShutterFly()
		{
			ShutterFlyDBPath = String.Format(@"{0}\Shutterfly\Studio\mm_1_1.odb" , 
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));

			if (isShutterFlyInstalled())
			{
				connectionString = string.Format(
					MediaDBShutterFly.connectionFormatString , 
					Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
				m_sqliteConnection = new SQLiteConnection(connectionString);
				m_sqliteConnection.Open();
			}
		}
    
		private const string get_all_playlists_query		= "SELECT id , keyword FROM keywords";
		private const string playlist_exists_query			= @"SELECT id FROM keywords WHERE id = {0}";
		/// <summary>
		/// Returns NULL on an empty keywords table. The cache then stays at zero, so the first new id
		/// is 1.
		/// </summary>
		private const string get_free_playlist_id_query		= "SELECT (max(id)+1) as freeid FROM keywords";
		/// <summary>
		/// The name goes between double quotes. CreateNewShutterFlyPlayList doubles any embedded
		/// double quote so the name stays inside them.
		/// </summary>
		private const string create_new_playlist_command	= @"INSERT INTO keywords (id, keyword) VALUES ({0} ,""{1}"")";

		/// <summary>
		/// Caches the last id handed out; zero means not yet seeded. Each load resets it to zero,
		/// so the next allocation reads the table again.
		/// </summary>
		int LastFreeID = 0; // Shutterfly_playlistID

		public MediaDBShutterFly(TalleMex.DeviceManager.DeviceIdGeneric _deviceId) : base(MediaDBShutterFly.MEDIADB_SHUTTERFLY_GUID , _deviceId)
		{}
        
        public static bool isShutterFlyInstalled()
        {
			return SafeIO.FileExists(ShutterFlyDBPath);
        }

		/// <summary>
		/// Reads at most one row; any row at all means the keyword id is present. The reader is
		/// closed before returning.
		/// </summary>
		public static bool playListExists(int PlayListID)
		{
			SQLiteCommand sqlComm = new SQLiteCommand(String.Format(playlist_exists_query , PlayListID) , m_sqliteConnection);
			SQLiteDataReader reader = sqlComm.ExecuteReader();
			bool result = false;
			if (reader.Read())
			{
				result = true;
			}
			reader.Close();
			return result;
		}

		/// <summary>
		/// Queries the table only while the cache is zero, then increments in memory. Example: with
		/// a highest id of 7, the query yields 8, which is cached. The first call then returns 9,
		/// and later calls return 10, 11 and so on. These ids are not written to the table until a
		/// save inserts them.
		/// </summary>
		private int GetFreeID4PlayList()
		{
			// OPTIMIZE : this is a runtime optimization....
			// ask MAXID only at the first attempt. FreeID calculation via caching.
			if (LastFreeID == 0)
			{
				SQLiteCommand sqlComm = new SQLiteCommand(get_free_playlist_id_query , m_sqliteConnection);
				SQLiteDataReader reader = sqlComm.ExecuteReader();
				if (reader.Read() && !reader.IsDBNull(0))
				{
					LastFreeID = reader.GetInt32(0);
				}
				reader.Close();
			}		
			return ++LastFreeID;   
		}

		private bool CreateNewShutterFlyPlayList(int ID, String name)
		{
			// Doubling each double quote keeps the name inside the quoted value of the insert.
			// String.Format writes a null name as an empty string.
			String escapedName = (name == null) ? null : name.Replace("\"", "\"\"");
			SQLiteCommand sqlComm = new SQLiteCommand(String.Format(create_new_playlist_command , ID, escapedName) , m_sqliteConnection);
			bool result = true;
			// Success means at least one row was inserted; zero affected rows reports false.
			if (sqlComm.ExecuteNonQuery() == 0)
			{
				result = false;
			}
			return result;
		}
    
        public override bool loadMediaLists(ref ExceptionList errorList)
        {
            if ( isShutterFlyInstalled() == false ) return false;
			clearMediaLists();
            LastFreeID = 0;

			bool bLoadedOK = true;

			SQLiteCommand sqlComm = new SQLiteCommand(get_all_playlists_query , m_sqliteConnection);
			SQLiteDataReader reader = sqlComm.ExecuteReader();
			// Each keyword row becomes one collection whose path carries the row id. The
			// collection starts as null and is passed by ref, so the display name is applied to
			// whatever loadMediaList assigns. The result is false if any single load fails, but
			// every row is still processed.
			while(reader.Read())
			{
				int playListID = reader.GetInt32(0);
				string playListName = reader.GetString(1);
				MediaCollection shutterFlyPlayList = null;

				PathShutterFlyPlayList _playlistcollectionnativePath = new PathShutterFlyPlayList(deviceId , playListID);
				UniversalLocation location = new UniversalLocation(_playlistcollectionnativePath);
				bLoadedOK &= loadMediaList(location , ref shutterFlyPlayList , null , ref errorList);
				shutterFlyPlayList.displayName = playListName;
			}
			reader.Close();
			return bLoadedOK;
		}

		public override bool saveMediaLists(ref ExceptionList errorList)
		{
			if (isShutterFlyInstalled() == false) return false;
            
			bool bSaveOK = true;     
			foreach(MediaCollection collection in mediaLists.Values)
			{
				// The keyword id comes from the location inside the collection's ID, while the
				// save below uses the collection's own location.
				PathShutterFlyPlayList path =(PathShutterFlyPlayList) collection.ID.location.nativePath;

				// Backend does not know the playlist, automatically add it					
				if (!playListExists(path.shutterFlyPlayListID) && 
					!CreateNewShutterFlyPlayList(path.shutterFlyPlayListID , collection.displayName))
				{
					// Reached only when the keyword row is absent and inserting it failed; that
					// collection is then not saved. Because && short-circuits, the insert runs
					// only for ids not already present.
					bSaveOK = false;
				}
				else
				{
					// Reached when the row already existed or was just inserted. The loop
					// continues after a failure, and any failure makes the result false.
					bSaveOK &= saveMediaList(collection.location , collection , ref errorList);
				}
			}
			return bSaveOK;
		}
        
		public override bool isSupported()
		{                 
            return isShutterFlyInstalled();
		}

		public override bool addMediaCollection(MediaCollection collection)
        {
            if (isShutterFlyInstalled() == false) return false;
            // Duplicate IDs are ignored, and the method still returns true.
            if (!mediaLists.Contains(collection.ID))
                mediaLists.Add(collection.ID , collection);
            return true;
		}

		public override MediaCollectionItem createNewMediaCollectionItem(MediaDBGeneric sourceDB, MediaCollection oldList, MediaCollectionItem oldItem, ref MediaListId targetCollectionID , MediaPropsGeneric targetMediaProps , ref ExceptionList errorList)
		{          
			// Adds nothing beyond the base class; location and name stay as the base sets them.
			MediaCollectionItem item = base.createNewMediaCollectionItem(sourceDB, oldList, oldItem, ref targetCollectionID , targetMediaProps , ref errorList);
			return item;                  
		}

		public override MediaListFormat GetDefaultMediaListFormat()
		{
			return MediaListFormat.ShutterFlyKeyword;
		}

		/// <summary>
		/// Starts empty and stays empty, because nothing here adds formats to the inherited list.
		/// </summary>
		public override ArrayList SupportedMediaFormats
		{
			get
			{
				if(m_supportedMediaFormats == null)
				{
					m_supportedMediaFormats = new ArrayList();
				}
				return m_supportedMediaFormats;
			}
		}

		/// <summary>
		/// Ignores the old collection. Each call allocates a new keyword id, wraps it in a new
		/// collection and registers it at once. The database row is created only when
		/// saveMediaLists finds it missing.
		/// </summary>
		public override MediaCollection createNewMediaCollection(MediaCollection oldCollection, MediaCollection parentCollection, ref ExceptionList errorList)
		{
           	if (isShutterFlyInstalled() == false) return null;
			int playListId = GetFreeID4PlayList();
			PathShutterFlyPlayList path = 
				new PathShutterFlyPlayList(deviceId, playListId);

			UniversalLocation location = new UniversalLocation(path);           
			MediaCollection collection = new MediaCollection(this);
            collection.location = location;
			addMediaCollection(collection);
			return collection;
		}

        public override TalleMex.Media.MediaTypeFlags getSupportedMediaTypes()
        {
            return TalleMex.Media.MediaTypeFlags.Video | TalleMex.Media.MediaTypeFlags.Pictures;
        }

        public override TalleMex.Media.MediaDBEnvironment getEnvironment()
        {
            return TalleMex.Media.MediaDBEnvironment.computer;
        }

        public override String getDisplayName()
        {
            return "ShutterFly";
        }

        /// <summary>
        /// Works like loadMediaLists but goes through createMediaCollection. A null result marks
        /// failure without stopping the loop, and the display name is set only on collections that
        /// were created.
        /// </summary>
        public override bool loadMediaCollections(ref ExceptionList errorList)
        {
            if (isShutterFlyInstalled() == false) return false;
            clearMediaLists();
            LastFreeID = 0;

            SQLiteCommand sqlComm = new SQLiteCommand(get_all_playlists_query, m_sqliteConnection);
            SQLiteDataReader reader = sqlComm.ExecuteReader();
            bool result = true;
            while (reader.Read())
            {
                int playListID = reader.GetInt32(0);
                string playListName = reader.GetString(1);

                PathShutterFlyPlayList _playlistcollectionnativePath = new PathShutterFlyPlayList(deviceId, playListID);
                UniversalLocation location = new UniversalLocation(_playlistcollectionnativePath);
                MediaCollection shutterFlyPlayList = createMediaCollection(location , null , ref errorList);
                if (shutterFlyPlayList == null)
                {
                    result = false;
                }
                else
                {
                    shutterFlyPlayList.displayName = playListName;
                }
            }
            reader.Close();
            return result;
        }

    }
}
