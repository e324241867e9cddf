/*
 * Supplies the little-endian UTF-16 encoding and matching format tag to the M3U base class, which
 * uses them to read, write and pick this playlist variant.
 */
using System.Text;

namespace TalleMex.Media.MediaListManagers
{
    /// <summary>
    /// M3U encoded as little-endian UTF-16.
    /// </summary>
    public class MediaListManagerM3UUtf16LE : MediaListManagerM3U
    {
        public MediaListManagerM3UUtf16LE()
            : base()
        {

        }

        public override MediaListFormat getSupportedFormat()
        {
            return MediaListFormat.m3uU16LE;
        }

        public override Encoding GetEncoding()
        {
            return Encoding.Unicode;
        }
    }
}
