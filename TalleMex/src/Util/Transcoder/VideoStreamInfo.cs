/*
 * Video stream details in a sequential, 8-byte-packed layout for exchange with native code;
 * reordering the fields breaks that match.
 */
using System.Runtime.InteropServices;
namespace TalleMex.Util.Transcoder
{
   [StructLayout(LayoutKind.Sequential, Pack = 8, CharSet = CharSet.Ansi)]
    public struct VideoStreamInfo
    {
        public int codecId;
        public double framerate;
        public int width;
        public int height;
        public long duration;
        public int bitrate;
        public int bits_per_pixel;
        public PixelFormat pixelFormat;
        /// <summary>
        /// Marshaled as one byte, as in the audio stream struct.
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool exist;
    }
}
