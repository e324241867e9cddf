/*
 * Classifies a file extension as a media type by looking it up in four fixed uppercase extension
 * lists. The static constructor sorts each list once so the checks can use binary search.
 * GetMediaType upper-cases its input and tries audio, picture, video, then indeterminate, stopping
 * at the first match.
 */
using System;
using TalleMex.Media;

namespace SlingShotGUI
{
    public class SupportedExtensions
    {
        private static readonly string[] audioFormats = { ".MP3", ".WAV", ".WMA",  ".M4A", ".AAC", ".M4P", ".RA" };
        private static readonly string[] pictureFormats = { ".JPG", ".JPEG", ".BMP", ".GIF", ".PNG" };
        private static readonly string[] videoFormats = { ".AVI", ".MOV", ".FLV", ".MPG", ".MPEG", ".MP4", ".DIVX", ".3GP", ".3G2", ".WMV", ".DV", ".RV" };
        private static readonly string[] indeterminateMediaFormats = { ".OGG", ".RM", ".RAM" };
        /// <summary>
        /// BinarySearch needs ascending order, and lists such as the audio one (".M4A" before
        /// ".AAC") are not written that way.
        /// </summary>
        static SupportedExtensions()
        {
            Array.Sort(audioFormats);
            Array.Sort(videoFormats);
            Array.Sort(pictureFormats);
            Array.Sort(indeterminateMediaFormats);
        }
        private SupportedExtensions()
        {
        }
        /// <summary>
        /// Matching depends on case, so ".mp3" is not found; callers should pass uppercase with the
        /// leading dot, as GetMediaType does.
        /// </summary>
        public static bool IsAudio(string extension)
        {
            return Array.BinarySearch(audioFormats, extension) >= 0;
        }
        public static bool IsPicture(string extension)
        {
            return Array.BinarySearch(pictureFormats, extension) >= 0;
        }
        public static bool IsVideo(string extension)
        {
            return Array.BinarySearch(videoFormats, extension) >= 0;
        }
        public static bool IsIndeterminateMedia(string extension)
        {
            return Array.BinarySearch(indeterminateMediaFormats, extension) >= 0;
        }
        public static MediaTypeFlags GetMediaType(string extension)
        {
            MediaTypeFlags mediaFlags = MediaTypeFlags.none;
            // Upper-casing lets ".jpg" match ".JPG"; a null extension throws here.
            string extensionUpper = extension.ToUpper();
            if (IsAudio(extensionUpper))
            {
                mediaFlags = MediaTypeFlags.Audio;
            }
            else if (IsPicture(extensionUpper))
            {
                mediaFlags = MediaTypeFlags.Pictures;
            }
            else if (IsVideo(extensionUpper))
            {
                mediaFlags = MediaTypeFlags.Video;
            }
            else if (IsIndeterminateMedia(extensionUpper))
            {
                // An extension like ".OGG" sets all three flags; an unmatched one leaves none.
                mediaFlags = MediaTypeFlags.Audio | MediaTypeFlags.Video | MediaTypeFlags.Pictures;
            }
            return mediaFlags;
        }
    }
}
