using System;
using System.Collections;
using TalleMex.Media.IDS;
using TalleMex.Media.Exceptions;
using TalleMex.Media.Formats;
using TalleMex.Media.Formats.MediaFormats;
using TalleMex.Media.ApiManagers;
using TalleMex.Media.MediaProps;
using TalleMex.Media.Pathes;
using TalleMex.Media.MediaLocations;
using TalleMex.Util.Localization;
using TalleMex.DeviceManager;
using Microsoft.Win32;

namespace TalleMex.Media.MediaDBs
{
	/// <summary>
	/// Summary description for MediaDBOutlook.
	/// </summary>
	public class MediaDBOutlook : MediaDBGeneric
	{
		private const string MEDIADB_OUTLOOK_GUID = "5E8F6971-32D3-4022-9913-A2834E7F9AB6";
		/// <summary>
		/// Its default value is the version-specific ProgID, such as Outlook.Application.11. The
		/// per-user hive is read first, then the machine hive.
		/// </summary>
		private const string OUTLOOK_CURRENT_VERSION_REGKEY = @"SOFTWARE\Classes\Outlook.Application\CurVer";

		private bool                         m_bInstalled;
		private OutlookVersion               m_outlookVersion = OutlookVersion.OUTLOOK_VERSION_UNKNOWN;

		public MediaDBOutlook(DeviceIdGeneric _deviceId) : base(MEDIADB_OUTLOOK_GUID, _deviceId)
		{
			// The version must be known before the installation check, because SetOutlookInstalled
			// works only from m_outlookVersion.
			SetOutlookVersion();
			SetOutlookInstalled();

			if (isSupported())
			{
				// MAPI is initialised only for versions counted as installed. Loads check
				// MapiInitialized or call MAPI directly.
				MAPIManager.Mapi.Initialize();
			}
		}


		private void SetOutlookVersion()
		{
			string applicationVersion = string.Empty;

			RegistryKey outlookVersionKey = Registry.CurrentUser.OpenSubKey(OUTLOOK_CURRENT_VERSION_REGKEY);
			if (outlookVersionKey != null)
			{
				applicationVersion = outlookVersionKey.GetValue(null) as string;
			}

			if ((applicationVersion == null) || (applicationVersion == string.Empty))
			{
				outlookVersionKey = Registry.LocalMachine.OpenSubKey(OUTLOOK_CURRENT_VERSION_REGKEY);
				if (outlookVersionKey != null)
				{
					applicationVersion = outlookVersionKey.GetValue(null) as string;
				}
			}

			m_outlookVersion = OutlookVersion.OUTLOOK_VERSION_UNKNOWN;
			if ((applicationVersion != null) && (applicationVersion != string.Empty))
			{
				string applicationName = "Outlook.Application.";
				// The value must start with the ProgID prefix and have at least one more
				// character; otherwise the version stays unknown.
				if ((applicationVersion.IndexOf(applicationName) == 0) && (applicationVersion.Length >= applicationName.Length + 1))
				{
					switch (applicationVersion[applicationName.Length])
					{
						case '7':
							m_outlookVersion = OutlookVersion.OUTLOOK_VERSION_97;
							break;
						case '8':
							m_outlookVersion = OutlookVersion.OUTLOOK_VERSION_98;
							break;
						case '9':
							m_outlookVersion = OutlookVersion.OUTLOOK_VERSION_2000;
							break;
						// A leading '1' needs exactly two digits: 10, 11 or 12. A longer value, or
						// any other second digit, stays unknown.
						case '1':
							if (applicationVersion.Length == applicationName.Length + 2)
							{
								if (applicationVersion[applicationName.Length + 1] == '0')
								{
									m_outlookVersion = OutlookVersion.OUTLOOK_VERSION_2002;
								}
								else if (applicationVersion[applicationName.Length + 1] == '1')
								{
									m_outlookVersion = OutlookVersion.OUTLOOK_VERSION_2003;
								}
								else if (applicationVersion[applicationName.Length + 1] == '2')
								{
									m_outlookVersion = OutlookVersion.OUTLOOK_VERSION_2007;
								}
							}
							break;
					}
				}
			}
		}


		private void SetOutlookInstalled()
		{
			// Only 2000 through 2007 count as installed. 97, 98 and unknown versions leave the
			// database unsupported.
			m_bInstalled = ((m_outlookVersion == OutlookVersion.OUTLOOK_VERSION_2000) ||
				(m_outlookVersion == OutlookVersion.OUTLOOK_VERSION_2002) ||
				(m_outlookVersion == OutlookVersion.OUTLOOK_VERSION_2003) ||
				(m_outlookVersion == OutlookVersion.OUTLOOK_VERSION_2007));
		}


		//*****************************************************************
		// public Methods
		//*****************************************************************

		/// <summary>
		/// Checks if Outlook media database is supported (outlook is installed)
		/// </summary>
		/// <returns>boolean result</returns>
		public override bool isSupported()
		{
			return m_bInstalled;
		}


