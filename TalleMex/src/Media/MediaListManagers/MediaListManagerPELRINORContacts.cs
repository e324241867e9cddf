/*
 * Turns a PELRINOR contacts location into a collection of contact items. tryLoad first checks that
 * the location's native path is a PathPELRINORContacts. load then asks the location for its
 * entries and builds one item per entry, each pointing at its own PathPELRINORContactItem on the
 * same device. save always returns false, so trySave never reports success.
 */
using System.Collections;
using TalleMex.Media.MediaProps;
using TalleMex.Media.Exceptions;
using TalleMex.Media.Pathes;
using TalleMex.Media.MediaLocations;

namespace TalleMex.Media.MediaListManagers
{
    /// <summary>
    /// Lists the contacts of a PELRINOR phone as one collection; each contact is located by its
    /// contact id. Contacts are written one by one through the file manager, not as a list.
    /// </summary>
    public class MediaListManagerPELRINORContacts : MediaListManagerGeneric
    {
        public MediaListManagerPELRINORContacts()
        {
        }

        public override MediaListFormat getSupportedFormat()
        {
            return MediaListFormat.PELRINORContacts;
        }

        public override bool tryLoad(UniversalLocation from, MediaCollection items, ref ExceptionList errorList, bool withOutActualLoading)
        {
            // With withOutActualLoading set, a matching path type alone gives true and items stays
            // untouched; otherwise the result is load's. Because && short-circuits, load is never
            // called for another path type.
            return (from.nativePath is PathPELRINORContacts) && (withOutActualLoading || load(from, items, ref errorList));
        }

        public override bool trySave(UniversalLocation to, MediaCollection items, MediaListFormat format, ref ExceptionList errorList)
        {
            return format == getSupportedFormat() && save(to, items, ref errorList);
        }

        public override bool load(UniversalLocation from, MediaCollection items, ref ExceptionList errorList)
        {
            ArrayList list = new ArrayList();
            // The foreach below casts every entry that listFiles put into list to string, so an
            // entry of any other type throws InvalidCastException.
            from.listFiles(false, list);

            foreach (string contactId in list)
            {
                PathPELRINORContactItem contactItemPath = new PathPELRINORContactItem(from.nativePath.deviceID, contactId);
                MediaCollectionItem mediaCollectionItem = new MediaCollectionItem();
                mediaCollectionItem.location = new UniversalLocation(contactItemPath);
                // The item path's file name is both the display name and the contact's name in its
                // props. The other two contact fields start empty, so no contact details are read
                // here.
                mediaCollectionItem.displayName = contactItemPath.GetFileName();
                mediaCollectionItem.MediaProps = new MediaPropsContact(mediaCollectionItem.displayName, "", "");
                mediaCollectionItem.MediaProps.MediaType = MediaTypeFlags.Contacts;
                items.AddItem(mediaCollectionItem);
            }

            // Gives true even when no entries are listed, leaving items as it was.
            return true;
        }

        public override bool save(UniversalLocation to, MediaCollection items, ref ExceptionList errorList)
        {
            return false;
        }
    }
}
