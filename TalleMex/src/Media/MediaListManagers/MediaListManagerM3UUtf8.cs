/*
 * Handles M3U playlists as UTF-8, reported as the m3uU8 format; parsing and writing come from
 * MediaListManagerM3U.
 */
using System.Text;

namespace TalleMex.Media.MediaListManagers
{
    public class MediaListManagerM3UUtf8 : MediaListManagerM3U
    {
        public MediaListManagerM3UUtf8()
            : base()
        {

        }

        public override MediaListFormat getSupportedFormat()
        {
            return MediaListFormat.m3uU8;
        }

        public override Encoding GetEncoding()
        {
            return Encoding.UTF8;
        }
    }
}
