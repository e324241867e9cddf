/*
 * Media list and contact source kinds. Each member has an explicit number from 0 to 23, so a
 * member keeps its value even if the names are reordered; none is zero.
 */
namespace TalleMex.Media
{
    public enum MediaListFormat
    {
        none = 0,
        fileSystem = 1,
        MobileWMPFileSystem = 2,
        m3uA = 3,
        m3uU8 = 4,
        m3uU16LE = 5,
        m3uU16BE = 6,
        wpl = 7,
        asx = 8,
        WMPLibrary = 9,
        iTunes = 10,
        QuickTime = 11,
        PicasaAlbum = 12,
        MediaMonkeyPlaylist = 13,
        ShutterFlyKeyword = 14,
        OutlookFolder = 15,
        WAB = 16,
        S60Contacts = 17,
        WindowsContacts = 18,
        WinMobileContacts = 19,
        Flickr = 20,
        PELRINORContacts = 21,
        BREWContacts = 22,
        BlackberryContacts = 23
    }
}
