/*
 * Describes the DV container: by default it uses DVVIDEO video with PCM_S16LE audio, its extension
 * is "DV" and its FFMPEG name is "dv".
 */
using TalleMex.Media.Formats.Codecs;

namespace TalleMex.Media.Formats.MediaFormats
{
    public class FormatVideo_DV : FormatVideo, IFormatConvertableFFMPEG
    {
        public FormatVideo_DV() :
            this(new CodecVideo_DVVIDEO(), new CodecAudio_PCM_S16LE())
        {
        }

        /// <summary>
        /// Stores both codecs on the inherited fields as passed; the parameterless constructor also
        /// reaches this point.
        /// </summary>
        public FormatVideo_DV(ICodecVideo iCodecVideo, ICodecAudio iCodecAudio)
        {
            this.iCodecVideo = iCodecVideo;
            this.iCodecAudio = iCodecAudio;
        }

        protected override void Init()
        {
            defaultExtensions = new string[] { "DV" };
        }

        public string getNameForFFMPEG()
        {
            return "dv";
        }
    }
}
