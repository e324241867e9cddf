using System;
using System.IO;
using System.Diagnostics;
using System.Collections;

using TalleMex.DeviceManager;
using TalleMex.Capabilities;
using TalleMex.Media.IDS;
using TalleMex.Media.MediaProps;
using TalleMex.Media.Formats;
using TalleMex.Media.Formats.MediaFormats;
using TalleMex.Media.MediaLocations;
using TalleMex.Media.Exceptions;
using TalleMex.Media.MediaListManagers;
using TalleMex.Media.Pathes;
using TalleMex.Engine.DeviceProfiles;
using TalleMex.Util;
using TalleMex.Util.Licensing;
using TalleMex.Media.MediaDBs;

namespace TalleMex.Media.MediaDBs
{
	/// <summary>
	/// MediaDBGeneric is base class for all media source/targets (device, folder, image service etc)
	/// </summary>
	public abstract class MediaDBGeneric
	{
		SortedList m_mediaLists;
		MediaDBId m_ID;
		public static ArrayList mediaListManagers;
		public bool SaveDBIntoSnapshot = false;
		protected ArrayList m_supportedMediaFormats;
		public abstract ArrayList SupportedMediaFormats
		{
			get;
		}

		string m_displayName = String.Empty;
		/// <summary>
		/// true - when the collection is loaded.
		/// </summary>
		bool isLoaded = false;
		/// <summary>
		/// All root media collections.
		/// </summary>
		ArrayList rootMediaCollections = new ArrayList();

		#region Properties

		/// <summary>
		/// Checks is the current MediaDB supported or not.
		/// </summary>
		/// <returns>True if it is supported. False otherwise.</returns>
		public abstract bool isSupported();

		/// <summary>
		/// Loads the masterlist from the storage.
		/// </summary>
		/// <param name="errorList">Contains the list of all errors occured during the load process.</param>
		/// <returns>True if master list was loaded successfully. False otherwise.</returns>
		public abstract bool loadMediaLists(ref ExceptionList errorList);

		public abstract bool saveMediaLists(ref ExceptionList errorList);

		/// <summary>
		/// Adds the new media collection to the custom media collection.
		/// </summary>
		/// <param name="collection">Media collection to be added to the database.</param>
		/// <returns>True if collection was added successfully. False otherwise.</returns>
		public abstract bool addMediaCollection(MediaCollection collection);

		/// <summary>
		/// Gets the adopted list format for editing.
		/// </summary>
		/// <returns>Returns the Media List Type for a DB.</returns>
		public abstract MediaListFormat GetDefaultMediaListFormat();

		/// <summary>
		/// Creates the new list from the given collection.
		/// </summary>
		///<param name="oldCollection">The collection the new MediaCollection is created from.</param>
		///<param name="parentCollection">The parent collection. Can be null.</param>
		///<param name="errorList">>The list of errors occured in the current function.</param>
		///<returns>The new MediaCollection.</returns>
		public abstract MediaCollection createNewMediaCollection(MediaCollection oldCollection, MediaCollection parentCollection, ref ExceptionList errorList);
		/// <summary>
		/// Returns the media types supported by the DB. (Music, Video, Picture etc)
		/// </summary>
		/// <returns>The combination of media types supported by the DB.</returns>
		public abstract MediaTypeFlags getSupportedMediaTypes();
		/// <summary>
		/// MediaDB environment.
		/// </summary>
		/// <returns>MediaDBEnvironment.</returns>
		public abstract MediaDBEnvironment getEnvironment();
		/// <summary>
		/// Load all media collections.
		/// </summary>
		/// <param name="errorList">>Errors that can occurs while loading MediaColleciton.</param>
		/// <returns>true if MediaColleciton are successfully loaded.false if it isn't. </returns>
		public abstract bool loadMediaCollections(ref ExceptionList errorList);
		/// <summary>
		/// >Determines whether DB is not ready to use.
		/// </summary>
		/// <returns>>true if DB is not ready to use.false if it is. </returns>
		public virtual   bool notReady() { return false; }

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor for MediaDBGeneric
		/// </summary>
		/// <param name="_deviceId">Specified according to TalleMex.DeviceManager.DeviceIdGeneric.</param>
		public MediaDBGeneric(DeviceIdGeneric _deviceId)
		{
			Logger.Write("Ctor \"{0}({1})\"", Logger.LogStyle.none, GetType(), _deviceId);
			m_ID = new MediaDBId(_deviceId);
		}


