/*
 * Describes the JPEG picture format around a single picture codec, which is a new
 * CodecPicture_JPEG unless one is passed in. Props are fitted through
 * PictureCapabilitiesProcessor, which reads the codec back through CodecPicture, and size
 * estimates are delegated to that codec. The codec is offered only at index 0, the FFmpeg format
 * name is mjpeg, and equality, ordering and hashing depend only on the runtime type.
 */
using System;

using TalleMex.Media.Formats.Codecs;
using TalleMex.Media.MediaProps;
using TalleMex.Capabilities;
using TalleMex.Util.Transcoder;
using TalleMex.Media.Pathes;
using TalleMex.Util;
using TalleMex.Media;

namespace TalleMex.Media.Formats.MediaFormats
{
    public class FormatPicture_JPEG : IFormatGeneric, ICloneable, IComparable, IFormatPicture, IFormatConvertableFFMPEG
    {
        public FormatPicture_JPEG()
            : this(new CodecPicture_JPEG())
        { }
        /// <summary>
        /// The only codec; it is null when the second constructor received null.
        /// </summary>
        private ICodecPicture iCodecPicture;

        /// <summary>
        /// JPG comes first, so it is the default extension; JPEG is listed as the alternative.
        /// </summary>
        private String[] defaultExtensions = { "JPG", "JPEG" };

        public FormatPicture_JPEG(ICodecPicture iCodecPicture)
        {
            this.iCodecPicture = iCodecPicture;
        }


        /// <summary>
        /// Passes this instance so the processor can read CodecPicture; the outcome is sourceProps
        /// unchanged, the codec's settings, or null.
        /// </summary>
        public MediaPropsGeneric GenerateValidMediaProps(MediaPropsGeneric sourceProps, DeviceCapabilities devCap)
        {
            MediaPropsGeneric retVal = PictureCapabilitiesProcessor.GenerateValidMediaProps(
                this,
                sourceProps,
                devCap);
            return retVal;
        }

        public ulong estimateTargetSize(MediaPropsGeneric sourceProps, MediaCollectionItem oldItem)
        {
            // Requires a non-null codec, since it is used without a check.
            IFormatPicture formatPicture = (IFormatPicture)this;
            ulong retVal = formatPicture.CodecPicture.estimateTargetSize(sourceProps, oldItem);
            return retVal;
        }

        public String getDefaultExtension()
        {
            return defaultExtensions[0];
        }

        public String[] getExtensions()
        {
            // Gives out the field itself, so the array is shared with callers.
            return defaultExtensions;
        }

        #region IFormatConvertableFFMPEG
        public string getNameForFFMPEG()
        {
            return "mjpeg";
        }
        #endregion

        public MediaTypeFlags getMediaType()
        {
            return MediaTypeFlags.Pictures;
        }

        public virtual ICodecGeneric GetCodecByIndex(int index)
        {
            if (index == 0)
            {
                return iCodecPicture as ICodecGeneric;
            }
            else
            {
                return null;
            }
        }
        public virtual int GetCodecsCount()
        {
            return 1;
        }

        public ICodecPicture CodecPicture
        {
            get { return iCodecPicture; }
        }

        public int CompareTo(object o)
        {
            return this.GetType().GetHashCode() - o.GetType().GetHashCode();
        }
        /// <summary>
        /// Uses the default constructor, then overwrites its new codec with a clone of the current
        /// one, so a codec passed to the second constructor is kept; a null codec stays null.
        /// </summary>
        public object Clone()
        {
            FormatPicture_JPEG retVal = new FormatPicture_JPEG();
            if (iCodecPicture != null)
            {
                retVal.iCodecPicture = ((ICodecGeneric)iCodecPicture).Clone() as ICodecPicture;
            }
            else
            {
                retVal.iCodecPicture = null;
            }
            return retVal;
        }

        public override bool Equals(object obj)
        {
            // Equality goes by type only, and so does the hash below.
            return CompareTo(obj) == 0;
        }

        public override int GetHashCode()
        {
            // Depends on the type only, matching Equals.
            return this.GetType().GetHashCode();
        }
    }
}
