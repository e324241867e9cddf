using System;
using System.IO;
using System.Collections;
using TalleMex.Media.Exceptions;
using TalleMex.Media.MediaLocations;
using TalleMex.Media.MediaProps;
using TalleMex.Media.Pathes;
using TalleMex.Media.Formats;
using TalleMex.Media.IDS;
using TalleMex.Media.Formats.MediaFormats;
using TalleMex.Capabilities;
using TalleMex.Util;
using TalleMex.Util.Localization;
using TalleMex.DeviceManager;

namespace TalleMex.Media.MediaDBs
{
	/// <summary>
	/// Summary description for MediaDBMobileWMP.
	/// </summary>
	public class MediaDBMobileWMP : MediaDBGeneric
	{
		private const string MEDIADB_MOBILE_WMP_GUID = "6AED29F9-7CE7-4b2a-8132-F766DE3F1761";
		/// <summary>
		/// Device-relative folder that holds the playlists. It is both listed when loading and used
		/// as the parent for new .asx files.
		/// </summary>
		private static string PLAYLISTS_FOLDER = @"\Playlists\";

		public MediaDBMobileWMP(DeviceIdGeneric _deviceId) : base(MEDIADB_MOBILE_WMP_GUID, _deviceId)
		{
		}


		/// <summary>
		/// Checks if MobileWMP media database is supported (is always available)
		/// </summary>
		/// <returns>boolean result</returns>
		public override bool isSupported()
		{
			// Always true, so loading and saving never check for installation on this device
			// database.
			return true;
		}


		/// <summary>
		/// Loads all MediaLists from the Media Database.
		/// Completely change the MediaLists part of the object to be loaded from the database. Any previous content will be discarded.
		/// </summary>
		/// <returns>boolean result</returns>
		public override bool loadMediaLists(ref ExceptionList errorList)
		{
			bool result = false;

			// The lists are cleared before the listing, so if the folder cannot be listed, the
			// result is an empty set and false.
			clearMediaLists();

			PathFileSystem path = new PathFileSystem(deviceId, PLAYLISTS_FOLDER);
			UniversalLocation l = new UniversalLocation(path);
			ArrayList files = new ArrayList();
			if (l.listFiles(false, files))
			{
				result = true;

				foreach (PathFileSystem filePath in files)
				{
					// The extension comparison is case-sensitive, so files named with ".ASX" are
					// skipped.
					if (Path.GetExtension(filePath.devicePath) == ".asx")
					{
						UniversalLocation loc = new UniversalLocation(filePath);
						MediaCollection oList = null;
						// A null collection is passed in, so loadMediaList has to create the list
						// itself.
						result &= loadMediaList(loc, ref oList, null, ref errorList);
					}
				}
			}

			return result;
		}


