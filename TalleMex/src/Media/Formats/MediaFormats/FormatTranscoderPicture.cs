/*
 * Picture counterpart of the transcoder audio format. Props pass through unchanged, and the size
 * estimate checks the source out to a temporary path and asks TransCoder2 for the converted size.
 * It lists JPEG, BMP and GIF with JPEG as the default, owns no codecs, and equality goes by the
 * runtime type.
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
	public class FormatTranscoderPicture : IFormatGeneric, ICloneable, IComparable
	{
		public MediaPropsGeneric GenerateValidMediaProps(MediaPropsGeneric sourceProps, DeviceCapabilities devCap)
		{
			return sourceProps;
		}

		public ulong estimateTargetSize(MediaPropsGeneric sourceProps, MediaCollectionItem oldItem)
		{
			// Stays -1 if the checkout fails, and the cast to ulong turns that into ulong.MaxValue
			// in an unchecked context.
			long retVal = (long)-1;
			UniversalLocation ulOld = oldItem.location;
			TalleMex.Media.Pathes.PathGeneric pFrom = PathGenerator.GetTempFileName(ulOld.nativePath);

			ExceptionList exL = null;

			// The checkout may replace pFrom through the ref parameter; the result must be a
			// PathFileSystem for the cast, and checkIn runs only after a successful checkout.
			if (ulOld.checkOutForRead(ref pFrom, false, ref exL))
			{
				retVal = TransCoder2.estimateConvertedSize(((PathFileSystem)pFrom).devicePath, 0);
				ulOld.checkIn();
			}

			return (ulong)retVal;
		}

		private static readonly String[] extensions = { "JPEG", "BMP", "GIF" };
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
