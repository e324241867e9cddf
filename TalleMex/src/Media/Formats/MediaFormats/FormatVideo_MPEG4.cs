/*
 * Describes the MP4 container, which accepts the "MP4" and "M4V" extensions and has the FFMPEG
 * name "mp4".
 */
using TalleMex.Media.Formats.Codecs;

namespace TalleMex.Media.Formats.MediaFormats
{
    public class FormatVideo_MPEG4 : FormatVideo, IFormatConvertableFFMPEG
    {
        /// <summary>
        /// Pairs MPEG4 video with AAC by default, unlike FormatVideo_DIVX and FormatVideo_MOV,
        /// which pair it with MP3.
        /// </summary>
        public FormatVideo_MPEG4()
            : this(new CodecVideo_MPEG4(), new CodecAudio_AAC())
        {
        }

        public FormatVideo_MPEG4(ICodecVideo iCodecVideo, ICodecAudio iCodecAudio)
        {
            this.iCodecVideo = iCodecVideo;
            this.iCodecAudio = iCodecAudio;
        }

        protected override void Init()
        {
            defaultExtensions = new string[] { "MP4", "M4V" };
        }

        public string getNameForFFMPEG()
        {
            return "mp4";
        }
    }
}
