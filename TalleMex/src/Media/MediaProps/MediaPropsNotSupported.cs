/*
 * Marks an item whose media isn't supported: type none, a FormatNotSupported format, and size
 * zero. SetMediaInfo ignores its argument, so these values remain.
 */
using TalleMex.Util;
using TalleMex.Util.Transcoder;
using TalleMex.Media.Formats.MediaFormats;
using TalleMex.Media.Formats.Codecs;

namespace TalleMex.Media.MediaProps
{
	public class MediaPropsNotSupported : MediaPropsGeneric
	{

		public MediaPropsNotSupported()
		{
			MediaType = MediaTypeFlags.none;
			MediaFormat = new FormatNotSupported();
			SizeInBytes = 0;
        }

		override public void SetMediaInfo(MediaInfo mediaInfo)
		{

		}

	}

}
