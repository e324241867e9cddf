/*
 * Exposes a Winamp installation as a media database of audio and video playlists stored as files.
 * A static constructor checks the registry once for the install folder and the executable, and
 * that result gates loading, saving and adding lists. Loading reads two folders, the install
 * folder and the per-user application data folder. From each it takes the main winamp.m3u and then
 * the media library lists named in that folder's Plugins\ml\playlists.xml, while
 * loadMediaCollections walks the same places through createMediaCollection. Saving writes the
 * first list to the main playlist, writes every non-empty list to its own location, and rebuilds
 * the install folder's playlists.xml from the lists saved there.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.IO;
using TalleMex.Media.ApiManagers;
using TalleMex.Media.Exceptions;
using TalleMex.Media.Formats;
using TalleMex.Media.Formats.MediaFormats;
using TalleMex.Media.IDS;
using TalleMex.Media.MediaLocations;
using TalleMex.Media.MediaProps;
using TalleMex.Media.Pathes;
using TalleMex.Util;
using System.Xml;

namespace TalleMex.Media.MediaDBs
{
	/// <summary>
	/// This class retrieves anything related to WinAmp
	/// </summary>
	/// <example>
	/// Usage:
	/// <code>
	/// if (MediaDBWinamp.isWinampInstalled) ...
	/// </code>
	/// </example>
	public class MediaDBWinamp : MediaDBGeneric
	{
		/// <summary>
		/// WinAmp's media database unique Guid as <see cref="System.String"/>
		/// </summary>
		private const string MEDIADB_WINAMP_GUID = "B7153461-8C9F-4df6-A846-DB35FB536755";

		private const string WINAMP_REG_PATH = @"Software\Winamp";
		private const string WINAMP_APP_NAME = @"Winamp";
		private const string WINAMP_EXE_NAME = @"Winamp.exe";

		/// <summary>
		/// Fixed name of the main playlist, looked for directly in each Winamp folder;
		/// saveMediaLists also uses it to keep that file out of the playlists.xml index.
		/// </summary>
		private const string DEFAULT_PLAYLIST_FILE = @"winamp.m3u";
		public const string WINAMP_PLAYLIST_NAME = "";

		/// <summary>
		/// Media library folder relative to a Winamp folder; the playlist files and playlists.xml
		/// live here.
		/// </summary>
		private const string PLAYLIST_FOLDER = @"Plugins\ml";
		private const string PLAYLISTS_FILE_NAME = @"playlists.xml";

		/// <summary>
		/// Shared by every instance and set only through the static constructor; WinampPath stays
		/// null when the registry key is missing.
		/// </summary>
		private static bool m_bInstalled=false;
		private static string WinampPath;
		/// <summary>
		/// Per-user Winamp folder under ApplicationData. The load methods read it, but
		/// createNewMediaCollection and the main-playlist and index writes in saveMediaLists use
		/// WinampPath instead.
		/// </summary>
		private string RoamingWinampPath = Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Winamp");

		/// <summary>
		/// Constructor
		/// </summary>
		public MediaDBWinamp(DeviceManager.DeviceIdGeneric _deviceId)
			:base(MEDIADB_WINAMP_GUID, _deviceId)
		{
		}

		/// <summary>
		/// Runs once per process before the type is first used, and nothing else calls
		/// SetWinampInstalled, so a Winamp installed or removed later is not noticed by this
		/// process.
		/// </summary>
		static MediaDBWinamp()
		{
			m_bInstalled      = false;
			SetWinampInstalled();
		}

		/// <inheritdoc />
		public override bool isSupported()
		{
			return isWinampInstalled;
		}

		/// <inheritdoc />
		public override bool loadMediaLists(ref ExceptionList errorList)
		{
			// Lists are cleared before loading, so each call rebuilds from disk rather than adding
			// to earlier results.
			if (!isWinampInstalled) {return false;}
			clearMediaLists();
			bool bRet = true;
			try
			{
				// The non-short-circuiting &= runs all four loads even after one fails. bRet is
				// true only if every one succeeds, so a folder without playlists.xml already makes
				// the result false while the other lists still load.
				bRet &= loadDefaultPlaylist(WinampPath, ref errorList);
				bRet &= loadDefaultPlaylist(RoamingWinampPath, ref errorList);
				// Exceptions from opening or parsing playlists.xml escape loadMlPlaylists and are
				// caught here, so the main playlists already loaded stay in the lists.
				try
				{
					bRet &= loadMlPlaylists(WinampPath, ref errorList);
					bRet &= loadMlPlaylists(RoamingWinampPath, ref errorList);
				} 
				catch (Exception ex)
				{
					Logger.Write("Exception occurs in MediaDBWinamp.loadMediaLists(...). \"{0}\"\n{1}", Logger.LogStyle.none, ex, ex.StackTrace);
					errorList = ExceptionList.Merge(errorList, ex);
					bRet = false;
				}
			}
			catch (Exception ex)
			{
				Logger.Write("Exception occurs in MediaDBWinamp.loadMediaLists(...). \"{0}\"\n{1}", Logger.LogStyle.none, ex, ex.StackTrace);
				errorList = ExceptionList.Merge(errorList, ex);
				bRet = false;
			}

			return bRet;
		}

		/// <summary>
		/// Loads winamp.m3u from the given folder and names the collection after the file's full
		/// device path. Any exception is logged, merged into errorList and reported as false, so
		/// the caller goes on with the next folder.
		/// </summary>
		private bool loadDefaultPlaylist(string winampPath, ref ExceptionList errorList)
		{
			bool bRet = false;
			try
			{
				MediaCollection mediaCollection = null;
				PathFileSystem playlistNative = null;
				UniversalLocation playlistLoc = null;

				playlistNative = new PathFileSystem(deviceId, Path.Combine(winampPath, DEFAULT_PLAYLIST_FILE));
				playlistLoc = new UniversalLocation(playlistNative);
				bRet = loadMediaList(playlistLoc, ref mediaCollection, null, ref errorList);
				mediaCollection.displayName = playlistNative.devicePath;
			}
			catch(Exception ex)
			{
				Logger.Write("Exception occurs in MediaDBWinamp.loadDefaultPlaylist(...). \"{0}\"\n{1}", Logger.LogStyle.none, ex, ex.StackTrace);
				errorList = ExceptionList.Merge(errorList, ex);
				bRet = false;
			}

			return bRet;
		}

		/// <summary>
		/// Returns false when the folder has no playlists.xml, and true when it parses and every
		/// listed playlist loads. Per-entry failures are caught inside the loop; a failure to open
		/// or parse the XML file is left to the caller.
		/// </summary>
		private bool loadMlPlaylists(string winampPath, ref ExceptionList errorList)
		{
			bool bRet = false;

			MediaCollection mediaCollection = null;
			PathFileSystem playlistNative = null;
			UniversalLocation playlistLoc = null;

			// try to open/enumerate the ml playlists
			string playlistsFolderPath = Path.Combine(winampPath, PLAYLIST_FOLDER);
			string playlistsFilePath = Path.Combine(playlistsFolderPath, PLAYLISTS_FILE_NAME);
			if (SafeIO.FileExists(playlistsFilePath))
			{

				XmlTextReader xmlReader   = new XmlTextReader(playlistsFilePath);
				XmlValidatingReader xmlValidator  = new XmlValidatingReader(xmlReader);
				// DTD validation is requested while the resolver is set to null, so no external
				// resource is fetched while the file is read.
				xmlValidator.ValidationType = ValidationType.DTD;
				xmlValidator.XmlResolver = null;

				XmlDocument xmlDoc = new XmlDocument();
				try
				{
					xmlDoc.Load(xmlValidator);
				}
				finally
				{
					xmlValidator.Close();
					xmlReader.Close();
				}

				// Only the filename and title attributes of each playlist element are read; the
				// songs and seconds attributes written by saveMediaLists are not used here.
				XmlNodeList playlists = xmlDoc.GetElementsByTagName("playlist");
				bRet = true;
				for (int pl = 0; pl < playlists.Count; pl++)
				{
					// Each entry has its own try, so a missing attribute or unreadable playlist
					// marks the result false but the remaining entries are still loaded.
					try
					{
						XmlNode xmlElem = playlists[pl];

						// The filename attribute is relative to the ml folder, e.g. "list.m3u"
						// becomes <winampPath>\Plugins\ml\list.m3u.
						string mlFilePath = Path.Combine(playlistsFolderPath, xmlElem.Attributes["filename"].InnerText);
						string mlTitle    = xmlElem.Attributes["title"].InnerText;


						mediaCollection = null;
						playlistNative = new PathFileSystem(deviceId, mlFilePath);
						playlistLoc = new UniversalLocation(playlistNative);

						bool bTmp = loadMediaList(playlistLoc, ref mediaCollection, null, ref errorList);
						bRet &= bTmp;
						mediaCollection.displayName = mlTitle;
					}
					catch(Exception ex)
					{
						Logger.Write("Exception occurs in MediaDBWinamp.loadMlPlaylists(...). \"{0}\"\n{1}", Logger.LogStyle.none, ex, ex.StackTrace);
						errorList = ExceptionList.Merge(errorList, ex);
						bRet = false;
					}
				}
			}

			return bRet;
		}

		/// <inheritdoc />
		public override bool saveMediaLists(ref ExceptionList errorList)
		{
			if (!isWinampInstalled) {return false;}
			bool bRet = true;

			// create/overwrite the _main_ playlist
			// This is always the first element in the list (List is optimized)
			try
			{
				if (mediaLists.Count > 0)
				{
					// Always targets the install folder's winamp.m3u, whichever folder the first
					// list was originally loaded from.
					PathFileSystem playlistNative = new PathFileSystem(deviceId, Path.Combine(WinampPath, DEFAULT_PLAYLIST_FILE));
					UniversalLocation playlistLoc = new UniversalLocation(playlistNative);
					try
					{
						bRet = saveMediaList(playlistLoc, (MediaCollection)this.mediaLists.GetByIndex(0), ref errorList);
					}
					catch (Exception ex)
					{
						Logger.Write("Exception occurs in MediaDBWinamp.saveMediaLists(...). \"{0}\"\n{1}", Logger.LogStyle.none, ex, ex.StackTrace);
						errorList = ExceptionList.Merge(errorList, ex);
					}
				}

				//---+ create/overwrite the _ml_ playlists
				//---+--- always recreate the playlists.xml-file... (Winamp doesn't keep this file up-to-date)

				XmlDocument xmlDoc      = new XmlDocument();
				XmlNode     plistsNode  = xmlDoc.CreateElement("playlists");

				// add attribute count to the playlists-node
				XmlAttribute attrCount = (XmlAttribute)xmlDoc.CreateNode(XmlNodeType.Attribute, "playlists", null);
				// Computed from the number of lists held before the loop, not from the playlist
				// elements appended below; e.g. five lists give "4".
				attrCount.Value = (this.mediaLists.Count-1).ToString();
				plistsNode.Attributes.Append(attrCount);

				// append the node to document (and get a reference back)
				plistsNode = xmlDoc.AppendChild(plistsNode);
		
				string playlistsFolderPath = Path.Combine(WinampPath, PLAYLIST_FOLDER);
				// Index 0 is visited again here and saved to its own location as well, after the
				// main-playlist write above.
				for (int plistIdx = 0; plistIdx<this.mediaLists.Values.Count; plistIdx++)
				{
					try
					{
						MediaCollection playlistMC = (MediaCollection)this.mediaLists.GetByIndex(plistIdx);
					
						// Empty lists are neither saved nor indexed and do not affect bRet.
						if (playlistMC.mediaCollectionItems.Count>0)
						{
							bool bSaved = saveMediaList(playlistMC.location, playlistMC, ref errorList);
							if (bSaved)
							{
								// The cast assumes a file-system location. Any exception while
								// handling this list is logged and merged by the catch below, and
								// the loop goes on with the next list.
								string playlistPath = ((PathFileSystem)playlistMC.location.nativePath).devicePath;
								string playlistFileName = Path.GetFileName(playlistPath);
								// The main playlist file is saved but not listed in the index,
								// because the player finds it by its fixed name. A list from the
								// per-user folder is listed in that folder's own index, not here.
								if (String.Compare(playlistFileName, DEFAULT_PLAYLIST_FILE)!=0 &&
									String.Compare(Path.GetDirectoryName(playlistPath), playlistsFolderPath, true)==0)
								{
									XmlNode xmlElem = xmlDoc.CreateElement("playlist");

									// add attribute filename to the playlist-node
									XmlAttribute attrFname = (XmlAttribute)xmlDoc.CreateNode(XmlNodeType.Attribute, "filename", null);
									attrFname.Value = playlistFileName;
									xmlElem.Attributes.Append(attrFname);

									// add attribute title to the playlist-node
									XmlAttribute attrTitle = (XmlAttribute)xmlDoc.CreateNode(XmlNodeType.Attribute, "title", null);
									attrTitle.Value = playlistMC.displayName;
									xmlElem.Attributes.Append(attrTitle);
					
									// add attribute songs to the playlist-node
									XmlAttribute attrSongcount = (XmlAttribute)xmlDoc.CreateNode(XmlNodeType.Attribute, "songs", null);
									attrSongcount.Value = playlistMC.mediaCollectionItems.Count.ToString();
									xmlElem.Attributes.Append(attrSongcount);

									// add attribute seconds to the playlist-node
									XmlAttribute attrSeconds = (XmlAttribute)xmlDoc.CreateNode(XmlNodeType.Attribute, "seconds", null);
									// Sums the durations of audio and video items; items of any
									// other media type add nothing.
									double playlistLength = 0.0;
									foreach(MediaCollectionItem mci in playlistMC.mediaCollectionItems.Values)
									{
										if (mci.MediaProps.MediaType == MediaTypeFlags.Audio)
										{
											MediaPropsAudio mp = mci.MediaProps as MediaPropsAudio;
											// Durations are scaled by one millionth before
											// summing, e.g. 180,400,000 plus 200,200,000 gives
											// 380.6.
											playlistLength += 0.000001d * (double)mp.Duration;
										} 
										else if (mci.MediaProps.MediaType == MediaTypeFlags.Video)
										{
											MediaPropsVideo mp = mci.MediaProps as MediaPropsVideo;
											playlistLength += 0.000001d * (double)mp.Duration;
										}
									}
									// Math.Round uses banker's rounding by default, so 380.6
									// becomes 381 and 380.5 becomes 380.
									attrSeconds.Value = Convert.ToInt32(System.Math.Round(playlistLength)).ToString();
									xmlElem.Attributes.Append(attrSeconds);

									// add playlist-node to parent 
									plistsNode.AppendChild(xmlElem);
								}
							}

							bRet &= bSaved;
						}
					}
					catch(Exception ex)
					{
						Logger.Write("Exception occurs in MediaDBWinamp.saveMediaLists(...). \"{0}\"\n{1}", Logger.LogStyle.none, ex, ex.StackTrace);
						errorList = ExceptionList.Merge(errorList, ex);
					}
				}

				// create a playlistsxml-file
				if (!SafeIO.DirectoryExists(playlistsFolderPath))
				{
					// Created only when absent, so the Save below has a folder to write into when
					// the ml folder does not exist yet.
					Directory.CreateDirectory(playlistsFolderPath);
				}

				string playlistsFilePath = Path.Combine(playlistsFolderPath, PLAYLISTS_FILE_NAME);

				// Replaces the whole file, so an entry for a list not saved in this run, such as
				// an empty one, disappears from the index.
				xmlDoc.Save(playlistsFilePath);
			}
			catch(Exception ex)
			{
				Logger.Write("Exception occurs in MediaDBWinamp.saveMediaLists(...). \"{0}\"\n{1}", Logger.LogStyle.none, ex, ex.StackTrace);
				errorList = ExceptionList.Merge(errorList, ex);
				bRet = false;
			}


			return bRet;
		}

		/// <inheritdoc />
		public override bool addMediaCollection(MediaCollection collection)
		{
			// When Winamp is missing, nothing is added and false is returned. A collection whose
			// ID is already held is kept as is, and true is still returned.
			if (!isWinampInstalled) {return false;}
			
			if (!this.mediaLists.Contains(collection.ID))
			{
				this.mediaLists.Add(collection.ID, collection);
			}

			return true;
		}

		/// <inheritdoc />
		public override MediaCollectionItem createNewMediaCollectionItem(MediaDBGeneric sourceDB, MediaCollection oldList, MediaCollectionItem oldItem, 
			ref MediaListId targetCollectionID, MediaPropsGeneric targetMediaProps, 
			ref ExceptionList errorList)
		{
			// The base class builds the item, and only a non-null result gets a new location. The
			// source database's createNewMediaLocation builds that location under the root folder
			// picked by getRootFolderForNewItem.
			MediaCollectionItem miReturn = base.createNewMediaCollectionItem(sourceDB, oldList, oldItem, ref targetCollectionID, targetMediaProps, ref errorList);
			if (miReturn != null)
			{
				string targetPath = getRootFolderForNewItem(deviceId, oldItem, miReturn, null);
				UniversalLocation newLocation = sourceDB.createNewMediaLocation(deviceId, oldItem, miReturn, null, null, targetPath);
				miReturn.location = newLocation;
			}

			return miReturn;
		}

		/// <inheritdoc />
		public override MediaListFormat GetDefaultMediaListFormat()
		{
			return MediaListFormat.m3uU8;
		}

	#region Static private methods

		/// <summary>
		/// Is WinAmp installed on the current computer?
		/// </summary>
		public static bool isWinampInstalled {get{return m_bInstalled;}}

		/// <summary>
		/// Set <see cref="isWinampInstalled"/>
		/// </summary>
		static private void SetWinampInstalled()
		{
			m_bInstalled = false;

			// Opens the current user's Winamp key; without it Winamp counts as not installed and
			// WinampPath stays null.
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(WINAMP_REG_PATH))
			{
				if (key == null)
				{
					return;
				}

				// Reads the key's unnamed default value, assuming the Program Files\Winamp folder
				// when that value is absent. A value that is not a string yields null.
				WinampPath = key.GetValue(null, Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + "\\Winamp") as string;
				if (WinampPath == null)
				{
					return;
				}
				// Installed means Winamp.exe exists directly in that folder.
				m_bInstalled = SafeIO.FileExists(WinampPath + "\\" + WINAMP_EXE_NAME);
			}
		}

		/// <inheritdoc />
		public override ArrayList SupportedMediaFormats
		{
			get
			{
				// Built on first access and reused on later reads.
				if (m_supportedMediaFormats == null)
				{
					m_supportedMediaFormats = new ArrayList();
					m_supportedMediaFormats.Add(new FormatAudio_MP3());
					m_supportedMediaFormats.Add(new FormatAudio_WAV());
					m_supportedMediaFormats.Add(new FormatAudio_WMA());
					m_supportedMediaFormats.Add(new FormatAudio_AAC());
					m_supportedMediaFormats.Add(new FormatVideo_AVI());
					m_supportedMediaFormats.Add(new FormatVideo_MPEG1());
					m_supportedMediaFormats.Add(new FormatVideo_MPEG2());
					m_supportedMediaFormats.Add(new FormatVideo_MPEG4());
					m_supportedMediaFormats.Add(new FormatVideo_WMV());
				}

				return m_supportedMediaFormats;
			}
		}

		/// <inheritdoc />
		public override MediaCollection createNewMediaCollection(MediaCollection oldCollection, 
			MediaCollection parentCollection, ref ExceptionList	errorList)
		{
			// The new list is not added to mediaLists here. Its file name comes from
			// WinAmpUtils.GeneratePlaylistFilename for the install ml folder, the folder whose
			// lists saveMediaLists puts in the index.
			MediaCollection newList = new MediaCollection(this);

			// copy oldCollection's props
			newList.CopyPropsFrom(oldCollection);


			// create new location
			string mlFolder = Path.Combine(WinampPath, PLAYLIST_FOLDER);
			string playlistFilePath = Path.Combine(mlFolder, WinAmpUtils.GeneratePlaylistFilename(mlFolder));

			PathFileSystem nativeCollection = new PathFileSystem(deviceId, playlistFilePath);
			UniversalLocation locCollection = new UniversalLocation(nativeCollection);
			newList.location = locCollection;

			return newList;
		}

		/// <inheritdoc />
		public override MediaTypeFlags getSupportedMediaTypes()
		{
			return MediaTypeFlags.Audio | MediaTypeFlags.Video;
		}

		/// <inheritdoc />
		public override MediaDBEnvironment getEnvironment()
		{
			return MediaDBEnvironment.computer;
		}

		/// <inheritdoc />
		public override string getDisplayName()
		{
			return WINAMP_APP_NAME;
		}

		/// <summary>
		/// Counterpart of loadDefaultPlaylist built on createMediaCollection. A null result counts
		/// as failure, and a created collection is named after the playlist's full device path.
		/// </summary>
		private bool createDefaultPlaylist(string winampPath, ref ExceptionList errorList)
		{
			bool bRet = false;
			try
			{
				PathFileSystem playlistNative = new PathFileSystem(deviceId, Path.Combine(winampPath, DEFAULT_PLAYLIST_FILE));
				UniversalLocation playlistLoc = new UniversalLocation(playlistNative);
				MediaCollection mcPlaylist    = createMediaCollection(playlistLoc, null, ref errorList);
				if (mcPlaylist != null)
				{
					mcPlaylist.displayName = playlistNative.devicePath;
					bRet = true;
				}
			}
			catch(Exception ex)
			{
				Logger.Write("Exception occurs in MediaDBWinamp.createDefaultPlaylist(...). \"{0}\"\n{1}", Logger.LogStyle.none, ex, ex.StackTrace);
				errorList = ExceptionList.Merge(errorList, ex);
				bRet = false;
			}

			return bRet;
		}



		/// <summary>
		/// Counterpart of loadMlPlaylists that reads the same playlists.xml the same way but builds
		/// each listed playlist through createMediaCollection, so a null collection marks the
		/// result false. It returns false when the file is absent.
		/// </summary>
		private bool createMlPlaylists(string winampPath, ref ExceptionList errorList)
		{
			bool bRet = false;

			// try to open/enumerate the ml playlists
			string playlistsFolderPath = Path.Combine(winampPath, PLAYLIST_FOLDER);
			string playlistsFilePath = Path.Combine(playlistsFolderPath, PLAYLISTS_FILE_NAME);
			if (SafeIO.FileExists(playlistsFilePath))
			{
				XmlTextReader xmlReader   = new XmlTextReader(playlistsFilePath);
				XmlValidatingReader xmlValidator  = new XmlValidatingReader(xmlReader);
				xmlValidator.ValidationType = ValidationType.DTD;
				xmlValidator.XmlResolver = null;

				XmlDocument xmlDoc = new XmlDocument();
				try
				{
					xmlDoc.Load(xmlValidator);
				}
				finally
				{
					xmlValidator.Close();
					xmlReader.Close();
				}

				XmlNodeList playlists = xmlDoc.GetElementsByTagName("playlist");
				bRet = true;
				for (int pl = 0; pl < playlists.Count; pl++)
				{
					try
					{
						XmlNode xmlElem = playlists[pl];

						string mlFilePath = Path.Combine(playlistsFolderPath, xmlElem.Attributes["filename"].InnerText);
						string mlTitle    = xmlElem.Attributes["title"].InnerText;

						PathFileSystem mlPath   = new PathFileSystem(deviceId, mlFilePath);
						UniversalLocation mlLoc = new UniversalLocation(mlPath);
						MediaCollection mcMl    = createMediaCollection(mlLoc, null, ref errorList);
						if (mcMl != null) 
						{
							mcMl.displayName = mlTitle;
						}
						else
						{
							bRet = false;
						}
					}
					catch(Exception ex)
					{
						Logger.Write("Exception occurs in MediaDBWinamp.createMlPlaylists(...). \"{0}\"\n{1}", Logger.LogStyle.none, ex, ex.StackTrace);
						errorList = ExceptionList.Merge(errorList, ex);
						bRet = false;
					}
				}
			}

			return bRet;
		}

		/// <inheritdoc />
		public override bool loadMediaCollections(ref ExceptionList errorList)
		{
			// Returns false without touching the lists when Winamp is missing. Otherwise it clears
			// them and, as in loadMediaLists, runs all four steps even after one fails.
			bool bRet = false;
			if (isWinampInstalled)
			{
				bRet = true;
				clearMediaLists();
				try
				{
					bRet &= createDefaultPlaylist(WinampPath, ref errorList);
					bRet &= createDefaultPlaylist(RoamingWinampPath, ref errorList);
					try
					{
						bRet &= createMlPlaylists(WinampPath, ref errorList);
						bRet &= createMlPlaylists(RoamingWinampPath, ref errorList);
					} 
					catch (Exception ex)
					{
						Logger.Write("Exception occurs in MediaDBWinamp.loadMediaCollections(...). \"{0}\"\n{1}", Logger.LogStyle.none, ex, ex.StackTrace);
						errorList = ExceptionList.Merge(errorList, ex);
						bRet = false;
					}
				}
				catch (Exception ex)
				{
					Logger.Write("Exception occurs in MediaDBWinamp.loadMediaCollections(...). \"{0}\"\n{1}", Logger.LogStyle.none, ex, ex.StackTrace);
					errorList = ExceptionList.Merge(errorList, ex);
					bRet = false;
				}
			}

			return bRet;
		}
	}
#endregion

}
