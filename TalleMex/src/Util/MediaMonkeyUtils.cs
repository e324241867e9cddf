/*
 * Reads and writes playlists and songs in a media library database through a single
 * OleDbConnection that belongs to one shared instance. OpenConnection must be called first, and
 * each reading or writing method returns false, -1 or null while the connection is closed or
 * failed to open. Reading turns rows into full file paths: playlists stored as PlaylistSongs rows
 * are read through a join, while six fixed auto-playlist ids are read through local queries, some
 * capped by total length. Writing builds SQL text through formatQuery and treats exactly one
 * affected row as success; SaveSong finds or creates the Medias and Songs rows before linking the
 * song to the playlist.
 */
using System;
using System.Collections;
using System.Data.OleDb;
using System.IO;

using TalleMex.Util.VolumeManagement;


namespace TalleMex.Util
{
	/// <summary>
	/// Responsible for managing MediaMonkeys's Playlist files.
	/// </summary>
	public sealed class MediaMonkeyUtils
	{
		#region static variables and constants

		//database connection
		private const string ConnectionString = "Provider = Microsoft.Jet.OLEDB.4.0; OLE DB Services = -1; data source = {0}";

		//selecting
		private const string SQLQueryReadPlaylists = "SELECT IDPlaylist, PlaylistName, QueryData FROM Playlists";
		/// <summary>
		/// Both this join and every auto-playlist query keep only songs whose media row has
		/// DriveType 3, so songs on other media never appear in the returned paths.
		/// </summary>
		private const string SQLQueryReadPlaylist = "SELECT Songs.SongTitle, Songs.SongPath, Medias.DriveLetter FROM (PlaylistSongs INNER JOIN Songs ON PlaylistSongs.IDSong = Songs.ID) INNER JOIN Medias ON Songs.IDMedia = Medias.IDMedia WHERE PlaylistSongs.IDPlaylist = {0} AND Medias.DriveType = 3";
		private const string SQLQueryPlaylistExists = "SELECT * FROM Playlists WHERE IDPlaylist = {0}";

		private const string IDPlaylist = "IDPlaylist";
		private const string PlaylistName = "PlaylistName";
		private const string QueryData = "QueryData"; //if it contains something the playlist is automatic

		//playlist data
		private const string SongPath = "SongPath";
		/// <summary>
		/// The drive letter is stored as a number counted from 'A', so 2 stands for C;
		/// translatePath and selectMediaID convert between the two forms.
		/// </summary>
		private const string DriveLetter = "DriveLetter";


		//Standard Auto-Playlists
		//There are more Auto-Playlists available, but that can't be exported from MediaMonkey


		//Favorites Top 50
		private const string SQLQueryFavoritesTop50 = "SELECT TOP 50 * FROM Songs INNER JOIN Medias ON Songs.IDMedia = Medias.IDMedia WHERE Medias.DriveType = 3 AND Songs.PlayCounter > 0 ORDER BY Songs.PlayCounter DESC, Songs.LastTimePlayed ASC";
		/// <summary>
		/// The ids 1, 2, 5, 6, 7 and 8 are matched in getStandardAutoPlaylistSQLQuery; a playlist
		/// with one of these ids is read with the local query, whatever its QueryData column holds.
		/// </summary>
		private const int IDFavoritesTop50 = 1;


		//Last 50 Played
		private const string SQLQueryLast50Played = "SELECT TOP 50 * FROM Songs INNER JOIN Medias ON Songs.IDMedia = Medias.IDMedia WHERE Medias.DriveType = 3 AND Songs.PlayCounter > 0 ORDER BY Songs.LastTimePlayed DESC";
		private const int IDLast50Played = 2;


		//Accessible Tracks
		private const string SQLQueryAccessibleTracks = "SELECT * FROM Songs INNER JOIN Medias ON Songs.IDMedia = Medias.IDMedia WHERE Medias.DriveType = 3 ORDER BY Songs.SongTitle ASC";
		private const int IDAccessibleTracks = 5;


