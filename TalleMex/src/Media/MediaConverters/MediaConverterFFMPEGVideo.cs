/*
 * Converts video items with an external ffmpeg executable, building its command line from the
 * target item's format, codecs and video properties, or copies the file unchanged when source and
 * target properties compare equal. Static tables list the accepted input and output formats and
 * codecs, and the get methods wrap them into collections. fillTargetItemProperties lets the
 * target's audio and video codecs settle the target settings before conversion. convert checks the
 * source out for reading and the target out for writing into temporary paths, runs the tool or
 * copy, then records the target size and checks both locations back in. tryLoadProps probes media
 * info once per item, only for formats in the input table.
 */
using System;
using System.IO;
using System.Globalization;

using TalleMex.DeviceManager;
using TalleMex.Engine;
using TalleMex.Engine.Notifications;
using TalleMex.Media.Exceptions;
using TalleMex.Media.Formats.Codecs;
using TalleMex.Media.Formats.MediaFormats;
using TalleMex.Media.MediaLocations;
using TalleMex.Media.MediaProps;
using TalleMex.Media.Pathes;
using TalleMex.Util;
using TalleMex.Util.Transcoder;

namespace TalleMex.Media.MediaConverters
{
    public class MediaConverterFFMPEGVideo : MediaConverterFFMPEG
    {
        #region Constants

        // input as argument, output as argument, target format, audio rate, audio channels, audio freq, audio codec, fps, video bitrate, video codec, video width, video height, cropping left, right, top, bottom, aspect ratio
        protected const string CONVERT_PARAM_FMT = "-i \"{0}\" -cropleft {12} -cropright {13} -croptop {14} -cropbottom {15} -f {2} -ab {3} -ac {4} -ar {5} -acodec {6} -r {7} -b {8} -vcodec {9} -s {10}x{11} -aspect {16} -y \"{1}\"";

        #endregion Constants

        #region Static objects

        /// <summary>
        /// Format objects built with null arguments serve only as type descriptors for matching.
        /// This list also holds DIVX, which the output list lacks, so DIVX files can be read but
        /// not produced.
        /// </summary>
        private static readonly IFormatGeneric[] supportedInputFormats = new IFormatGeneric[]
                {
                    new FormatVideo_AVI(null, null),
                    new FormatVideo_MPEG1(null, null),
                    new FormatVideo_MPEG2(null, null),
                    new FormatVideo_MPEG4(null, null),
                    new FormatVideo_3GP(null, null),
                    new FormatVideo_3GP2(null, null),
                    new FormatVideo_DIVX(null, null),
                    new FormatVideo_FLV(null, null),
                    new FormatVideo_DV(null, null),
                    new FormatVideo_MOV(null, null),
                    new FormatVideo_RM(null, null),
                    new FormatVideo_WMV(null, null),
                    new FormatVideo_OGG(null, null)
                };

        /// <summary>
        /// Targets offered by getOutputFormats, whatever the input format is.
        /// </summary>
        private static readonly IFormatGeneric[] supportedOutputFormats = new IFormatGeneric[]
                {
                    new FormatVideo_AVI(null, null),
                    new FormatVideo_MPEG1(null, null),
                    new FormatVideo_MPEG2(null, null),
                    new FormatVideo_MPEG4(null, null),
                    new FormatVideo_3GP(null, null),
                    new FormatVideo_3GP2(null, null),
                    new FormatVideo_FLV(null, null),
                    new FormatVideo_DV(null, null),
                    new FormatVideo_MOV(null, null),
                    new FormatVideo_RM(null, null),
                    new FormatVideo_WMV(null, null),
                    new FormatVideo_OGG(null, null)
                };

        /// <summary>
        /// Accepted input codecs, a wider set than the output list: COOK, THEORA, WMV8, WMV7 and
        /// the two SUPPORTED entries appear only here.
        /// </summary>
        private static readonly ICodecGeneric[] supportedInputCodecs = new ICodecGeneric[]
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
														new CodecAudio_SUPPORTED(),
														new CodecVideo_H264(),
														new CodecVideo_THEORA(),
														new CodecVideo_DVVIDEO(),
														new CodecVideo_FLV(),
														new CodecVideo_H263(),
														new CodecVideo_WMV8(),
														new CodecVideo_WMV7(),
														new CodecVideo_MSMPEG4V2(),
														new CodecVideo_RAW(),
														new CodecVideo_MPEG4(),
														new CodecVideo_RV20(),
														new CodecVideo_RV10(),
														new CodecVideo_MPEG2(),
														new CodecVideo_MPEG1(),
														new CodecVideo_SUPPORTED()
													  };

