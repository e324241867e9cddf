/*
 * Describes the 3GP video container: by default it uses H263 video with AAC audio, its default
 * extension is "3GP" and its FFMPEG name is "3gp".
 */
using TalleMex.Media.Formats.Codecs;

namespace TalleMex.Media.Formats.MediaFormats
{
    public class FormatVideo_3GP : FormatVideo, IFormatConvertableFFMPEG
    {
        /// <summary>
        /// Chains to the two-argument constructor, which stores both codecs as given.
        /// </summary>
        public FormatVideo_3GP()
            : this(new CodecVideo_H263(), new CodecAudio_AAC())
        {
        }

        public FormatVideo_3GP(ICodecVideo iCodecVideo, ICodecAudio iCodecAudio)
        {
            this.iCodecVideo = iCodecVideo;
            this.iCodecAudio = iCodecAudio;
        }

        protected override void Init()
        {
            defaultExtensions = new string[] { "3GP" };
        }

        public string getNameForFFMPEG()
        {
            return "3gp";
        }
    }
}
