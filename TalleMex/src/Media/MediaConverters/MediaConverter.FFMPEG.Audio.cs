/*
 * Converts audio files with ffmpeg. Static tables list the audio container formats and codecs it
 * accepts and produces, and the list methods wrap them in collections for the engine. Conversion
 * checks the item pair, checks the source out for reading and the destination out for writing as
 * temporary file-system paths. It then either runs ffmpeg with the bitrate, channels, sample rate
 * and codec taken from the target's audio properties, or copies the file when the source and
 * target properties compare equal. A duration check on the output can turn a finished ffmpeg run
 * into a failure.
 */
using System;
using System.IO;
using System.Globalization;
using System.Xml.XPath;
using System.Xml.Xsl;
using TalleMex.Engine;
using TalleMex.Engine.Notifications;
using TalleMex.Media.Formats.Codecs;
using TalleMex.Media.Formats.MediaFormats;
using TalleMex.Media.MediaLocations;
using TalleMex.Util;
using TalleMex.Media.MediaProps;
using TalleMex.Media.Exceptions;
using TalleMex.Media.Pathes;
using TalleMex.Util.Transcoder;
namespace TalleMex.Media.MediaConverters
{
    /// <summary>
    /// MediaConverterGeneric class for FFMPEG extractor
    /// </summary>
    public class MediaConverterFFMPEGAudio : MediaConverterFFMPEG
    {
        /// <summary>
        /// Placeholders: {0} source path, {1} destination path, {2} container name for ffmpeg, {3}
        /// audio bitrate, {4} channel count, {5} sample rate, {6} codec name; -y lets ffmpeg
        /// overwrite the destination file.
        /// </summary>
        protected const string CONVERT_PARAM_FMT = "-i \"{0}\" -f {2} -ab {3} -ac {4} -ar {5} -acodec {6} -y \"{1}\"";

        /// <summary>
        /// Both tables are filled once by the static constructor and shared by every instance; the
        /// input list also holds WMA and a universal audio entry, which the output list lacks.
        /// </summary>
        private static readonly IFormatGeneric[] supportedInputFormats;
        private static readonly IFormatGeneric[] supportedOutputFormats;
        public MediaConverterFFMPEGAudio() : base()
        {
            // Sorts the shared static array in place, so every instance and
            // getSupportedInputFormats see the same sorted order.
            Array.Sort(supportedInputFormats);
        }
        static MediaConverterFFMPEGAudio()
        {
            supportedInputFormats = new IFormatGeneric[]{
                new FormatAudio_MP3(null),
                new FormatAudio_WAV(null),
                new FormatAudio_RA(null),
                new FormatAudio_M4A(null),
                new FormatAudio_AAC(null),
                new FormatAudio_WMA(null),
                new FormatAudio_OGG(null),
                new FormatAudio_Universal()
            };
            supportedOutputFormats = new IFormatGeneric[]
            {
                new FormatAudio_MP3(null),
                new FormatAudio_WAV(null),
                new FormatAudio_RA(null),
                new FormatAudio_M4A(null),
                new FormatAudio_AAC(null),
                new FormatAudio_OGG(null)
            };

            // The codec tables are declared further down but assigned here; the input list adds a
            // restricted AAC variant and a catch-all supported entry that the output list does not
            // offer.
            supportedInputCodecs = new ICodecGeneric[]
            {
                new CodecAudio_FLAC(),
                new CodecAudio_WMA(),
                new CodecAudio_VORBIS(),
                new CodecAudio_AC3(),
                new CodecAudio_AAC(),
                new CodecAudio_AAC_restricted(),
                new CodecAudio_MP3(),
                new CodecAudio_MP2(),
                new CodecAudio_COOK(),
                new CodecAudio_PCM_S16LE(),
                new CodecAudio_SUPPORTED()
            };
            supportedOutputCodecs = new ICodecGeneric[]
            {
                new CodecAudio_FLAC(),
                new CodecAudio_WMA(),
                new CodecAudio_VORBIS(),
                new CodecAudio_AC3(),
                new CodecAudio_AAC(),
                new CodecAudio_MP3(),
                new CodecAudio_MP2(),
                new CodecAudio_PCM_S16LE()
            };
        }
        #region MediaConverterGeneric overrides

