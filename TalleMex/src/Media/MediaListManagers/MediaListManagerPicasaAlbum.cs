/*
 * Loads the pictures of a PathPicasaAlbum location into a media collection. The location lists its
 * objects as file-system path strings, and each existing file becomes an item named by its file
 * name. The collection takes the album's name. tryLoad accepts only that path type and can skip
 * loading when only a capability check is wanted. trySave checks only the requested format before
 * calling save.
 */
using TalleMex.Media.Exceptions;
using TalleMex.Media.MediaLocations;
using TalleMex.Media.Pathes;
using System.Collections;
using System.IO;

namespace TalleMex.Media.MediaListManagers
{
    public class MediaListManagerPicasaAlbum : MediaListManagerGeneric
    {
        public MediaListManagerPicasaAlbum()
            : base()
        {

        }

        public override MediaListFormat getSupportedFormat()
        {
            return MediaListFormat.PicasaAlbum;
        }

        public override bool tryLoad(UniversalLocation from, MediaCollection items, ref ExceptionList errorList, bool withOutActualLoading)
        {
            PathPicasaAlbum pathPicasaAlbum = from.nativePath as PathPicasaAlbum;

            return (pathPicasaAlbum != null) && (withOutActualLoading || load(from, items, ref errorList));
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

            PathPicasaAlbum pathPicasaAlbum = from.nativePath as PathPicasaAlbum;

            if (pathPicasaAlbum != null)
            {
                ArrayList objectPaths = new ArrayList();
                // Each listed entry is a path string on the album's device; the foreach casts it
                // to string.
                from.listFiles(false, objectPaths);

                foreach (string objectName in objectPaths)
                {
                    PathFileSystem objectPathFileSystem = new PathFileSystem(pathPicasaAlbum.deviceID, objectName);
                    UniversalLocation ul = new UniversalLocation(objectPathFileSystem);

                    // Missing files are skipped without any entry in errorList.
                    if (ul.Exists())
                    {
                        MediaCollectionItem mediaCollectionItem = new MediaCollectionItem();

                        mediaCollectionItem.location = ul;
                        // Keeps the extension, e.g. C:\Pics\beach.jpg is shown as beach.jpg.
                        mediaCollectionItem.displayName = Path.GetFileName(objectPathFileSystem.devicePath);
                        items.AddItem(ref mediaCollectionItem);
                    }
                }

                items.displayName = pathPicasaAlbum.AlbumName;

                // True once the path type matched, even for an empty album.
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
