using System;
using System.Collections;
using System.IO;
using System.Threading;
using TalleMex.Media;
using TalleMex.Media.MediaLocations;
using TalleMex.Media.MediaProps;
using TalleMex.Media.Pathes;
using TalleMex.Util;
using TalleMex.Util.Transcoder;

namespace SlingShotMusicPlugIn
{
	/// <summary>
	/// Looks through folders on a thread of its own for songs with one of the filter extensions.
	/// OnUpdateUI is raised for each folder entered and OnScanComplete once with the songs found
	/// (also after Stop); both on the scanning thread.
	/// </summary>
	public class Scanner
	{
		public delegate void UpdateUIDelegate(string currentDirectory);
		public delegate void ScanCompleteDelegate(MediaItemCollectionDisplay items);

		public event UpdateUIDelegate OnUpdateUI;
		public event ScanCompleteDelegate OnScanComplete;

		public Thread scannerThread;

		private ArrayList extensions = new ArrayList();
		private ArrayList locations = new ArrayList();
		private volatile bool stopRequested = false;

		public void AddFilterExtension(string extension)
		{
			extensions.Add(extension.ToLower());
		}

		public void AddLocation(string path)
		{
			locations.Add(path);
		}

		public void Scan()
		{
			stopRequested = false;
			scannerThread = new Thread(new ThreadStart(scan));
			scannerThread.Name = "Music Scanner Thread";
			scannerThread.IsBackground = true;
			scannerThread.Start();
		}

		public bool IsScanning()
		{
			return scannerThread != null && scannerThread.IsAlive;
		}

		public void Stop()
		{
			stopRequested = true;
		}

		private void scan()
		{
			MediaItemCollectionDisplay items = new MediaItemCollectionDisplay();
			foreach (string location in locations)
			{
				scanFolder(new DirectoryInfo(location), items);
			}
			if (OnScanComplete != null)
			{
				OnScanComplete(items);
			}
		}

		/// <summary>
		/// Folders that cannot be read are passed over, and so are links to folders, which may
		/// point above themselves.
		/// </summary>
		private void scanFolder(DirectoryInfo folder, MediaItemCollectionDisplay items)
		{
			if (stopRequested)
			{
				return;
			}
			if (OnUpdateUI != null)
			{
				OnUpdateUI(folder.FullName);
			}
			try
			{
				foreach (FileInfo file in folder.GetFiles())
				{
					if (extensions.Contains(file.Extension.ToLower()))
					{
						items.AddMediaItem(createItem(file));
					}
				}
				foreach (DirectoryInfo subFolder in folder.GetDirectories())
				{
					if ((subFolder.Attributes & FileAttributes.ReparsePoint) == 0)
						scanFolder(subFolder, items);
				}
			}
			catch (IOException)
			{
			}
			catch (UnauthorizedAccessException)
			{
			}
		}

		/// <summary>
		/// The song's title, album and artist come from its tags where the media layer can read
		/// them; the title falls back to the file name.
		/// </summary>
		private static MediaItemDisplay createItem(FileInfo file)
		{
			string name = Path.GetFileNameWithoutExtension(file.Name);
			string album = string.Empty;
			string author = string.Empty;

			MediaCollectionItem item = new MediaCollectionItem();
			item.location = new UniversalLocation(new PathFileSystem(TalleMex.DeviceManager.DeviceManager.Instance.Computer.ID, file.FullName));
			item.displayName = file.FullName;
			MediaPropsAudio props = null;
			if (MediaManager.loadMediaFormat(item) && MediaManager.loadProps(item))
			{
				props = item.MediaProps as MediaPropsAudio;
			}
			// The copier, the only converter of the plug-in's licence, reads no tags; an MP3's are
			// read by Mp3MediaInfoReader.
			MediaInfo info = new MediaInfo();
			if (props != null && Mp3MediaInfoReader.GetMediaInfo(file.FullName, ref info))
			{
				props.SetMediaInfo(info);
			}
			if (props != null)
			{
				if (props.Title != null && props.Title.Length > 0)
					name = props.Title;
				if (props.Album != null)
					album = props.Album;
				if (props.Author != null)
					author = props.Author;
			}
			return new MediaItemDisplay(file.FullName, name, album, author, file.Length / (1024.0 * 1024.0));
		}
	}
}