		//Favorites 1 Audio CD Worth (74 min)
		private const string SQLQueryFavorites1AudioCDWorth74min = "SELECT * FROM Songs INNER JOIN Medias ON Songs.IDMedia = Medias.IDMedia WHERE Medias.DriveType = 3 AND Songs.Rating >= 80";
		/// <summary>
		/// The SongLength cap of 4440000 used in ReadPlaylist equals 74 * 60 * 1000, so the values
		/// are summed as milliseconds.
		/// </summary>
		private const string SongLength = "SongLength";
		private const int IDFavorites1AudioCDWorth74mi = 6;


		//Favorites 1 MP3 CD Worth (650 MB)
		private const string SQLQueryFavorites1MP3CDWorth650MB = "SELECT * FROM Songs INNER JOIN Medias ON Songs.IDMedia = Medias.IDMedia WHERE Medias.DriveType = 3 AND Songs.Rating >= 80";
		/// <summary>
		/// The FileLength cap of 681574400 used in ReadPlaylist equals 650 * 1024 * 1024, so the
		/// values are summed as bytes.
		/// </summary>
		private const string FileLength = "FileLength";
		private const int IDFavorites1MP3CDWorth650MB = 7;


		//Favorites Not Heard Recently 1 hr
		private const string SQLQueryFavoritesNotHeardRecently1hr = "SELECT * FROM Songs INNER JOIN Medias ON Songs.IDMedia = Medias.IDMedia WHERE Medias.DriveType = 3 AND Songs.Rating >= 80 ORDER BY Songs.LastTimePlayed ASC";
		private const int IDFavoritesNotHeardRecently1hr = 8;


		//Playlist Manager
		//On "Save Playlist"
		private const string SQLQuerySelectPlaylist = "SELECT * FROM Playlists WHERE IDPlaylist = {0}";
		/// <summary>
		/// The name sits inside a double-quoted literal, and formatQuery doubles any quote in it so
		/// the literal is not cut short.
		/// </summary>
		private const string SQLQueryUpdatePlaylist = "UPDATE Playlists SET PlaylistName = \"{0}\" WHERE IDPlaylist = {1}";
		private const string SQLQueryInsertPlaylist = "INSERT INTO Playlists (IDPlaylist, PlaylistName) VALUES ({0}, \"{1}\")";
		private const string SQLQuerySelectMaxPlaylistId = "SELECT MAX(IDPlaylist) AS MaxID FROM Playlists";
		private const string MaxID = "MaxID";
		/// <summary>
		/// No IDPlaylist value is given here, so the table assigns one; GenerateNewPlaylistId then
		/// reads that id back through MAX.
		/// </summary>
		private const string SQLQueryInsertTempPlaylist = "INSERT INTO Playlists (PlaylistName) VALUES (\"temp\")";
		private const string SQLQueryDeletePlaylist = "DELETE FROM Playlists WHERE IDPlaylist = {0}";

		//On "Add Song"
		private const string SQLQuerySelectMedia = "SELECT IDMedia FROM Medias WHERE DriveLetter = {0}";
		/// <summary>
		/// The label argument {2} fills both Label and ShowLabel.
		/// </summary>
		private const string SQLQueryInsertMedia = "INSERT INTO Medias (SerialNumber, DriveType, Label, ShowLabel, DriveLetter) VALUES ({0}, {1}, \"{2}\", \"{2}\", {3})"; //if Medis.IDMedia == NULL
		private const string IDMedia = "IDMedia";
		private const string SQLQuerySelectSong = "SELECT ID FROM Songs WHERE SongPath = \"{0}\" AND IDMedia = {1}";
		private const string SQLQueryUpdateSong = "UPDATE Songs SET SongTitle = \"{0}\" WHERE ID = {1}"; //if Songs.ID != NULL
		private const string SQLQueryInsertSong = "INSERT INTO Songs (SongTitle, SongPath, IDMedia) VALUES (\"{0}\", \"{1}\", {2})"; //if Songs.ID == NULL
		private const string IDSong = "ID";
		private const string SQLQuerySelectPlaylistSong = "SELECT * FROM PlaylistSongs WHERE IDPlaylist = {0} AND IDSong = {1}";
		private const string SQLQueryInsertPlaylistSong = "INSERT INTO PlaylistSongs (IDPlaylist, IDSong) VALUES ({0}, {1})";

		#endregion

		#region instance variables

		/// <summary>
		/// Null whenever no connection is open, including after a failed OpenConnection; the
		/// private helpers test this before running any command.
		/// </summary>
		private OleDbConnection connection;

