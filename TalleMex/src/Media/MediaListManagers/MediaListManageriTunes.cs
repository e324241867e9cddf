/*
 * Moves playlist contents between the iTunes COM library (iTunesLib) and media collections, and
 * does so only while iTunesApiManager reports iTunes as initialized. load checks the source out as
 * a PathiTunesPlayList on the local computer, copies each existing file track into the collection,
 * and always checks the location back in. save applies each item's pending action to the library:
 * remove deletes the first track with the same path, store adds the file and none skips the item.
 * tryLoad accepts only playlist paths, while trySave checks only the format.
 */
using TalleMex.Media.ApiManagers;
using TalleMex.Media.Exceptions;
using TalleMex.Media.MediaLocations;
using TalleMex.Media.Pathes;
using TalleMex.Util;
using iTunesLib;
using TalleMex.DeviceManager;

namespace TalleMex.Media.MediaListManagers
{
    public class MediaListManageriTunes : MediaListManagerGeneric
    {
        public MediaListManageriTunes()
            : base()
        {

        }

        public override MediaListFormat getSupportedFormat()
        {
            return MediaListFormat.iTunes;
        }


        public override bool load(UniversalLocation from, MediaCollection items, ref ExceptionList errorList)
        {
            bool bRet = false;

            if (iTunesApiManager.iTunesInitialized)
            {
                // A typed playlist path on the local computer's device is passed by ref to the
                // checkout, which may replace it, so it is cast again below.
                PathGeneric playListPathGeneric = new PathiTunesPlayList(DeviceManager.DeviceManager.Instance.Computer.ID, null);
                if (from.checkOutForRead(ref playListPathGeneric, false, ref errorList))
                {
                    try
                    {
                        PathiTunesPlayList playListPath = playListPathGeneric as PathiTunesPlayList;
                        if (playListPath != null)
                        {
                            IITPlaylist iTunesPlayList = playListPath.playlist;

                            if (iTunesPlayList == null)
                            {
                                // Returning here still runs the finally, so the location is
                                // checked in; the returned value is false.
                                return bRet;
                            }

                            try
                            {
                                // Errors while reading tracks are logged by the inner catch and
                                // leave bRet false; they are not added to errorList.
                                items.displayName = iTunesPlayList.Name;
                                foreach (IITTrack iTrack in iTunesPlayList.Tracks)
                                {
                                    // Only file tracks are copied; tracks of any other kind are
                                    // skipped.
                                    if (iTrack.Kind == ITTrackKind.ITTrackKindFile)
                                    {
                                        IITFileOrCDTrack iFileTrack = iTrack as IITFileOrCDTrack;
                                        // File tracks with a null Location are skipped.
                                        if (iFileTrack.Location == null)
                                        {
                                            continue;
                                        }

                                        MediaCollectionItem mediaCollectionItem = new MediaCollectionItem();

                                        PathFileSystem pathFileSystem = new PathFileSystem(from.nativePath.deviceID, iFileTrack.Location);
                                        UniversalLocation ul = new UniversalLocation(pathFileSystem);
                                        // Only tracks whose file exists are added; otherwise the
                                        // new item is dropped.
                                        if (ul.Exists())
                                        {
                                            mediaCollectionItem.location = ul;
                                            mediaCollectionItem.displayName = iFileTrack.Name;
                                            items.AddItem(ref mediaCollectionItem);
                                        }
                                    }
                                }
                                bRet = true;
                            }
                            catch (System.Exception e)
                            {
                                Logger.Write("MediaListManageriTunes::load [Critical ERROR in playList]\n{0}\n{1}\n{2}", Logger.LogStyle.Red | Logger.LogStyle.none, from.ToString(), e.ToString(), e.StackTrace);
                            }
                        }
                    }
                    catch (System.Exception e)
                    {
                        Logger.Write("MediaListManageriTunes::load [Critical ERROR]\n{0}\n{1}\n{2}", Logger.LogStyle.Red | Logger.LogStyle.none, from.ToString(), e.ToString(), e.StackTrace);
                    }
                    finally
                    {
                        // ANDed so a failed check-in turns a successful read into false, while a
                        // failed read stays false whatever check-in returns.
                        bRet &= from.checkIn();
                    }
                }
            }

            return bRet;
        }

        public override bool save(UniversalLocation to, MediaCollection items, ref ExceptionList errorList)
        {
            bool bRet = false;

            if (iTunesApiManager.iTunesInitialized)
            {
                iTunesApp iTunesApp = iTunesApiManager.GetiTunesApp();

                foreach (MediaCollectionItem item in items.mediaCollectionItems.Values)
                {
                    try
                    {
                        // Upper-cased so the match against library track locations ignores letter
                        // case; AddFile also receives this upper-cased path.
                        string filePath = (item.location.nativePath as PathFileSystem).devicePath.ToUpper();
                        switch (item.action)
                        {
                            case MediaAction.remove:
                                {
                                    // Scans the whole library playlist, not the target location,
                                    // and deletes only the first match; the item's action stays
                                    // remove.
                                    foreach (IITTrack iTrack in iTunesApp.LibraryPlaylist.Tracks)
                                    {
                                        IITFileOrCDTrack track = iTrack as IITFileOrCDTrack;
                                        if (track != null && track.Location != null && track.Location.ToUpper() == filePath)
                                        {
                                            track.Delete();
                                            break;
                                        }
                                    }
                                }
                                break;
                            case MediaAction.store:
                                {
                                    iTunesApp.LibraryPlaylist.AddFile(filePath);
                                    // Reset only after AddFile succeeds, so an item whose add
                                    // threw keeps store.
                                    item.action = MediaAction.none;
                                }
                                break;
                            default:
                                // Any other action throws into the catch below, which records it
                                // and moves on to the next item.
                                throw new System.Exception("Non supported item MediaAction");
                            case MediaAction.none:
                                // Inside the switch, continue moves the foreach to the next item.
                                continue;
                        }
                    }
                    catch (System.Exception e)
                    {
                        Logger.Write("Exception occurs in MediaListManageriTunes.save(...). \"{0}\"\n{1}", Logger.LogStyle.Red, e, e.StackTrace);
                        // Per-item failures are merged into errorList and don't stop the loop, so
                        // save still returns true.
                        errorList = ExceptionList.Merge(errorList, e);
                    }
                }

                bRet = true;
            }

            return bRet;
        }

        public override bool tryLoad(UniversalLocation from, MediaCollection items, ref ExceptionList errorList, bool withOutActualLoading)
        {
            PathiTunesPlayList pathiTunesPlayList = from.nativePath as PathiTunesPlayList;

            // Short-circuit: with withOutActualLoading set, a matching playlist path is enough and
            // nothing is read.
            return (pathiTunesPlayList != null) && (withOutActualLoading || load(from, items, ref errorList));
        }

        public override bool trySave(UniversalLocation to, MediaCollection items, MediaListFormat format, ref ExceptionList errorList)
        {
            // Only the format is checked; save does not use the target location.
            return format == getSupportedFormat() && save(to, items, ref errorList);
        }
    }
}
