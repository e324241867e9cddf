using System;
using System.Collections;
using System.IO;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Text;

namespace TalleMex.Util.ArtWork
{
	/// <summary>
	/// Summary description for AudioFileInfoMM.
	/// </summary>
	internal class AudioFileInfoMM : AudioFileInfo
	{
		/// <summary>
		/// Returns special windows folder location
		/// </summary>
		/// <param name="hwndOwner"></param>
		/// <param name="nFolder"></param>
		/// <param name="hToken"></param>
		/// <param name="dwFlags"></param>
		/// <param name="pszPath"></param>
		/// <returns></returns>
		[DllImport("Shell32.dll", CharSet=CharSet.Unicode)]
		static extern int SHGetFolderPath(
			int hwndOwner, 
			int nFolder, 
			int hToken, 
			int dwFlags, 
			StringBuilder pszPath);

		[DllImport("Kernel32.dll")]
		static extern bool GetVolumeInformation(
			string lpRootPathName, 
			StringBuilder lpVolumeNameBuffer, 
			int nVolumeNameSize, 
			out uint lpVolumeSerialNumber, 
			int dummy1, 
			int dummy2, 
			int dummy3, 
			int dummy4);
 
		/// <summary>
		/// Throws when the library database is not under the My Music folder, so callers can tell
		/// this source is unavailable.
		/// </summary>
		public AudioFileInfoMM()
		{
			//
			// Turn start menu ID folder into string for my music path
			//
			const int CSIDL_MYMUSIC = 0x0d; 
			StringBuilder path=new StringBuilder(400);
			SHGetFolderPath(0, CSIDL_MYMUSIC, 0, 0, path);
			string fileName = path.Append("\\MediaMonkey\\MediaMonkey.mdb").ToString();
			
			if (!File.Exists(fileName))
				throw new Exception("File MediaMonkey.mdb not found");

			dbEngine = new DAO.DBEngineClass();
			db = dbEngine.OpenDatabase(fileName, null, null, null);
		}

		/// <summary>
		/// songID is set by openFile; call that first.
		/// </summary>
		public ArrayList getArtWorkCollection(ref bool mp3tag, bool oneImage)
		{
			ArrayList list = new ArrayList();
			string sqlCover = 
				"SELECT Covers.CoverPath, Covers.PictureType " +
				"FROM Covers " +
				"WHERE (((Covers.IDSong)=" + 
				songID + 
				"));";

			//
			// Read options for song
			//
			DAO.Recordset coverRS;
			try
			{
				coverRS = db.OpenRecordset(sqlCover, 
					DAO.RecordsetTypeEnum.dbOpenSnapshot, 
					DAO.RecordsetOptionEnum.dbForwardOnly, 
					DAO.LockTypeEnum.dbReadOnly);
			}
			catch (COMException)
			{
				return list;
			}

			while (! coverRS.EOF)
			{
				try
				{
					// A null CoverPath gives a null fileName here, and the row is skipped below.
					string fileName = coverRS.Fields["CoverPath"].Value as string;
					
					// Listed cover files may have been moved or deleted since they were recorded.
					if (fileName != null && fileName.Length > 0 && File.Exists(fileName))
					{
						Image image = new Bitmap(fileName);
						list.Add(image);
						if (oneImage)
						{
							return list;
						}
					}
				}
				catch (COMException) {}
				coverRS.MoveNext();
			}


			return list;
		}


		/// <summary>
		/// Opens a media file and prepares itself to read meta data
		/// </summary>
		/// <param name="fileName"></param>
		/// <returns></returns>
		public bool openFile(string fileName)
		{
			//
			// Check if file exists
			if (!File.Exists(fileName))
				return false;

			FileInfo fi = new FileInfo(fileName);
			string path = fi.FullName;
			// Paths starting with a backslash, such as UNC shares, cannot be matched and return
			// false. The loop body always returns or breaks, so it runs at most once.
			while (! path.StartsWith("\\"))
			{
				//
				// Try with unit serial number
				//
				uint serial;
				int IDMedia;
				// The first three characters are the drive root, for example "C:\", and the volume
				// serial identifies the medium whatever letter it is mounted under.
				if (GetVolumeInformation(
					path.Substring(0, 3), null, 0, out serial, 0, 0, 0, 0))
				{
					string sqlMedia = 
						"SELECT Medias.IDMedia " +
						"FROM Medias " + 
						"WHERE (((Medias.SerialNumber)=" + 
						serial + ")" + 
						");";
					try
					{
						DAO.Recordset mediaRS = db.OpenRecordset(sqlMedia, 
							DAO.RecordsetTypeEnum.dbOpenSnapshot, 
							DAO.RecordsetOptionEnum.dbForwardOnly, 
							DAO.LockTypeEnum.dbReadOnly);
						// Reading a field of an empty recordset raises a COMException, which ends
						// the lookup as not found.
						IDMedia = (int) mediaRS.Fields["IDMedia"].Value;
					}
					catch (COMException)
					{
						break;
					}
				}
				else
				{
					//
					// Try with drive letter
					// Net connections do work, but mapping changes between sessions so drive letter in path can diff between sessions
					//
					int drive;
					// Converts the drive letter to a zero-based number, for example 'd' or 'D'
					// gives 3.
					if (path[0] >= 'a')
						drive = path[0] - 'a';
					else
						drive = path[0] - 'A';

					string sqlMedia =
						"SELECT Medias.IDMedia " +
						"FROM Medias " +
						"WHERE (((Medias.DriveLetter)=" +
						drive +
						"));";
					try
					{
						DAO.Recordset mediaRS = db.OpenRecordset(sqlMedia, null, null, null);
						IDMedia = (int) mediaRS.Fields["IDMedia"].Value;
					}
					catch (COMException)
					{
						break;
					}
				}
				//
				// Use path to get song ID
				//
				string sqlSongPath = 
					"SELECT Songs.ID " +
					"FROM Songs " +
					"WHERE (((Songs.IDMedia)=" +
					IDMedia + 
					") AND ((Songs.SongPath)=\"" +
					path.Substring(1).Replace("\"", "\"\"") +
					"\"));";
				try
				{
					DAO.Recordset songRS = db.OpenRecordset(sqlSongPath, 
						DAO.RecordsetTypeEnum.dbOpenSnapshot, 
						DAO.RecordsetOptionEnum.dbForwardOnly, 
						DAO.LockTypeEnum.dbReadOnly);
					songID = (int) songRS.Fields["ID"].Value;
				}
				catch (COMException)
				{
					break;
				}
				return true;
			}
			return false;
		}

		public void closeFile()
		{
		}

		private DAO.DBEngine dbEngine;
		private DAO.Database db;
		private int songID;
	}
}