		#endregion

		#region singleton pattern
		/// <summary>
		/// Created on first access to Instance and then shared, so every caller works on the same
		/// connection field.
		/// </summary>
		private static MediaMonkeyUtils instance = null;

		private MediaMonkeyUtils()
		{
		}

		public static MediaMonkeyUtils Instance
		{
			get
			{
				if(instance == null)
				{
					instance = new MediaMonkeyUtils();
				}
				return instance;
			}
		}

		#endregion

		#region instance methods

		#region connection methods

		/// <summary>
		/// On failure the error is logged and the field is left null instead of throwing, so later
		/// reads and writes simply report false.
		/// </summary>
		public void OpenConnection(string dataSource)
		{
			try
			{
				connection = new OleDbConnection(string.Format(ConnectionString, dataSource));
				connection.Open();
			}
			catch(Exception e)
			{
				connection = null;
				Logger.WriteError(string.Format("MediaMonkey: Faild to open connection to db\n{0}", e.ToString()));
			}
		}

		public void CloseConnection()
		{
			if(connection != null)
			{
				connection.Close();
				connection = null;
			}
		}

		#endregion

		#region reading methods
		/**
		 * This method was created to check if a playlist is a standard auto-playlist.
		 */
		public bool PlaylistExists(int playlistId)
		{
			// True when at least one Playlists row has this id; with no open connection it returns
			// false.
			return rowExists(SQLQueryPlaylistExists, playlistId);
		}
		/**
		 * This method retrieves all playlist ids and playlist names ignoring those that are automatic. Standard
		 * auto-playlist are not ignored.
		 */
		public bool ReadPlaylists(ref ArrayList ids, ref ArrayList names)
		{
			// The lists are left untouched and false is returned when no connection is open. A row
			// is kept when QueryData is empty or null (DBNull converts to an empty string) or when
			// its id is a standard auto-playlist; for example, id 6 with QueryData set is kept,
			// while id 9 with QueryData set is skipped.
			bool result = false;
			if(connection != null)
			{
				OleDbCommand readPlaylistsCommand = new OleDbCommand(SQLQueryReadPlaylists, connection);
				OleDbDataReader readPlaylistsReader = readPlaylistsCommand.ExecuteReader();
				while(readPlaylistsReader.Read())
				{
					if(readPlaylistsReader[QueryData].ToString() == string.Empty ||
						getStandardAutoPlaylistSQLQuery((int)readPlaylistsReader[IDPlaylist]) != string.Empty)
					{
						ids.Add(readPlaylistsReader[IDPlaylist]);
						names.Add(readPlaylistsReader[PlaylistName]);
					}
				}
				readPlaylistsReader.Close();
				result = true;
			}
			return result;
		}
		/**
		 * This method retrieves all playlist paths contained by the playlist identified by the given id. It handles
		 * standard auto-playlists that can't be currently handled by the generic query mechanism.
		 */
		public bool ReadPlaylist(int playlistId, ref ArrayList paths)
		{
			bool result = false;
			if(connection != null)
			{
				//handle standard auto-playlists first
				string autoPlaylistSqlQuery = getStandardAutoPlaylistSQLQuery(playlistId);
				// An empty string means the id is not a standard auto-playlist, so its songs come
				// from the PlaylistSongs join.
				if(autoPlaylistSqlQuery == string.Empty)
				{
					OleDbCommand readPlaylistCommand = new OleDbCommand(string.Format(SQLQueryReadPlaylist, playlistId), connection);
					OleDbDataReader readPlaylistReader = readPlaylistCommand.ExecuteReader();
					while(readPlaylistReader.Read())
					{
						paths.Add(translatePath((short)readPlaylistReader[DriveLetter], readPlaylistReader[SongPath].ToString()));
					}
					readPlaylistReader.Close();
					result = true;
				}
				else if (playlistId == IDFavoritesNotHeardRecently1hr)
				{
					// This query is ordered by LastTimePlayed ascending, so songs are taken in
					// that order until one more would push the total past one hour.
					result = readStandardAutoPlaylistLimitSimple(autoPlaylistSqlQuery, SongLength, 3600000, paths);
				}
				else if(playlistId == IDFavorites1AudioCDWorth74mi)
				{
					// Songs are picked at random until the next pick would exceed 74 minutes;
					// readStandardAutoPlaylistLimit explains the stopping rule.
					result = readStandardAutoPlaylistLimit(autoPlaylistSqlQuery, SongLength, 4440000, paths);
				}
				else if(playlistId == IDFavorites1MP3CDWorth650MB)
				{
					result = readStandardAutoPlaylistLimit(autoPlaylistSqlQuery, FileLength, 681574400, paths);
				}
				else
				{
					result = readStandardAutoPlaylist(autoPlaylistSqlQuery, paths);
				}
			}
			return result;
		}

