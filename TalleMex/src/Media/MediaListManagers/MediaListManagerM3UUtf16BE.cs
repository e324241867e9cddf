/*
 * Handles M3U playlists as big-endian UTF-16, reported as the m3uU16BE format; parsing and writing
 * come from MediaListManagerM3U.
 */
using System.Text;

namespace TalleMex.Media.MediaListManagers
{
    public class MediaListManagerM3UUtf16BE : MediaListManagerM3U
    {

        public MediaListManagerM3UUtf16BE()
            : base()
        {

        }

        public override MediaListFormat getSupportedFormat()
        {
            return MediaListFormat.m3uU16BE;
        }

        public override Encoding GetEncoding()
        {
            return Encoding.BigEndianUnicode;
        }
    }
}