		/// <summary>
		/// Loads all MediaLists from the Media Database.
		/// Completely change the MediaLists part of the object to be loaded from the database. Any previous content will be discarded.
		/// </summary>
		/// <returns>boolean result</returns>
		public override bool loadMediaLists(ref ExceptionList errorList)
		{
			bool result = true;
			clearMediaLists();

			if (MAPIManager.MapiInitialized)
			{
				System.Collections.ArrayList mapiFolders = new System.Collections.ArrayList();
				// Only folders of the IPF.Contact message class are listed, so each collection is
				// one contact folder.
				if (MAPIManager.Mapi.ListFolders("IPF.Contact", mapiFolders))
				{
					foreach (MapiDotNet._MapiFolderInfo mapiFolder in mapiFolders)
					{
						MediaCollection oList = new MediaCollection(this);
						PathMAPIFolder mapifolderpath = new PathMAPIFolder(deviceId, mapiFolder);
						UniversalLocation loc = new UniversalLocation(mapifolderpath);
						result &= loadMediaList(loc, ref oList, null, ref errorList);
					}
				}
				else
				{
					result = false;
				}
			}
			else
			{
				result = false;
			}

			return result;
		}


		/// <summary>
		/// Saves (updates) all MediaLists to the Media Database.
		/// </summary>
		/// <returns>boolean result</returns>
		public override bool saveMediaLists(ref ExceptionList errorList)
		{
			// Always returns false and writes nothing, so contacts are only ever read from
			// Outlook.
			bool result = false;
			return result;
		}


		/// <summary>
		/// Adds MediaCollection to the DB at the specified location
		/// </summary>
		/// <param name="collection"></param>
		/// <returns>operation result status</returns>
		public override bool addMediaCollection(MediaCollection collection)
		{
			if (!mediaLists.Contains(collection.ID))
			{
				mediaLists.Add(collection.ID, collection);
			}
			return true;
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
			MediaCollectionItem newItem = null;
			MediaCollection newList = findMediaList(targetCollectionID);

			if (newList != null)
			{
				newItem = base.createNewMediaCollectionItem(sourceDB, oldList, oldItem, ref targetCollectionID, targetMediaProps, ref errorList);
				PathMAPIFolder pathMAPIFolder = newList.location.nativePath as PathMAPIFolder;
				// The new contact is named after the source item's display name and placed in the
				// target list's MAPI folder.
				PathMAPIItem path = new PathMAPIItem(deviceId, pathMAPIFolder, string.Empty, oldItem.displayName);
				UniversalLocation loc = new UniversalLocation(path);
				// newItem is not checked for null before this, so a failed base creation throws
				// here.
				newItem.location = loc;
			}

			return newItem;
		}


		/// <summary>
		/// Gets default media list format
		/// </summary>
		/// <returns>media list format</returns>
		public override MediaListFormat GetDefaultMediaListFormat()
		{
			MediaListFormat mediaListFormat = MediaListFormat.OutlookFolder;
			return mediaListFormat;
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
					m_supportedMediaFormats.Add(new FormatContact_Outlook());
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
			// When any list is loaded, the first one in index order is returned, so every incoming
			// collection maps to that one folder.
			if (mediaLists.Count > 0)
			{
				return (MediaCollection)mediaLists.GetByIndex(0);
			}
			MediaCollection mediaCollection = new MediaCollection(this);
			mediaCollection.CopyPropsFrom(oldCollection);
			return mediaCollection;
		}


		/// <summary>
		/// Obtains supported media types
		/// </summary>
		/// <returns></returns>
		public override MediaTypeFlags getSupportedMediaTypes()
		{
			MediaTypeFlags mediaTypeFlags = MediaTypeFlags.Contacts;
			return mediaTypeFlags;
		}


		public override MediaDBEnvironment getEnvironment()
		{
			return MediaDBEnvironment.computer;
		}


		/// <summary>
		/// Returns the Display Name
		/// </summary>
		/// <returns>Display Name</returns>
		public override string getDisplayName()
		{
			return Localizer.GetString("MicrosoftOutlook");
		}


		/// <summary>
		/// loadMediaCollections
		/// </summary>
		/// <returns></returns>
		public override bool loadMediaCollections(ref ExceptionList errorList)
		{
			bool result = false;

			clearMediaLists();

			ArrayList mapiFolders = new ArrayList();
			// Unlike loadMediaLists, MapiInitialized is not checked before this call to MAPI.
			if (MAPIManager.Mapi.ListFolders("IPF.Contact", mapiFolders))
			{
				result = true;
				foreach (MapiDotNet._MapiFolderInfo mapiFolder in mapiFolders)
				{
					PathMAPIFolder pathMAPIFolder = new PathMAPIFolder(deviceId, mapiFolder);
					UniversalLocation loc = new UniversalLocation(pathMAPIFolder);
					MediaCollection oList = createMediaCollection(loc, null, ref errorList);

					result &= (oList != null);
				}
			}

			return result;
		}
	}
}