        public override MediaFormatCollection getInputFormats()
        {
            return createFormatCollection(supportedInputFormats);
        }
        /// <summary>
        /// The input format is not consulted: every input gets the same fixed output list.
        /// </summary>
        public override MediaFormatCollection getOutputFormats(IFormatGeneric inputFormat)
        {
            return createFormatCollection(supportedOutputFormats);
        }

        static readonly ICodecGeneric[] supportedInputCodecs;
        static readonly ICodecGeneric[] supportedOutputCodecs;
        public override MediaCodecCollection getInputCodecs()
        {
            return createCodecCollection(supportedInputCodecs);
        }
        public override MediaCodecCollection getOutputCodecs()
        {
            return createCodecCollection(supportedOutputCodecs);
        }
        /// <summary>
        /// Validates the pair as convert does and succeeds only when the target format is an audio
        /// format with an ffmpeg name and the target properties are audio properties; the target
        /// codec's getSettings is then called with that codec's own capabilities.
        /// </summary>
        public override bool fillTargetItemProperties(MediaCollectionItem from, MediaCollectionItem to, ref ExceptionList errorList)
        {
            if (!checkConvertParameters(from, to))
            {
                return false;
            }
            IFormatAudio mp3 = to.MediaProps.MediaFormat as IFormatAudio;
            if (mp3 == null)
            {
                return false;
            }
            IFormatConvertableFFMPEG ext = to.MediaProps.MediaFormat as IFormatConvertableFFMPEG;
            if (ext == null)
            {
                return false;
            }
            MediaPropsAudio itemProperties = to.MediaProps as MediaPropsAudio; 
            if (itemProperties != null)
            {
                ICodecAudio audioCodec = mp3.CodecAudio;
                itemProperties = audioCodec.getSettings(itemProperties, audioCodec.getAudioCapabilities());
                return true;
            }
            return false;
        }
        /// <summary>
        /// Returns true only after an ffmpeg run that also passes the duration check, or after a
        /// plain copy; failed validation, a failed cast or a failed checkout gives false without
        /// running ffmpeg.
        /// </summary>
        public override bool convert(MediaCollectionItem from, MediaCollectionItem to, ref ExceptionList errorList)
        {
            if (!checkConvertParameters(from, to))
            {
                return false;
            }
            IFormatAudio mp3 = to.MediaProps.MediaFormat as IFormatAudio;
            if (mp3 == null)
            {
                return false;
            }
            IFormatConvertableFFMPEG ext = to.MediaProps.MediaFormat as IFormatConvertableFFMPEG;
            if (ext == null)
            {
                return false;
            }
            UniversalLocation locFrom = from.location;
            UniversalLocation locTo = to.location;
            // Both paths are temporary file names derived from the locations' native paths;
            // checkout may replace them by reference, and later code casts them to PathFileSystem
            // to reach device paths.
            PathGeneric pathFrom = PathGenerator.GetTempFileName(locFrom.nativePath);
            PathGeneric pathTo = PathGenerator.GetTempFileName(locTo.nativePath);
            bool retVal = false;
            if (pathFrom != null
                && pathTo != null
                && locFrom.checkOutForRead(ref pathFrom, false, int.MaxValue, ref errorList))
            {
                try
                {
                    // The inner try/finally releases the destination and the outer one the source,
                    // so an exception during conversion still checks both in.
                    if (locTo.checkOutForWrite(ref pathTo, false, false, int.MaxValue, ref errorList))
                    {
                        try
                        {
                            //Checking whether media are of the same type. If not - use conversion.
                            ICodecAudio audioCodec = mp3.CodecAudio;
                            // Compares whole property sets rather than only the formats; a zero
                            // result takes the copy branch instead of ffmpeg.
                            if (from.MediaProps.CompareTo(to.MediaProps) != 0)
                            {
                                Exception internalEx = null;
                                // Announces to the engine that a real conversion is starting; any
                                // error from the notification lands in internalEx and is not acted
                                // on here.
                                AppEngine.instance.internal_sendProgressNotification(null, new NotificationItemConversionIsStarted(from.displayName, from.MediaProps.MediaType), ref internalEx, true);

                                MediaPropsAudio itemProperties = to.MediaProps as MediaPropsAudio;

                                // A fixed en-US culture formats the numeric arguments the same way
                                // whatever the machine's culture is.
                                CultureInfo ci = new CultureInfo("en-US");
                                string strParam = String.Format(
                                    ci,
                                    CONVERT_PARAM_FMT, ((PathFileSystem)pathFrom).devicePath, ((PathFileSystem)pathTo).devicePath, ext.getNameForFFMPEG(), itemProperties.BitRate, itemProperties.Channels, itemProperties.SampleRate, audioCodec.getNameForFFMPEG());
                                retVal = ProcUtil.execAndSilentWait(FFMPEG_EXE, strParam, false);                                
                                //now check whether the output lenght is as expected
                                MediaInfo miC = new MediaInfo();
                                bool ri = TranscoderWrapper.GetMediaInfo(((PathFileSystem)pathTo).devicePath, ref miC);
                                if (ri) 
                                {
                                    MediaPropsAudio mfA = from.MediaProps as MediaPropsAudio;
                                    // Rejects output much longer than the source. For a source
                                    // Duration of 20000 and a probed output duration of 40000 the
                                    // ratio is 2.0, above 1.5, so the result becomes false.
                                    // Sources of 15000 or less skip the check, and if the probe
                                    // fails the ffmpeg result stands.
                                    if (mfA.Duration > 15000 && (double)miC.duration / (double) mfA.Duration > 1.5)
                                    {
                                        retVal = false;
                                    }
                                }

                            }
                            else
                            {
                                // Equal properties need no transcoding, so the source temp file is
                                // copied over the destination temp file.
                                File.Copy(((PathFileSystem)pathFrom).devicePath, ((PathFileSystem)pathTo).devicePath, true);
                                retVal = true;
                            }
                        }
                        finally
                        {
                            // Records the destination file's size whether conversion succeeded,
                            // failed or threw, then releases the write checkout.
                            to.MediaProps.SizeInBytes = (ulong)SafeIO.FileSize(((PathFileSystem)pathTo).devicePath);
                            locTo.checkIn();
                        }
                    }
                }
                finally
                {
                    locFrom.checkIn();
                }
            }
            return retVal;
        }
        /// <summary>
        /// Returns at once when details are already loaded and rejects formats outside the input
        /// collection; otherwise the shared probe fills media info and writes the size straight
        /// into the item's SizeInBytes field. Unlike the base tryLoadMediaFormat, it does not run
        /// checkMediaInfo.
        /// </summary>
        public override bool tryLoadProps(MediaCollectionItem item)
        {
            if (item.MediaProps.IsDetailsLoaded)
            {
                return true;
            }
            MediaFormatCollection mInputCollection = getInputFormats();
            if (!mInputCollection.Contains(item.MediaProps.MediaFormat))
            {
                return false;
            }
            MediaInfo mInfo;
            if (!getMediaInfo(item, supportedInputFormats, out mInfo, out item.MediaProps.SizeInBytes))
            {
                return false;
            }
            item.MediaProps.SetMediaInfo(mInfo);
            item.MediaProps.IsDetailsLoaded = true;
            return item.MediaProps.IsDetailsLoaded;
        }
        #endregion

        /// <summary>
        /// This function checks media info by Audio stream. Specific class can redefine this function as pure, but need to realize this func FIRST.
        /// </summary>
        /// <param name="mi">All mediainfo parameters are block and madatory for everyone of them</param>
        /// <returns></returns>
        public override bool checkMediaInfo(MediaInfo mi)
        {
            //This kind of format is audio format without video, so we can check by calling basic methods
            return checkAudioStream(mi) && !checkVideoStream(mi); 
        }
        /// <summary>
        /// Hands out the shared sorted array itself, not a copy.
        /// </summary>
        public override IFormatGeneric[] getSupportedInputFormats()
        {
            return supportedInputFormats;
        }
    }
}
