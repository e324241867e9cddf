/*
 * Marks media that no format can handle: it has no extensions, the none media type and no codecs,
 * passes props back unchanged and estimates a size of zero.
 */
using System;

using TalleMex.Media.Formats.Codecs;
using TalleMex.Media.MediaProps;
using TalleMex.Capabilities;
using TalleMex.Media;

namespace TalleMex.Media.Formats.MediaFormats
{
    /// <summary>
    /// Unpreferenced format stub. Means nothing is supported
    /// </summary>
    public class FormatNotSupported : IFormatGeneric, ICloneable, IComparable
    {
        public String getDefaultExtension()
        {
            return String.Empty;
        }

        /// <summary>
        /// Returns an empty array, so loops over the extensions run zero times; getDefaultExtension
        /// likewise gives String.Empty rather than null.
        /// </summary>
        public String[] getExtensions()
        {
            String[] empty = new String[0];
            return empty;
        }

        public MediaTypeFlags getMediaType()
        {
            return MediaTypeFlags.none;
        }


        public MediaPropsGeneric GenerateValidMediaProps(MediaPropsGeneric sourceProps, DeviceCapabilities devCap)
        {
            return sourceProps;
        }


        /// <summary>
        /// Always 0, whatever the source props or the item are.
        /// </summary>
        public ulong estimateTargetSize(MediaPropsGeneric sourceProps, MediaCollectionItem oldItem)
        {
            return 0;
        }

        public ICodecGeneric GetCodecByIndex(int index)
        {
            return null;
        }
        public int GetCodecsCount()
        {
            return 0;
        }

        public int CompareTo(object obj)
        {
            return this.GetType().GetHashCode() - obj.GetType().GetHashCode();
        }
        /// <summary>
        /// Returns the same instance, since the type holds no state to copy.
        /// </summary>
        public object Clone()
        {
            return this;
        }
    }
}