		/// <summary>
		/// Constructor for MediaDBGeneric
		/// </summary>
		/// <param name="mediaDBGuid">Provides GUID for a specified device.</param>
		/// <param name="_deviceId">Specified according to TalleMex.DeviceManager.DeviceIdGeneric.</param>
		public MediaDBGeneric(string mediaDBGuid, DeviceIdGeneric _deviceId)
		{
			Logger.Write("Ctor \"{0}({1}, {2})\"", Logger.LogStyle.none, GetType(), mediaDBGuid, _deviceId);
			m_ID = new MediaDBId(mediaDBGuid, _deviceId);
		}

		#endregion

		/// <summary>
		/// Static constructor.
		/// </summary>
		static MediaDBGeneric()
		{
			// The manager list is shared by every DB, and its order sets lookup priority for
			// loading and saving; the contact managers further down are added only when their
			// platform is licensed.
			MediaDBGeneric.mediaListManagers = new ArrayList();
			MediaDBGeneric.mediaListManagers.Add(new MediaListManagerWMPLibrary());
			MediaDBGeneric.mediaListManagers.Add(new MediaListManageriTunes());
			MediaDBGeneric.mediaListManagers.Add(new MediaListManagerM3UAnsi());
			MediaDBGeneric.mediaListManagers.Add(new MediaListManagerM3UUtf8());
			MediaDBGeneric.mediaListManagers.Add(new MediaListManagerM3UUtf16LE());
			MediaDBGeneric.mediaListManagers.Add(new MediaListManagerM3UUtf16BE());
			MediaDBGeneric.mediaListManagers.Add(new MediaListManagerASX());
			MediaDBGeneric.mediaListManagers.Add(new MediaListManagerWPL());
			MediaDBGeneric.mediaListManagers.Add(new MediaListManagerFileSystem());
			MediaDBGeneric.mediaListManagers.Add(new MediaListManagerPicasaAlbum());
			MediaDBGeneric.mediaListManagers.Add(new MediaListManagerMediaMonkeyPlaylist());

			MediaDBGeneric.mediaListManagers.Add(new MediaListManagerOutlook());
			MediaDBGeneric.mediaListManagers.Add(new MediaListManagerShutterFly());
			MediaDBGeneric.mediaListManagers.Add(new MediaListManagerWAB());
			MediaDBGeneric.mediaListManagers.Add(new MediaListManagerWindowsContacts());
			if (LicensingManager.isWindowsMobileLicensed())
			{
				MediaDBGeneric.mediaListManagers.Add(new MediaListManagerWinMobileContacts());
			}
			if (LicensingManager.isSymbianLicensed())
			{
				MediaDBGeneric.mediaListManagers.Add(new MediaListManagerS60Contacts());
			}

			if (LicensingManager.isPELRINORLicensed())
			{
				MediaDBGeneric.mediaListManagers.Add(new MediaListManagerPELRINORContacts());
			}
			if (LicensingManager.isBREWLicensed())
			{
				MediaDBGeneric.mediaListManagers.Add(new MediaListManagerBREWContacts());
			}

			if (LicensingManager.isBlackBerryLicensed())
			{
				MediaDBGeneric.mediaListManagers.Add(new MediaListManagerBlackberryContacts()); 
			}
		}

		#region Properties

		public MediaDBId ID
		{
			get { return m_ID; }
		}

		public DeviceIdGeneric deviceId
		{
			get { return m_ID.deviceId; }
		}

		public SortedList mediaLists
		{
			get 
			{ 
				// Created on first access so that mediaLists is never null.
				if (m_mediaLists == null)
				{
					m_mediaLists = new SortedList();
				}
				return m_mediaLists; 
			}
		}

		#endregion

		public void resetMediaLists()
		{
			mediaLists.Clear();
		}

		#region DB specific Media Collection Items related functions