        /// <summary>
        /// Codecs that may be chosen for the converted file.
        /// </summary>
        private static readonly ICodecGeneric[] supportedOutputCodecs = new ICodecGeneric[]
                                                      {
                                                          new CodecAudio_FLAC(),
                                                          new CodecAudio_WMA(),
                                                          new CodecAudio_VORBIS(),
                                                          new CodecAudio_AC3(),
                                                          new CodecAudio_AAC(),
                                                          new CodecAudio_AAC_restricted(),
                                                          new CodecAudio_MP3(),
                                                          new CodecAudio_MP2(),
                                                          new CodecAudio_PCM_S16LE(),
                                                          new CodecVideo_H264(),
                                                          new CodecVideo_DVVIDEO(),
                                                          new CodecVideo_FLV(),
                                                          new CodecVideo_H263(),
                                                          new CodecVideo_MSMPEG4V2(),
                                                          new CodecVideo_RAW(),
                                                          new CodecVideo_MPEG4(),
                                                          new CodecVideo_RV20(),
                                                          new CodecVideo_RV10(),
                                                          new CodecVideo_MPEG2(),
                                                          new CodecVideo_MPEG1()
                                                      };

        #endregion

        #region Methods

        /// <summary>
        /// The input table is static, so each construction re-sorts the same shared array in place.
        /// The elements must implement IComparable, or Array.Sort throws InvalidOperationException.
        /// </summary>
        public MediaConverterFFMPEGVideo()
        {
            Array.Sort(supportedInputFormats);
        }

        public override MediaFormatCollection getInputFormats()
        {
            return createFormatCollection(supportedInputFormats);
        }

        /// <summary>
        /// inputFormat is not consulted; every input gets the same output list.
        /// </summary>
        public override MediaFormatCollection getOutputFormats(IFormatGeneric inputFormat)
        {
            return createFormatCollection(supportedOutputFormats);
        }

        public override MediaCodecCollection getInputCodecs()
        {
            return createCodecCollection(supportedInputCodecs);
        }

        public override MediaCodecCollection getOutputCodecs()
        {
            return createCodecCollection(supportedOutputCodecs);
        }

        /// <summary>
        /// The target format must implement all three of IFormatAudio, IFormatVideo and
        /// IFormatConvertableFFMPEG, and the target props must be MediaPropsVideo; otherwise it
        /// returns false without changing anything.
        /// </summary>
        public override bool fillTargetItemProperties(MediaCollectionItem from, MediaCollectionItem to, ref ExceptionList errorList)
        {
            if (!checkConvertParameters(from, to))
            {
                return false;
            }

            IFormatAudio ia = to.MediaProps.MediaFormat as IFormatAudio;
            if (ia == null)
            {
                return false;
            }

            IFormatVideo iv = to.MediaProps.MediaFormat as IFormatVideo;
            if (iv == null)
            {
                return false;
            }

            IFormatConvertableFFMPEG ifmt = to.MediaProps.MediaFormat as IFormatConvertableFFMPEG;
            if (ifmt == null)
            {
                return false;
            }

            MediaPropsVideo mp = to.MediaProps as MediaPropsVideo;
            if (mp != null)
            {
                ICodecAudio ica = ia.CodecAudio;
                ICodecVideo icv = iv.CodecVideo;

                // Audio settings go first: the audio codec receives the current audio props and
                // its own capabilities and returns the props to use. The video codec then does the
                // same for the video props.
                mp.AudioProps = ica.getSettings(mp.AudioProps, ica.getAudioCapabilities());
                mp = icv.getSettings(mp, icv.getVideoCapabilities());

                return true;
            }

            return false;
        }

