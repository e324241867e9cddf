/*
 * Turns source video props into props that fit both the format's codecs and the device. Video
 * settings come from the video codec unless the device has no video limits, in which case the
 * source props are reused as they are. If the format also carries audio, the audio settings are
 * fitted separately against the device's audio limits.
 */
using TalleMex.Media;
using TalleMex.Media.Exceptions;
using TalleMex.Media.Formats.Codecs;
using TalleMex.Media.MediaProps;
using TalleMex.Capabilities;
using TalleMex.Util;


namespace TalleMex.Media.Formats.MediaFormats
{
    public class VideoCapabilitiesProcessor
    {
        /// <summary>
        /// Generates valid video Media Props for target device caps.
        /// </summary>
        public static MediaPropsGeneric GenerateValidMediaProps(IFormatGeneric iFormatGeneric, MediaPropsGeneric sourceProps, DeviceCapabilities devCap)
        {
            // The source props are returned untouched only when the device has neither video nor
            // audio limits.
            if ((devCap.VideoCapabilities == null) && (devCap.AudioCapabilities == null)) //no video
            {
                return sourceProps;
            }

            IFormatVideo iFormatVideo = iFormatGeneric as IFormatVideo;
            MediaPropsVideo sourcePropsVideo = sourceProps as MediaPropsVideo;
            // Both the format and the props must be video types; otherwise the result is null.
            if ((iFormatVideo != null) && (sourcePropsVideo != null))
            {
                ICodecVideo codecVideo = iFormatVideo.CodecVideo;
                VideoCapabilities convertedVideoCapabilities = codecVideo.getVideoCapabilities() * devCap.VideoCapabilities;
                MediaPropsVideo retVal = null;
                if (convertedVideoCapabilities != null)
                {
                    if (devCap.VideoCapabilities == null)
                    {
                        // Reuses the caller's object, so the AudioProps changes below apply to
                        // sourceProps itself.
                        retVal = sourcePropsVideo;
                    }
                    else
                    {
                        retVal = codecVideo.getSettings(sourcePropsVideo, convertedVideoCapabilities);
                    }

                    IFormatAudio iFormatAudio = iFormatGeneric as IFormatAudio;
                    if (iFormatAudio != null)
                    {
                        ICodecAudio codecAudio = iFormatAudio.CodecAudio;

                        // Audio limits nested in the device's video limits take priority; the
                        // standalone audio limits are used only when those are absent.
                        AudioCapabilities convertedAudioCapabilities = (devCap.VideoCapabilities != null) ? devCap.VideoCapabilities.Audio : null;
                        if (convertedAudioCapabilities == null)
                        {
                            convertedAudioCapabilities = devCap.AudioCapabilities;
                        }
                        convertedAudioCapabilities = codecAudio.getAudioCapabilities() * convertedAudioCapabilities;
                        // Read before AudioProps is cleared, because retVal may be this same
                        // object and would give null afterwards.
                        var sourceAudioProps = sourcePropsVideo.AudioProps;

                        // Audio settings are cleared first, so they stay empty unless the device's
                        // audio limits combine with the codec's.
                        retVal.AudioProps = null;
                        if (convertedAudioCapabilities != null)
                        {
                            retVal.AudioProps = codecAudio.getSettings(sourceAudioProps, convertedAudioCapabilities);
                        }
                    }
                }
                return retVal;
            }
            else
            {
                return null;
            }
        }
    }
}
