/*
 * Outlook releases in ascending order, so comparing the numbers tells older from newer; unknown is
 * zero.
 */
namespace TalleMex.Media.MediaDBs
{
    internal enum OutlookVersion
    {
        OUTLOOK_VERSION_UNKNOWN = 0,
        OUTLOOK_VERSION_97,
        OUTLOOK_VERSION_98,
        OUTLOOK_VERSION_2000,
        OUTLOOK_VERSION_2002,
        OUTLOOK_VERSION_2003,
        OUTLOOK_VERSION_2007
    }
}
