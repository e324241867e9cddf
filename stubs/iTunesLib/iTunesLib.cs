// Stand-in for iTunesLib, the COM type library of the iTunes player: the application object, its
// library source, playlists, tracks and artwork, with the members that TalleMex calls. The player's
// library is a folder ($ITUNES_LIBRARY_DIR, else <My Music>/iTunes): Library.m3u lists every track
// (a track is a file), every other *.m3u there is a user playlist. Downloaded artwork of a track is
// an image Artwork/<track name>.* in that folder.
using System;
using System.Collections;
using System.IO;

namespace iTunesLib
{
	public enum ITPlaylistKind { ITPlaylistKindUnknown, ITPlaylistKindLibrary, ITPlaylistKindUser, ITPlaylistKindCD, ITPlaylistKindDevice, ITPlaylistKindRadioTuner }
	public enum ITTrackKind { ITTrackKindUnknown, ITTrackKindFile, ITTrackKindCD, ITTrackKindURL, ITTrackKindDevice, ITTrackKindSharedLibrary }
	public enum ITCOMDisabledReason { ITCOMDisabledReasonOther, ITCOMDisabledReasonDialog, ITCOMDisabledReasonQuitting }

	public delegate void _IiTunesEvents_OnQuittingEventEventHandler();
	public delegate void _IiTunesEvents_OnAboutToPromptUserToQuitEventEventHandler();
	public delegate void _IiTunesEvents_OnUserInterfaceEnabledEventEventHandler();
	public delegate void _IiTunesEvents_OnCOMCallsEnabledEventEventHandler();
	public delegate void _IiTunesEvents_OnCOMCallsDisabledEventEventHandler(ITCOMDisabledReason reason);

	public class iTunesApp
	{
		internal readonly string folder;
		private readonly IITLibraryPlaylist library;

