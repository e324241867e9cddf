/*
 * Converts AVI video to WMV. It assembles audio, video, quality, size and optional clip arguments
 * and passes them, with input and output paths, to the inherited string-argument convert. convert
 * reads the props that fillTargetItemProperties fills from the WMV and WMA codecs, including a
 * cropping amount recomputed for the source picture size. If the direct encode fails, ffmpeg.exe
 * re-encodes the source into an intermediate uncompressed AVI and the encode is retried from that
 * file. Source and target props that compare equal lead to a plain file copy instead.
 */
using System;
using System.Collections;
using System.IO;
using System.Globalization;
using TalleMex.Engine;
using TalleMex.Engine.Notifications;
using TalleMex.Media;
using TalleMex.Media.Exceptions;
using TalleMex.Media.Formats;
using TalleMex.Media.Formats.MediaFormats;
using TalleMex.Media.Formats.Codecs;
using TalleMex.Media.MediaProps;
using TalleMex.Media.Pathes;
using TalleMex.Media.MediaLocations;
using TalleMex.Util;

namespace TalleMex.Media.MediaConverters
{
    public class MediaConverterWM8Video : MediaConverterWM8
    {
        /// <summary>
        /// The audio setting is bitrate and sample rate in thousands plus channels, joined by
        /// underscores. It is followed by video bitrate, frame rate, width, height and a quality
        /// value from V_BESTQUALITY or V_BESTCOMPRESSION.
        /// </summary>
        protected const string CONVERT_PARAM_FMT = "-a_setting {0}_{1}_{2} -v_bitrate {3} -v_framerate {4} -v_width {5} -v_height {6} -v_quality {7}";
        /// <summary>
        /// Appends clip coordinates to the existing argument string in the order left, top, right,
        /// bottom.
        /// </summary>
        protected const string CONVERT_CLIP_FMT = "{0} -v_clip {1} {2} {3} {4}";
        /// <summary>
        /// Puts input and output paths in front of the assembled arguments; the fallback path uses
        /// it a second time with the intermediate file as input.
        /// </summary>
        protected const string CONVERT_IO_FMT = "-input \"{0}\" -output \"{1}\" {2}";

        private const int V_BESTQUALITY = 100;
        private const int V_BESTCOMPRESSION = 30;

        private static readonly IFormatGeneric[] supportedInputFormats = 
        {
            new FormatVideo_AVI(null, null)
        };

        private static readonly IFormatGeneric[] supportedOutputFormats = 
        {
            new FormatVideo_WMV(null, null)
        };

        private static readonly ICodecGeneric[] supportedInputCodecs = 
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
        /// Output is WMA audio with WMV7 or WMV8 video; the long input list covers the codecs
        /// accepted inside AVI sources.
        /// </summary>
        private static readonly ICodecGeneric[] supportedOutputCodecs = 
        {
            new CodecAudio_WMA(),
            new CodecVideo_WMV7(),
            new CodecVideo_WMV8()
        };

        public MediaConverterWM8Video()
        {
        }

        protected override IFormatGeneric[] GetSupportedFormats()
        {
            ArrayList tmpList = new ArrayList(supportedInputFormats);
            tmpList.AddRange( supportedOutputFormats );
            return (IFormatGeneric[])tmpList.ToArray( typeof(IFormatGeneric) );
        }

