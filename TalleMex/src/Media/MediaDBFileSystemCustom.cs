/*
 * A file-system media database switched on only for listed device profiles. It never claims to be
 * a default for any media type, and it places new items under the target list's RootPath.
 * Single-profile constructors add their ID to the initial list, while list constructors replace
 * that list with the caller's.
 */
using System;
using System.Collections;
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
using TalleMex.Engine.DeviceProfiles;

namespace TalleMex.Media
{
	namespace MediaDBs
	{
		public class MediaDBFileSystemCustom : MediaDBFileSystem
		{
			public ArrayList ProfileIDs
			{
				get{ return profileIds;}
				set{ profileIds = value; }
			}
			/// <summary>
			/// Starts empty; the single-ID constructors add to it.
			/// </summary>
			private ArrayList profileIds = new ArrayList ();
			public MediaDBFileSystemCustom (string _displayName, DeviceIdGeneric _deviceId, MediaTypeFlags _mediaTypeFlags, MediaDBEnvironment _environment, ArrayList _locations, DeviceProfileId _profileId)
				: base (_displayName, _deviceId, _mediaTypeFlags, _environment, _locations)
			{
				profileIds.Add(_profileId);
			}
			
			public MediaDBFileSystemCustom(string _displayName, string mediaDBGuid, DeviceIdGeneric _deviceId, MediaTypeFlags _mediaTypeFlags, MediaDBEnvironment _environment, ArrayList _locations, DeviceProfileId _profileId)
				: base (_displayName, mediaDBGuid, _deviceId, _mediaTypeFlags, _environment, _locations)
			{
				profileIds.Add(_profileId);
			}
			
			public MediaDBFileSystemCustom(string _displayName, DeviceIdGeneric _deviceId, MediaTypeFlags _mediaTypeFlags, MediaDBEnvironment _environment, ArrayList _locations, ArrayList _profileIds)
				: base (_displayName, _deviceId, _mediaTypeFlags, _environment, _locations)
			{
				// The caller's ArrayList is kept by reference, so later changes the caller makes
				// to it change this database's profiles.
				this.profileIds = _profileIds;
			}
			
			public MediaDBFileSystemCustom(string _displayName, string mediaDBGuid, DeviceIdGeneric _deviceId, MediaTypeFlags _mediaTypeFlags, MediaDBEnvironment _environment, ArrayList _locations, ArrayList _profileIds)
				: base (_displayName, mediaDBGuid, _deviceId, _mediaTypeFlags, _environment, _locations)
			{
				this.profileIds = _profileIds;
			}
			
			/// <summary>
			/// Linear scan by CompareTo; an empty list means disabled for every profile.
			/// </summary>
			public override bool isEnabledForProfile(DeviceProfileId _profileId)
			{
				foreach(DeviceProfileId profId in profileIds)
				{
					if (profId.CompareTo (_profileId) == 0)
					{
						return true;	
					}
				}
				return false;
			}
			
			public override MediaTypeFlags defaultForMediaTypes ()
			{
				// Returns none regardless of the database GUID, unlike the base mapping.
				return MediaTypeFlags.none;
			}
			
			public override string getRootFolderForNewItem (DeviceIdGeneric targetDeviceId, MediaCollectionItem oldItem, MediaCollectionItem newItem, MediaCollection list)
			{
				// Ignores the device and both items; the folder depends only on the target list,
				// which must not be null.
				string targetFolder = list.RootPath.ToString();
				return targetFolder;
			}
		}
	}
}
