/*
 * Describes the MPEG2 format: by default it uses MPEG2 video with MP2 audio, and it shares the MPG
 * and MPEG extensions with FormatVideo_MPEG1.
 */
using TalleMex.Media.Formats.Codecs;

namespace TalleMex.Media.Formats.MediaFormats
{
    public class FormatVideo_MPEG2 : FormatVideo, IFormatConvertableFFMPEG
    {
        public FormatVideo_MPEG2()
            : this(new CodecVideo_MPEG2(), new CodecAudio_MP2())
        {
        }

        public FormatVideo_MPEG2(ICodecVideo iCodecVideo, ICodecAudio iCodecAudio)
        {
            this.iCodecVideo = iCodecVideo;
            this.iCodecAudio = iCodecAudio;
        }

        protected override void Init()
        {
            defaultExtensions = new string[] { "MPG", "MPEG" };
        }

        public string getNameForFFMPEG()
        {
            // Reports "mpegts" rather than the "mpeg" that FormatVideo_MPEG1 uses, so the two also
            // differ in this name.
            return "mpegts";
        }
    }
}
