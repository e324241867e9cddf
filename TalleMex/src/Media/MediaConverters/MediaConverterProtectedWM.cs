/*
 * Recognizes Windows Media files on the computer that WmdrmUtil reports as protected and gives
 * them audio or video properties, while offering no output formats and declining conversion. The
 * constructor's flags decide which protected formats go into the supported list used by
 * getInputFormats and tryLoadProps: WMA for Audio, WMV for Video. tryLoadMediaFormat combines the
 * base format lookup with the protection check, but tryGetMediaFormat checks only that the file is
 * on the computer.
 */
using TalleMex.DeviceManager;
using TalleMex.Media.MediaProps;
using TalleMex.Media.Pathes;
using TalleMex.Media.Exceptions;
using TalleMex.Util;
using System;
using TalleMex.Media.Formats.MediaFormats;
using System.Collections;
using TalleMex.Util.DRM;
using TalleMex.Media.MediaLocations;

namespace TalleMex.Media.MediaConverters
{
	public class MediaConverterProtectedWM : MediaConverterGeneric
	{
		ArrayList supportedInputFormats = new ArrayList();

		/// <summary>
		/// Each flag is tested on its own, so Audio | Video adds both formats, and passing neither
		/// flag leaves the list empty.
		/// </summary>
		public MediaConverterProtectedWM(MediaTypeFlags supportedTypes) : base()
		{
			if ((supportedTypes & MediaTypeFlags.Audio) != 0)
				this.supportedInputFormats.Add(new FormatAudio_protected_WMA());
			if ((supportedTypes & MediaTypeFlags.Video) != 0)
				this.supportedInputFormats.Add(new FormatVideo_protected_WMV());
		}

		public override MediaFormatCollection getInputFormats()
		{
			return createFormatCollection(supportedInputFormats);
		}

		public override MediaFormatCollection getOutputFormats(IFormatGeneric inputFormat)
		{
			// An empty array gives an empty collection, so no target format exists for any input.
			IFormatGeneric[] formats = new IFormatGeneric[0];
			return createFormatCollection(formats);
		}

		public override MediaCodecCollection getInputCodecs()
		{
			return createCodecCollection(null);
		}

		public override MediaCodecCollection getOutputCodecs()
		{
			return createCodecCollection(null);
		}

		public override bool fillTargetItemProperties(
			MediaCollectionItem from, 
			MediaCollectionItem to,
			ref ExceptionList errorList)
		{
			return false;
		}

		public override bool convert(MediaCollectionItem from, 
				MediaCollectionItem to, 
				ref ExceptionList errorList)
		{
			return false;
		}

		public override bool tryLoadProps(MediaCollectionItem item)
		{
			if (item.MediaProps.IsDetailsLoaded)
				return true;
			// Contains uses Equals, so a match relies on how the format type defines equality.
			if (this.supportedInputFormats.Contains(item.MediaProps.MediaFormat))
			{
				item.MediaProps.SizeInBytes = FileManagers.FileManagersPool.Instance.getItemSize(item.location.nativePath);
				item.MediaProps.IsDetailsLoaded = true;
			}

			return item.MediaProps.IsDetailsLoaded;
		}

		public override bool tryLoadMediaFormat(MediaCollectionItem item)
		{
			PathFileSystem platformPath = item.location.nativePath as PathFileSystem;
			if (platformPath != null && platformPath.deviceID is DeviceIdComputer)
			{
				IFormatGeneric format = base.tryGetMediaFormat(item);
				if (format != null && WmdrmUtil.isContentProtected(platformPath.devicePath))
				{
					// The props type follows the format's media type; any value other than plain
					// Audio or Video makes createMediaProps return null.
					item.MediaProps = createMediaProps(format.getMediaType());
					item.MediaProps.MediaFormat = format;
					return true;
				}
			}

			return false;
		}

		public override UniversalLocation createTemporaryLocation(IFormatGeneric outputFormat)
		{
			return null;
		}

		private static MediaPropsGeneric createMediaProps(MediaTypeFlags mediaType)
		{
			switch (mediaType)
			{
				case MediaTypeFlags.Audio : return new MediaPropsAudio();
				case MediaTypeFlags.Video : return new MediaPropsVideo();
				default : return null;
			}
		}

		public override IFormatGeneric tryGetMediaFormat(MediaCollectionItem item)
		{
			// Unlike tryLoadMediaFormat, there is no protection check here: any item on the
			// computer gets the base lookup's format.
			if (item.location.nativePath.deviceID is DeviceIdComputer)
			{
				return base.tryGetMediaFormat(item);
			}
			else
			{
				return null;
			}
		}
	}
}