		/// <summary>Starts the player; on its first start it makes an empty library.</summary>
		public iTunesApp()
		{
			folder = Environment.GetEnvironmentVariable("ITUNES_LIBRARY_DIR")
				?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyMusic), "iTunes");
			Directory.CreateDirectory(folder);
			library = new IITLibraryPlaylist(this);
		}

		// The stand-in player never quits, shows no dialog and never disables its COM interface.
		public event _IiTunesEvents_OnQuittingEventEventHandler OnQuittingEvent;
		public event _IiTunesEvents_OnAboutToPromptUserToQuitEventEventHandler OnAboutToPromptUserToQuitEvent;
		public event _IiTunesEvents_OnUserInterfaceEnabledEventEventHandler OnUserInterfaceEnabledEvent;
		public event _IiTunesEvents_OnCOMCallsEnabledEventEventHandler OnCOMCallsEnabledEvent;
		public event _IiTunesEvents_OnCOMCallsDisabledEventEventHandler OnCOMCallsDisabledEvent;

		public IITSource LibrarySource { get { return new IITSource(this); } }
		public IITLibraryPlaylist LibraryPlaylist { get { return library; } }

		public IITObject GetITObjectByID(int sourceID, int playlistID, int trackID, int databaseID)
		{
			foreach (IITPlaylist playlist in LibrarySource.Playlists)
				if (playlist.playlistID == playlistID)
					return playlist;
			return null;
		}

		internal IITPlaylist[] Playlists()
		{
			ArrayList playlists = new ArrayList();
			playlists.Add(library);
			foreach (string file in Directory.GetFiles(folder, "*.m3u"))
				if (file != library.file)
					playlists.Add(new IITPlaylist(this, file));
			return (IITPlaylist[])playlists.ToArray(typeof(IITPlaylist));
		}
	}

	public class IITObject
	{
		protected string name;
		public string Name { get { return name; } }
	}

	public class IITSource : IITObject
	{
		private readonly iTunesApp app;
		internal IITSource(iTunesApp app) { this.app = app; name = "Library"; }
		public IITPlaylistCollection Playlists { get { return new IITPlaylistCollection(app.Playlists()); } }
		public int TrackDatabaseID { get { return 1; } }
	}

	public class IITPlaylistCollection : IEnumerable
	{
		private readonly IITPlaylist[] playlists;
		internal IITPlaylistCollection(IITPlaylist[] playlists) { this.playlists = playlists; }
		public IEnumerator GetEnumerator() { return playlists.GetEnumerator(); }

		public IITPlaylist get_ItemByName(string name)
		{
			foreach (IITPlaylist playlist in playlists)
				if (playlist.Name == name)
					return playlist;
			return null;
		}
	}

	/// <summary>A playlist: an .m3u file of track paths, relative ones taken from the library folder.</summary>
	public class IITPlaylist : IITObject
	{
		internal readonly iTunesApp app;
		internal readonly string file;

		internal IITPlaylist(iTunesApp app, string file)
		{
			this.app = app;
			this.file = file;
			name = Path.GetFileNameWithoutExtension(file);
		}

		public virtual ITPlaylistKind Kind { get { return ITPlaylistKind.ITPlaylistKindUser; } }
		public bool Visible { get { return true; } }

		/// <summary>Stable across runs: a hash of the file name.</summary>
		public int playlistID
		{
			get
			{
				int id = 17;
				foreach (char c in name.ToLowerInvariant())
					id = unchecked(id * 31 + c);
				return id & 0x7fffffff;
			}
		}

		public IITTrackCollection Tracks
		{
			get
			{
				ArrayList tracks = new ArrayList();
				foreach (string path in Paths())
					tracks.Add(new IITFileOrCDTrack(this, path));
				return new IITTrackCollection(tracks);
			}
		}

		internal ArrayList Paths()
		{
			ArrayList paths = new ArrayList();
			if (File.Exists(file))
				foreach (string line in File.ReadAllLines(file))
					if (line.Trim().Length > 0 && !line.StartsWith("#"))
						paths.Add(Path.Combine(app.folder, line.Trim()));
			return paths;
		}

		/// <summary>Takes the track out of this list.</summary>
		internal virtual void Remove(string path)
		{
			ArrayList kept = new ArrayList();
			foreach (string line in File.ReadAllLines(file))
				if (line.StartsWith("#") || line.Trim().Length == 0 || Path.Combine(app.folder, line.Trim()) != path)
					kept.Add(line);
			File.WriteAllLines(file, (string[])kept.ToArray(typeof(string)));
		}
	}

	public class IITLibraryPlaylist : IITPlaylist
	{
		internal IITLibraryPlaylist(iTunesApp app) : base(app, Path.Combine(app.folder, "Library.m3u")) { }

		public override ITPlaylistKind Kind { get { return ITPlaylistKind.ITPlaylistKindLibrary; } }

		/// <summary>Adds the file to the library (once); null when there is no such file.</summary>
		public IITOperationStatus AddFile(string filePath)
		{
			string path = Find(Path.GetFullPath(filePath));
			if (path == null || !File.Exists(path))
				return null;
			if (!Paths().Contains(path))
				File.AppendAllText(file, path + Environment.NewLine);
			ArrayList added = new ArrayList();
			added.Add(new IITFileOrCDTrack(this, path));
			return new IITOperationStatus(new IITTrackCollection(added));
		}

		/// <summary>Finds a path whatever the case of its letters, as the player's own file system does.</summary>
		private static string Find(string path)
		{
			if (File.Exists(path) || Directory.Exists(path))
				return path;
			string parent = Path.GetDirectoryName(path);
			if (parent == null || (parent = Find(parent)) == null)
				return null;
			foreach (string entry in Directory.GetFileSystemEntries(parent))
				if (string.Equals(Path.GetFileName(entry), Path.GetFileName(path), StringComparison.OrdinalIgnoreCase))
					return entry;
			return null;
		}

		/// <summary>A track deleted from the library leaves every playlist too.</summary>
		internal override void Remove(string path)
		{
			foreach (IITPlaylist playlist in app.Playlists())
				if (playlist != this)
					playlist.Remove(path);
			base.Remove(path);
		}
	}

	public class IITOperationStatus
	{
		private readonly IITTrackCollection tracks;
		internal IITOperationStatus(IITTrackCollection tracks) { this.tracks = tracks; }
		public bool InProgress { get { return false; } }
		public IITTrackCollection Tracks { get { return tracks; } }
	}

	/// <summary>Indexed from 1, as the player's collections are.</summary>
	public class IITTrackCollection : IEnumerable
	{
		private readonly ArrayList tracks;
		internal IITTrackCollection(ArrayList tracks) { this.tracks = tracks; }
		public int Count { get { return tracks.Count; } }
		public IITTrack this[int index] { get { return (IITTrack)tracks[index - 1]; } }
		public IEnumerator GetEnumerator() { return tracks.GetEnumerator(); }
	}

	public class IITTrack : IITObject
	{
		protected readonly IITPlaylist playlist;
		protected readonly string path;

		internal IITTrack(IITPlaylist playlist, string path)
		{
			this.playlist = playlist;
			this.path = path;
			name = Path.GetFileNameWithoutExtension(path);
		}

		public ITTrackKind Kind { get { return ITTrackKind.ITTrackKindFile; } }

		public IITArtworkCollection Artwork
		{
			get
			{
				string artFolder = Path.Combine(playlist.app.folder, "Artwork");
				return new IITArtworkCollection(Directory.Exists(artFolder) ? Directory.GetFiles(artFolder, name + ".*") : new string[0]);
			}
		}

		/// <summary>Deletes the track from the list it was got from.</summary>
		public void Delete()
		{
			playlist.Remove(path);
		}
	}

	public class IITFileOrCDTrack : IITTrack
	{
		internal IITFileOrCDTrack(IITPlaylist playlist, string path) : base(playlist, path) { }

		/// <summary>Null when the file is gone.</summary>
		public string Location { get { return File.Exists(path) ? path : null; } }
	}

	public class IITArtworkCollection
	{
		private readonly string[] files;
		internal IITArtworkCollection(string[] files) { this.files = files; }
		public int Count { get { return files.Length; } }
		public IITArtwork this[int index] { get { return new IITArtwork(files[index - 1]); } }
	}

	public class IITArtwork
	{
		private readonly string file;
		internal IITArtwork(string file) { this.file = file; }
		public bool IsDownloadedArtwork { get { return true; } }
		public void SaveArtworkToFile(string filePath) { File.Copy(file, filePath, true); }
	}
}
