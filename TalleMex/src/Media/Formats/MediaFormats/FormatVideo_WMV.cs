/*
 * Describes the WMV format, with WMV8 video, WMA audio and the "WMV" extension; it does not
 * implement IFormatConvertableFFMPEG, so it has no FFMPEG name.
 */
using TalleMex.Media.Formats.Codecs;

namespace TalleMex.Media.Formats.MediaFormats
{
    public class FormatVideo_WMV : FormatVideo
    {
        public FormatVideo_WMV()
            : this(new CodecVideo_WMV8(), new CodecAudio_WMA())
        {
        }

        /// <summary>
        /// Stores the given codecs; the parameterless constructor chains here with the defaults.
        /// </summary>
        public FormatVideo_WMV(ICodecVideo iCodecVideo, ICodecAudio iCodecAudio)
        {
            this.iCodecVideo = iCodecVideo;
            this.iCodecAudio = iCodecAudio;
        }

        protected override void Init()
        {
            defaultExtensions = new string[] { "WMV" };
        }
    }
}