		/// <summary>
		/// Get's DvieceCapabilities corrected for connections intricacies
		/// For eg. If device is connected from a folder
		///  - Then the targetable locations are the device plus all sub folders
		///  - Otherwise, accessible folders are device plus usual Musics, Pictures, My Documents, Videos etc.
		///  etc.
		/// </summary>
		/// <param name="devCap"></param>
		/// <returns></returns>
		public virtual DeviceCapabilities getCorrectedDeviceCapabilities(MediaPropsGeneric itemProps, DeviceCapabilities devCap)
		{
			return devCap.Clone() as DeviceCapabilities;
		}		
	
		/// <summary>
		/// Gets the media props after coversion to target type.
		/// </summary>
		/// <param name="oldItem"></param>
		/// <returns></returns>
		public virtual MediaPropsGeneric calculateTargetMediaProps(MediaCollectionItem  oldItem)
		{
			MediaPropsGeneric props = null;
			// Null item or props give null, the same result as when the props cannot be loaded or
			// no target format is found.
			if (oldItem != null && oldItem.MediaProps != null)
			{  
				if (!MediaManager.loadProps(oldItem))
				{
					return null;
				}

				// Generate the Device File Item
				DeviceGeneric device   = DeviceManager.DeviceManager.Instance.GetDevice(deviceId);

				IFormatGeneric selectedFormat = selectMediaFormat(oldItem.MediaProps.MediaFormat, device.DeviceCapabilities.SupportedMediaFormats);
				if (selectedFormat != null)
				{
					DeviceCapabilities myDevCap = getCorrectedDeviceCapabilities(oldItem.MediaProps, device.DeviceCapabilities);

					// The source props are cloned before GenerateValidMediaProps, so the source
					// item's props are not changed by the conversion.
					props = selectedFormat.GenerateValidMediaProps(oldItem.MediaProps.Clone() as MediaPropsGeneric, myDevCap);
					props.MediaFormat = selectedFormat;

					// Now figures the new file size, by format conversion estimates
					props.EstimateSizeInBytes(oldItem);
				}
			}
			return props;

		}

		public virtual MediaCollectionItem createNewMediaCollectionItem(   MediaDBGeneric sourceDB, 
																MediaCollection oldList, MediaCollectionItem oldItem, 
																ref MediaListId targetCollectionID,
																MediaPropsGeneric targetMediaProps,
																ref ExceptionList errorList )
		{
			MediaCollectionItem                 item  = null;

			try
			{
				item                            = new MediaCollectionItem();
				// targetMediaProps is cloned so each new item owns its props; a null argument is
				// caught below, logged, merged into errorList, and the item is returned without
				// props.
				item.MediaProps                 = targetMediaProps.Clone() as MediaPropsGeneric;
				item.displayName                = oldItem.displayName;
			}
			catch (System.Exception ex)
			{
				Logger.Write("Exception occurs in MediaDBGeneric.createNewMediaCollectionItem(...). \"{0}\"\n{1}", Logger.LogStyle.Red, ex, ex.StackTrace); 
				errorList = ExceptionList.Merge(errorList, ex);
			}

			return item;
		}

		public virtual string getRootFolderForNewItem(  DeviceIdGeneric targetDeviceId, 
														MediaCollectionItem oldItem, MediaCollectionItem newItem, MediaCollection list )
		{
			DeviceGeneric device = DeviceManager.DeviceManager.Instance.GetDevice(targetDeviceId);

			// My Documents is the fallback for media types that are not matched below and for
			// lists without a file-system path.
			string folderPath          = PathGenerator.GetMyDocuments();

			// The AddMusicItem/AddVideoItem/AddPictureItem calls take the new item's size; a null
			// result is logged below as lack of space and handed back to the caller.
			switch(oldItem.MediaProps.MediaType)
			{
				case MediaTypeFlags.Audio:
					folderPath			    = device.AddMusicItem(newItem.MediaProps.SizeInBytes);
					break;

				case MediaTypeFlags.Video:
					folderPath			    = device.AddVideoItem(newItem.MediaProps.SizeInBytes);
					break;
				
				case MediaTypeFlags.Pictures:
					folderPath			    = device.AddPictureItem(newItem.MediaProps.SizeInBytes);
					break;

				default:
					if (list != null)
					{
                        PathFileSystem lpath = list.location.nativePath as PathFileSystem;
                        if (lpath != null)
						{
							folderPath = lpath.devicePath;
						}
					}
					break;
			}
			
			if (folderPath == null)
			{
				Logger.VerboseWrite("There is not enough space on the device for {0}", newItem.displayName);
			}
			return folderPath;
		}

