using System;
using System.IO;
using TalleMex.DeviceManager;
using TalleMex.Media;
using TalleMex.Media.MediaLocations;
using TalleMex.Media.Exceptions;
using TalleMex.Media.Pathes;
using TalleMex.Util;
using TalleMex.Util.Transcoder;
using TalleMex.Media.MediaProps;
using TalleMex.Media.Formats.MediaFormats;
using TalleMex.Media.Formats.Codecs;
using TalleMex.Media.MediaConverters;
namespace TalleMex.Media.MediaConverters
{
    /// <summary>
    /// MediaConverterGeneric class for FFMPEG extractor
    /// </summary>
    public abstract class MediaConverterFFMPEG : MediaConverterGeneric
    {
        /// <summary>
        /// Bare executable name, so the process launcher resolves it by its own search rules, not
        /// by an absolute path.
        /// </summary>
        protected const string FFMPEG_EXE = "ffmpeg.exe";

        #region Abstract Members

        /// <summary>
        /// Each concrete converter returns its own static list; getMediaInfo matches a file's
        /// extension against this list before it probes the file.
        /// </summary>
        public abstract IFormatGeneric[] getSupportedInputFormats();

        #endregion

        /// <summary>
        /// Reads stream details and the byte size of one item. Returns false if there is no
        /// location, the extension is not in supportedFormats, checkout fails, or probing throws.
        /// mediaInfo is never null on return, even on failure, and itemSize stays 0 unless the file
        /// was read to the end.
        /// </summary>
        protected static bool getMediaInfo(MediaCollectionItem item, IFormatGeneric[] supportedFormats, out MediaInfo mediaInfo, out ulong itemSize)
        {
            itemSize = 0;
            mediaInfo = new MediaInfo();
            UniversalLocation itemLoc = item.location;
            if (itemLoc == null)
            {
                return false;
            }
            // The extension is taken from the temp name generated from the native path, so the
            // temp name must keep the source extension or no format will match.
            PathGeneric pathTemp = PathGenerator.GetTempFileName(itemLoc.nativePath);
            string itemStream = ((PathFileSystem)pathTemp).devicePath;
            // Everything after the last dot, upper-cased, e.g. "song.Mp3" gives "MP3". A name with
            // no dot yields the whole name, which normally matches no extension list.
            string itemType = itemStream.Substring(itemStream.LastIndexOf('.') + 1).ToUpper();
            bool bMg = false;
            foreach (IFormatGeneric mf in supportedFormats)
            {
                if (Array.IndexOf(mf.getExtensions(), itemType) >= 0)
                {
                    bMg = true;
                    break;
                }
            }
            if (!bMg)
            {
                return false;
            }
            ExceptionList internalErrorList = null;
            // The file must be checked out before reading it; checkout can replace pathTemp with
            // the local copy that is actually probed.
            if (itemLoc.checkOutForRead(ref pathTemp, false, int.MaxValue, ref internalErrorList))
            {
                bool retval = true;
                try
                {
                    // Pictures skip probing entirely; for them only the file size below is filled.
                    if (item.MediaProps.MediaType != MediaTypeFlags.Pictures)
                    {
                        retval = TranscoderWrapper.GetMediaInfo(((PathFileSystem)pathTemp).devicePath, ref mediaInfo);

                        //if transcoer does not returns correct bitrate than calculate
                        if (mediaInfo.audioStreamInfo.bitRate == 0 && mediaInfo.audioStreamInfo.codecId != 0 && mediaInfo.audioStreamInfo.duration != 0)
                        {
                            FileInfo fiS = new FileInfo(((PathFileSystem)pathTemp).devicePath);
                            mediaInfo.audioStreamInfo.bitRate = (int)(fiS.Length * 8 * 1000000 /
                                mediaInfo.audioStreamInfo.duration);
                        }


                        ICodecGeneric caAudio = null;
                        // A missing audio stream gets the generic SUPPORTED codec rather than
                        // null, so the cast assignment to the format below always has an object.
                        if (mediaInfo.audioStreamInfo.exist)
                        {
                            caAudio = CodecsHelper.getCodecByID((CodecsHelper.CodecIDS)(mediaInfo.audioStreamInfo.codecId), MediaTypeFlags.Audio);
                        }
                        else
                        {
                            caAudio = new CodecAudio_SUPPORTED();
                        }

                        ICodecGeneric caVideo = null;

                        if (mediaInfo.videoStreamInfo.exist)
                        {
                            caVideo = CodecsHelper.getCodecByID((CodecsHelper.CodecIDS)(mediaInfo.videoStreamInfo.codecId), MediaTypeFlags.Video);
                        }
                        else
                        {
                            caVideo = new CodecVideo_SUPPORTED();
                        }



                        // Codec overrides depend on the container format already stored on the
                        // item, so MediaFormat must be set before this method runs.
                        IFormatAudio ma = item.MediaProps.MediaFormat as IFormatAudio;
                        if (ma != null)
                        {
                            if (item.MediaProps.MediaFormat is FormatAudio_M4A && caAudio is CodecAudio_AAC)
                            {
                                //Change codec because M4A can contain AAC and MP4 (that is not playable on the device) and they are detected as the same AAC codec
                                //So we set it manually
                                if (mediaInfo.audioStreamInfo.bitRate > 128000)
                                {
                                    //if mp4 256kbps or others detected as AAC_M4A, than for the device they are MP4
                                    caAudio = new CodecAudio_AAC_restricted();
                                    mediaInfo.audioStreamInfo.sampleRate = 48000;
                                }
                            }
                            else if (item.MediaProps.MediaFormat is FormatAudio_AAC && !(caAudio is CodecAudio_AAC))
                            {
                                //we can not convert to this format, so at least conversion will fail with target lib.
                                caAudio = new CodecAudio_UNSUPPORTED();
                            }
                            else if (item.MediaProps.MediaFormat is FormatAudio_AAC && caAudio is CodecAudio_AAC)
                            {
                                //Change codec because M4A can contain AAC and MP4 (that is not playable on the device) and they are detected as the same AAC codec
                                //So we set it manually
                                caAudio = new CodecAudio_AAC_restricted();
                            }
                            // The chosen codec is written into the item's format object, so
                            // probing changes MediaProps even when the method later returns false.
                            ma.CodecAudio = caAudio as ICodecAudio;
                        }

                        IFormatVideo mv = item.MediaProps.MediaFormat as IFormatVideo;
                        if (mv != null)
                        {
                            mv.CodecVideo = caVideo as ICodecVideo;
                        }
                    }
                    // Size is read for every media type, pictures included, while the file is
                    // still checked out.
                    FileInfo fiT = new FileInfo(((PathFileSystem)pathTemp).devicePath);
                    itemSize = (ulong)fiT.Length;
                }
                catch
                {
                    Logger.Write("Exception occurs in MediaConverterFFMPEG.getMediaInfo(...).");
                    retval = false;
                }
                finally
                {
                    // Check-in runs on every path once checkout succeeded, so the location is
                    // never left checked out.
                    itemLoc.checkIn();
                }
                return retval;
            }

            return false;
        }
        /// <summary>
        /// Precondition check shared by fillTargetItemProperties and convert. When the target has
        /// no location, it gives the target a new location under the temp directory of this
        /// computer. That is a side effect even though the call only reports a bool.
        /// </summary>
        protected bool checkConvertParameters(MediaCollectionItem from, MediaCollectionItem to)
        {
            if (from == null || to == null)
            {
                return false;
            }
            UniversalLocation locFrom = from.location;
            // from.location is dereferenced without a null test, so callers must pass a source
            // that has a location.
            PathGeneric pathTemp = PathGenerator.GetTempFileName(locFrom.nativePath);
            if (pathTemp == null || ((PathFileSystem)(pathTemp)).devicePath == null)
            {
                return false;
            }
            if (to.location == null)
            {
                PathGeneric pathNew = new PathFileSystem(DeviceManager.DeviceManager.Instance.Computer.ID, PathGenerator.GetTempPath());
                to.location = new UniversalLocation(pathNew);
            }
            return true;
        }

