using System;

using TalleMex.Media.Formats.Codecs;
using TalleMex.Media.MediaProps;
using TalleMex.Capabilities;
using TalleMex.Media;

namespace TalleMex.Media.Formats.MediaFormats
{
    public class FormatPicture_Universal : IFormatGeneric, ICloneable, IComparable, IFormatPicture, IFormatConvertableFFMPEG
    {
        public FormatPicture_Universal()
        { }

        public MediaPropsGeneric GenerateValidMediaProps(MediaPropsGeneric sourceProps, DeviceCapabilities devCap)
        {
            return (MediaPropsGeneric)sourceProps.Clone();
        }

        public ulong estimateTargetSize(MediaPropsGeneric sourceProps, MediaCollectionItem oldItem)
        {
            ulong retVal = 0;
            // Reads the size from the existing item's file; when no file info comes back, the
            // estimate stays 0.
            FileProperties fileProps = oldItem.location.getFileInfo();
            if (fileProps != null)
            {
                retVal = (ulong)fileProps.Size;
            }
            return retVal;
        }

        /// <summary>
        /// dummy_ext is the default; PNG is the one real extension listed.
        /// </summary>
        private static readonly String[] extensions = { "dummy_ext", "PNG" };
        public String getDefaultExtension()
        {
            return extensions[0];
        }
        public String[] getExtensions()
        {
            return extensions;
        }

        #region IFormatConvertableFFMPEG
        public string getNameForFFMPEG()
        {
            return null;
        }
        #endregion

        public MediaTypeFlags getMediaType()
        {
            return MediaTypeFlags.Pictures;
        }

        public ICodecGeneric GetCodecByIndex(int index)
        {
            return null;
        }
        public int GetCodecsCount()
        {
            return 0;
        }

        /// <summary>
        /// Always null, so this format offers no codec for capability processing.
        /// </summary>
        public ICodecPicture CodecPicture
        {
            get { return null; }
        }

        public int CompareTo(object o)
        {
            return this.GetType().GetHashCode() - o.GetType().GetHashCode();
        }
        public object Clone()
        {
            return this;
        }

        public override bool Equals(object obj)
        {
            return CompareTo(obj) == 0;
        }

        public override int GetHashCode()
        {
            return this.GetType().GetHashCode();
        }
    }
}
