/*
 * Declares two codec types, UNSUPPORTED and SUPPORTED. Both name methods in each return null for
 * FFmpeg and WME, so the two can be told apart only by type.
 */
using TalleMex.Capabilities;

namespace TalleMex.Media.Formats.Codecs
{
    public class CodecAudio_UNSUPPORTED : CodecAudio
    {
         public CodecAudio_UNSUPPORTED() : base()
        { 
        }

        public override string getNameForFFMPEG()
        {
            return null;
        }

        public override string getNameForWME()
        {
            return null;
        }
    }

    /// <summary>
    /// This class behaves identically to UNSUPPORTED.
    /// </summary>
    public class CodecAudio_SUPPORTED : CodecAudio
    {
        public CodecAudio_SUPPORTED()
            : base()
        {
        }


        public override string getNameForFFMPEG()
        {
            return null;
        }

        public override string getNameForWME()
        {
            return null;
        }
    }
}
