/*
 * Loads the system contacts folder as a list. tryLoad accepts only a PathWindowsContacts native
 * path. load lists the folder's entries as _WindowsContactInfo objects and builds a
 * PathWindowsContactItem for each on the same device. It then adds the item through the base
 * class's addContactItem under the item's name. save always returns false, so trySave never
 * succeeds.
 */
using WindowsContactsDotNet;

using TalleMex.Media.MediaLocations;
using TalleMex.Media.Pathes;
using TalleMex.Media.Exceptions;
using System.Collections;


namespace TalleMex.Media.MediaListManagers
{
    /// <summary>
    /// Loads the contacts of the system contacts folder as one list. Saving is not supported.
    /// </summary>
    public class MediaListManagerWindowsContacts : MediaListManagerDesktopContacts
    {
        public MediaListManagerWindowsContacts()
            : base()
        {
        }

        public override MediaListFormat getSupportedFormat()
        {
            return MediaListFormat.WindowsContacts;
        }

        public override bool tryLoad(UniversalLocation from, MediaCollection items, ref ExceptionList errorList, bool withOutActualLoading)
        {
            // Without actual loading, a matching path type alone gives true and items stays
            // unchanged.
            return (from.nativePath is PathWindowsContacts) && (withOutActualLoading || load(from, items, ref errorList));
        }

        public override bool trySave(UniversalLocation to, MediaCollection items, MediaListFormat format, ref ExceptionList errorList)
        {
            return format == getSupportedFormat() && save(to, items, ref errorList);
        }

        /// <summary>
        /// One contact item per contact file.
        /// </summary>
        public override bool load(UniversalLocation from, MediaCollection items, ref ExceptionList errorList)
        {
            PathWindowsContacts pathContacts = from.nativePath as PathWindowsContacts;
            // This check repeats tryLoad's for direct callers; a location of another kind gives
            // false with nothing added.
            if (pathContacts == null)
            {
                return false;
            }

            ArrayList contactInfos = new ArrayList();
            from.listFiles(false, contactInfos);

            // The foreach casts each entry to _WindowsContactInfo, so an entry of another type
            // throws InvalidCastException.
            foreach (_WindowsContactInfo contactInfo in contactInfos)
            {
                PathWindowsContactItem pathItem = new PathWindowsContactItem(pathContacts.deviceID, contactInfo);
                // addContactItem may add to errorList, and load still gives true once the loop
                // ends.
                addContactItem(pathItem, pathItem.ItemName, items, ref errorList);
            }

            return true;
        }

        public override bool save(UniversalLocation to, MediaCollection items, ref ExceptionList errorList)
        {
            return false;
        }
    }
}