		/// <summary>
		/// Saves (updates) all MediaLists to the Media Database.
		/// </summary>
		/// <returns>boolean result</returns>
		public override bool saveMediaLists(ref ExceptionList errorList)
		{
			bool result = true;

			foreach (MediaCollection oList in mediaLists.Values)
			{
				result &= saveMediaList(oList.location, oList, ref errorList);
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
			// A duplicate ID is ignored but still reports success, unlike the MediaMonkey
			// database, which returns false in that case.
			if (!mediaLists.Contains(collection.ID))
			{
				mediaLists.Add(collection.ID, collection);
			}
			return true;
		}


		/// <summary>
		/// Rotates the capabilities when the video orientation differs from the screen orientation
		/// </summary>
		/// <returns>Corrected (primary) Device Capabilities</returns>
		public override DeviceCapabilities getCorrectedDeviceCapabilities(MediaPropsGeneric itemProps, DeviceCapabilities devCap)
		{
			DeviceCapabilities correctedCapabilities = base.getCorrectedDeviceCapabilities(itemProps, devCap);

			if (itemProps.MediaType == MediaTypeFlags.Video)
			{
				MediaPropsVideo itemPropsVideo = itemProps as MediaPropsVideo;
				double videoAspectRatio = itemPropsVideo.AspectRatio;
				// A ratio of at least 1 counts as landscape and at most 1 as portrait; a square
				// (1) matches either one. For example, a 16:9 video on a 240x320 screen (0.75)
				// causes a rotation.
				if (((correctedCapabilities.ScreenSize.AspectRatio >= 1) && (videoAspectRatio >= 1)) ||
					((correctedCapabilities.ScreenSize.AspectRatio <= 1) && (videoAspectRatio <= 1)))
				{
				}
				else
				{
					// video must be rotated
					correctedCapabilities.PictureCapabilities.Size.Rotate();
					// Picture, video and screen sizes are all rotated together, so the three stay
					// consistent with one another.
					correctedCapabilities.VideoCapabilities.Size.Rotate();
					correctedCapabilities.ScreenSize.Rotate();
			}
			}
			return correctedCapabilities;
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
			MediaCollectionItem newItem = base.createNewMediaCollectionItem(sourceDB, oldList, oldItem, ref targetCollectionID, targetMediaProps, ref errorList);

			if (newItem != null)
			{
				newItem.displayName = oldItem.displayName;
				// The device looked up here is not used further in this method.
				DeviceGeneric devGen = DeviceManager.DeviceManager.Instance.GetDevice(deviceId);
				MediaCollection newList = findMediaList(targetCollectionID);
				string newRootFolder = getRootFolderForNewItem(deviceId, oldItem, newItem, newList);

				// The new location comes from the source database, using the root folder chosen
				// for this device.
				UniversalLocation newLocation = sourceDB.createNewMediaLocation(deviceId, oldItem, newItem, oldList, newList, newRootFolder);
				newItem.location = newLocation;
			}
			return newItem;
		}


		/// <summary>
		/// Gets default media list format
		/// </summary>
		/// <returns>media list format</returns>
		public override MediaListFormat GetDefaultMediaListFormat()
		{
			// Advanced stream redirector (ASX) playlist
			return MediaListFormat.asx;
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
					m_supportedMediaFormats = new ArrayList();
					m_supportedMediaFormats.Add(new FormatVideo_WMV());
					m_supportedMediaFormats.Add(new FormatAudio_WMA());
					m_supportedMediaFormats.Add(new FormatAudio_MP3());
					m_supportedMediaFormats.Add(new FormatAudio_WAV());
					m_supportedMediaFormats.Add(new FormatAudio_M4A());
					m_supportedMediaFormats.Add(new FormatPicture_JPEG());
					m_supportedMediaFormats.Add(new FormatPicture_GIF());
					m_supportedMediaFormats.Add(new FormatPicture_BMP());
				}

				return m_supportedMediaFormats;
			}
		}


		/// <summary>
		/// Creates new MediaCollection based on the MediaCollection specified, transforming to this type
		/// </summary>
		/// <param name="oldCollection">item to be transformed</param>
		/// <param name="parentCollection">parent MediaCollection</param>
		/// <returns>newly create MediaCollectionItem from this object (new object is not added to the source MediaCollection)</returns>
		public override MediaCollection createNewMediaCollection(MediaCollection oldCollection, MediaCollection parentCollection, ref ExceptionList errorList)
		{
			// The file name comes from the display name with any extension removed and .asx added.
			// For example, "Road.m3u" becomes \Playlists\Road.asx.
			string pathToList = Path.Combine(PLAYLISTS_FOLDER, Path.GetFileNameWithoutExtension(oldCollection.displayName)) + ".asx";
			PathFileSystem path = new PathFileSystem(deviceId, pathToList);
			UniversalLocation loc = new UniversalLocation(path);

			MediaCollection mediaCollection = new MediaCollection(this);
			mediaCollection.location = loc;
			mediaCollection.mediaType = getSupportedMediaTypes();
			mediaCollection.displayName = oldCollection.displayName;

			return mediaCollection;
		}


		/// <summary>
		/// Obtains supported media types
		/// </summary>
		/// <returns></returns>
		public override MediaTypeFlags getSupportedMediaTypes()
		{
			return MediaTypeFlags.Audio | MediaTypeFlags.Video;
		}


		/// <summary>
		/// Gets the DB environment
		/// </summary>
		/// <returns></returns>
		public override MediaDBEnvironment getEnvironment()
		{
			return MediaDBEnvironment.device;
		}


		/// <summary>
		/// loadMediaCollections
		/// </summary>
		/// <returns></returns>
		public override bool loadMediaCollections(ref ExceptionList errorList)
		{
			bool result = false;

			clearMediaLists();

			PathFileSystem path = new PathFileSystem(deviceId, PLAYLISTS_FOLDER);
			UniversalLocation l = new UniversalLocation(path);
			ArrayList files = new ArrayList();
			if (l.listFiles(false, files))
			{
				result = true;

				foreach (PathFileSystem filePath in files)
				{
					// This must use the same case-sensitive .asx filter as loadMediaLists, so both
					// loads see the same set of files.
					if (Path.GetExtension(filePath.devicePath) == ".asx")
					{
						UniversalLocation loc = new UniversalLocation(filePath);
						MediaCollection oList = createMediaCollection(loc, null, ref errorList);
						if (oList == null)
						{
							result = false;
						}
					}
				}
			}

			return result;
		}
	}
}
