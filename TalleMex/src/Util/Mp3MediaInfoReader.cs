/*
 * Reads the author, title and album tags from an MP3 file through AudioFileInfoWMP and writes them
 * into a MediaInfo supplied by the caller.
 */
using System;
using System.IO;
using TalleMex.Util.ArtWork;
using TalleMex.Util.Transcoder;

namespace TalleMex.Util
{
	public class Mp3MediaInfoReader
	{
        /// <summary>
        /// Value for "Author".
        /// </summary>
        private const string WMF_AUTHOR = "Author";

        /// <summary>
        /// Value for "Title".
        /// </summary>
        private const string WMF_TITLE = "Title";

        /// <summary>
        /// Value for "WM/AlbumTitle".
        /// </summary>
        private const string WMF_ALBUM = "WM/AlbumTitle";

		public static bool GetMediaInfo(string fileName , ref MediaInfo mediaInfo)
        {
            bool ret = false;
            string extension = Path.GetExtension(fileName);

            // The extension test ignores case, so .MP3 also passes; for any other file the method
            // returns false and leaves mediaInfo as it was.
            if (extension.ToLower() == ".mp3")
            {
                //
                // Open Mp3 file
                //
                AudioFileInfoWMP    audioFileInfoWMP        = new AudioFileInfoWMP();

                // The file must be opened before its attributes are read and closed afterwards;
                // the three reads use the attribute names held in the constants above.
                audioFileInfoWMP.openFile(fileName);
        
                mediaInfo.author        = audioFileInfoWMP.getAttributeData(WMF_AUTHOR);                
                mediaInfo.title         = audioFileInfoWMP.getAttributeData(WMF_TITLE);                 
                mediaInfo.album         = audioFileInfoWMP.getAttributeData(WMF_ALBUM);                     
          
                audioFileInfoWMP.closeFile();

                ret = true;
            }
            return ret;
        }
	}
}
