/*
 * Maps one or more file-system folders to media collections for a device or host, configured with
 * display name, media type flags, environment, root locations and an optional default directory.
 * Loading walks each configured location, turns it into a collection, and fills a missing display
 * name from the folder's last directory name. New items get their location from the source
 * database, and the folder holding that location is found or registered as the target collection,
 * whose ID goes back to the caller through the ref argument. New collections come from the default
 * directory, the root of the first list, or the parent path plus the old folder name, and reuse an
 * existing list with the same ID. Format selection keeps the input format when the device allows
 * it, else takes the first convertible device format.
 */
using System;
using System.Collections;
using System.IO;

using TalleMex.Util;
using TalleMex.Media;
using TalleMex.Media.Exceptions;
using TalleMex.Media.Formats.MediaFormats;
using TalleMex.Media.IDS;
using TalleMex.Media.MediaLocations;
using TalleMex.Media.MediaProps;
using TalleMex.Media.Pathes;
using TalleMex.DeviceManager;
using TalleMex.Engine.DeviceProfiles;

namespace TalleMex.Media
{
	namespace MediaDBs
	{
		public class MediaDBFileSystem : MediaDBGeneric
		{
			/// <summary>
			/// Well-known database IDs; the pictures, music and videos ones are matched in
			/// defaultForMediaTypes.
			/// </summary>
			public const string MEDIADB_MY_PICTURES_GUID = "43D5CD3B-E362-446a-8844-4858B16F1C79";
			public const string MEDIADB_MY_MUSIC_GUID = "04238D19-783D-48ff-BD17-FF693B87F1E6";
			public const string MEDIADB_MY_VIDEOS_GUID = "F3F19117-9834-4fba-B4BE-E66F6A48F437";
			public const string MEDIADB_ITUNES_MUSIC_GUID = "25674DA7-A3F6-4d30-A30B-BEA2DC4F3064";
			public const string MEDIADB_ITUNES_VIDEO_GUID = "48F69D26-DEA4-419c-BB90-1AED098E4247";

			private MediaTypeFlags m_mediaTypeFlags;
			private ArrayList m_locations;
			private string m_displayName;
			private MediaDBEnvironment m_environment;
			/// <summary>
			/// Null unless the seven-argument constructor is used; decides the no-parent branch of
			/// createNewMediaCollection.
			/// </summary>
			protected string defaultDirectory;

			public ArrayList locations
			{
				get{ return m_locations; }
			}
			/// <summary>
			/// This overload gives the base only the device ID, no database GUID.
			/// </summary>
			public MediaDBFileSystem (string _displayName, DeviceIdGeneric _deviceId, MediaTypeFlags _mediaTypeFlags, MediaDBEnvironment _environment, ArrayList _locations)
				: base(_deviceId)
			{
				m_mediaTypeFlags = _mediaTypeFlags;
				m_locations = _locations;
				m_displayName = _displayName;
				m_environment = _environment;
				this.defaultDirectory = null;
			}
			
			public MediaDBFileSystem (string _displayName, string mediaDBGuid, DeviceIdGeneric _deviceId, MediaTypeFlags _mediaTypeFlags, MediaDBEnvironment _environment, ArrayList _locations)
				: base(mediaDBGuid, _deviceId)
			{
				m_mediaTypeFlags = _mediaTypeFlags;
				m_locations = _locations;
				m_displayName = _displayName;
				m_environment = _environment;
				this.defaultDirectory = null;
			}
			public MediaDBFileSystem (string _displayName, string mediaDBGuid, DeviceIdGeneric _deviceId, MediaTypeFlags _mediaTypeFlags, MediaDBEnvironment _environment, ArrayList _locations, string defaultDirectory)
				: base(mediaDBGuid, _deviceId)
			{
				m_mediaTypeFlags = _mediaTypeFlags;
				m_locations = _locations;
				m_displayName = _displayName;
				m_environment = _environment;
				this.defaultDirectory = defaultDirectory;
			}

