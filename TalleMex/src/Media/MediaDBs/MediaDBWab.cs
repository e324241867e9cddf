using System;
using System.Collections;
using TalleMex.Util;
using TalleMex.Media.Pathes;
using TalleMex.Media.MediaProps;
using TalleMex.Media.MediaLocations;
using TalleMex.Media.IDS;
using TalleMex.Media.Exceptions;
using TalleMex.Media.ApiManagers;
using TalleMex.Media.Formats.MediaFormats;
using TalleMex.Media.Formats;

namespace TalleMex.Media.MediaDBs
{
	/// <summary>
	/// This class retrieves anything related to Windows Address Book (WAB)
	/// </summary>
	public class MediaDBWab : MediaDBGeneric
	{
		/// <summary>
		/// Fixed identifier of the address-book media database, passed to the base class. Keep it
		/// unchanged so this database is still recognised as the same one.
		/// </summary>
		private const string MEDIADB_WAB_GUID = "9C7AEC67-8858-434c-8537-22F8B83DB264";

		bool m_bIsAvailable;
		string m_strWabFileName;


		/// <summary>
		/// Constructor
		/// </summary>
		public MediaDBWab(DeviceManager.DeviceIdGeneric _deviceId)
			:base(MediaDBWab.MEDIADB_WAB_GUID, _deviceId)
		{
			// Availability is decided once, at construction. A registry change made after that is
			// only seen if SetWabAvailable is called again.
			SetWabAvailable();
		}

		/// <summary>
		/// Check if WAB is available on the computer and set appropriate values.
		/// </summary>
		/// <remarks>
		/// This is not a test of whether we are actually able to use it.
		/// The rest is handled by WABManager
		/// 
		/// Try to get the WAB path from the registry.
		/// Instead of using an absolute path, use the path of the folder
		///  containing the WAB file (m_strWabFileName). 
		/// This is necessary for Multiple Users Accounts support
		/// </remarks>
		public void SetWabAvailable()
		{
			// Reset first so that a missing key, or a file that no longer exists, leaves the
			// database reported as unsupported.
			m_bIsAvailable = false;

			using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\WAB\\WAB4\\Wab File Name"))
			{
				if (key != null)
				{
					// Reads the key's default (unnamed) value, which holds the path to the
					// address-book file.
					string wabFileName = (string)key.GetValue(null);
					m_bIsAvailable = SafeIO.FileExists(wabFileName);
					// Only the file name is kept and the folder is dropped. Everything later
					// passes this name to WABManager and PathWAB.
					m_strWabFileName = System.IO.Path.GetFileName(wabFileName);
				}
			}
		}

		/// <inheritdoc />
		public override bool isSupported()
		{
			return m_bIsAvailable;
		}

		/// <inheritdoc />
		public override bool loadMediaLists(ref ExceptionList errorList)
		{
			bool bRet = false;

			clearMediaLists();
			// Initialize is given the bare file name stored above, not a full path.
			if (WABManager.Wab.Initialize(m_strWabFileName))
			{
				MediaCollection tmpList = new MediaCollection(this);
				PathWAB nativeEntry = new PathWAB(deviceId, m_strWabFileName);
				UniversalLocation locEntry = new UniversalLocation(nativeEntry);

				// There is exactly one address book, so exactly one list is loaded from it.
				bRet = loadMediaList(locEntry, ref tmpList, null, ref errorList);
			}

			return bRet;
		}

		/// <inheritdoc />
		public override bool saveMediaLists(ref ExceptionList errorList)
		{
			bool bRet = false;

			return bRet;
		}

		/// <inheritdoc />
		public override bool addMediaCollection(MediaCollection collection)
		{
			// All contacts go into a single list. Once a list exists, incoming items are merged
			// into the first one instead of adding another collection.
			if (mediaLists.Count > 0)
			{
				foreach (MediaCollectionItem item in collection.mediaCollectionItems.Values)
				{
					((MediaCollection)this.mediaLists.GetByIndex(0)).AddItem(item);
				}
			}
			else if (!this.mediaLists.Contains(collection.ID))
			{
				this.mediaLists.Add(collection.ID, collection);
			}
			return true;
		}

		/// <inheritdoc />
		public override MediaCollectionItem createNewMediaCollectionItem(MediaDBGeneric sourceDB, MediaCollection oldList, MediaCollectionItem oldItem, ref MediaListId targetCollectionID, MediaPropsGeneric targetMediaProps, ref ExceptionList errorList)
		{
			MediaCollectionItem returnValue = null;
			MediaCollection targetCollection = findMediaList(targetCollectionID);
			returnValue = base.createNewMediaCollectionItem(sourceDB, oldList, oldItem, ref targetCollectionID, targetMediaProps, ref errorList);
			// The new contact's location is built only from its display name, with an empty entry
			// id, whatever the base call set.
			PathWABItem nativeItem = new PathWABItem(deviceId, string.Empty, oldItem.displayName);
			UniversalLocation locItem = new UniversalLocation(nativeItem);
			returnValue.location = locItem;

			return returnValue;
		}

		/// <inheritdoc />
		public override MediaListFormat GetDefaultMediaListFormat()
		{
			MediaListFormat retValue = MediaListFormat.WAB;

			return retValue;
		}

		/// <inheritdoc />
		public override System.Collections.ArrayList SupportedMediaFormats
		{
			get
			{
				if (m_supportedMediaFormats == null)
				{
					m_supportedMediaFormats = new System.Collections.ArrayList();
					m_supportedMediaFormats.Add(new FormatContact_WAB());
				}

				return m_supportedMediaFormats;
			}
		}

		/// <inheritdoc />
		public override MediaCollection createNewMediaCollection(MediaCollection oldCollection, MediaCollection parentCollection, ref ExceptionList errorList)
		{
			// Every new collection maps onto the one existing address-book list. This returns null
			// when no list has been loaded yet.
			return this.mediaLists.Count > 0 ? this.mediaLists.GetByIndex(0) as MediaCollection : null;
		}

		/// <inheritdoc />
		public override MediaTypeFlags getSupportedMediaTypes()
		{
			MediaTypeFlags bRet = MediaTypeFlags.Contacts;

			return bRet;
		}

		/// <inheritdoc />
		public override MediaDBEnvironment getEnvironment()
		{
			return MediaDBEnvironment.computer;
		}

		/// <inheritdoc />
		public override string getDisplayName()
		{
			return "Windows Address Book";
		}

		/// <inheritdoc />
		public override bool loadMediaCollections(ref ExceptionList errorList)
		{
			bool bRet = false;

			clearMediaLists();
			// Same start as loadMediaLists, but it only builds the collection structure and does
			// not load the items.
			if (WABManager.Wab.Initialize(m_strWabFileName))
			{
				PathWAB nativeEntry = new PathWAB(deviceId, m_strWabFileName);
				UniversalLocation locEntry = new UniversalLocation(nativeEntry);

				MediaCollection tmpCollection = createMediaCollection(locEntry, null, ref errorList);
				bRet = (tmpCollection != null);
			}

			return bRet;
		}
	}
}
