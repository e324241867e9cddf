/*
 * Reads contact items from a MAPI folder location into a media collection. load lists the folder's
 * item descriptors and wraps each in a PathMAPIItem location. It then fills name, phone and email
 * through the inherited getContactAdditionalInfo and stores them in a MediaPropsContact. The
 * collection itself is named after the folder. tryLoad accepts only PathMAPIFolder locations, and
 * trySave checks only the requested format before calling save.
 */
using MapiDotNet;

using TalleMex.Media.MediaLocations;
using TalleMex.Media.Pathes;
using TalleMex.Media.MediaProps;
using TalleMex.Media.Exceptions;
using System.Collections;


namespace TalleMex.Media.MediaListManagers
{
    public class MediaListManagerOutlook : MediaListManagerDesktopContacts
    {
        public MediaListManagerOutlook()
            : base()
        {

        }

        public override MediaListFormat getSupportedFormat()
        {
            return MediaListFormat.OutlookFolder;
        }

        public override bool tryLoad(UniversalLocation from, MediaCollection items, ref ExceptionList errorList, bool withOutActualLoading)
        {
            PathMAPIFolder pathMAPIOutlookFolder = from.nativePath as PathMAPIFolder;

            // Short-circuit: with withOutActualLoading set, a matching folder path is enough and
            // nothing is read.
            return (pathMAPIOutlookFolder != null) && (withOutActualLoading || load(from, items, ref errorList));
        }

        public override bool trySave(UniversalLocation to, MediaCollection items, MediaListFormat format, ref ExceptionList errorList)
        {
            bool bRet = false;

            if (format == getSupportedFormat())
            {
                bRet = save(to, items, ref errorList);
            }

            return bRet;
        }

        public override bool load(UniversalLocation from, MediaCollection items, ref ExceptionList errorList)
        {
            bool bRet = false;

            PathMAPIFolder pathMAPIOutlookFolder = from.nativePath as PathMAPIFolder;

            if (pathMAPIOutlookFolder != null)
            {
                ArrayList mapiItemInfos = new ArrayList();
                // The list is filled with _MapiItemInfo descriptors, and the foreach casts each
                // entry to that type.
                from.listFiles(false, mapiItemInfos);


                foreach (_MapiItemInfo mapiItemInfo in mapiItemInfos)
                {
                    PathMAPIItem pathMAPIItem = new PathMAPIItem(pathMAPIOutlookFolder.deviceID, mapiItemInfo);

                    MediaCollectionItem mediaCollectionItem = new MediaCollectionItem();
                    mediaCollectionItem.location = new UniversalLocation(pathMAPIItem);

                    string email = string.Empty;
                    string name = string.Empty;
                    string phoneNo = string.Empty;

                    // phoneNo, name and email start as empty strings before this call fills them
                    // for the item at the new location.
                    base.getContactAdditionalInfo(mediaCollectionItem.location, ref phoneNo, ref name, ref email, ref errorList);

                    // A blank or whitespace item name falls back to the email address, which may
                    // itself be empty.
                    if (pathMAPIItem.ItemName != null && pathMAPIItem.ItemName.Trim().Length > 0)
                    {
                        mediaCollectionItem.displayName = pathMAPIItem.ItemName;
                        
                    }
                    else
                    {
                        mediaCollectionItem.displayName = email;
                    }


                    // The contact props take the descriptor's itemName rather than the display
                    // name chosen above, and the media type also comes from the descriptor.
                    mediaCollectionItem.MediaProps = new MediaPropsContact(mapiItemInfo.itemName, name, phoneNo);

                    mediaCollectionItem.MediaProps.MediaType = mapiItemInfo.mediaType;

                    items.AddItem(ref mediaCollectionItem);
                }

                // The collection is named after the MAPI folder.
                items.displayName = pathMAPIOutlookFolder.FolderName;

                bRet = true;
            }

            return bRet;
        }

        public override bool save(UniversalLocation to, MediaCollection items, ref ExceptionList errorList)
        {
            bool bRet = false;

            return bRet;
        }
    }
}
