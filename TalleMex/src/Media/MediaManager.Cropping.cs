using TalleMex.Media.MediaProps;
using TalleMex.Media.Formats.Codecs;

namespace TalleMex.Media
{
	public partial class MediaManager
	{
		/// <summary>
		/// Keeps the cropping worked out for a video or picture when apply is set, else clears it,
		/// so that only one step of a conversion chain crops.
		/// </summary>
		private static void checkCropping(MediaCollectionItem item, bool apply)
		{
			if (apply)
			{
				return;
			}
			MediaPropsVideo video = item.MediaProps as MediaPropsVideo;
			if (video != null)
			{
				video.CroppingAmount = new CroppingAmount(0, 0, 0, 0);
			}
			MediaPropsPicture picture = item.MediaProps as MediaPropsPicture;
			if (picture != null)
			{
				picture.CroppingAmount = new CroppingAmount(0, 0, 0, 0);
			}
		}
	}
}
