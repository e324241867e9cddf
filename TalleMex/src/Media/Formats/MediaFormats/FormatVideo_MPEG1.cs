/*
 * Describes the MPEG1 format: by default it uses MPEG1 video with MP2 audio, it has two extensions
 * and its FFMPEG name is "mpeg".
 */
using TalleMex.Media.Formats.Codecs;

namespace TalleMex.Media.Formats.MediaFormats
{
    public class FormatVideo_MPEG1 : FormatVideo, IFormatConvertableFFMPEG
    {
        public FormatVideo_MPEG1()
            : this(new CodecVideo_MPEG1(), new CodecAudio_MP2())
        {
        }

        public FormatVideo_MPEG1(ICodecVideo iCodecVideo, ICodecAudio iCodecAudio)
        {
            this.iCodecVideo = iCodecVideo;
            this.iCodecAudio = iCodecAudio;
        }

        protected override void Init()
        {
            // FormatVideo_MPEG2 lists these same two extensions, so an extension alone cannot tell
            // the two formats apart.
            defaultExtensions = new string[] { "MPG", "MPEG" };
        }

        public string getNameForFFMPEG()
        {
            return "mpeg";
        }
    }
}
