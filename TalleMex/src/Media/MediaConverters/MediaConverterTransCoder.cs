/*
 * Converts media files through TransCoder2, keeping each item in the transcoder format it was
 * matched to by file extension. The constructor's flags choose which audio, video and picture
 * formats are supported. tryGetMediaFormat matches an item's extension against those formats,
 * tryLoadMediaFormat builds props for the match, and fillTargetItemProperties accepts a target
 * only if its format equals the source's. convert checks both locations out to temporary paths,
 * runs the transcoder, and checks both back in.
 */
using TalleMex.DeviceManager;
using TalleMex.Media.MediaProps;
using TalleMex.Media.Pathes;
using TalleMex.Media.Exceptions;
using TalleMex.Util;
using System;
using TalleMex.Media.Formats.MediaFormats;
using System.Collections;
using System.Collections.Generic;
using TalleMex.Util.Transcoder;
using System.IO;
using TalleMex.Media.MediaLocations;
namespace TalleMex.Media.MediaConverters
{
	public class MediaConverterTransCoder : MediaConverterGeneric
	{
		private ArrayList supportedInputFormats = new ArrayList();

		public MediaConverterTransCoder(MediaTypeFlags supportedTypes) : base()
		{
			if ((supportedTypes & MediaTypeFlags.Audio) != 0)
				this.supportedInputFormats.Add(new FormatTranscoderAudio());
			if ((supportedTypes & MediaTypeFlags.Video) != 0)
				this.supportedInputFormats.Add(new FormatTranscoderVideo());
			if ((supportedTypes & MediaTypeFlags.Pictures) != 0)
				this.supportedInputFormats.Add(new FormatTranscoderPicture());
		}

		public override MediaFormatCollection getInputFormats()
		{
			return createFormatCollection(supportedInputFormats);
		}

		public override MediaFormatCollection getOutputFormats(IFormatGeneric inputFormat)
		{
			// A null input means any supported format. Otherwise the first format whose CompareTo
			// returns 0 becomes the only output, and no match gives null.
			if (inputFormat == null)
				return createFormatCollection(supportedInputFormats);

			foreach (IFormatGeneric format in supportedInputFormats)
			{
				if (format.CompareTo(inputFormat) == 0)
				{
					IFormatGeneric[] formats = new IFormatGeneric[]{format};
					MediaFormatCollection mc = this.createFormatCollection(formats);
					return mc;
				}
			}

			return null;
		}

		public override MediaCodecCollection getInputCodecs()
		{
			return this.createCodecCollection(null);
		}

		public override MediaCodecCollection getOutputCodecs()
		{
			MediaCodecCollection mc = this.createCodecCollection(null);
			return mc;
		}

		public override bool fillTargetItemProperties(
			MediaCollectionItem from, 
			MediaCollectionItem to,
			ref ExceptionList errorList)
		{
			// The source format must be a supported one, since getOutputFormats returns null
			// otherwise. Example: an audio source with an audio target gives true; an audio source
			// with a video target gives false.
			ArrayList targetFormats = this.getOutputFormats(from.MediaProps.MediaFormat).formats;
			foreach (IFormatGeneric targetFormat in targetFormats)
			{
				if (targetFormat.CompareTo(to.MediaProps.MediaFormat) == 0)
				{
					return true;
				}
			}

			return false;
		}

		public override bool convert(MediaCollectionItem from, 
				MediaCollectionItem to, 
				ref ExceptionList errorList)
		{
			UniversalLocation srcLocation = from.location;
			UniversalLocation dstLocation = to.location;
			// Both temporary paths are passed by ref, so the check-out calls can change them.
			PathGeneric srcTmpPath = PathGenerator.GetTempFileName(srcLocation.nativePath);
			PathGeneric dstTmpPath = PathGenerator.GetTempFileName(dstLocation.nativePath);
			bool res = false;
			
			if (srcTmpPath != null 
				&& dstTmpPath != null 
				&& srcLocation.checkOutForRead(ref srcTmpPath, false, int.MaxValue, ref errorList))
			{
				// The nested try/finally blocks check each checked-out location back in, even if
				// the transcoder throws something other than IOException.
				try {
					if (dstLocation.checkOutForWrite(ref dstTmpPath, false, false, int.MaxValue, ref errorList))
					{
						try {
							try {
								string src = ((PathFileSystem)srcTmpPath).devicePath;
								string dst = ((PathFileSystem)dstTmpPath).devicePath;
								TransCoder2.convertMedia(src, dst, 0);
								res = true;
							} catch (IOException)
							{
								// An IOException is only logged, and res stays false.
								Logger.Write("IOException occurs in MediaConverterTransCoder.convert(...).", Logger.LogStyle.none);
							}
						} finally {
							// The non-short-circuit &= still runs checkIn when res is false, and a
							// failed check-in turns success into failure.
							res &= dstLocation.checkIn();
						}
					}
				} finally {
					res &= srcLocation.checkIn();
				}
			}
		
			return res;
		}

		public override bool tryLoadProps(MediaCollectionItem item)
		{
			if (item.MediaProps.IsDetailsLoaded)
				return true;

			// Loads nothing; the result is the flag as it already stands.
			return item.MediaProps.IsDetailsLoaded;
		}

		public override bool tryLoadMediaFormat(MediaCollectionItem item)
		{
			IFormatGeneric format = tryGetMediaFormat(item);
			if (format != null)
			{
				item.MediaProps = createMediaProps(format.getMediaType());
				item.MediaProps.MediaFormat = format;
				return true;
			}

			return false;
		}

		public override IFormatGeneric tryGetMediaFormat(MediaCollectionItem item)
		{
			PathFileSystem platformPath = item.location.nativePath as PathFileSystem;
			if (platformPath != null)
			{
				// For example, song.mp3 gives .MP3 and then MP3, while a path with no extension
				// returns null.
				string ext = Path.GetExtension(platformPath.devicePath).ToUpper();
				if (ext.Length > 0)
					ext = ext.Remove(0, 1);
				else
					return null;
				foreach (IFormatGeneric format in supportedInputFormats)
				{
					string[] formatExts = format.getExtensions();
					foreach (string formatExt in formatExts)
					{
						// CompareTo is case-sensitive, so a format's extensions match only if
						// listed in upper case without the dot. The first match wins, in audio,
						// video, picture order.
						if (formatExt.CompareTo(ext) == 0)
						{
							return format;
						}
					}
				}
			}

			return null;
		}

		private static MediaPropsGeneric createMediaProps(MediaTypeFlags mediaType)
		{
			switch (mediaType)
			{
				case MediaTypeFlags.Audio : return new MediaPropsAudio();
				case MediaTypeFlags.Video : return new MediaPropsVideo();
				case MediaTypeFlags.Pictures : return new MediaPropsPicture();
				default : return null;
			}
		}

		public override UniversalLocation createTemporaryLocation(IFormatGeneric outputFormat)
		{
			return null;
		}
	}
}