			public override MediaTypeFlags getSupportedMediaTypes ()
			{
				return m_mediaTypeFlags;
			}
		
			public override string getDisplayName ()
			{
				return m_displayName;
			}
			
			public override MediaDBEnvironment getEnvironment()
			{
				return m_environment;
			}

			public override bool isSupported ()
			{
				return true;
			}
		
			public override MediaListFormat GetDefaultMediaListFormat ()
			{
				return MediaListFormat.fileSystem;
			}
			
			public override bool IsValidLocation (UniversalLocation from)
			{
				// Databases without the Video flag reject file-system locations inside the iTunes
				// video folder; video databases and non-file-system paths fall through to the base
				// rule.
				if ((m_mediaTypeFlags & MediaTypeFlags.Video) != MediaTypeFlags.Video)
				{
					PathFileSystem fileSystem = from.nativePath as PathFileSystem;
					if (fileSystem != null)
					{
						string devicePath = PathGenerator.GetiTunesVideoFolderPath ();
						// Plain case-sensitive prefix test on the device path, so any folder below
						// the video folder is excluded too.
						return !fileSystem.devicePath.StartsWith (devicePath);
					}
				}
				return base.IsValidLocation (from);
			}
			public override bool addMediaCollection (MediaCollection collection)
			{
				bool success = false;
				// A collection whose ID is already present is not stored again and false is
				// returned; the existing entry stays.
				if (!mediaLists.Contains (collection.ID))
				{
					mediaLists.Add (collection.ID, collection);
					success = true;
				}
				return success;
			}

			protected override bool loadMediaList (UniversalLocation from, ref MediaCollection collection, MediaCollection parentCollection, ref ExceptionList errorList)
			{
				return loadMediaList (from, ref collection, parentCollection, false, ref errorList);
			}

			public override bool loadMediaLists (ref ExceptionList errorList)
			{
				bool retVal = true;
			
				clearMediaLists ();
				foreach (UniversalLocation location in m_locations)
				{
					MediaCollection mediaCollection = null;
					// mediaCollection starts null and is filled by the ref call. On failure it is
					// set up as an empty default-format list for this location and registered, and
					// retVal is reset to true, so the method returns true whenever the loop
					// completes.
					retVal &= loadMediaList (location, ref mediaCollection, null, ref errorList);
					if (!retVal)
					{
						mediaCollection.location = location;
						mediaCollection.mediaListFormat = GetDefaultMediaListFormat ();
						mediaCollection.parentCollection = null;
						mediaCollection.mediaType = getSupportedMediaTypes ();
						addMediaCollection (mediaCollection);
						retVal = true;
					}
					// A null or empty name is replaced by the last directory name of the location;
					// the cast requires every configured location to wrap a PathFileSystem.
					if ((mediaCollection.displayName == null) || (mediaCollection.displayName.Length == 0))
					{
						mediaCollection.displayName = SafeIO.GetLatestDirrectoryName (((PathFileSystem) location.nativePath).devicePath);
					}
				}
				return retVal;
			}
		
			public override bool saveMediaLists (ref ExceptionList errorList)
			{
				// No write is needed; true is returned without any save.
				bool retVal = true;
				return retVal;
			}
		
