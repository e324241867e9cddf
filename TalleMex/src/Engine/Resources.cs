/*
 * Holds fixed string codes for individual music, picture and video entries and for several media
 * folder kinds. The private constructor blocks instantiation, so callers read the static readonly
 * fields directly.
 */
namespace TalleMex.Engine
{
    public sealed class Resources
    {
        private Resources()
        {
        }

        public static readonly string STRING_INDIVIDUAL_MUSIC = "$$$ssc000001";
        public static readonly string STRING_INDIVIDUAL_PICTURES = "$$$ssc000002";
        public static readonly string STRING_INDIVIDUAL_VIDEOS = "$$$ssc000003";
        public static readonly string STRING_WINDOWS_FOLDER_MUSIC = "$$$ssc000004";
        public static readonly string STRING_WINDOWS_FOLDER_PICTURES = "$$$ssc000005";
        public static readonly string STRING_WINDOWS_FOLDER_VIDEOS = "$$$ssc000006";
        public static readonly string STRING_ITUNES_FOLDER_MUSIC = "$$$ssc000007";
        public static readonly string STRING_ITUNES_FOLDER_VIDEOS = "$$$ssc000008";
    }
}
