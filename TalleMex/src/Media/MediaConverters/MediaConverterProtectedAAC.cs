/*
 * Recognizes AAC files on the computer that iTunesDRMUtil reports as protected and gives them
 * audio properties, but declines to convert them. tryLoadMediaFormat and tryGetMediaFormat run the
 * same test: a PathFileSystem path on a DeviceIdComputer, then a format from the base lookup, then
 * the protection check. tryLoadProps fills in only the file size, and only for items whose format
 * is in the supported list.
 */
using TalleMex.DeviceManager;
using TalleMex.Media.MediaProps;
using TalleMex.Media.MediaLocations;
using TalleMex.Media.Pathes;
using TalleMex.Media.Exceptions;
using TalleMex.Util;
using System;
using TalleMex.Media.Formats.MediaFormats;
using System.Collections;
using TalleMex.Util.DRM;

namespace TalleMex.Media.MediaConverters
{
	public class MediaConverterProtectedAAC : MediaConverterGeneric
	{
		private ArrayList supportedInputFormats = new ArrayList();

		public MediaConverterProtectedAAC() : base()
		{
			this.supportedInputFormats.Add(new FormatAudio_protected_AAC());
		}

		public override MediaFormatCollection getInputFormats()
		{
			return createFormatCollection(supportedInputFormats);
		}

		public override MediaCodecCollection getInputCodecs()
		{
			return createCodecCollection(null);
		}

		public override MediaCodecCollection getOutputCodecs()
		{
			return createCodecCollection(null);
		}

		/// <summary>
		/// Lists protected AAC as the only target, whatever inputFormat is.
		/// </summary>
		public override MediaFormatCollection getOutputFormats(IFormatGeneric inputFormat)
		{
			IFormatGeneric[] formats = new IFormatGeneric[]{
				new FormatAudio_protected_AAC()};
			return createFormatCollection(formats);
		}

		public override bool fillTargetItemProperties(
			MediaCollectionItem from, 
			MediaCollectionItem to,
			ref ExceptionList errorList)
		{
			// Returns false for every pair of items, as convert does below.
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
			// ArrayList.Contains compares with Equals, so whether an item's format counts as
			// supported depends on how the format type defines equality.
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
				// Calls the base lookup directly, not this class's override, which would repeat
				// the path and protection checks.
				IFormatGeneric format = base.tryGetMediaFormat(item);
				iTunesDRMUtil drmUtil = new iTunesDRMUtil();
				// The && short-circuits, so the file is examined for protection only when the base
				// lookup found a format.
				if (format != null && drmUtil.isContentProtected(platformPath.devicePath))
				{
					// Replaces the item's props object with a fresh audio one that carries only
					// the format.
					item.MediaProps = new MediaPropsAudio();
					item.MediaProps.MediaFormat = format;
					return true;
				}
			}

			return false;
		}

		public override UniversalLocation createTemporaryLocation (IFormatGeneric outputFormat)
		{
			return null;
		}

		public override IFormatGeneric tryGetMediaFormat(MediaCollectionItem item)
		{
			PathFileSystem platformPath = item.location.nativePath as PathFileSystem;
			if (platformPath != null && item.location.nativePath.deviceID is DeviceIdComputer)
			{
				iTunesDRMUtil drmUtil = new iTunesDRMUtil();
				IFormatGeneric format = base.tryGetMediaFormat(item);
				if (format != null && drmUtil.isContentProtected(platformPath.devicePath))
				{
					return format;
				}
			}

			return null;
		}
	}
}