        #region MediaConverterGeneric implementation

        /// <summary>
        /// Only the extension matters here: "tmp." plus the format's default extension gives a temp
        /// file that later extension checks will recognize.
        /// </summary>
        public override UniversalLocation createTemporaryLocation(IFormatGeneric outputFormat)
        {
            PathFileSystem defPath = PathGenerator.GetTempFileName(new PathFileSystem(null, "tmp." + outputFormat.getDefaultExtension()));
            UniversalLocation tempLocation = new UniversalLocation(defPath);
            return tempLocation;
        }


        /// <summary>
        /// Fills MediaProps for an item whose props may still be missing. Props created here are
        /// dropped again if loading fails, so a false result leaves the item as it was found when
        /// it came in without props.
        /// </summary>
        public override bool tryLoadMediaFormat(MediaCollectionItem item)
        {
            bool itemLoaded = false;
            bool formatCreated = false;
            if (item.MediaProps == null)
            {
                IFormatGeneric mediaFormat = tryGetMediaFormat(item);
                if (mediaFormat == null)
                {
                    return false;
                }
                item.MediaProps = MediaManager.createMediaProps(mediaFormat.getMediaType());
                if (item.MediaProps == null)
                {
                    return false;
                }
                item.MediaProps.MediaFormat = mediaFormat;
                formatCreated = true;
            }
            // Details already loaded are never probed again.
            if (item.MediaProps.IsDetailsLoaded)
            {
                return true;
            }
            MediaFormatCollection mInputCollection = getInputFormats();
            // Formats outside this converter's input list are rejected before any file access.
            if (!mInputCollection.Contains(item.MediaProps.MediaFormat))
            {
                return false;
            }
            MediaInfo mInfo;
             // SizeInBytes is passed as an out argument, so it is overwritten even when probing
             // fails.
             itemLoaded = getMediaInfo(item, getSupportedInputFormats(), out mInfo, out item.MediaProps.SizeInBytes);
            // Props that existed before the call are kept after a failed probe; only props made in
            // this call are cleared.
            if (!itemLoaded)
            {
                if (formatCreated)
                {
                    item.MediaProps = null;
                }
            }
            else
            {
                // A probe that passes but whose stream layout does not fit this converter discards
                // the props. This happens even when they existed before the call.
                if (checkMediaInfo(mInfo))
                {
                    item.MediaProps.SetMediaInfo(mInfo);
                    item.MediaProps.IsDetailsLoaded = true;

                }
                else
                {

                    item.MediaProps = null;
                    itemLoaded = false;

                }
            }
            return itemLoaded;
        }

