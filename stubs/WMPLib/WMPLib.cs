// Stand-in for WMPLib, the COM library of Windows Media Player: the player object, its media
// collection, playlists (indexed from 0) and media items, with the members that TalleMex calls.
// The player's library is a folder ($WMP_LIBRARY_DIR, else <Local Application Data>/Media Player):
// Library.m3u lists every media item (a file; an #EXTINF line before it carries its name). A
// playlist item is a .wpl, .asx or .m3u file that lists media files.
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Xml;

namespace WMPLib
{
	public interface IWMPMedia
	{
		string name { get; set; }
		string sourceURL { get; }
		string getItemInfo(string bstrItemName);
	}

	public interface IWMPPlaylist
	{
		int count { get; }
		string name { get; }
		IWMPMedia this[int lIndex] { get; }
	}

	public interface IWMPMediaCollection
	{
		IWMPMedia add(string bstrURL);
	}

	public class WindowsMediaPlayerClass : IWMPMediaCollection
	{
		private readonly string library;

		/// <summary>Starts the player; on its first start it makes an empty library.</summary>
		public WindowsMediaPlayerClass()
		{
			string folder = Environment.GetEnvironmentVariable("WMP_LIBRARY_DIR")
				?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Media Player");
			Directory.CreateDirectory(folder);
			library = Path.Combine(folder, "Library.m3u");
		}

		public IWMPMediaCollection mediaCollection { get { return this; } }

		/// <summary>Adds the item to the library (once) and returns it.</summary>
		public IWMPMedia add(string bstrURL)
		{
			foreach (Media media in Load())
				if (string.Equals(media.sourceURL, bstrURL, StringComparison.OrdinalIgnoreCase))
					return media;
			Media added = new Media(this, bstrURL, Path.GetFileNameWithoutExtension(bstrURL));
			File.AppendAllText(library, added.Entry());
			return added;
		}

		/// <summary>The library items whose attribute has this value, as a playlist of that name.</summary>
		public IWMPPlaylist getByAttribute(string bstrAttribute, string bstrValue)
		{
			Playlist playlist = new Playlist(bstrValue);
			foreach (Media media in Load())
				if (string.Equals(media.getItemInfo(bstrAttribute), bstrValue, StringComparison.OrdinalIgnoreCase))
					playlist.items.Add(media);
			return playlist;
		}

		/// <summary>A playlist of that name, read from the list file at bstrURL.</summary>
		public IWMPPlaylist newPlaylist(string bstrName, string bstrURL)
		{
			Playlist playlist = new Playlist(bstrName);
			foreach (string path in ListFile(bstrURL))
				playlist.items.Add(new Media(this, path, Path.GetFileNameWithoutExtension(path)));
			return playlist;
		}

		internal ArrayList Load()
		{
			ArrayList items = new ArrayList();
			if (!File.Exists(library))
				return items;
			string name = null;
			foreach (string line in File.ReadAllLines(library))
			{
				if (line.StartsWith("#EXTINF:"))
					name = line.Substring(line.IndexOf(',') + 1);
				else if (line.Trim().Length > 0 && !line.StartsWith("#"))
				{
					items.Add(new Media(this, line.Trim(), name ?? Path.GetFileNameWithoutExtension(line.Trim())));
					name = null;
				}
			}
			return items;
		}

		internal void Save(ArrayList items)
		{
			StringBuilder text = new StringBuilder();
			foreach (Media media in items)
				text.Append(media.Entry());
			File.WriteAllText(library, text.ToString());
		}

