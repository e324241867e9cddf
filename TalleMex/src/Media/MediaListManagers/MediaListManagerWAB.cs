/*
 * Loads a WAB address-book location as a list of contacts. tryLoad matches on a PathWAB native
 * path. load lists the book's entries as _WabItemInfo objects, wraps each in a PathWABItem on the
 * same device, and passes it with its item name to addContactItem. save always returns false, so
 * trySave never succeeds.
 */
using MapiDotNet;

using TalleMex.Media.MediaLocations;
using TalleMex.Media.Pathes;
using TalleMex.Media.Exceptions;
using System.Collections;


namespace TalleMex.Media.MediaListManagers
{
    /// <summary>
    /// Loads the contacts of an address-book file as one list. Saving is not supported.
    /// </summary>
    public class MediaListManagerWAB : MediaListManagerDesktopContacts
    {
        public MediaListManagerWAB()
            : base()
        {
        }

        public override MediaListFormat getSupportedFormat()
        {
            return MediaListFormat.WAB;
        }

        public override bool tryLoad(UniversalLocation from, MediaCollection items, ref ExceptionList errorList, bool withOutActualLoading)
        {
            // A PathWAB with withOutActualLoading set gives true without listing entries; any
            // other path gives false.
            return (from.nativePath is PathWAB) && (withOutActualLoading || load(from, items, ref errorList));
        }

        public override bool trySave(UniversalLocation to, MediaCollection items, MediaListFormat format, ref ExceptionList errorList)
        {
            return format == getSupportedFormat() && save(to, items, ref errorList);
        }

        /// <summary>
        /// One contact item per address-book entry.
        /// </summary>
        public override bool load(UniversalLocation from, MediaCollection items, ref ExceptionList errorList)
        {
            PathWAB pathWAB = from.nativePath as PathWAB;
            // load can also be called directly, so it checks the path type again and gives false
            // before anything is listed.
            if (pathWAB == null)
            {
                return false;
            }

            ArrayList wabItemInfos = new ArrayList();
            from.listFiles(false, wabItemInfos);

            // Every listed entry is cast to _WabItemInfo; an entry of another type throws
            // InvalidCastException.
            foreach (_WabItemInfo wabItemInfo in wabItemInfos)
            {
                PathWABItem pathWABItem = new PathWABItem(pathWAB.deviceID, wabItemInfo);
                // addContactItem gets errorList by ref, so it can record problems for an entry.
                // load's own result does not depend on what it records.
                addContactItem(pathWABItem, pathWABItem.ItemName, items, ref errorList);
            }

            return true;
        }

        public override bool save(UniversalLocation to, MediaCollection items, ref ExceptionList errorList)
        {
            return false;
        }
    }
}
