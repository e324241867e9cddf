/*
 * Describes the OGG container: by default it uses THEORA video with VORBIS audio, its extension is
 * "OGG" and its FFMPEG name is "ogg".
 */
using TalleMex.Media.Formats.Codecs;

namespace TalleMex.Media.Formats.MediaFormats
{
    public class FormatVideo_OGG : FormatVideo, IFormatConvertableFFMPEG
    {
        public FormatVideo_OGG()
            : this(new CodecVideo_THEORA(), new CodecAudio_VORBIS())
        {
        }

        /// <summary>
        /// Stores the given codec pair on the inherited fields; the parameterless constructor
        /// passes the defaults here.
        /// </summary>
        public FormatVideo_OGG(ICodecVideo iCodecVideo, ICodecAudio iCodecAudio)
        {
            this.iCodecVideo = iCodecVideo;
            this.iCodecAudio = iCodecAudio;
        }

        protected override void Init()
        {
            defaultExtensions = new string[] { "OGG" };
        }

        public string getNameForFFMPEG()
        {
            return "ogg";
        }
    }
}
