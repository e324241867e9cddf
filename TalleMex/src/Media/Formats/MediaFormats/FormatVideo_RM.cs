/*
 * Describes the RM format: by default it uses RV20 video with AC3 audio, and its FFMPEG name is
 * "rm".
 */
using TalleMex.Media.Formats.Codecs;

namespace TalleMex.Media.Formats.MediaFormats
{
    public class FormatVideo_RM : FormatVideo, IFormatConvertableFFMPEG
    {
        public FormatVideo_RM()
            : this(new CodecVideo_RV20(), new CodecAudio_AC3())
        {
        }

        public FormatVideo_RM(ICodecVideo iCodecVideo, ICodecAudio iCodecAudio)
        {
            this.iCodecVideo = iCodecVideo;
            this.iCodecAudio = iCodecAudio;
        }

        protected override void Init()
        {
            // All three extensions belong to this one format, which reports the single FFMPEG name
            // "rm".
            defaultExtensions = new string[] { "RV", "RM", "RAM" };
        }

        public string getNameForFFMPEG()
        {
            return "rm";
        }
    }
}