		public virtual UniversalLocation createNewMediaLocation(
														DeviceIdGeneric targetDeviceId, 
														MediaCollectionItem oldItem, MediaCollectionItem newItem, 
														MediaCollection oldList, MediaCollection list, string folderPath )
		{
			DeviceGeneric				device		= DeviceManager.DeviceManager.Instance.GetDevice(targetDeviceId);
			if (list != null)
			{
				// Units
				string sourceFolderPath			= list.location.nativePath.ToString();
				string device1SourceFolder	=	device.removeRootFromPath(sourceFolderPath);
				string device1Path				=	device.removeRootFromPath(folderPath);

				// Strips the device root from both paths and keeps the tail by which the source
				// extends the target, so the source's folder structure can carry over to the
				// target. Example: source "Music\Rock\Live" and target "Music" give "\Rock\Live".
				string device1CommonPath = string.Empty;
				if (device1SourceFolder.Length > device1Path.Length)
				{
					if (device1SourceFolder.StartsWith(device1Path))
					{
						device1CommonPath = device1SourceFolder.Substring(device1Path.Length);
					}
				}
				else if (device1Path.Length > device1SourceFolder.Length) 
				{
					if (device1Path.StartsWith(device1SourceFolder))
					{
						device1CommonPath = string.Empty;
					}
				}

				// When the source does not extend the target, the tail stays empty and
				// folderPath is left as is.
				if (device1CommonPath.Length > 0) // We got a common directory structure;
				{
					folderPath	+= device1CommonPath;
				}
			}

			/*
			 * Device: When file it transcoded the format will be concidered from item's MediaProps.MediaFormat.
			 * Items path will not be changed by extention if it format was't changed during trans coding.
			*/
			string primaryExtension = null;
			// A new extension is taken only when the format changed in conversion; otherwise the
			// source file's own extension is kept.
			if (newItem.MediaProps.MediaFormat != oldItem.MediaProps.MediaFormat)
			{
				string defaultExt = newItem.MediaProps.MediaFormat.getDefaultExtension();
				if(defaultExt != null)
				{
					primaryExtension = defaultExt.ToLower();
				}
			}
			// If the new format has no default extension, the extension of the source file name is
			// used as a fallback.
			if(primaryExtension == null)
			{
				primaryExtension = Path.GetExtension(oldItem.location.nativePath.GetFileName());
				if (primaryExtension.Length > 0)
				{
					// Path.GetExtension returns ".mp3"; the leading dot is removed because the
					// format string below adds its own.
					primaryExtension	= primaryExtension.Remove(0, 1); // Take extension without '.'
				}
			}

			char		delimiter		= device.GetPathDelimiter();

			string		name			= Path.GetFileNameWithoutExtension(oldItem.location.nativePath.GetFileName());
			// Trailing delimiters are trimmed so joining with one delimiter gives no doubled
			// separator. Example: "\Music\" becomes "\Music\song.mp3".
			folderPath					= folderPath.TrimEnd(new char[] { delimiter } );

			string		nativePath		= String.Format("{0}{1}{2}.{3}", folderPath, delimiter, name, primaryExtension);

			PathFileSystem				path			= device.GetPathFileSystem(targetDeviceId, nativePath);

			UniversalLocation			location		= new UniversalLocation(path);
			return location;
		}