        /// <summary>
        /// This function checks media info parametes according to current format. 
        /// For example if our audio format is "only audio without video", then we can be sure that VideoStreamInfo is absent 
        /// and according to this "fact" we can check the other conditions). The cases whern several formats are avaialble, 
        /// then this function must be defined in specific class as abstract. If there is only one concrete format per class (mp3 wma aac, etc,)
        /// then this function can override base class function, that always returns false.
        /// </summary>
        /// <param name="mi">All mediainfo parameters are block and madatory for everyone of them</param>
        /// <returns></returns>
        public virtual bool checkMediaInfo(MediaInfo mi)
        {
            //All mediainfo parameters are block and madatory for everyone of them
            return false;
        }

        /// <summary>
        ///This function checks media info by Audio stream. Specific class can redefine this function as pure, but need to realize this func FIRST.
        /// </summary>
        /// <param name="mi">All mediainfo parameters are block and madatory for everyone of them</param>
        /// <returns></returns>
        public bool checkAudioStream(MediaInfo mi)
        {
            // True if any single audio field is non-zero; one detected value is enough to treat
            // the stream as present.
            return mi.audioStreamInfo.bitRate != 0 ||
                mi.audioStreamInfo.channels != 0 ||
                mi.audioStreamInfo.sampleRate != 0 ||
                mi.audioStreamInfo.codecId != 0 || 
                mi.audioStreamInfo.duration != 0; 
        }

        /// <summary>
        /// This function checks media info by Video stream. Specific class can redefine this function as pure, but need to realize this func FIRST
        /// </summary>
        /// <param name="mi">All mediainfo parameters are block and madatory for everyone of them</param>
        /// <returns></returns>
        public bool checkVideoStream(MediaInfo mi)
        {
            // Same any-field rule for video. Audio converters use it to reject files that contain
            // a picture or video track.
            return  mi.videoStreamInfo.bitrate != 0 ||
                mi.videoStreamInfo.height != 0 ||
                mi.videoStreamInfo.width != 0 ||
                mi.videoStreamInfo.codecId != 0 ||
                mi.videoStreamInfo.duration != 0 ||
                mi.videoStreamInfo.framerate != 0;
        }
        #endregion



    }
}