        public override MediaFormatCollection getInputFormats()
        {
            return createFormatCollection(supportedInputFormats);
        }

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
        /// Needs a target format that is both IFormatAudio and IFormatVideo, plus props of type
        /// MediaPropsVideo; any miss returns false. Video settings are applied first, and the audio
        /// settings then go onto the nested AudioProps of the object the video codec returned.
        /// </summary>
        public override bool fillTargetItemProperties(MediaCollectionItem from, MediaCollectionItem to, ref ExceptionList errorList)
        {
            //we only support AVI to WMV now
            if (!(from.MediaProps.MediaFormat is FormatVideo_AVI))
                return false;

            IFormatAudio toAudio = to.MediaProps.MediaFormat as IFormatAudio;
            if (toAudio == null)
                return false;
            IFormatVideo toVideo = to.MediaProps.MediaFormat as IFormatVideo;
            if (toVideo == null)
                return false;

            MediaPropsVideo toMediaProps = to.MediaProps as MediaPropsVideo;
            if (toMediaProps != null)
            {
                ICodecAudio toAudioCodec = toAudio.CodecAudio;
                ICodecVideo toVideoCodec = toVideo.CodecVideo;

                toMediaProps = (MediaPropsVideo)toVideoCodec.getSettings(toMediaProps, toVideoCodec.getVideoCapabilities());
                toMediaProps.AudioProps = (MediaPropsAudio)toAudioCodec.getSettings(toMediaProps.AudioProps, toAudioCodec.getAudioCapabilities());
            
                //convert the cropping amount
                if (toMediaProps.CroppingAmount.HasAnyAmount())
                {
                    //for correct cropping we need the size of the original picture
                    tryLoadProps(from);
                    // Cropping needs the source picture size, so tryLoadProps runs first and a
                    // missing, zero-width or zero-height source aborts with false. The requested
                    // amount only signals that cropping is wanted; it is replaced by the codec's
                    // amount computed from the source size.
                    MediaPropsVideo fromMediaPropsVideo = from.MediaProps as MediaPropsVideo;
                    if (fromMediaPropsVideo == null || fromMediaPropsVideo.PictureDimensions.height == 0 || fromMediaPropsVideo.PictureDimensions.width == 0)
                        return false;

                    toMediaProps.CroppingAmount = toVideoCodec.getCroppingAmount(fromMediaPropsVideo.PictureDimensions, toVideoCodec.getVideoCapabilities());
                }

                return true;
            }
            return false;
        }

