/*
 * Stands in for a video format with no codecs and no valid target properties. Members return null,
 * zero, a placeholder extension or UInt64.MaxValue, and the codec setters do nothing.
 */
namespace TalleMex.Media.Formats.MediaFormats
{
	using TalleMex.Media.Formats.Codecs;
	using TalleMex.Media.Formats.MediaFormats;
	using TalleMex.Media.MediaProps;
	using System;
	using TalleMex.Util;

	public class FormatVideo_Universal : IFormatVideo, IFormatAudio, IFormatGeneric, IFormatConvertableFFMPEG
	{
		private static readonly string[] extensions = new string[]{"dummy_ext"};

		public FormatVideo_Universal()
		{
		}

		public MediaPropsGeneric GenerateValidMediaProps(MediaPropsGeneric sourceProps, 
			TalleMex.Capabilities.DeviceCapabilities devCap)
		{
			return null;
		}

		public ulong estimateTargetSize(MediaPropsGeneric sourceProps, MediaCollectionItem oldItem)
		{
			return UInt64.MaxValue;
		}

		public string getDefaultExtension()
		{
			return extensions[0];
		}

		public string[] getExtensions()
		{
			return extensions;
		}

		public string getNameForFFMPEG() {
			return null;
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

		public ICodecVideo getDefaultCodec() 
		{
			return null;
		}
		
		public ICodecVideo CodecVideo {
			get { return null; } 
			// The assignment is discarded, so CodecVideo still reads null after being set;
			// CodecAudio behaves the same.
			set { }
		}

		public ICodecAudio CodecAudio {
			get { return null; }
			set { }
		}

		/// <summary>
		/// Orders only by the difference of type hash codes, so any two instances compare as 0; a
		/// null argument throws NullReferenceException.
		/// </summary>
		public int CompareTo(object o)
		{
			return GetType().GetHashCode() - o.GetType().GetHashCode();
		}

		public object Clone()
		{
			// Returns this same instance; the only field is static, so there is no per-instance
			// state to copy.
			return this;
		}
	}
}
