/*
 * Pass-through format that leaves media untouched: props come back as given, the size estimate is
 * the source's SizeInBytes, it reports the Dummy media type and it owns no codecs.
 */
using System;

using TalleMex.Media.Formats.Codecs;
using TalleMex.Media.MediaProps;
using TalleMex.Capabilities;
using TalleMex.Media;

namespace TalleMex.Media.Formats.MediaFormats
{
    /// <summary>
    /// Universal format, used for unpreferenced files when converting.
    /// </summary>
    public class FormatDummy : IFormatGeneric, ICloneable, IComparable
    {
        public MediaPropsGeneric GenerateValidMediaProps(MediaPropsGeneric sourceProps, DeviceCapabilities devCap)
        {
            return sourceProps;
        }

        public ulong estimateTargetSize(MediaPropsGeneric sourceProps, MediaCollectionItem oldItem)
        {
            return sourceProps.SizeInBytes;
        }

        /// <summary>
        /// Both extension getters return null, unlike the empty string and empty array that
        /// FormatNotSupported returns, so callers must check for null before use.
        /// </summary>
        public String getDefaultExtension()
        {
            return null;
        }

        public String[] getExtensions()
        {
            return null;
        }

        public MediaTypeFlags getMediaType()
        {
            return MediaTypeFlags.Dummy;
        }

        public ICodecGeneric GetCodecByIndex(int index)
        {
            return null;
        }
        public int GetCodecsCount()
        {
            return 0;
        }

        public int CompareTo(object o)
        {
            // Compares by the hash of the runtime type only, which gives zero for any two
            // FormatDummy instances.
            return this.GetType().GetHashCode() - o.GetType().GetHashCode();
        }
        public object Clone()
        {
            return this;
        }
    }
}
