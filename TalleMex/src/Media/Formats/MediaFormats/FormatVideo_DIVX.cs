/*
 * Describes the DIVX format: by default it uses MPEG4 video with MP3 audio, and its default
 * extension is "DIVX".
 */
using TalleMex.Media.Formats.Codecs;

namespace TalleMex.Media.Formats.MediaFormats
{
    public class FormatVideo_DIVX : FormatVideo, IFormatConvertableFFMPEG
    {
        public FormatVideo_DIVX()
            : this(new CodecVideo_MPEG4(), new CodecAudio_MP3())
        {
        }

        public FormatVideo_DIVX(ICodecVideo iCodecVideo, ICodecAudio iCodecAudio)
        {
            this.iCodecVideo = iCodecVideo;
            this.iCodecAudio = iCodecAudio;
        }

        protected override void Init()
        {
            defaultExtensions = new string[] { "DIVX" };
        }

        /// <summary>
        /// Reports "avi", the same name FormatVideo_AVI gives, so the two differ here only in
        /// default codecs and extension.
        /// </summary>
        public string getNameForFFMPEG()
        {
            return "avi";
        }
    }
}
