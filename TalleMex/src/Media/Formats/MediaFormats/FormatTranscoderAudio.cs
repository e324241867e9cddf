/*
 * Audio format for files handed to the external transcoder. Props pass through unchanged, and the
 * size estimate comes from checking the source out to a temporary path and asking TransCoder2 for
 * the converted size. It lists common audio extensions with MP3 as the default, owns no codecs,
 * and Clone returns the same instance.
 */
using System;

using TalleMex.Media;
using TalleMex.Media.Formats.Codecs;
using TalleMex.Media.Exceptions;
using TalleMex.Media.MediaProps;
using TalleMex.Media.Pathes;
using TalleMex.Media.MediaLocations;
using TalleMex.Capabilities;
using TalleMex.Util;
using TalleMex.Util.Transcoder;


namespace TalleMex.Media.Formats.MediaFormats
{
    public class FormatTranscoderAudio : IFormatGeneric, ICloneable, IComparable
    {
        public MediaPropsGeneric GenerateValidMediaProps(MediaPropsGeneric sourceProps, DeviceCapabilities devCap)
        {
            return sourceProps;
        }

        public ulong estimateTargetSize(MediaPropsGeneric sourceProps, MediaCollectionItem oldItem)
        {
            // Stays -1 when the checkout fails; the final cast to ulong then gives ulong.MaxValue
            // in the default unchecked context.
            long retVal = (long)-1;
            UniversalLocation ulOld = oldItem.location;
            TalleMex.Media.Pathes.PathGeneric pFrom = PathGenerator.GetTempFileName(ulOld.nativePath);

            ExceptionList exL = null;

            // pFrom is passed by ref, so the cast below uses whatever path checkOutForRead leaves
            // in it, and that path must be a PathFileSystem; checkIn only follows a successful
            // checkout.
            if (ulOld.checkOutForRead(ref pFrom, false, ref exL))
            {
                retVal = TransCoder2.estimateConvertedSize(((PathFileSystem)pFrom).devicePath, 0);
                ulOld.checkIn();
            }

            return (ulong)retVal;
        }

        private static readonly String[] extensions = { "MP3", "WAV", "RA", "WMA", "M4A", "AAC" };
        public String getDefaultExtension()
        {
            return extensions[0];
        }
        public String[] getExtensions()
        {
            return extensions;
        }
        public MediaTypeFlags getMediaType()
        {
            return MediaTypeFlags.Audio;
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
            return this.GetType().GetHashCode() - o.GetType().GetHashCode();
        }
        public object Clone()
        {
            return this;
        }
    }
}
