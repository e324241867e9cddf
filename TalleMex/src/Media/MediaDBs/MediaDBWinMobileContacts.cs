/*
 * Gives access to the contacts on a device as a single media list. Loading clears the current
 * lists and reads the contacts path of the device. New collections are never created: requests
 * return the one list already loaded, and added collections are merged into it. New items are
 * placed at a contact item path with index 0. The database reports only the Contacts media type
 * and a single contact format. Saving through saveMediaLists always reports failure.
 */
using System.Collections;
using System.Windows.Forms;

using TalleMex.Media.Pathes;
using TalleMex.Media.IDS;
using TalleMex.Media.MediaLocations;
using TalleMex.Media.ContactItems;
using TalleMex.Media.MediaListManagers;
using TalleMex.Media.Formats;
using TalleMex.Media.Formats.MediaFormats;
using TalleMex.Media.MediaProps;
using TalleMex.Media.Exceptions;

using TalleMex.DeviceManager;

namespace TalleMex.Media.MediaDBs
{
	/// <summary>
	/// Summary description for MediaDBWinMobileContacts.
	/// </summary>
	public class MediaDBWinMobileContacts : MediaDBGeneric
	{
		/// <summary>
		/// Constant passed to the base constructor together with the device ID.
		/// </summary>
		private const string MEDIADB_CONTACTS_WINMOBILE_GUID	= "C2AE0C99-5E4B-46c4-95E9-48B5184D6139";
        /// <summary>
        /// Created on first read of SupportedMediaFormats and kept afterwards.
        /// </summary>
        ArrayList supportedMediaFormats = null;
		
		public MediaDBWinMobileContacts(DeviceIdGeneric _deviceId) : base(MEDIADB_CONTACTS_WINMOBILE_GUID, _deviceId)
		{
		}

		public override bool isSupported()
		{
			return true;
		}

		public override bool loadMediaLists(ref ExceptionList errorList)
		{
			bool	res = true;

			// Earlier lists are dropped first, so a reload does not keep stale lists next to the
			// new one.
			clearMediaLists();
			MediaCollection newList = new MediaCollection(this);

			PathWinMobileContacts contactsPath = new PathWinMobileContacts(deviceId);
			UniversalLocation contactsLocation = new UniversalLocation(contactsPath);

			// Ands the result in, so one failed load makes the whole call return false.
			res &= loadMediaList(contactsLocation, ref newList, null, ref errorList);

			return res;
		}

		public override bool saveMediaLists(ref ExceptionList errorList)
		{
			// Always false; this database does not write its lists back through this method.
			return false;
		}

        public override bool addMediaCollection(MediaCollection collection)
        {
            // With a list already present, the items of the incoming collection are copied into
            // the first list and the incoming collection object itself is not kept; with no list,
            // that collection becomes the only one. Either way the result is true.
            if (mediaLists.Count > 0)
            {
                foreach (MediaCollectionItem item in collection.mediaCollectionItems.Values)
                {
                    ((MediaCollection)mediaLists.GetByIndex(0)).AddItem(item);
                }
            }
            else
            {
                mediaLists.Add(collection.ID, collection);
            }
            return true;
        }

		public override MediaCollectionItem createNewMediaCollectionItem(MediaDBGeneric sourceDB, MediaCollection oldList, MediaCollectionItem oldItem, ref MediaListId targetCollectionID, MediaPropsGeneric targetMediaProps, ref ExceptionList errorList)
		{
			MediaCollectionItem	newItem	= null;

			// Without a loaded list matching the target ID, no item is made and null is returned.
			MediaCollection		newList	= findMediaList(targetCollectionID);
			if (newList != null)
			{
				newItem = base.createNewMediaCollectionItem(sourceDB, oldList, oldItem, ref targetCollectionID, targetMediaProps, ref errorList);

				// Every new item gets a contact item path with index 0, replacing the location set
				// by the base method.
				PathGeneric	initialPath = new PathWinMobileContactItem(deviceId, 0);
				newItem.location = new UniversalLocation(initialPath);
			}

			return newItem;
		}

		public override MediaListFormat GetDefaultMediaListFormat() {
			MediaListFormat format = MediaListFormat.WinMobileContacts;
			return format;
		}

		public override MediaCollection createNewMediaCollection(MediaCollection oldCollection, MediaCollection parentCollection, ref ExceptionList errorList) 
		{
			// Ignores its arguments and returns the existing first list, or null when nothing has
			// been loaded.
			return mediaLists.Count > 0 ? mediaLists.GetByIndex(0) as MediaCollection : null;
		}

		public override MediaTypeFlags getSupportedMediaTypes()
		{
			MediaTypeFlags	supportedTypes = MediaTypeFlags.Contacts;
			return supportedTypes;
		}

		public override ArrayList SupportedMediaFormats
		{
			get
			{
                if (supportedMediaFormats == null)
                {
                    supportedMediaFormats = new ArrayList();
                    supportedMediaFormats.Add(new FormatContact_WinMobileContacts());
                }

                return supportedMediaFormats;
            }
		}

		public override MediaDBEnvironment getEnvironment()
		{
			return MediaDBEnvironment.device;
		}

		public override bool loadMediaCollections(ref ExceptionList errorList)
		{
			clearMediaLists();

			PathWinMobileContacts		mediaDBsFolder				= new PathWinMobileContacts(deviceId);
			UniversalLocation	mediaDBsFolderLocation		= new UniversalLocation(mediaDBsFolder);

			// Success is judged only by whether a collection was created for the contacts folder.
			MediaCollection			result						= createMediaCollection(mediaDBsFolderLocation, null, ref errorList);

			return (result != null);
		}
	}
}