        /// <summary>
        /// Needs the same three format interfaces as fillTargetItemProperties, and returns false if
        /// the temporary paths or the check-outs fail.
        /// </summary>
        public override bool convert(MediaCollectionItem from, MediaCollectionItem to, ref ExceptionList errorList)
        {
            if (!checkConvertParameters(from, to))
            {
                return false;
            }

            IFormatAudio ia = to.MediaProps.MediaFormat as IFormatAudio;
            if (ia == null)
            {
                return false;
            }

            IFormatVideo iv = to.MediaProps.MediaFormat as IFormatVideo;
            if (iv == null)
            {
                return false;
            }

            IFormatConvertableFFMPEG ifmt = to.MediaProps.MediaFormat as IFormatConvertableFFMPEG;
            if (ifmt == null)
            {
                return false;
            }

            UniversalLocation source = from.location;
            UniversalLocation target = to.location;

            // Temporary paths are derived from each location's native path; if either is null, no
            // check-out happens and the result stays false.
            PathGeneric tmpSource = PathGenerator.GetTempFileName(source.nativePath);
            PathGeneric tmpTarget = PathGenerator.GetTempFileName(target.nativePath);

            bool retval = false;

            //synchronize source and destination location
            if (tmpSource != null && tmpTarget != null && source.checkOutForRead(ref tmpSource, false, int.MaxValue, ref errorList))
            {
                // The outer try/finally checks the source back in even when the target check-out,
                // the conversion or the copy throws.
                try
                {
                    if (target.checkOutForWrite(ref tmpTarget, false, false, int.MaxValue, ref errorList))
                    {
                        try
                        {
                            // Non-zero means the properties differ and a real conversion is
                            // needed; equal properties take the plain copy branch.
                            if (from.MediaProps.CompareTo(to.MediaProps) != 0)
                            {
                                Exception exc = null;
                                AppEngine.instance.internal_sendProgressNotification(
                                    null,
                                    new NotificationItemConversionIsStarted(from.displayName, from.MediaProps.MediaType),
                                    ref exc, true);

                                ICodecAudio ica = ia.CodecAudio;
                                ICodecVideo icv = iv.CodecVideo;

                                // A direct cast, so props of any other type throw
                                // InvalidCastException here instead of returning false.
                                MediaPropsVideo props = (MediaPropsVideo) to.MediaProps;

                                // A fixed en-US culture makes decimal values such as fps or aspect
                                // ratio print with a dot, for example 29.97 rather than 29,97,
                                // whatever the machine locale.
                                CultureInfo ci = new CultureInfo("en-US");

                                // Argument positions follow CONVERT_PARAM_FMT: {0} and {1} are the
                                // temporary source and target paths, {10} and {11} form the size,
                                // so a 320 by 240 target yields "-s 320x240", and {12}–{15} are
                                // the crop amounts.
                                string arguments = string.Format(ci, CONVERT_PARAM_FMT, ((PathFileSystem)tmpSource).devicePath, ((PathFileSystem)tmpTarget).devicePath,
                                                                 ifmt.getNameForFFMPEG(), /* format name */
                                                                 props.AudioProps.BitRate, /* audio bitrate */
                                                                 props.AudioProps.Channels, /* audio channels */
                                                                 props.AudioProps.SampleRate, /* audio rate */
                                                                 ica.getNameForFFMPEG(), /* audio codec */
                                                                 props.Fps, /* fps */
                                                                 props.BitRate, /* video bitrate */
                                                                 icv.getNameForFFMPEG(), /* video codec */
                                                                 props.PictureDimensions.width, /* video width */
                                                                 props.PictureDimensions.height /* video height */
                                                                 , props.CroppingAmount.left /* Cropping left */
                                                                 , props.CroppingAmount.right /* Cropping right */
                                                                 , props.CroppingAmount.top /* Cropping top */
                                                                 , props.CroppingAmount.bottom /* Cropping bottom */
                                                                 , props.AspectRatio
                                    );
                                // The result of running the executable becomes the method's
                                // result.
                                retval = ProcUtil.execAndSilentWait(FFMPEG_EXE, arguments, false);
                            }
                            else //just copy file
                            {
                                // Overwrite is true because the temporary target path may already
                                // exist.
                                File.Copy(((PathFileSystem)tmpSource).devicePath, ((PathFileSystem)tmpTarget).devicePath, true);
                                retval = true;
                            }
                        }
                        finally
                        {
                            // Runs even after a failed or thrown conversion, so the recorded size
                            // reflects whatever is in the temporary target file at that moment.
                            to.MediaProps.SizeInBytes = (ulong)SafeIO.FileSize(((PathFileSystem)tmpTarget).devicePath);
                            target.checkIn();
                        }
                    }
                }
                finally
                {
                    source.checkIn();
                }
            }

            return retval;
        }

        /// <summary>
        /// Returns at once if details were loaded earlier; otherwise it probes only formats found
        /// in the input collection.
        /// </summary>
        public override bool tryLoadProps(MediaCollectionItem item)
        {
            if (item.MediaProps.IsDetailsLoaded)
            {
                return true;
            }

            MediaFormatCollection mfc = getInputFormats();
            if (mfc.Contains(item.MediaProps.MediaFormat))
            {
                MediaInfo mi;
                // getMediaInfo writes the file size straight into the item's SizeInBytes through
                // the out argument. On a failed probe the method returns false and leaves
                // IsDetailsLoaded unset, so a later call probes again.
                if (getMediaInfo(item, supportedInputFormats, out mi, out item.MediaProps.SizeInBytes))
                {
                    item.MediaProps.SetMediaInfo(mi);
                }
                else
                {
                    return false;
                }

                item.MediaProps.IsDetailsLoaded = true;
            }

            // For formats outside the input table this is the unchanged flag, which is false at
            // this point.
            return item.MediaProps.IsDetailsLoaded;
        }

        public override bool checkMediaInfo(MediaInfo mi)
        {
            // Both streams must pass; && skips the video check once the audio check fails.
            return checkAudioStream(mi) && checkVideoStream(mi);
        }

        /// <summary>
        /// Returns the static array itself, the one the constructor sorts, not a copy.
        /// </summary>
        public override IFormatGeneric[] getSupportedInputFormats()
        {
            return supportedInputFormats;
        }

        #endregion Methods
    }
}