		public virtual IFormatGeneric selectMediaFormat(IFormatGeneric inputFormat, ArrayList restriction)
		{
			// The comparer is created here but not used below.
			MediaDBGeneric.FormatsComparer      formatsComparer = new MediaDBGeneric.FormatsComparer();

			foreach (IFormatGeneric supportedFormat in this.SupportedMediaFormats)
			{
				// The first pass keeps the input format unchanged when this DB supports it and it
				// is either unrestricted or listed in restriction.
				if (((IComparable)supportedFormat).CompareTo(inputFormat) == 0)
				{
					if ((restriction == null || restriction.IndexOf(inputFormat) >= 0) && MediaManager.isConvertible(inputFormat, inputFormat))
					{
						return inputFormat;
					}
				}
			}

			// The second pass matches the same way but returns the instance held in restriction,
			// so the device's own format object (with its settings) is used in place of the
			// source's.
			foreach (IFormatGeneric supportedFormat in this.SupportedMediaFormats)
			{
				if (((IComparable)supportedFormat).CompareTo(inputFormat) == 0 && MediaManager.isConvertible(inputFormat, inputFormat))
				{
                    if (restriction != null)
                    {
                        Int32 index = restriction.IndexOf(inputFormat);
                        if (index < 0)
                            continue;
                        return restriction[index] as IFormatGeneric;
                    }
                    return inputFormat;
				}
			}

			// The last pass accepts any supported format the input can be converted to; the result
			// comes from SupportedMediaFormats order, filtered by restriction when one is given.
			foreach (IFormatGeneric supportedFormat in this.SupportedMediaFormats)
			{
				if (MediaManager.isConvertible(inputFormat, supportedFormat))
				{
					if (restriction != null)
					{
						Int32	index	= restriction.IndexOf(supportedFormat);
						if (index < 0)
							continue;
						return restriction[index] as IFormatGeneric;
					}
					return supportedFormat;
				}
			}

			// Null means no format is both reachable by conversion and allowed by restriction;
			// calculateTargetMediaProps then returns null.
			return null;
		}
		#endregion

		#region Find MediaItem(list) functions
		public MediaCollectionItem findMediaItem(MediaItemId id)
		{
			MediaCollectionItem           item  = null;

			foreach (MediaCollection collection in this.mediaLists.Values)
			{
				item                               = collection.findMediaItem(id);
				if (item != null)
					break;
			}

			return item;
			
		}

		public MediaCollection findMediaList(MediaListId id)
		{
			MediaCollection				collection	= null;
			
			if (id != null)
			{
				collection					= this.mediaLists[id] as MediaCollection;
			}
			else
			{
				Logger.WriteError("findMediaList(null) occured");
			}

			return collection;
		}

		#endregion

		#region ToString, Various Properties

		#region Implement Comparer for IFormatGeneric

		private class FormatsComparer : IComparer
		{             
			public int  Compare( object x, object y )
			{
				if (x == null && y == null)
				{
					return 0;
				}
				else if (x != null && y == null)
				{
					return 1;
				}
				else if (x == null && y != null)
				{
					return -1;
				}

				IFormatGeneric item1 = (IFormatGeneric)x;
				IFormatGeneric item2 = (IFormatGeneric)y;
				// Orders formats by the hash of their runtime type, so two instances of one format
				// class compare as equal.
				Int32 item1Hash = item1.GetType().GetHashCode();
				Int32 item2Hash = item2.GetType().GetHashCode();

				// Subtracting two hashes can overflow and flip the sign.
				return item1Hash-item2Hash;
			}
		}

		#endregion

		public override string ToString()
		{
			return this.displayName;
		}


		public virtual String getDisplayName()
		{
			return String.Empty;
		}

		public string displayName
		{
			// The name is cached on first read; while getDisplayName returns an empty string,
			// every read calls it again.
			get { if (m_displayName == String.Empty) { m_displayName = this.getDisplayName(); } return m_displayName; }
			set { m_displayName = value; }
		}


		public virtual bool isEnabledForProfile(DeviceProfileId profileId)
		{
			return true;
		}


		public virtual MediaDBDisplayCapabilityFlags getDisplayCapability()
		{
			return MediaDBDisplayCapabilityFlags.canRead | MediaDBDisplayCapabilityFlags.canWrite;
		}

		#endregion

		public virtual MediaTypeFlags defaultForMediaTypes()
		{
			return MediaTypeFlags.none;
		}

		public virtual bool addMediaCollections(ArrayList collections)
		{
			bool isAdded = true;
			// Every collection is tried even after one fails; the result is true only if all were
			// added.
			for (int i = 0; i < collections.Count; ++i)
			{
				MediaCollection collection = (MediaCollection)collections[i];
				isAdded &= addMediaCollection(collection);
			}
			return isAdded;
		}

		public MediaListId MediaItemId2MediaListId(MediaItemId id)
		{
			// A nested list's ID is built from the item's location, so the item ID and the list ID
			// of the same file match in mediaLists.
			MediaListId listId = new MediaListId(id.location);
			return listId;
		}

		#region Media Collection


