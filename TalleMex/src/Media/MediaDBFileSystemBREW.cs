/*
 * Specializes the file-system database for devices with short names: paths up to 64 characters and
 * folder names up to 11. New items are built from a clone of the target properties, not via base
 * creation. They go either through the root-folder route for top-level targets or straight into
 * the target folder under a shortened name. Each name gets a "~n" suffix until the device's first
 * file manager finds no file there. New collections are placed right under the parent's
 * media-folder base, with a lowercased, shortened name made unique among the root collection's
 * children.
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
using TalleMex.FileManagers;
using TalleMex.DeviceManager;

namespace TalleMex.Media
{
	namespace MediaDBs
	{
		namespace FileSystem
		{
			public class MediaDBFileSystemBREW : MediaDBFileSystem
			{
			    /// <summary>
			    /// Path budget checked in checkForFileNameConstraints, counting the folder, the "/"
			    /// and the file name.
			    /// </summary>
			    public const int MAX_PATH_LENGTH = 64;
			    /// <summary>
			    /// Folder name limit applied in checkForFolderNameConstraints, suffix included.
			    /// </summary>
			    public const int MAX_FOLDERNAME_LENGTH = 11;
				
				public MediaDBFileSystemBREW (string _displayName, DeviceIdGeneric _deviceId, MediaTypeFlags _mediaTypeFlags, MediaDBEnvironment _environment, ArrayList _locations)
					: base (_displayName, _deviceId, _mediaTypeFlags, _environment, _locations)
				{
				}
				
				public MediaDBFileSystemBREW(string _displayName, string mediaDBGuid, DeviceIdGeneric _deviceId, MediaTypeFlags _mediaTypeFlags, MediaDBEnvironment _environment, ArrayList _locations)
					: base (_displayName, mediaDBGuid, _deviceId, _mediaTypeFlags, _environment, _locations)
				{
				}
				
				public override MediaCollectionItem createNewMediaCollectionItem (MediaDBGeneric sourceDB, MediaCollection oldList, MediaCollectionItem oldItem, ref MediaListId targetCollectionID, MediaPropsGeneric targetMediaProps, ref ExceptionList errorList)
				{
					MediaCollectionItem newItem = new MediaCollectionItem ();
					// Properties are cloned, so later changes to targetMediaProps do not reach the
					// new item.
					newItem.MediaProps = targetMediaProps.Clone () as MediaPropsGeneric;
			
					DeviceGeneric device = DeviceManager.DeviceManager.Instance.GetDevice (deviceId);
					if ((device != null) && (newItem != null))
					{
						// ... find or create new collection
						MediaCollection targetCollection = findMediaList (targetCollectionID);
										
						//... create new location
						UniversalLocation newLocation = null;

						// Top-level targets use the root-folder helper and this database's
						// createNewMediaLocation; nested targets keep the old file name, fitted
						// and made unique inside the target folder.
						if (targetCollection.parentCollection == null)
						{
							// ... if in root -> use first media folder
							string collectionPath = getRootFolderForNewItem (this.deviceId, oldItem, newItem, targetCollection);
							newLocation = createNewMediaLocation (deviceId, oldItem, newItem, oldList, targetCollection, collectionPath);
						}
						else
						{
							string targetCollectionPath = ((PathFileSystem) targetCollection.location.nativePath).devicePath;
							string oldDisplayName = oldItem.location.nativePath.GetFileName ();

							string itemPath = checkForFileNameConstraints (targetCollectionPath, oldDisplayName);
							PathFileSystem file = device.GetPathFileSystem (deviceId, itemPath);
							newLocation = new UniversalLocation (file);
						}

						// ... set new values in newItem
						newItem.displayName = Path.GetFileName (((PathFileSystem) newLocation.nativePath).devicePath);
						newItem.location = newLocation;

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
						// Without a parent the first list is the answer, regardless of the old
						// collection.
						result = mediaLists.GetByIndex (0) as MediaCollection;
					}
					else
					{
						if (device != null)
						{
							result = new MediaCollection (this);
							result.mediaListFormat = GetDefaultMediaListFormat ();
							result.mediaType = getSupportedMediaTypes ();
							PathFileSystem oldFile = (PathFileSystem) oldCollection.location.nativePath;
							string oldDir = oldFile.devicePath;
							// The old collection's folder name is the requested name for the new
							// one.
							string diplayName = Path.GetFileName (oldDir);
							string mediaFolder = device.GetMediaFolderByType (result.mediaType);
							PathFileSystem newFile = (PathFileSystem) parentCollection.location.nativePath;
							string newDir = newFile.devicePath;
			
							// Keeps the parent path up to the end of the media folder. Example:
							// "card/music/rock" with media folder "music" gives index 6+5=11 and
							// base "card/music", so new folders sit directly under it.
							int baseIndex = Math.Min (newDir.IndexOf (mediaFolder) + mediaFolder.Length, newDir.Length);
							string baseDir = newDir.Substring (0, baseIndex);
							string tmpDisplayName = diplayName;
							ArrayList presentCollectionNames = new ArrayList ();
				
							// Names are collected from the root collection's children and
							// lowercased, matching the lowercased candidate passed below.
							foreach (MediaCollection child in parentCollection.getRootCollection ().childCollections)
							{
								presentCollectionNames.Add ((child.displayName.ToLower ()));
							}
							tmpDisplayName = checkForFolderNameConstraints (presentCollectionNames, diplayName.ToLower ());
							string tmpPath = String.Format ("{0}{1}{2}", baseDir, device.GetPathDelimiter (), tmpDisplayName);
				
							result.displayName = tmpDisplayName;
							PathFileSystem file = device.GetPathFileSystem (deviceId, tmpPath);
							result.location = new UniversalLocation (file);
							result.parentCollection = parentCollection;
							// An existing list at the same path is reused instead of the new
							// object.
							if (mediaLists.Contains (result.ID))
							{
								result = (MediaCollection) mediaLists[result.ID];
							}
						}
					}
					// ... done
					return result;
				}

				// ... helper methods for new names...
				protected string checkForFolderNameConstraints (ArrayList presentNames, string name)
				{
					// Truncate to 11, then suffix on clash. Example: "holidaypictures" becomes
					// "holidaypict"; if taken, count 0 gives 11-1-1=9 characters, "holidaypi~0",
					// then "holidaypi~1"; from count 10 the stem drops to 8, "holidayp~10".
					if (name.Length > MAX_FOLDERNAME_LENGTH)
					{
						name = name.Substring (0, MAX_FOLDERNAME_LENGTH);
					}
					
					string retVal = name;

					int count = 0;
					while (presentNames.Contains (retVal))
					{
						int countLength = count.ToString ().Length;

						int maxLength = Math.Min (MAX_FOLDERNAME_LENGTH - 1 - countLength, name.Length);
						retVal = name.Substring (0, maxLength);
						retVal = String.Format ("{0}~{1}", retVal, count++).ToLower ();
					}
					return retVal;
				}

				protected string checkForFileNameConstraints (string itemFolder, string itemFile)
				{
					string itemFilename = Path.GetFileNameWithoutExtension (itemFile);
					// Budget left for the file name after the folder and its "/". Example: a
					// 40-character folder leaves 23. The test compares the full name, extension included.
					int maxLength = MAX_PATH_LENGTH - itemFolder.Length - 1;
					string itemExtension = Path.GetExtension (itemFile);
					if (itemFile.Length > maxLength)
					{
						// Shortens only the stem so stem plus extension fits. Example: budget 23
						// with ".mp3" and a 26-character stem keeps 19 characters.
						itemFilename = itemFilename.Substring (0, Math.Min (maxLength - itemExtension.Length, itemFilename.Length));
					}
	
					DeviceGeneric device = DeviceManager.DeviceManager.Instance.GetDevice (deviceId);
					FileManagerGeneric fileManager = null;
					// The first file manager does the existence checks; with none the error is
					// logged and an empty path is returned.
					if (device.getFileManagers().Managers.Count > 0)
					{
						fileManager = (FileManagerGeneric) device.getFileManagers().Managers[0];
					}
					else
					{
						Logger.Write ("MediaDBFileSystemBREW.checkForFileNameConstraints: failed to get file manager)");
						return "";
					}
	
					// The first candidate keeps the original casing; only suffixed names are
					// lowercased.
					string retVal = String.Format ("{0}/{1}{2}", itemFolder, itemFilename, itemExtension);
					PathFileSystemBREW file = new PathFileSystemBREW (deviceId, retVal);
					string tmpDisplayName = itemFilename;
					int count = 0;
					// Probes the device until a free name is found. The stem is cut to leave room
					// for "~n" and the extension. Example: a budget of 23 with ".mp3" keeps 17
					// stem characters before "~0".
					while (fileManager.Exists (file))
					{
						int countLength = count.ToString ().Length;
						// Each retry cuts from the original stem, so suffixes replace each other
						// instead of piling up.
						int maxLength2 = Math.Min (maxLength - countLength - itemExtension.Length - 1, itemFilename.Length);
						tmpDisplayName = itemFilename.Substring (0, maxLength2);
						tmpDisplayName = String.Format ("{0}~{1}", tmpDisplayName, count++).ToLower ();
		
						retVal = String.Format ("{0}/{1}{2}", itemFolder, tmpDisplayName, itemExtension);
						file = new PathFileSystemBREW (deviceId, retVal);
					}
					return retVal;
				}
			}
		}
	}
}
