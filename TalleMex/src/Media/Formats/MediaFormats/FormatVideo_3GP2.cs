/*
 * Describes the 3G2 container: by default it uses H263 video with AAC audio, its extension is
 * "3G2" and its FFMPEG name is the lowercase "3g2".
 */
using TalleMex.Media.Formats.Codecs;

namespace TalleMex.Media.Formats.MediaFormats
{
    public class FormatVideo_3GP2 : FormatVideo, IFormatConvertableFFMPEG
    {
        public FormatVideo_3GP2()
            : this(new CodecVideo_H263(), new CodecAudio_AAC())
        {
        }

        /// <summary>
        /// Either constructor ends here and stores the codec pair on the inherited fields.
        /// </summary>
        public FormatVideo_3GP2(ICodecVideo iCodecVideo, ICodecAudio iCodecAudio)
        {
            this.iCodecVideo = iCodecVideo;
            this.iCodecAudio = iCodecAudio;
        }

        protected override void Init()
        {
            defaultExtensions = new string[] { "3G2" };
        }

        public string getNameForFFMPEG()
        {
            return "3g2";
        }
    }
}
