/*
 * Presents the contacts on a Windows Mobile device as a MediaCollection. load asks the location
 * for its entries as integer indexes. For each index it builds a contact path on the same device,
 * wraps it in a location, and sets the display name from that path and minimal contact properties.
 * tryLoad accepts only PathWinMobileContacts locations. trySave decides by format alone.
 */
using System.Collections;
using TalleMex.Util;
using TalleMex.Media.ApiManagers;
using TalleMex.Media.MediaProps;
using TalleMex.Media.Exceptions;
using TalleMex.Media.Pathes;
using TalleMex.Media.MediaLocations;

namespace TalleMex.Media.MediaListManagers
{
    public class MediaListManagerWinMobileContacts : MediaListManagerGeneric
	{

		public MediaListManagerWinMobileContacts()
		{
		}

        public override MediaListFormat getSupportedFormat()
        {
            return MediaListFormat.WinMobileContacts;
        }
		
		public override bool tryLoad (
			TalleMex.Media.MediaLocations.UniversalLocation from,
			MediaCollection items,
			ref ExceptionList errorList,
			bool withOutActualLoading)
		{
			PathWinMobileContacts tag = from.nativePath as PathWinMobileContacts;
			if (tag == null) {
				return false;
			} else {
				return withOutActualLoading || load (from, items, ref errorList);
			}
		}
		
		public override bool trySave (
			TalleMex.Media.MediaLocations.UniversalLocation to,
			MediaCollection items,
			MediaListFormat format,
			ref ExceptionList errorList)
		{
			// Unlike tryLoad, the location type is not checked here; only the format decides
			// whether save runs.
			bool success = false;
			if (format == getSupportedFormat ()) {
				success = save (to, items, ref errorList);
			}
			return success;
		}
		
		public override bool load (
			TalleMex.Media.MediaLocations.UniversalLocation from,
			MediaCollection items,
			ref ExceptionList errorList)
		{
			
			// Nothing resets this flag, so load reports success even when the device lists no
			// contacts.
			bool success = true;
			PathWinMobileContacts path = from.nativePath as PathWinMobileContacts;
			
			ArrayList list = new ArrayList();
			// The foreach unboxes each listed entry as an int, so an entry of any other type
			// throws InvalidCastException.
			from.listFiles(false, list);
			
			foreach(int index in list){
				// The device ID and the index together identify one contact.
				PathWinMobileContactItem contactItemPath = new PathWinMobileContactItem(path.deviceID, index);
				MediaCollectionItem mediaCollectionItem = new MediaCollectionItem();
				mediaCollectionItem.location = new UniversalLocation(contactItemPath);
				mediaCollectionItem.displayName = contactItemPath.GetFileName();
				// Phone and email start as empty strings; only the name is known when the contacts
				// are listed.
				mediaCollectionItem.MediaProps = new MediaPropsContact(
					mediaCollectionItem.displayName, "", "");
				// The type flag is set explicitly so the item is classified as a contact.
				mediaCollectionItem.MediaProps.MediaType = MediaTypeFlags.Contacts;
				items.AddItem(mediaCollectionItem);
			}
			
			return success;
			
		}
		
		public override bool save (
			TalleMex.Media.MediaLocations.UniversalLocation to,
			MediaCollection items,
			ref ExceptionList errorList)
		{
			bool success = false;
			
			return success;
			
		}
		
	}

}