		#endregion

		#region insertion methods

		/**
		 * This method needs to be here because I still haven't been able to figure out how this database works in
		 * depth. Therefore I prefer doing it directly with MediaMonkey.
		 */
		public int GenerateNewPlaylistId()
		{
			// Stays -1 when the temporary insert does not affect exactly one row, including when
			// no connection is open.
			int playlistId = -1;
			if(executeQuery(SQLQueryInsertTempPlaylist))
			{
				//we now have the highest id inside the playlists table
				object tmpPlaylistId = selectValue(MaxID, SQLQuerySelectMaxPlaylistId); //get value for TempPlaylist
				if(tmpPlaylistId != null) //paranoya programming
				{
					// Deleting the temporary row frees this id, so SavePlaylist can later insert a
					// playlist under it with an explicit IDPlaylist.
					playlistId = (int)tmpPlaylistId;
					//we have got an updated id value without polluting the playlist mechanism
					//so now we delete the TempPlaylist
					executeQuery(SQLQueryDeletePlaylist, playlistId);
					//Actually just created playlists can be overwritten, but who cares
				}
			}
			return playlistId;
		}

		public bool SavePlaylist(int playlistId, string playlistName)
		{
			bool result = false;
			// Update when the id exists, otherwise insert under that explicit id; either way
			// success means exactly one affected row.
			if(rowExists(SQLQueryPlaylistExists, playlistId))
			{
				result = executeQuery(SQLQueryUpdatePlaylist, playlistName, playlistId);
			}
			else
			{
				result = executeQuery(SQLQueryInsertPlaylist, playlistId, playlistName);
			}
			return result;
		}

		public bool SaveSong(int playlistId, string songTitle, string songFullPath)
		{
			bool result = false;
			//full path is something like "C:\..\..\asdf.mp3"
			string songPath = songFullPath.Substring(1); //get rid of the drive letter, path stored: "\..\..\asdf.mp3" plus a field for the drive letter
			char driveLetter = songFullPath[0]; //extract the drive letter
			int idMedia = getMediaID(driveLetter);
			int idSong = selectSongId(songPath, idMedia);
			// -1 means no song has this path on this media yet, so a new row is inserted;
			// otherwise only its title is updated.
			if(idSong == -1)
			{
				result = executeQuery(SQLQueryInsertSong, songTitle, songPath, idMedia);
			}
			else
			{
				result = executeQuery(SQLQueryUpdateSong, songTitle, idSong);
			}
			if(result)
			{
				// The id is read again because the insert does not return the id of the new row.
				idSong = selectSongId(songPath, idMedia);
				result = savePlaylistSongRelation(playlistId, idSong);
			}
			return result;
		}

		#endregion

		#endregion

		#region private methods

		private string translatePath(short driveLetter, string path)
		{
			// The numeric drive is added to 'A' without overflow checking; 2 gives 'C', so 2 and
			// :\Music\a.mp3 rebuild C:\Music\a.mp3.
			return (char)unchecked('A' + driveLetter) + path;
		}
		/**
		 * Returns the SQL query of the playlist identified by the given int id. If the playlist is not a standard
		 * auto-playlist or can't be currently handled by the generic mechanism it returns an empty string.
		 */
		private string getStandardAutoPlaylistSQLQuery(int playlistId)
		{
			// Ids 3 and 4, and every id outside the six listed cases, fall to the default and get
			// an empty string.
			string standardAutoPlaylistSqlQuery;
			switch(playlistId)
			{
			case IDFavoritesTop50:
				standardAutoPlaylistSqlQuery = SQLQueryFavoritesTop50;
				break;
			case IDLast50Played:
				standardAutoPlaylistSqlQuery = SQLQueryLast50Played;
				break;
			case IDAccessibleTracks:
				standardAutoPlaylistSqlQuery = SQLQueryAccessibleTracks;
				break;
			case IDFavorites1AudioCDWorth74mi:
				standardAutoPlaylistSqlQuery = SQLQueryFavorites1AudioCDWorth74min;
				break;
			case IDFavorites1MP3CDWorth650MB:
				standardAutoPlaylistSqlQuery = SQLQueryFavorites1MP3CDWorth650MB;
				break;
			case IDFavoritesNotHeardRecently1hr:
				standardAutoPlaylistSqlQuery = SQLQueryFavoritesNotHeardRecently1hr;
				break;
			default:
				standardAutoPlaylistSqlQuery = string.Empty;
				break;
			}
			return standardAutoPlaylistSqlQuery;
		}