			public override MediaCollectionItem createNewMediaCollectionItem (MediaDBGeneric sourceDB, MediaCollection oldList, MediaCollectionItem oldItem, ref MediaListId targetCollectionID, MediaPropsGeneric targetMediaProps, ref ExceptionList errorList)
			{
				// If base creation returns null or no device is registered for deviceId, the item
				// is returned as is, with no location set here.
				MediaCollectionItem newItem = base.createNewMediaCollectionItem (sourceDB, oldList, oldItem, ref targetCollectionID, targetMediaProps, ref errorList);
			
				DeviceGeneric device = DeviceManager.DeviceManager.Instance.GetDevice (deviceId);
				if ((device != null) && (newItem != null))
				{
					// ... find or create new collection
					MediaCollection targetCollection = findMediaList (targetCollectionID);
									
					//... create new location
					UniversalLocation newLocation = null;

					// Location creation is delegated to the source database, given the root folder
					// this database picks for the item.
					string collectionPath = getRootFolderForNewItem (this.deviceId, oldItem, newItem, targetCollection);
					newLocation = sourceDB.createNewMediaLocation (this.deviceId, oldItem, newItem, oldList, targetCollection, collectionPath);

					// ... set new displayName
					string itemName = newLocation.nativePath.GetFileName ();

					// ... generate new collection...
					string itemParentDir = Path.GetDirectoryName (newLocation.nativePath.ToString ());
					// The folder containing the new path defines the target list. Example: a
					// location "X\Album\song.mp3" yields parent "X\Album", so the item joins the
					// collection for that folder whatever ID was requested.
					PathFileSystem file = new PathFileSystem (deviceId, itemParentDir);
					UniversalLocation location = new UniversalLocation (file);
					MediaListId listID = new MediaListId (location);
					
					// Lookup and insert happen under one lock, so two items for the same folder,
					// handled by code that locks this SyncRoot, do not create two collections.
					lock (mediaLists.SyncRoot)
					{
						targetCollection = findMediaList (listID);

						if (targetCollection == null)
						{
							Logger.VerboseWrite ("Creating new media list at {0}", location);
							targetCollection = new MediaCollection (this);
							targetCollection.location = location;
							targetCollection.mediaListFormat = GetDefaultMediaListFormat ();
							targetCollection.parentCollection = null;
							targetCollection.mediaType = getSupportedMediaTypes ();
					
							addMediaCollection (targetCollection);
						}
					}

					// ... set new values in newItem
					newItem.displayName = itemName;
					newItem.location = newLocation;
				
					// Written back through ref; the caller learns the real collection, which may
					// differ from the requested one.
					targetCollectionID = targetCollection.ID;
				}
				return newItem;
			}
		
			public override MediaCollection createNewMediaCollection (MediaCollection oldCollection, MediaCollection parentCollection, ref ExceptionList errorList)
			{
				MediaCollection result = null;
				DeviceGeneric device = DeviceManager.DeviceManager.Instance.GetDevice (deviceId);
			
				// ... based on parent ...
				if (parentCollection == null)
				{
					// Without a parent: a default directory plus a known device gives a new list
					// at that directory; no default directory gives the top of the first list; a
					// default directory without a device leaves result null.
					if (defaultDirectory != null && device != null)
					{
						PathFileSystem fileSystem = device.GetPathFileSystem (deviceId, defaultDirectory);
						UniversalLocation fileSystemLocation = new UniversalLocation (fileSystem);
						MediaListId newTargetCollectionID = new MediaListId (fileSystemLocation);
						result = new MediaCollection (this);
						result.location = fileSystemLocation;
						result.displayName = fileSystemLocation.nativePath.GetFileName ();
						result.mediaListFormat = GetDefaultMediaListFormat ();
						result.parentCollection = null;
						result.mediaType = getSupportedMediaTypes ();
					}
					else if (defaultDirectory == null)
					{
						result = mediaLists.GetByIndex (0) as MediaCollection;
						// Follows parent links up to the topmost collection.
						while (result.parentCollection != null)
						{
							result = result.parentCollection;
						}
					}
				}
				else
				{
					if (device != null)
					{
						result = new MediaCollection (this);
						result.displayName = oldCollection.displayName;
						result.mediaListFormat = GetDefaultMediaListFormat ();
						result.mediaType = getSupportedMediaTypes ();
		
						// Parent path plus the old folder's name. Example: parent "E:\Music" and
						// old folder "Rock" give "E:\Music\Rock".
						string parentDir = ((PathFileSystem) parentCollection.location.nativePath).devicePath;
						if (!parentDir.EndsWith ("\\"))
						{
							parentDir += "\\";
						}
						string fileSystemPath = Path.Combine (parentDir, oldCollection.location.nativePath.GetFileName ());
						PathFileSystem fileSystem = device.GetPathFileSystem (deviceId, fileSystemPath);
						result.location = new UniversalLocation (fileSystem);
						result.parentCollection = parentCollection;
					}
				}
				// ... check if already exsists

				if (result != null && mediaLists.Contains (result.ID))
				{
					result = (MediaCollection) mediaLists[result.ID];
				}

				// ... done
				return result;
			}

