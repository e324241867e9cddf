/*
 * Converts WAV audio to WMA by building one command-line argument string and passing it to the
 * inherited string-argument convert. fillTargetItemProperties replaces the target's audio props
 * with the WMA codec's settings chosen from its capabilities, and convert later reads bitrate,
 * sample rate and channels from those props. convert checks the source out for read and the target
 * for write into temporary file paths. It then either encodes or, when source and target props
 * compare equal, copies the file unchanged.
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
    public class MediaConverterWM8Audio : MediaConverterWM8
    {
        /// <summary>
        /// Placeholders are the input path and output path, then audio bitrate and sample rate in
        /// thousands and the channel count, joined by underscores.
        /// </summary>
        protected const string CONVERT_PARAM_FMT = "-input \"{0}\" -output \"{1}\" -a_setting {2}_{3}_{4}";

        private static readonly IFormatGeneric[] supportedInputFormats = 
        {
            new FormatAudio_WAV(null)
        };

        private static readonly IFormatGeneric[] supportedOutputFormats = 
        {
            new FormatAudio_WMA(null)
        };

        private static readonly ICodecGeneric[] supportedInputCodecs = 
        {
            new CodecAudio_PCM_S16LE()
        };

        private static readonly ICodecGeneric[] supportedOutputCodecs =
        {
            new CodecAudio_WMA()
        };

        public MediaConverterWM8Audio()
        {
        }

        /// <summary>
        /// Lists the input formats before the output formats.
        /// </summary>
        protected override IFormatGeneric[] GetSupportedFormats()
        {
            ArrayList tmpList = new ArrayList(supportedInputFormats);
            tmpList.AddRange(supportedOutputFormats);
            return (IFormatGeneric[])tmpList.ToArray(typeof(IFormatGeneric));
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
        /// Rejects a non-WAV source or a target format that is not audio. Otherwise the target
        /// props are replaced by the codec's settings, which convert reads afterwards.
        /// </summary>
        public override bool fillTargetItemProperties(MediaCollectionItem from, MediaCollectionItem to, ref ExceptionList errorList)
        {
            //we only support wav to wma now
            if (!(from.MediaProps.MediaFormat is FormatAudio_WAV))
                return false;

            IFormatAudio toAudio = to.MediaProps.MediaFormat as IFormatAudio;
            if (toAudio == null)
                return false;

            ICodecAudio toCodec = toAudio.CodecAudio;

            to.MediaProps = toCodec.getSettings((MediaPropsAudio)to.MediaProps, toCodec.getAudioCapabilities());

            return true;
        }

        //the main wraper function
        public override bool convert(MediaCollectionItem from, MediaCollectionItem to, ref ExceptionList errorList)
        {
            //we only support wav to wma now
            if (!(from.MediaProps.MediaFormat is FormatAudio_WAV))
                return false;
            
            IFormatAudio toAudio = to.MediaProps.MediaFormat as IFormatAudio;

            if (toAudio == null)
                return false;

            // Temporary names are derived from each native path. Both go by ref to check-out,
            // which may replace them, and are later cast to PathFileSystem, so check-out must
            // yield file-system paths.
            PathGeneric pathIn = PathGenerator.GetTempFileName(from.location.nativePath);
            PathGeneric pathOut = PathGenerator.GetTempFileName(to.location.nativePath);

            bool result = false;
            

            //test read access
            if (from.location.checkOutForRead(ref pathIn, false, Int32.MaxValue, ref errorList))
            {
                if (to.location.checkOutForWrite(ref pathOut, false, false, Int32.MaxValue, ref errorList))
                {
                    // Props that compare equal need no re-encoding, so the file is copied instead.
                    if (from.MediaProps.CompareTo(to.MediaProps) != 0)
                    {

                        Exception ex = null;
                        AppEngine.instance.internal_sendProgressNotification(null, new NotificationItemConversionIsStarted(from.displayName, from.MediaProps.MediaType), ref ex, true);

                        ICodecAudio codecAudio = toAudio.CodecAudio;

                        // setup io
                        string input = ((PathFileSystem)pathIn).devicePath;
                        string output = ((PathFileSystem)pathOut).devicePath;
                        MediaPropsAudio props = (MediaPropsAudio)to.MediaProps;

                        string[] args = new string[3];

                        // A fixed en-US culture keeps number formatting independent of the machine
                        // locale. For example, BitRate 128000, SampleRate 48000 and Channels 2
                        // give "-a_setting 128_48_2".
                        CultureInfo locale = new CultureInfo("en-US");
                        args[0] = string.Format(locale, CONVERT_PARAM_FMT, 
                                            input, output, props.BitRate/1000, 
                                            props.SampleRate/1000, props.Channels);


                        // The result is that of the inherited encoder call alone; the target
                        // check-in result is not included.
                        result = convert(args[0], to);

                        //checkin out output
                        to.location.checkIn();
                    }
                    else 
                    {
                        // Overwrite is true so a file already at the output path does not make
                        // File.Copy throw.
                        File.Copy( ((PathFileSystem)pathIn).devicePath, ((PathFileSystem)pathOut).devicePath, /*overwrite?*/true);
                        result = true;

                        //checkin out output
                        to.location.checkIn();
                    }
                }

                // The recorded size is read from the temporary output path whenever the source
                // check-out succeeded.
                to.MediaProps.SizeInBytes = (ulong)SafeIO.FileSize((((PathFileSystem)pathOut).devicePath));


                from.location.checkIn();

            }
            return result;
        }


        /// <summary>
        /// For WM8 audio, loading the format is just loading props through tryLoadProps.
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