		#region Load Media Collections functions
		
		/// <summary>
		/// Checks whether the specified location is valid to load the media.
		/// </summary>
		/// <param name="from">Location from which the collection should been loaded.</param>
		/// <returns>True - if is possible to load the collection from the specified directory.</returns>
		public virtual bool IsValidLocation(UniversalLocation from)
		{
			return true;
		}
		
		/// <summary>
		/// Load Media List
		/// </summary>
		/// <param name="from">Path from which we should load the collection.</param>
		/// <param name="collection">MediaCollection to return result in.</param>
		/// <param name="errorList">The ExceptionList object to store all occured errors.</param>
		/// <returns>This method return true when list was loaded successfully.</returns>
		protected virtual bool loadMediaList(UniversalLocation from, ref MediaCollection collection, MediaCollection parentCollection, ref ExceptionList errorList)
		{
			return loadMediaList(from, ref collection, parentCollection, true, ref errorList);
		}


		/// <summary>
		/// Load Media List
		/// </summary>
		/// <param name="from">Path from which we should load the collection.</param>
		/// <param name="collection">MediaCollection to return result in.</param>
		/// <param name="parentCollection">The parent MediaCollection for the new MediaCollection.</param>
		/// <param name="checkExists">true if we have to check that the URL exists.</param>
		/// <param name="errorList">The ExceptionList object to store all occured errors.</param>
		/// <returns>This method return true when list was loaded successfully.</returns>
		protected virtual bool loadMediaList(UniversalLocation from, ref MediaCollection collection, MediaCollection parentCollection, bool checkExists, ref ExceptionList errorList)
		{
			if (from == null)
			{
				return false;
			}
			Logger.Write("\"{0}.loadMediaList({1}, ...)\"", Logger.LogStyle.none, GetType().Name, from);

			MediaListManagerGeneric     manager				= null;

			// A null collection is replaced with a new one bound to this DB, and the ref parameter
			// hands it back to the caller even when loading then fails.
			if (collection == null)
			{
				collection = new MediaCollection(this);
			}

			if (checkExists && !from.Exists())
			{
				errorList = ExceptionList.Merge(errorList, new PathNotFoundException(from));
				Logger.Write("Path \"{0}\" not found.", Logger.LogStyle.Red, from);
				return false;
			}

			if (from.nativePath != null)
			{
				collection.displayName = Path.GetFileNameWithoutExtension(from.nativePath.GetFileName());
			}

			// Each manager gets a fresh error list, so a failed attempt by one manager is never
			// reported when a later manager succeeds.
			foreach (MediaListManagerGeneric specificManager in mediaListManagers)
			{
				ExceptionList			listErrors			= null;
				manager					= specificManager;

				// The first manager whose tryLoad succeeds wins, so the order of mediaListManagers
				// decides which handler reads an ambiguous file.
				if (manager.tryLoad(from, collection, ref listErrors, false) == true)
				{
					Logger.Write("List '{0}' was loaded by \"{1}\".", Logger.LogStyle.none, collection.displayName, manager.GetType().Name);
					collection.location			= from;
					collection.mediaListFormat	= manager.getSupportedFormat();
					collection.parentCollection	= parentCollection;
					collection.mediaType = getSupportedMediaTypes();
					
					// Item formats must be known before the MediaPropsNotSupported test below,
					// because that test relies on the loaded props.
					loadItemsMediaFormat(collection); 

					// Registration happens before nested lists are resolved, so the nested lists'
					// Contains checks can already see this collection.
					bool result = addMediaCollection(collection);

					int tempCount = collection.mediaCollectionItems.Count;
					// Walks backwards so RemoveAt(j) does not shift the indexes still to be
					// visited; an item whose props are MediaPropsNotSupported is treated as a
					// nested list and removed only when that list loads.
					for (int j = tempCount - 1; j >= 0; j--)
					{
						MediaCollectionItem item = (MediaCollectionItem)collection.mediaCollectionItems.GetByIndex(j);
						if (item.MediaProps is MediaPropsNotSupported)
						{
							ExceptionList tempErrorList = null;
							MediaListId tempID = MediaItemId2MediaListId(item.ID);
							MediaCollection tempMC = null;
							// The Contains check stops a list that is already registered from
							// being loaded again, which also ends the recursion when lists refer
							// to each other.
							if (!mediaLists.Contains(tempID))
							{
								// Recursive load with this collection as parent; errors from the
								// nested load go to a local list and are not merged into the
								// caller's errorList.
								if (loadMediaList(tempID.location, ref tempMC, collection, ref tempErrorList))
								{
									if ((item.displayName != null) && (item.displayName.Length > 0))
									{
										tempMC.displayName = item.displayName;
									}
									collection.mediaCollectionItems.RemoveAt(j);
								}
							}
						}
					}
					return result;
				}
			}

			// No registered manager could read the location; nothing is added to errorList in this
			// case.
			return false;
		}
		