        //the main wraper function
        public override bool convert(MediaCollectionItem from, MediaCollectionItem to, ref ExceptionList errorList)
        {
            //we only support avi to wmv now
            if (!(from.MediaProps.MediaFormat is FormatVideo_AVI))
                return false;
            
            //=== setup local data ===

            int vQuality = V_BESTQUALITY;
            // none and bestQuality both map to quality 100 and bestCompression to 30; any other
            // level keeps the default of 100.
            switch (to.MediaProps.QualityLevel)
            {
                case MediaConverterQualityLevel.none:
                case MediaConverterQualityLevel.bestQuality:
                    vQuality = V_BESTQUALITY;
                    break;
                case MediaConverterQualityLevel.bestCompression:
                    vQuality = V_BESTCOMPRESSION;
                    break;
            }

            IFormatAudio toAudio = to.MediaProps.MediaFormat as IFormatAudio;
            if (toAudio == null)
                return false;
            IFormatVideo toVideo = to.MediaProps.MediaFormat as IFormatVideo;
            if (toVideo == null)
                return false;

            MediaPropsVideo toMediaProps = (MediaPropsVideo)to.MediaProps;

            ICodecAudio toAudioCodec = toAudio.CodecAudio;
            ICodecVideo toVideoCodec = toVideo.CodecVideo;


            //ceil height modulo 4
            uint height = toMediaProps.PictureDimensions.height;
            // Height is rounded up to a multiple of 4: 241 has remainder 1 and becomes 244, while
            // 240 stays. Width is passed unchanged.
            uint mod = height % 4;
            if (mod != 0)
            {
                height += 4 - mod;
            }

            string args = string.Empty;
            // The en-US culture keeps numbers such as the frame rate formatted the same whatever
            // the machine locale.
            CultureInfo locale = new CultureInfo("en-US");
            args = string.Format(locale, CONVERT_PARAM_FMT, 
                                    toMediaProps.AudioProps.BitRate/1000,
                                    toMediaProps.AudioProps.SampleRate/1000,
                                    toMediaProps.AudioProps.Channels,
                                    toMediaProps.BitRate, toMediaProps.Fps,
                                    toMediaProps.PictureDimensions.width, height,
                                    vQuality
                                );

            if (toMediaProps.CroppingAmount.HasAnyAmount())
            {
                //for correct cropping we need the size of the original picture
                tryLoadProps(from);
                // Clip right and bottom are edge coordinates, not amounts: the source size minus
                // the crop. For example, a 640x480 source cropped by left 10, top 5, right 20 and
                // bottom 15 gives "-v_clip 10 5 620 465".
                MediaPropsVideo fromMediaPropsVideo = from.MediaProps as MediaPropsVideo;
                if (fromMediaPropsVideo == null || fromMediaPropsVideo.PictureDimensions.height == 0 || fromMediaPropsVideo.PictureDimensions.width == 0)
                    return false;

                uint clip_left = toMediaProps.CroppingAmount.left;
                uint clip_right = fromMediaPropsVideo.PictureDimensions.width - toMediaProps.CroppingAmount.right;
                uint clip_top = toMediaProps.CroppingAmount.top;
                uint clip_bottom = fromMediaPropsVideo.PictureDimensions.height - toMediaProps.CroppingAmount.bottom;
                
                args = string.Format(CONVERT_CLIP_FMT, args, clip_left, clip_top, clip_right, clip_bottom);
            }

            // Temporary names are derived from each native path. Check-out may replace them by
            // ref, and both are later cast to PathFileSystem.
            PathGeneric pathIn = PathGenerator.GetTempFileName(from.location.nativePath);
            PathGeneric pathOut = PathGenerator.GetTempFileName(to.location.nativePath);

            bool result = false;

            //test read access
            if (from.location.checkOutForRead(ref pathIn, false, Int32.MaxValue, ref errorList))
            {
                if (to.location.checkOutForWrite(ref pathOut, false, false, Int32.MaxValue, ref errorList))
                {
                    // Props that compare equal need no re-encoding, so the source file is copied
                    // instead.
                    if (from.MediaProps.CompareTo(to.MediaProps) != 0)
                    {
                        Exception ex = null;
                        AppEngine.instance.internal_sendProgressNotification(null, new NotificationItemConversionIsStarted(from.displayName, from.MediaProps.MediaType), ref ex, true);

                        string input = ((PathFileSystem)pathIn).devicePath;
                        string output = ((PathFileSystem)pathOut).devicePath;
                        //"-input \"{0}\" -output \"{1}\" {2}";
                        string ioArgs = string.Format(CONVERT_IO_FMT, input, output, args);
                        
                        result = convert(ioArgs, to);

                        // This is the fallback when the direct encode fails. ffmpeg.exe rewrites
                        // the source into a temporary AVI with 16-bit PCM audio and raw yuv420p
                        // video at the source's rates, size and aspect, with zero cropping. The
                        // encode is then retried from that file, and source props are reloaded
                        // first because the intermediate encode copies them.
                        if (!result)
                        {
                            tryLoadProps(from);
                            MediaPropsVideo fromMediaPropsVideo = from.MediaProps as MediaPropsVideo;
                            // we have to take an intermediate step...
                            const string intOutArgs = @"-i ""{0}"" -cropleft {12} -cropright {13} -croptop {14} -cropbottom {15} -f {2} -ab {3} -ac {4} -ar {5} -acodec {6} -r {7} -b {8} -vcodec {9} -s {10}x{11} -aspect {16} -y ""{1}""";
                            string outTemp = PathGenerator.GetTempFileName(((PathFileSystem)pathOut)).devicePath;
                            string newArgs = string.Format(locale, intOutArgs,
                                ((PathFileSystem)pathIn).devicePath,
                                outTemp,
                                "avi",
                                fromMediaPropsVideo.AudioProps.BitRate, fromMediaPropsVideo.AudioProps.Channels, fromMediaPropsVideo.AudioProps.SampleRate,
                                "pcm_s16le",
                                fromMediaPropsVideo.Fps, fromMediaPropsVideo.BitRate,
                                "rawvideo -pix_fmt yuv420p",
                                fromMediaPropsVideo.PictureDimensions.width, fromMediaPropsVideo.PictureDimensions.height,
                                0, 0, 0, 0,
                                fromMediaPropsVideo.AspectRatio                            
                                );
                            string myExec = "ffmpeg.exe";
                            result = ProcUtil.execAndSilentWait(myExec, newArgs, false);
                            if (result)
                            {
                                output = ((PathFileSystem)pathOut).devicePath;
                                // The retry keeps the same clip, size and quality arguments; only
                                // the input changes to the intermediate file.
                                ioArgs = string.Format(CONVERT_IO_FMT, outTemp, output, args);
                                result = convert(ioArgs, to);
                            }
                            // The intermediate file is deleted whether or not the retry succeeded.
                            SafeIO.FileDelete(outTemp);
                        }
                    }
                    else
                    {
                        File.Copy(((PathFileSystem)pathIn).devicePath, ((PathFileSystem)pathOut).devicePath, /*overwrite?*/true);
                        result = true;
                    }
                    //checkin output
                    to.MediaProps.SizeInBytes = (ulong)SafeIO.FileSize(((PathFileSystem)pathOut).devicePath);
                    to.location.checkIn();
                }
                // The source is checked in even when the target check-out failed.
                from.location.checkIn();
            }
            return result;
        }

        /// <summary>
        /// For WM8 video, loading the format is just loading props through tryLoadProps.
        /// </summary>
        public override bool tryLoadMediaFormat(MediaCollectionItem item)
        {
            bool result = false;
            // test for already loaded properties
            result = tryLoadProps(item);
            return result;
        }
    }
}
