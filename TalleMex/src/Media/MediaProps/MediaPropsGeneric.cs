/*
 * Abstract base for media property sets that records quality level, format, media type and byte
 * size, with subclasses filling them in through SetMediaInfo. It estimates a target size through
 * the format and falls back to a previous item's size. Instances are ordered field by field:
 * concrete type first, then quality, media type and format, and equality reuses that ordering.
 */
using System;
using System.Xml.Serialization;
using TalleMex.Media.Formats;
using TalleMex.Media.Formats.MediaFormats;
using TalleMex.Util.Transcoder;
namespace TalleMex.Media.MediaProps
{   
    public abstract class MediaPropsGeneric:ICloneable, IComparable
    {
        public MediaConverterQualityLevel QualityLevel;
        public IFormatGeneric MediaFormat;
        public MediaTypeFlags MediaType;
        public ulong SizeInBytes;
        public bool IsDetailsLoaded=false;
        private int m_ClassID = -1;

        public abstract void SetMediaInfo(MediaInfo mediaInfo);

        public MediaPropsGeneric()
        {
        }
        /// <summary>
        /// Asks the format for a target size, then falls back to the old item's size when the
        /// result is 0. A null MediaFormat with a nonzero SizeInBytes keeps the existing value.
        /// oldItem is only dereferenced on that fallback path.
        /// </summary>
        public ulong EstimateSizeInBytes(MediaCollectionItem oldItem)
        {
            if (MediaFormat != null)
            {
                SizeInBytes = MediaFormat.estimateTargetSize(this, oldItem);
            }
            if (SizeInBytes == 0)
            {
                SizeInBytes = oldItem.MediaProps.SizeInBytes;
            }
            return SizeInBytes;
        }

        // cloning interfaces from ICloneable
        public object Clone()
        {
            // MemberwiseClone makes a shallow copy, so the clone shares the same MediaFormat
            // instance.
            return this.MemberwiseClone();
        }

        
        /// <summary>
        /// Computed lazily from the concrete type's full name and cached, with -1 marking it as not
        /// yet computed.
        /// </summary>
        private int ClassID
        {
            get
            {
                if (this.m_ClassID == -1)
                {
                    this.m_ClassID = this.GetType().FullName.GetHashCode();
                }

                return this.m_ClassID;
            }
        }

        #region IComparable Members

        /// <summary>
        /// obj must be a MediaPropsGeneric, because the cast throws for any other non-null type.
        /// </summary>
        public virtual int CompareTo(object obj)
        {
            if (obj == null)
            {
                return 1;
            }

            int compareValue = this.ClassID.CompareTo(((MediaPropsGeneric)obj).ClassID);
            if (compareValue == 0)
            {
                MediaPropsGeneric rhs = obj as MediaPropsGeneric;
                compareValue = this.QualityLevel.CompareTo(rhs.QualityLevel);
                if (compareValue == 0)
                {
                    compareValue = this.MediaType.CompareTo(rhs.MediaType);
                    if (compareValue == 0)
                    {
                        if (this.MediaFormat == null || rhs.MediaFormat == null)
                        {
                            // A missing format sorts before a present one. For example, a null
                            // format here against a non-null one on rhs gives 0 - 1 = -1.
                            compareValue = (this.MediaFormat == null ? 0 : 1) - (rhs.MediaFormat == null ? 0 : 1);
                        }
                        else
                        {
                            compareValue = ((IComparable)this.MediaFormat).CompareTo(rhs.MediaFormat);
                        }
                    }
                }
            }

            return compareValue;
        }

        #endregion

        public override bool Equals(object obj)
        {
            // The "as" cast turns a non-MediaPropsGeneric argument into null, which CompareTo
            // reports as 1, so Equals returns false.
            return this.CompareTo(obj as MediaPropsGeneric) == 0;
        }

        public override int GetHashCode()
        {
            return this.ToString().GetHashCode();
        }

        public static bool operator ==(MediaPropsGeneric lhs, MediaPropsGeneric rhs)
        {
            // The object casts avoid calling this operator again, which would recurse.
            if ((object)lhs == null || (object)rhs == null)
            {
                return (object)lhs == (object)rhs;
            }

            return lhs.Equals(rhs);
        }

        public static bool operator !=(MediaPropsGeneric lhs, MediaPropsGeneric rhs)
        {
            return !(lhs == rhs);
        }
    }
}