		protected bool saveMediaList(UniversalLocation to, MediaCollection collection, ref ExceptionList errorList)
		{
			Logger.Write("\"{0}.saveMediaList({1}, ...)\"", Logger.LogStyle.none, GetType(), to);

			MediaListFormat                     saveFormat          = collection.mediaListFormat;

			// MediaListFormat.none falls back to the DB's default format.
			if (saveFormat == MediaListFormat.none)
				saveFormat = this.GetDefaultMediaListFormat();

			// Only the first manager registered for the format is tried; a failed save is returned
			// as failure without trying others.
			foreach (MediaListManagerGeneric specificManager in mediaListManagers)
			{
				if (specificManager.getSupportedFormat() == saveFormat)
				{
					if (specificManager.trySave(to, collection, saveFormat, ref errorList))
						return true;
					else
						return false;
				}
			}

			return false;
		}

		protected void loadItemsMediaFormat()
		{
			foreach(MediaCollection collection in this.mediaLists.Values)
			{
				this.loadItemsMediaFormat(collection);
			}
		}

		protected void loadItemsMediaFormat(MediaCollection list)
		{
			foreach (MediaCollectionItem item in list.mediaCollectionItems.Values)
			{
				MediaManager.loadMediaFormat(item);
			}
		}

		protected bool isSupportedMediaType(MediaCollectionItem item)
		{
			bool result = item.MediaProps != null && ((item.MediaProps.MediaType & this.getSupportedMediaTypes()) != MediaTypeFlags.none);
			return result;
		}

		/// <summary>
		/// Replaces the caller's collection with a copy holding only items whose media type
		/// overlaps this DB's supported types; items with null props are dropped.
		/// </summary>
		protected void FilterCollection(ref MediaCollection collection)
		{
			MediaCollection newCollection = new MediaCollection(this);
			newCollection.CopyPropsFrom(collection);
			foreach (MediaCollectionItem item in collection.mediaCollectionItems.Values)
			{
				if (isSupportedMediaType(item))
				{
					newCollection.AddItem(item);
				}
			}
			collection = newCollection;
		}

		public virtual void clearMediaLists()
		{
			mediaLists.Clear();
		}
		
		#endregion

		#region Create new MediaCollection on the MediaDB

		/// <summary>
		/// Creates the collection, checking that the location exists.
		/// </summary>
		/// <param name="from"></param>
		/// <param name="errorList"></param>
		/// <returns></returns>
		protected virtual MediaCollection createMediaCollection(UniversalLocation from, MediaCollection parentCollection, ref ExceptionList errorList)
		{
			return createMediaCollection(from, parentCollection,true, ref errorList); 
		}


		protected virtual MediaCollection createMediaCollection(UniversalLocation from, MediaCollection parentCollection, bool checkExists, ref ExceptionList errorList)
		{
			MediaCollection				collection					= null;

			// A null or invalid location returns null without adding to errorList; only a missing
			// path is reported.
			if (from != null && IsValidLocation(from))
			{
				if (checkExists && !from.Exists())
				{
					errorList = ExceptionList.Merge(errorList, new PathNotFoundException(from));
					Logger.Write("Path \"{0}\" not found.", Logger.LogStyle.Red, from);
				}
				else
				{
					collection					= new MediaCollection(this);
			
					if (from.nativePath != null)
					{
						collection.displayName = Path.GetFileNameWithoutExtension(from.nativePath.GetFileName());
					}
					collection.location			= from;
					collection.mediaType		= getSupportedMediaTypes();
			
					bool						isLoaded								= false;
			
					foreach (MediaListManagerGeneric specificManager in mediaListManagers)
					{
						ExceptionList			listErrors			= null;
						// Unlike loadMediaList, this passes true as the last tryLoad argument.
						isLoaded									= specificManager.tryLoad(collection.location, collection, ref listErrors, true);

						if (isLoaded == true)
						{
							break;
						}
					}
			    
					// A collection that no manager loaded, or that addMediaCollection rejected, is
					// dropped and null is returned; parentCollection is set only after it has been
					// added.
					if (isLoaded == true && addMediaCollection(collection) == true)
					{
						collection.parentCollection = parentCollection;
					}
					else
						collection		= null;
				}
			}

			return collection;
		}


