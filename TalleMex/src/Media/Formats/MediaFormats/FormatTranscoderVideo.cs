/*
 * Describes a video format recognised by file extension alone. It returns source properties
 * unchanged and exposes no codecs. Its size estimate checks the source out to a temporary path and
 * passes that path to TransCoder2.
 */
using TalleMex.Media.Formats.Codecs;
using TalleMex.Media.Formats.MediaFormats;
using TalleMex.Media.MediaProps;
using TalleMex.Media.Pathes;
using TalleMex.Util.Transcoder;
using TalleMex.Util;

namespace TalleMex.Media.Formats.MediaFormats
{
	public class FormatTranscoderVideo : IFormatGeneric
	{
		/// <summary>
		/// Upper-case entries; the first, WMV, is what getDefaultExtension returns.
		/// </summary>
		private static readonly string[] extensions = new string[]{"WMV","AVI","MOV", "RM", "MPG", "MPEG", "DIVX", "3GP", "DV"};

		public MediaPropsGeneric GenerateValidMediaProps(MediaPropsGeneric sourceProps,
			TalleMex.Capabilities.DeviceCapabilities devCap)
		{
			return sourceProps;
		}

		public ulong estimateTargetSize(MediaPropsGeneric sourceProps, MediaCollectionItem oldItem)
		{
			long estimateBytes = -1;

			TalleMex.Media.MediaLocations.UniversalLocation location = oldItem.location;
			PathGeneric tempPath = PathGenerator.GetTempFileName(location.nativePath);
			Exceptions.ExceptionList errorList = null;
			// The source is checked out, measured at the temporary path, then checked in; checkIn
			// runs only when checkout succeeded.
			if (location.checkOutForRead(ref tempPath, false, ref errorList)) 
			{
				estimateBytes = TransCoder2.estimateConvertedSize(((PathFileSystem)tempPath).devicePath, 0);
				location.checkIn();
			}

			// If checkout fails, -1 remains, and the cast in the default unchecked context gives
			// UInt64.MaxValue.
			return (ulong)estimateBytes;
		}

		public string getDefaultExtension()
		{
			return extensions[0];
		}

		public string[] getExtensions()
		{
			return extensions;
		}

		public MediaTypeFlags getMediaType()
		{
			return MediaTypeFlags.Video;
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
			return GetType().GetHashCode() - o.GetType().GetHashCode();
		}

		public object Clone()
		{
			return this;
		}
	}
}
