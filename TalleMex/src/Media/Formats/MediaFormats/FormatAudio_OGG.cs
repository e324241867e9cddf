/*
 * Describes the OGG audio container. The parameterless constructor pairs it with a new
 * CodecAudio_VORBIS, while the other constructor stores whatever audio codec it is given; Init
 * supplies the single extension, and the FFmpeg format name is "ogg".
 */
using System;

using TalleMex.Media.Formats.Codecs;
using TalleMex.Media.MediaProps;
using TalleMex.Capabilities;
using TalleMex.Util.Transcoder;
using TalleMex.Media.Pathes;
using TalleMex.Util;

namespace TalleMex.Media.Formats.MediaFormats
{
    /// <summary>
    /// OGG audio format
    /// </summary>
    public class FormatAudio_OGG : FormatAudio, IFormatConvertableFFMPEG
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public FormatAudio_OGG()
            : this(new CodecAudio_VORBIS())
        { }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="iCodecAudio">codec</param>
        public FormatAudio_OGG(ICodecAudio iCodecAudio)
        {
            // Kept in the inherited iCodecAudio field; the argument is not checked for null.
            this.iCodecAudio = iCodecAudio;
        }

        protected override void Init()
        {
            defaultExtensions = new String[] { "OGG" };
        }

        public string getNameForFFMPEG()
        {
            return "ogg";
        }
    }
}
