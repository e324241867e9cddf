/*
 * Acts as a catch-all converter built around FormatDummy. It reports that one format as both input
 * and output, claims every item as that format, and when loading properties records only the file
 * size. Codec lists are built from null.
 */
using TalleMex.Media.Formats.MediaFormats;
using TalleMex.Media.Exceptions;
using TalleMex.Util;
using TalleMex.Media.MediaLocations;

namespace TalleMex.Media.MediaConverters
{
	public class MediaConverterCopier : MediaConverterDummy
	{
		private static readonly IFormatGeneric[] supportedInputFormats = new IFormatGeneric[] {new FormatDummy()};

		public MediaConverterCopier() : base()
		{

		}

		public override MediaFormatCollection getInputFormats()
		{
			return createFormatCollection(supportedInputFormats);
		}

		/// <summary>
		/// The input format is ignored; the result matches getInputFormats.
		/// </summary>
		public override MediaFormatCollection getOutputFormats(IFormatGeneric inputFormat)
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

		public override IFormatGeneric tryGetMediaFormat(MediaCollectionItem item)
		{
			return new FormatDummy();
		}

		public override bool tryLoadProps (MediaCollectionItem item)
		{
			if (item.MediaProps.IsDetailsLoaded)
				return true;
			// Items of any other format are left unloaded, so the call returns false.
			if (item.MediaProps.MediaFormat is FormatDummy)
			{
				item.MediaProps.SizeInBytes = FileManagers.FileManagersPool.Instance.getItemSize(item.location.nativePath);
				item.MediaProps.IsDetailsLoaded = true;
			}

			return item.MediaProps.IsDetailsLoaded;
		}
	}
}
