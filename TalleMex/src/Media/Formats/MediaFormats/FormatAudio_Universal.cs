/*
 * Stands for an audio format with no fixed target: it yields no media props, an unbounded size
 * estimate and no FFmpeg format name, and Init sets a placeholder extension.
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
    /// Universal audio format
    /// </summary>
    public class FormatAudio_Universal : FormatAudio, IFormatConvertableFFMPEG
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public FormatAudio_Universal()
        { }

        protected override void Init()
        {
            defaultExtensions = new String[] { "dummy_ext" };
        }

        /// <summary>
        /// Returns null instead of adjusted props, whatever the source or the device capabilities
        /// are.
        /// </summary>
        public override MediaPropsGeneric GenerateValidMediaProps(MediaPropsGeneric sourceProps, DeviceCapabilities devCap)
        {
            return null;
        }

        /// <summary>
        /// Every input gets ulong.MaxValue as its size estimate.
        /// </summary>
        public override ulong estimateTargetSize(MediaPropsGeneric sourceProps, MediaCollectionItem oldItem)
        {
            return ulong.MaxValue;
        }

        public string getNameForFFMPEG()
        {
            return null;
        }
    }
}
