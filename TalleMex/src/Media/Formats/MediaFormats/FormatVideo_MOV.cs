/*
 * Describes the MOV container, whose default extension is "MOV" and whose FFMPEG name is "mov".
 */
using TalleMex.Media.Formats.Codecs;

namespace TalleMex.Media.Formats.MediaFormats
{
    public class FormatVideo_MOV : FormatVideo, IFormatConvertableFFMPEG
    {
        /// <summary>
        /// Uses the same default MPEG4 and MP3 pair as FormatVideo_DIVX, though the extension and
        /// FFMPEG name differ.
        /// </summary>
        public FormatVideo_MOV()
            : this(new CodecVideo_MPEG4(), new CodecAudio_MP3())
        {
        }

        public FormatVideo_MOV(ICodecVideo iCodecVideo, ICodecAudio iCodecAudio)
        {
            this.iCodecVideo = iCodecVideo;
            this.iCodecAudio = iCodecAudio;
        }

        protected override void Init()
        {
            defaultExtensions = new string[] { "MOV" };
        }

        public string getNameForFFMPEG()
        {
            return "mov";
        }
    }
}
