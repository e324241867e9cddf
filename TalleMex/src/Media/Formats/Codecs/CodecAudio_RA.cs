/*
 * Declares the two RA codec types, RA_144 and RA_288. Both inherit capabilities and settings
 * handling and differ only in the FFmpeg name they return.
 */
using TalleMex.Media.MediaProps;
using TalleMex.Capabilities;

namespace TalleMex.Media.Formats.Codecs
{
    public class CodecAudio_RA_144 : CodecAudio
    {
        public CodecAudio_RA_144()
            : base()
        {
        
        }

       public override string getNameForFFMPEG()
        {
            return "real_144";
        }

        public override string getNameForWME()
        {
            return null;
        }
    }

    /// <summary>
    /// This class has the same shape as RA_144; only the FFmpeg name changes.
    /// </summary>
    public class CodecAudio_RA_288 : CodecAudio
    {
        public CodecAudio_RA_288() : base()
        {
        
        }

       public override string getNameForFFMPEG()
        {
            return "real_288";
        }

        public override string getNameForWME()
        {
            return null;
        }
    }
}
