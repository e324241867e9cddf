/*
 * Turns a Symbian contacts location into a collection of contact items. tryLoad accepts only a
 * PathS60Contacts native path. load lists the location's entries as CSymbianContactId values and
 * wraps each in a PathS60ContactItem on the same device, giving one contact item per entry. save
 * always returns false, so trySave never reports success.
 */
using System.Collections;
using IxvaRex;
using TalleMex.Media.MediaProps;
using TalleMex.Media.Exceptions;
using TalleMex.Media.Pathes;
using TalleMex.Media.MediaLocations;

namespace TalleMex.Media.MediaListManagers
{
    /// <summary>
    /// Lists the contacts of a Symbian phone as one collection; each contact is located by its
    /// contact id. Contacts are written one by one through the file manager, not as a list.
    /// </summary>
    public class MediaListManagerS60Contacts : MediaListManagerGeneric
    {
        public MediaListManagerS60Contacts()
        {
        }

        public override MediaListFormat getSupportedFormat()
        {
            return MediaListFormat.S60Contacts;
        }

        public override bool tryLoad(UniversalLocation from, MediaCollection items, ref ExceptionList errorList, bool withOutActualLoading)
        {
            // A matching path type with withOutActualLoading set gives true without loading. Any
            // other path type gives false and load is skipped.
            return (from.nativePath is PathS60Contacts) && (withOutActualLoading || load(from, items, ref errorList));
        }

        public override bool trySave(UniversalLocation to, MediaCollection items, MediaListFormat format, ref ExceptionList errorList)
        {
            return format == getSupportedFormat() && save(to, items, ref errorList);
        }

        public override bool load(UniversalLocation from, MediaCollection items, ref ExceptionList errorList)
        {
            ArrayList list = new ArrayList();
            from.listFiles(false, list);

            // Each listed entry is cast to CSymbianContactId, so the location must list contact
            // ids rather than strings or paths.
            foreach (CSymbianContactId contactId in list)
            {
                PathS60ContactItem contactItemPath = new PathS60ContactItem(from.nativePath.deviceID, contactId);
                MediaCollectionItem mediaCollectionItem = new MediaCollectionItem();
                mediaCollectionItem.location = new UniversalLocation(contactItemPath);
                mediaCollectionItem.displayName = contactItemPath.GetFileName();
                // The contact's name is taken from the item path's file name; its two other fields
                // are empty strings.
                mediaCollectionItem.MediaProps = new MediaPropsContact(mediaCollectionItem.displayName, "", "");
                mediaCollectionItem.MediaProps.MediaType = MediaTypeFlags.Contacts;
                items.AddItem(mediaCollectionItem);
            }

            // An empty listing still gives true and adds nothing.
            return true;
        }

        public override bool save(UniversalLocation to, MediaCollection items, ref ExceptionList errorList)
        {
            return false;
        }
    }
}
