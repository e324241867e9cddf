/*
 * Base for contact formats, which carry items through unconverted: props come back as given, the
 * size estimate is the source's SizeInBytes, there are no codecs, and each subclass only names its
 * path type through GetPathType. Ordering, equality and hashing all go by the runtime type, so any
 * two instances of the same subclass are equal, and Clone hands back the same instance.
 */
using System;

using TalleMex.Media.Formats.Codecs;
using TalleMex.Media.MediaProps;
using TalleMex.Capabilities;
using TalleMex.Media;

namespace TalleMex.Media.Formats.MediaFormats
{
    public abstract class FormatContact : IFormatGenericContact, ICloneable, IComparable
    {
        public MediaPropsGeneric GenerateValidMediaProps(MediaPropsGeneric sourceProps, DeviceCapabilities devCap)
        {
            return sourceProps;
        }

        public ulong estimateTargetSize(MediaPropsGeneric sourceProps, MediaCollectionItem oldItem)
        {
            return sourceProps.SizeInBytes;
        }

        public String getDefaultExtension()
        {
            return String.Empty;
        }

        public String[] getExtensions()
        {
            // A one-element array holding an empty string, not an empty array, so a caller that
            // iterates the extensions sees one entry.
            String[] empty = new String[] { String.Empty };
            return empty;
        }

        public MediaTypeFlags getMediaType()
        {
            return MediaTypeFlags.Contacts;
        }

        public virtual ICodecGeneric GetCodecByIndex(int index)
        {
            return null;
        }
        public virtual int GetCodecsCount()
        {
            return 0;
        }

        public int CompareTo(object obj)
        {
            return this.GetType().GetHashCode() - obj.GetType().GetHashCode();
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

        public abstract Type GetPathType();
    }
}
