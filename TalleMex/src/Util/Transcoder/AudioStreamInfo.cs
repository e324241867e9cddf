/*
 * Audio stream details in a sequential, 8-byte-packed layout for exchange with native code.
 */
using System.Runtime.InteropServices;

namespace TalleMex.Util.Transcoder
{
    [StructLayout(LayoutKind.Sequential, Pack = 8, CharSet = CharSet.Ansi)]
    public struct AudioStreamInfo
    {
        public int codecId;
        public long duration;
        public int bitRate;
        public int sampleRate;
        public int channels;
        /// <summary>
        /// Marshaled as one byte, not as a four-byte BOOL.
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool exist;
    }
}
