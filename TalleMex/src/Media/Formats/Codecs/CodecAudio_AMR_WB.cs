/*
 * Declares the AMR_WB codec type. Like AMR_NB, it overrides only the name methods and returns an
 * empty FFmpeg name.
 */
namespace TalleMex.Media.Formats.Codecs
{
    public class CodecAudio_AMR_WB : CodecAudio
    {
         public CodecAudio_AMR_WB() : base()
        { 

        }

        public override string getNameForFFMPEG()
        {
            return "";
        }

        public override string getNameForWME()
        {
            return null;
        }

    }
}
