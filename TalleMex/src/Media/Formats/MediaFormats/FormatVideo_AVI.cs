/*
 * Describes the AVI container: by default it uses RAW video with PCM_S16LE audio, its extension is
 * "AVI" and its FFMPEG name is "avi".
 */
using TalleMex.Media.Formats.Codecs;

namespace TalleMex.Media.Formats.MediaFormats
{
    public class FormatVideo_AVI : FormatVideo, IFormatConvertableFFMPEG
    {
        public FormatVideo_AVI()
            : this(new CodecVideo_RAW(), new CodecAudio_PCM_S16LE())
        {
        }

        /// <summary>
        /// Callers that want a different codec pair inside AVI pass it here instead of using the
        /// defaults.
        /// </summary>
        public FormatVideo_AVI(ICodecVideo iCodecVideo, ICodecAudio iCodecAudio)
        {
            this.iCodecVideo = iCodecVideo;
            this.iCodecAudio = iCodecAudio;
        }

        protected override void Init()
        {
            defaultExtensions = new string[] { "AVI" };
        }

        public string getNameForFFMPEG()
        {
            return "avi";
        }
    }
}