			///////////////////////////////////////////////////////////////////////////////
			///////                          INTERFACE                          //////
		
			public override System.Collections.ArrayList SupportedMediaFormats {
				get 
				{
					// Created empty on first read; this class adds no formats itself.
					if (m_supportedMediaFormats == null) {
						m_supportedMediaFormats = new ArrayList ();
					}
					return m_supportedMediaFormats;
				}
			}
		
			public override MediaTypeFlags defaultForMediaTypes ()
			{
				MediaTypeFlags devFlags = MediaTypeFlags.none;
				
				// Only the three My Pictures, My Music and My Videos GUIDs map to a type; any
				// other ID, the iTunes ones included, yields none.
				if (ID.guid.CompareTo (new Guid (MEDIADB_MY_PICTURES_GUID)) == 0)
				{
					devFlags = MediaTypeFlags.Pictures;
				}
				else if (ID.guid.CompareTo (new Guid (MEDIADB_MY_MUSIC_GUID)) == 0)
				{
					devFlags = MediaTypeFlags.Audio;
				}
				else if (ID.guid.CompareTo (new Guid (MEDIADB_MY_VIDEOS_GUID)) == 0)
				{
					devFlags = MediaTypeFlags.Video;
				}
				return devFlags;
			}
		
			public override IFormatGeneric selectMediaFormat (IFormatGeneric inputFormat, ArrayList deviceSupportedFormats)
			{
				IFormatGeneric retVal = null;
				// With no device format list, the input is kept only if MediaManager can convert
				// it to itself; otherwise null.
				if (deviceSupportedFormats == null)
				{
					if (MediaManager.isConvertible (inputFormat, inputFormat))
					{
						retVal = inputFormat;
					}
				}
				else
				{
					// First pass keeps the input when the device lists it. Example: device formats
					// [AAC, MP3] and input MP3 return MP3 here, while input WAV falls to the
					// second pass.
					foreach (IFormatGeneric format in deviceSupportedFormats)
					{
						if (format.CompareTo (inputFormat) == 0 && MediaManager.isConvertible (inputFormat, inputFormat))
						{
							return inputFormat;
						}
					}
				
					// Second pass takes the first device format, in list order, that the input
					// converts to; null if none.
					foreach (IFormatGeneric outFormat in deviceSupportedFormats)
					{
						if (MediaManager.isConvertible (inputFormat, outFormat))
						{
							return outFormat;
						}
					}
				}
			
				return retVal;
			}

			public override bool loadMediaCollections (ref ExceptionList errorList)
			{
				bool retVal = true;
			
				clearMediaLists ();
				foreach (UniversalLocation location in m_locations)
				{
					// A null result marks failure but the loop goes on, so the other locations
					// still load and the method returns false.
					MediaCollection mediaCollection = createMediaCollection (location, null, ref errorList);
					if (mediaCollection == null)
					{
						retVal = false;
					}
					else
					{
						// Location and format are set from this database's configuration,
						// overriding what createMediaCollection produced.
						mediaCollection.location = location;
						mediaCollection.mediaListFormat = GetDefaultMediaListFormat ();
						if ((mediaCollection.displayName == null) || (mediaCollection.displayName.Length == 0))
						{
							mediaCollection.displayName = SafeIO.GetLatestDirrectoryName (((PathFileSystem) location.nativePath).devicePath);
						}
					}
				}
				return retVal;
			}
		}
	}
}
