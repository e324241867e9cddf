using System;
using System.Collections;
using System.IO;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using TalleMex.Media.ApiManagers;

namespace TalleMex.Util.ArtWork
{
	/// <summary>
	/// Summary description for AudioFileInfo_iTunes.
	/// </summary>
	internal class AudioFileInfo_iTunes : AudioFileInfo
	{
		[DllImport("Shell32.dll", CharSet=CharSet.Unicode)]
		static extern uint ShellExecute(
			uint hwnd, 
			string lpOperation, 
			string lpFile, 
			string lpParameters, 
			string lpDirectory, 
			int nShowCmd);

		/// <summary>
		/// iTunes initialization state
		/// </summary>
		private bool initialized
		{
			get
			{
				return iTunesApiManager.iTunesInitialized;
			}
		}

		/// <summary>
		/// Initializes COM access to iTunes
		/// </summary>
		private void Initialize()
		{
			//
			// Access to iTunes COM
			//
			iTunesApiManager.Initialize();
			app = iTunesApiManager.GetiTunesApp();
			library = app.LibraryPlaylist;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public AudioFileInfo_iTunes()
			:base()
		{
			if (!iTunesApiManager.isiTunesInstalled)
			{
				throw new Exception("iTunes not installed");
			}
		}

		/// <summary>
		/// Copies each artwork of the current track into a new Bitmap; returns an empty list when
		/// no file is open. The while loop runs at most once because of the break at its end.
		/// </summary>
		public ArrayList getArtWorkCollection(ref bool mp3tag, bool oneImage)
		{
			ArrayList list = new ArrayList();

			while (track != null)
			{
				try
				{
					for (int i = 1; i <= track.Artwork.Count; ++i)
					{
						iTunesLib.IITArtwork art = track.Artwork[i];
						// Artwork embedded in the file is skipped once mp3tag is true, unless only
						// one image is wanted.
						if (art.IsDownloadedArtwork || ! mp3tag || oneImage)
						{
							string tmpImg = Path.GetTempFileName();
							// GetTempFileName creates the file; it is deleted so SaveArtworkToFile
							// writes to a free path.
							File.Delete(tmpImg);
							art.SaveArtworkToFile(tmpImg);
							FileStream fs = new FileStream(tmpImg, FileMode.Open);
							byte[] bmpbytes = new byte[fs.Length];
							fs.Read(bmpbytes, 0, bmpbytes.Length);
							fs.Close();
							File.Delete(tmpImg);
							// The bitmap is built from memory so the temp file can be deleted; a
							// Bitmap on a file stream keeps the file locked.
							MemoryStream ms = new MemoryStream(bmpbytes);
							Image img = new Bitmap(ms);
							list.Add(img);
							if (oneImage)
							{
								return list;
							}
						}
					}
					// Reported back so the caller knows this track's artwork has been handled.
					mp3tag = true;
				}
				catch (COMException)
				{
				}
				break;			 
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
			if (File.Exists(fileName))
			{
				if (!initialized)
				{
					try
					{
						Initialize();
					}
					catch (COMException) 
					{
						return false;
					}
				}

				if (library != null)
				{
					//
					// Add file to library
					//
					int prevCount = library.Tracks.Count;
					// Reset before AddFile so a failed add never makes closeFile delete a track.
					new_file = false;
					try
					{
						iTunesLib.IITOperationStatus st = library.AddFile(fileName);
						if (st == null)
						{
							return false;
						}
						// Wait till done
						do
							System.Threading.Thread.Sleep(0);
						while (st.InProgress);
						// Get reference to last added track in list
						track = st.Tracks[1];
						// The track is new only if the library grew; adding a file already present
						// returns the existing track, which must not be deleted.
						new_file = prevCount < library.Tracks.Count;
					}
					catch (COMException) 
					{
						return false;
					}
					return true;
				}
			}
			return false;
		}

		public void closeFile()
		{
			//
			// Remove file from library if it's not there before addFile
			//
			if (new_file)
			{
				try
				{
					// Removes the track that openFile added, leaving the library as it was.
					track.Delete();
				}
				catch (COMException) {}
			}
		}
		
		

		private iTunesLib.iTunesApp app;
		private iTunesLib.IITLibraryPlaylist library;
		private iTunesLib.IITTrack track;
		private bool new_file;
	}
}
