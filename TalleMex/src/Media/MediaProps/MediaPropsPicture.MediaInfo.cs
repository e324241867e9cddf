/*
 * Fills picture properties from a media probe, reading size and bit depth from its video stream
 * and deriving the aspect ratio from that size.
 */
using TalleMex.Util.Transcoder;
using TalleMex.Media.Formats.Codecs;

namespace TalleMex.Media.MediaProps
{
    public partial class MediaPropsPicture
    {
        /// <summary>
        /// A picture is read as a one-frame video stream.
        /// </summary>
        public override void SetMediaInfo(MediaInfo mediaInfo)
        {
            PictureDimensions = new PictureDimensions((uint)mediaInfo.videoStreamInfo.width, (uint)mediaInfo.videoStreamInfo.height);
            BitsPerPixel = (uint)mediaInfo.videoStreamInfo.bits_per_pixel;
            // Depends on the dimensions set above, so a zero height gives Infinity, or NaN when
            // width is zero too.
            AspectRatio = PictureDimensions.AspectRatio;
        }
    }
}
