/*
 * Maps a PathMediaMonkeyPlaylist location to a media collection and back. load lists the
 * playlist's entries through the location's listFiles. It keeps only entries whose file exists,
 * naming each by its full path. save hands every item's display name and file path to
 * MediaMonkeyUtils.Instance.SaveSong, using the playlist id. tryLoad accepts only locations of
 * that path type, while trySave checks only the requested format before delegating.
 */
using TalleMex.Media.Exceptions;
using TalleMex.Media.MediaLocations;
using TalleMex.Media.Pathes;
using TalleMex.Util;
using System.Collections;

namespace TalleMex.Media.MediaListManagers
{
    public class MediaListManagerMediaMonkeyPlaylist : MediaListManagerGeneric
    {
        public MediaListManagerMediaMonkeyPlaylist()
            : base()
        {

        }

        public override MediaListFormat getSupportedFormat()
        {
            return MediaListFormat.MediaMonkeyPlaylist;
        }

        public override bool tryLoad(UniversalLocation from, MediaCollection items, ref ExceptionList errorList, bool withOutActualLoading)
        {
            PathMediaMonkeyPlaylist pathMediaMonkeyPlaylist = from.nativePath as PathMediaMonkeyPlaylist;

            // Short-circuit: with withOutActualLoading set, a matching path type is enough and
            // nothing is read.
            return (pathMediaMonkeyPlaylist != null) && (withOutActualLoading || load(from, items, ref errorList));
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

            PathMediaMonkeyPlaylist pathMediaMonkeyPlaylist = from.nativePath as PathMediaMonkeyPlaylist;

            if (pathMediaMonkeyPlaylist != null)
            {
                ArrayList songNames = new ArrayList();
                // Each listed entry is cast to string and treated as a file-system path on the
                // playlist's device.
                from.listFiles(false, songNames);
                                
                foreach (string songName in songNames)
                {
                    PathFileSystem pathFS = new PathFileSystem(pathMediaMonkeyPlaylist.deviceID, songName);
                    UniversalLocation ul = new UniversalLocation(pathFS);

                    if (ul.Exists())
                    {
                        MediaCollectionItem mediaCollectionItem = new MediaCollectionItem();

                        mediaCollectionItem.location = ul;
                        // The display name is the whole device path, not only the file name.
                        mediaCollectionItem.displayName = pathFS.devicePath;
                        items.AddItem(ref mediaCollectionItem);
                    }
                }

                // True once the path type matched, even if no entry was added.
                bRet = true;
            }

            return bRet;
        }

        public override bool save(UniversalLocation to, MediaCollection items, ref ExceptionList errorList)
        {
            bool bRet = false;

            PathMediaMonkeyPlaylist pathMediaMonkeyPlaylist = to.nativePath as PathMediaMonkeyPlaylist;

            if (pathMediaMonkeyPlaylist != null)
            {
                // Starts true and ANDs in each SaveSong result, so one failed song makes save
                // return false while the remaining songs are still sent; an empty collection
                // returns true.
                bRet = true;
                foreach (MediaCollectionItem item in items.mediaCollectionItems.Values)
                {
                    bRet &= MediaMonkeyUtils.Instance.SaveSong(pathMediaMonkeyPlaylist.playlistId, item.displayName, (item.location.nativePath as PathFileSystem).devicePath);
                }
            }

            return bRet;
        }
    }
}
