/*
 * Turns a Blackberry contact list location into a collection of contact items, one per contact ID
 * that the location lists. tryLoad claims a location only when its native path is a
 * PathBlackberryContacts, and then either just reports the match or runs load. load pairs the list
 * location's device ID with each contact ID to build that item's path. Nothing is written back:
 * trySave forwards to save for the BlackberryContacts format, and save returns true.
 */
using System.Collections;
using System.Windows.Forms;
using TalleMex.Media.Exceptions;
using TalleMex.Media.Pathes;
using TalleMex.Media.IDS;
using TalleMex.Media.MediaLocations;
using TalleMex.Media.MediaProps;
using TalleMex.Util;
using TalleMex.Media.ContactItems;
using TalleMex.DeviceManager;

namespace TalleMex.Media.MediaListManagers
{
	/// <summary>
	/// Summary description for MediaListManagerBlackberryContacts.
	/// </summary>
	public class MediaListManagerBlackberryContacts : MediaListManagerGeneric
    {
        public MediaListManagerBlackberryContacts()
        {
        }

        public override MediaListFormat getSupportedFormat()
        {
            return MediaListFormat.BlackberryContacts;
        }

        /// <summary>
        /// Claims only Blackberry contact list locations.
        /// </summary>
        public override bool tryLoad(UniversalLocation from, MediaCollection items, ref ExceptionList errorList, bool withOutActualLoading)
        {
            if (!(from.nativePath is PathBlackberryContacts))
            {
                return false;
            }

            // When withOutActualLoading is true, the type check alone decides the answer and items
            // stays untouched.
            return withOutActualLoading ? true : (load(from, items, ref errorList));
		}

        public override bool trySave(UniversalLocation to, MediaCollection items, MediaListFormat format, ref ExceptionList errorList)
        {
            bool result = false;

            // The decision rests on the requested format alone; the target location's path type
            // plays no part.
            if (format == getSupportedFormat())
            {
                result = save(to, items, ref errorList);
            }

            return result;
		}

		/// <summary>
		/// Each listed entry is an integer contact ID; items get only a display name, with empty
		/// further contact fields.
		/// </summary>
		public override bool load(UniversalLocation from, MediaCollection items, ref ExceptionList errorList)
		{
			PathBlackberryContacts	location				= from.nativePath as PathBlackberryContacts;

			ArrayList				fileList				= new ArrayList();
			from.listFiles(false, fileList);

			// Entries are unboxed to int one by one, and any entry of another type throws
			// InvalidCastException.
			foreach (int fileId in fileList)
			{
				PathBlackberryContactsItem itemLocation		= new PathBlackberryContactsItem(location.deviceID, fileId);

				MediaCollectionItem		item				= new MediaCollectionItem();
				item.location								= new UniversalLocation(itemLocation);
				item.displayName							= itemLocation.GetFileName();
				item.MediaProps								= new MediaPropsContact(item.displayName, "", "");
				// Marks the item as a contact, so checks against MediaTypeFlags.Contacts match it.
				item.MediaProps.MediaType					= MediaTypeFlags.Contacts;

				items.AddItem(item);
			}
		
			// Success is reported however many IDs were listed, zero included.
			return true;
		}
		
		/// <summary>
		/// Does nothing and always reports success.
		/// </summary>
		public override bool save(UniversalLocation to, MediaCollection items, ref ExceptionList errorList)
		{
			bool res = true;

			return res;
		}
    }
}
