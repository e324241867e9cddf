/*
 * Declares the COOK codec type. Its only overrides give FFmpeg the name "cook" and return no WME
 * name.
 */
using TalleMex.Media.MediaProps;
using TalleMex.Capabilities;
namespace TalleMex.Media.Formats.Codecs
{
    public class CodecAudio_COOK : CodecAudio
    {
         public CodecAudio_COOK() : base()
        { 

        }

        public override string getNameForFFMPEG()
        {
            return "cook";
        }

        public override string getNameForWME()
        {
            return null;
        }

    }
}
