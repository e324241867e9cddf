/*
 * Declares the AMR_NB codec type. It overrides only the two name methods and inherits capabilities
 * and settings handling.
 */
using TalleMex.Media.MediaProps;
namespace TalleMex.Media.Formats.Codecs
{
    public class CodecAudio_AMR_NB : CodecAudio
    {
        public CodecAudio_AMR_NB()
            : base()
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