		#endregion

		#region Load Media Collection function

		/// <summary>
		/// This method searching any MediaListManagers that can load MediaCollection
		/// and loads the MediaCollection, or exits with the failure
		/// </summary>
		/// <param name="mediaCollection">The collection that has to be loaded.</param>
		/// <returns>true if MediaCollection are successfully loaded.false if it isn't.</returns>
		public virtual bool loadMediaCollection(MediaCollection mediaCollection)
		{
			bool						isLoaded								= false;
			
			foreach (MediaListManagerGeneric specificManager in mediaListManagers)
			{
				ExceptionList			listErrors			= null;
				isLoaded									= specificManager.tryLoad(mediaCollection.location, mediaCollection, ref listErrors, false);

				if (isLoaded == true)
				{
					Logger.Write("List '{0}' was loaded by \"{1}\".", Logger.LogStyle.none, mediaCollection.displayName, specificManager.GetType().Name);
					mediaCollection.mediaListFormat	= specificManager.getSupportedFormat();
					loadItemsMediaFormat(mediaCollection); 
					int tempCount = mediaCollection.mediaCollectionItems.Count;
					// Same reverse walk as in loadMediaList, but nested lists go through
					// createMediaCollection, which passes true to tryLoad and checks that the
					// location exists.
					for (int j= tempCount - 1; j >= 0; j--)
					{
						MediaCollectionItem item= (MediaCollectionItem)mediaCollection.mediaCollectionItems.GetByIndex(j);
						if  (item.MediaProps is MediaPropsNotSupported)
						{
							ExceptionList tempErrorList = null;
							MediaListId tempID = MediaItemId2MediaListId(item.ID);
							if (!mediaLists.Contains(tempID))
							{
								MediaCollection tempMC = createMediaCollection(tempID.location, mediaCollection,ref tempErrorList);
								if (tempMC != null)
								{
									if ((item.displayName != null) && (item.displayName.Length > 0))
									{
										tempMC.displayName = item.displayName;
									}
									mediaCollection.mediaCollectionItems.RemoveAt(j);
								}
							}
						}
					}
					// Only the first manager that loads the collection is used.
					break;
				}
			}

			return isLoaded;
		}

		/// <summary>
		/// Determines whether all root MediaCollection are successfully loaded before using it
		/// </summary>
		/// <returns>true if MediaCollection are successfully loaded.false if it isn't.</returns>

		public bool IsLoaded
		{
			get { return this.isLoaded; }
			set { this.isLoaded = value; }
		}

		public ArrayList listMediaCollections()
		{
			return listMediaCollections(false);
		}

		public ArrayList listMediaCollections(bool recursive)
		{
			// Roots are built once per load; clearing IsLoaded forces them to be rebuilt, and
			// errors from loadMediaCollections are discarded here.
			if (!this.IsLoaded)
			{
                rootMediaCollections.Clear();

				ExceptionList				errorList				= null;
				loadMediaCollections(ref errorList);

				for (int i = 0; i < mediaLists.Count; ++i)
				{
					MediaCollection collection = (MediaCollection)mediaLists.GetByIndex(i);
					// Only collections without a parent count as roots; nested lists are reached
					// through their parents.
					if (collection.parentCollection == null)
					{
						rootMediaCollections.Add(collection);
					}
				}
				this.IsLoaded = true;
			}
			if (recursive)
			{
				foreach (MediaCollection collection in rootMediaCollections)
				{
					// The recursive load runs on every call, even when the roots are cached.
					collection.load(true);
				}
			}
			return rootMediaCollections;
		}

		#endregion

		#endregion

	}
}