		/// <summary>The media files a .wpl (media src), .asx (ref href) or .m3u list names.</summary>
		internal static ArrayList ListFile(string file)
		{
			ArrayList paths = new ArrayList();
			if (!File.Exists(file))
				return paths;
			string folder = Path.GetDirectoryName(Path.GetFullPath(file));
			string ext = Path.GetExtension(file).ToLowerInvariant();
			if (ext == ".wpl" || ext == ".asx")
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(file);
				string element = ext == ".wpl" ? "media" : "ref", attribute = ext == ".wpl" ? "src" : "href";
				foreach (XmlElement e in doc.GetElementsByTagName("*"))
					if (e.Name.ToLowerInvariant() == element)
						foreach (XmlAttribute a in e.Attributes)
							if (a.Name.ToLowerInvariant() == attribute)
								paths.Add(Path.Combine(folder, a.Value.Replace('\\', Path.DirectorySeparatorChar)));
			}
			else
				foreach (string line in File.ReadAllLines(file))
					if (line.Trim().Length > 0 && !line.StartsWith("#"))
						paths.Add(Path.Combine(folder, line.Trim().Replace('\\', Path.DirectorySeparatorChar)));
			return paths;
		}

		private class Playlist : IWMPPlaylist
		{
			internal readonly ArrayList items = new ArrayList();
			private readonly string playlistName;
			internal Playlist(string name) { playlistName = name; }
			public int count { get { return items.Count; } }
			public string name { get { return playlistName; } }
			public IWMPMedia this[int lIndex] { get { return (IWMPMedia)items[lIndex]; } }
		}

		private class Media : IWMPMedia
		{
			private readonly WindowsMediaPlayerClass player;
			private readonly string url;
			private string mediaName;

			internal Media(WindowsMediaPlayerClass player, string url, string name)
			{
				this.player = player;
				this.url = url;
				mediaName = name;
			}

			public string sourceURL { get { return url; } }

			/// <summary>A new name is kept in the library.</summary>
			public string name
			{
				get { return mediaName; }
				set
				{
					ArrayList items = player.Load();
					foreach (Media media in items)
						if (media.url == url)
							media.mediaName = value;
					player.Save(items);
					mediaName = value;
				}
			}

			/// <summary>MediaType (audio, video, photo, playlist, other), SourceUrl, Name, and for a
			/// playlist MediaContentTypes: 1 audio, 4 video, 5 photo, 6 audio and video, 2 anything else.</summary>
			public string getItemInfo(string bstrItemName)
			{
				switch (bstrItemName.ToLowerInvariant())
				{
					case "mediatype":
						return TypeOf(url);
					case "sourceurl":
						return url;
					case "name":
					case "title":
						return mediaName;
					case "mediacontenttypes":
						if (TypeOf(url) != "playlist")
							return "";
						Hashtable types = new Hashtable();
						foreach (string path in ListFile(url))
							types[TypeOf(path)] = true;
						if (types.Count == 1 && types.ContainsKey("audio"))
							return "1";
						if (types.Count == 1 && types.ContainsKey("video"))
							return "4";
						if (types.Count == 1 && types.ContainsKey("photo"))
							return "5";
						return types.Count == 2 && types.ContainsKey("audio") && types.ContainsKey("video") ? "6" : "2";
				}
				return "";
			}

			internal string Entry()
			{
				return "#EXTINF:-1," + mediaName + Environment.NewLine + url + Environment.NewLine;
			}

			private static string TypeOf(string path)
			{
				switch (Path.GetExtension(path).ToLowerInvariant())
				{
					case ".mp3": case ".wma": case ".wav": case ".m4a": case ".aac": case ".ogg": case ".flac": case ".mid": case ".ac3": case ".amr": case ".ra":
						return "audio";
					case ".wmv": case ".asf": case ".avi": case ".mpg": case ".mpeg": case ".mp4": case ".m4v": case ".mov": case ".3gp": case ".3g2": case ".flv": case ".rm": case ".dv":
						return "video";
					case ".jpg": case ".jpeg": case ".png": case ".bmp": case ".gif": case ".tif": case ".tiff":
						return "photo";
					case ".wpl": case ".asx": case ".m3u":
						return "playlist";
				}
				return "other";
			}
		}
	}
}