		private bool readStandardAutoPlaylist(string autoPlaylistSqlQuery, ArrayList paths)
		{
			bool result = false;
			if(connection != null)
			{
				OleDbCommand readPlaylistCommand = new OleDbCommand(autoPlaylistSqlQuery, connection);
				OleDbDataReader readPlaylistReader = readPlaylistCommand.ExecuteReader();
				while(readPlaylistReader.Read())
				{
					paths.Add(translatePath((short)readPlaylistReader[DriveLetter], readPlaylistReader[SongPath].ToString()));
				}
				readPlaylistReader.Close();
				result = true;
			}
			return result;
		}

		/// <summary>
		/// All rows are read first, and the limit column must hold Int32 values for the cast below.
		/// Songs are then drawn at random without repeats. The loop stops at the first draw that
		/// would pass the cap, even if shorter songs remain: with a cap of 100 and lengths 40, 70
		/// and 20, drawing 40 and then 70 stops at 110 and returns one path.
		/// </summary>
		private bool readStandardAutoPlaylistLimit(string autoPlaylistSqlQuery, string limitName, long limitValue, ArrayList paths)
		{
			bool result = false;
			if(connection != null)
			{
				OleDbCommand readPlaylistCommand = new OleDbCommand(autoPlaylistSqlQuery, connection);
				OleDbDataReader readPlaylistReader = readPlaylistCommand.ExecuteReader();
				ArrayList allPaths = new ArrayList();
				ArrayList values = new ArrayList();
				while(readPlaylistReader.Read())
				{
					values.Add(readPlaylistReader[limitName]);
					allPaths.Add(translatePath((short)readPlaylistReader[DriveLetter], readPlaylistReader[SongPath].ToString()));
				}
				readPlaylistReader.Close();
				// Each call uses a new Random, so repeated reads of the same playlist can return
				// different selections.
				Random rnd = new Random();
				long limitSum = 0;
				while(allPaths.Count > 0)
				{
					int i = rnd.Next(allPaths.Count);
					limitSum += (int)values[i];
					if(limitSum > limitValue)
					{
						break;
					}
					paths.Add(allPaths[i]);
					allPaths.RemoveAt(i);
					values.RemoveAt(i);
				}
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Rows are taken in query order and reading stops at the first row whose value would push
		/// the sum past the cap, so a cap of 100 with lengths 60, 50 and 10 returns only the first
		/// path.
		/// </summary>
		private bool readStandardAutoPlaylistLimitSimple(string autoPlaylistSqlQuery, string limitName, long limitValue, ArrayList paths)
		{
			bool result = false;
			if(connection != null)
			{
				OleDbCommand readPlaylistCommand = new OleDbCommand(autoPlaylistSqlQuery, connection);
				OleDbDataReader readPlaylistReader = readPlaylistCommand.ExecuteReader();
				long limitSum = 0;
				try
				{
				while(readPlaylistReader.Read())
				{
					limitSum += (int)readPlaylistReader[limitName];
					if(limitSum > limitValue)
					{
						break;
					}
					paths.Add(translatePath((short)readPlaylistReader[DriveLetter], readPlaylistReader[SongPath].ToString()));
				}
				}
				finally
				{
					// The reader is closed even if a cast or path conversion throws, so the shared
					// connection is not left with an open reader.
					readPlaylistReader.Close();
				}
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Non-string arguments such as ids are formatted unchanged; a string a"b is inserted as
		/// a""b.
		/// </summary>
		private static string formatQuery(string sqlQuery, object[] args)
		{
			//string values are placed inside double quoted literals, so their quotes are doubled
			object[] escapedArgs = new object[args.Length];
			for(int i = 0; i < args.Length; i++)
			{
				string text = args[i] as string;
				escapedArgs[i] = text != null ? text.Replace("\"", "\"\"") : args[i];
			}
			return string.Format(sqlQuery, escapedArgs);
		}

		private bool rowExists(string sqlQuery, params object[] args)
		{
			bool exists = false;
			if(connection != null)
			{
				OleDbCommand rowExistsCommand = new OleDbCommand(formatQuery(sqlQuery, args), connection);
				OleDbDataReader rowExistsReader = rowExistsCommand.ExecuteReader();
				// Only whether a row came back matters; no columns are read.
				exists = rowExistsReader.HasRows;
				rowExistsReader.Close();
			}
			return exists;
		}

		private bool executeQuery(string sqlQuery, params object[] args)
		{
			bool result = false;
			if(connection != null)
			{
				OleDbCommand executeQueryCommand = new OleDbCommand(formatQuery(sqlQuery, args), connection);
				// An UPDATE that matches no rows or more than one row returns false, just as a
				// failed insert does.
				result = (executeQueryCommand.ExecuteNonQuery() == 1);
			}
			return result;
		}

		/// <summary>
		/// Only the first row is read; null means no row came back or no connection is open, while
		/// a null field comes back as DBNull.Value.
		/// </summary>
		private object selectValue(string columnName, string sqlQuery, params object[] args)
		{
			object result = null; //this we return
			if(connection != null) //connection must be open
			{
				//execute query
				OleDbCommand selectCommand = new OleDbCommand(formatQuery(sqlQuery, args), connection);
				OleDbDataReader selectReader = selectCommand.ExecuteReader();
				//if something has been returned then return the first occurence of it by the specified column name
				if(selectReader.Read())
				{
					result = selectReader[columnName];
				}
				selectReader.Close();
			}
			return result;
		}

		private int selectMediaID(char driveLetter)
		{
			int idMedia = -1;
			// The letter is upper-cased and counted from 'A', so 'd' and 'D' both look up drive
			// number 3.
			object got = selectValue(IDMedia, SQLQuerySelectMedia, (short)unchecked(char.ToUpper(driveLetter) - 'A'));
			if(got != null)
			{
				idMedia = (int)got;
			}
			return idMedia;
		}

		private bool insertMedia(char driveLetter)
		{
			TalleMex.Util.VolumeManagement.DriveInfo driveInfo = TalleMex.Util.VolumeManagement.DriveInfo.GetDriveInfo(driveLetter);
			// Serial number, drive type and label come from the VolumeManagement DriveInfo type,
			// and the drive letter is stored in the same zero-based form that selectMediaID looks
			// up.
			return executeQuery(SQLQueryInsertMedia, (int)driveInfo.VolumeInfo.SerialNumber, (int)driveInfo.DriveType, driveInfo.VolumeInfo.VolumeLabel, (short)unchecked(char.ToUpper(driveLetter) - 'A'));
		}

		private int getMediaID(char driveLetter)
		{
			int idMedia = selectMediaID(driveLetter);
			// The media row is created only when none exists and is then read again for its id; -1
			// is returned if both the lookup and the insert fail.
			if(idMedia == -1 && insertMedia(driveLetter))
			{
				idMedia = selectMediaID(driveLetter);
			}
			return idMedia;
		}

		private int selectSongId(string songPath, int idMedia)
		{
			int idSong = -1;
			// The path is the one without its drive letter, so the same file path on another drive
			// gives a different song row.
			object got = selectValue(IDSong, SQLQuerySelectSong, songPath, idMedia);
			if(got != null)
			{
				idSong = (int)got;
			}
			return idSong;
		}

		private bool savePlaylistSongRelation(int playlistId, int songId)
		{
			bool result = true;
			// An existing link counts as success, so saving the same song twice into a playlist
			// adds no duplicate PlaylistSongs row.
			if(!rowExists(SQLQuerySelectPlaylistSong, playlistId, songId))
			{
				result = executeQuery(SQLQueryInsertPlaylistSong, playlistId, songId);
			}
			return result;
		}

		#endregion

	}
}
