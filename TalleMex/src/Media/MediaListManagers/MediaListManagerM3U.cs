/*
 * Reads and writes extended M3U playlists at file-system locations, with the text encoding
 * supplied by each subclass through GetEncoding. load and save both work on a temporary file
 * obtained by checking the location out, and both return the result of checking it back in.
 * tryLoad and trySave accept only file-system paths whose extension starts with .M3U, then
 * delegate. While loading, an #EXTINF line supplies the title for the next path line only.
 * Relative paths are resolved against the folder of the checked-out copy, and entries whose files
 * don't exist are dropped.
 */
using TalleMex.Media.Exceptions;
using TalleMex.Media.MediaLocations;
using TalleMex.Media.MediaProps;
using TalleMex.Media.Pathes;
using TalleMex.Util;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace TalleMex.Media.MediaListManagers
{
    public abstract class MediaListManagerM3U : MediaListManagerGeneric
    {
        #region Constants
        /// <summary>
        /// Compared against the upper-cased extension with StartsWith, so both .m3u and .m3u8
        /// match.
        /// </summary>
        private const string FILE_EXTENSION = ".M3U";
        private const string FILE_HEADER = "#EXTM3U";
        /// <summary>
        /// Starts an extended info line: duration, a comma, then the title.
        /// </summary>
        private const string PREFIX = "#EXTINF:";
        #endregion

        /// <summary>
        /// One encoding is used both to read and to write; load also rejects a file whose detected
        /// encoding differs from it.
        /// </summary>
        public abstract Encoding GetEncoding();

        public MediaListManagerM3U()
            : base()
        {

        }

        public override bool load(UniversalLocation from, MediaCollection items, ref ExceptionList errorList)
        {
            bool bRet = false;

            // The checkout supplies a readable copy at this temporary path, and that copy is what
            // gets parsed.
            PathGeneric tempPlayListFile = PathGenerator.GetTempFileName(from.nativePath as PathFileSystem);
            if (from.checkOutForRead(ref tempPlayListFile, false, ref errorList))
            {
                string filePathName = (tempPlayListFile as PathFileSystem).devicePath;

                StreamReader sr;

                try
                {
                    // The true flag lets a byte order mark override the given encoding, which the
                    // comparison below depends on.
                    sr = new StreamReader(filePathName, GetEncoding(), true);
                }
                catch (IOException)
                {
                    Logger.Write("IOException occurs in MediaListManagerM3U.load(...).", Logger.LogStyle.Red);
                    from.checkIn();
                    return false;
                }

                // Peek forces the first read so CurrentEncoding reflects any byte order mark; if
                // it no longer matches GetEncoding(), the file is closed, checked in and load
                // returns false.
                sr.Peek();
                if (sr.CurrentEncoding != GetEncoding())
                {
                    sr.Close();
                    from.checkIn();
                    return bRet;
                }

                // One item object is filled until a path line is handled, then replaced, so an
                // item already added is not changed by later lines.
                MediaCollectionItem mediaCollectionItem = new MediaCollectionItem();
                string textLine;

                // Song Info Variables
                string songName = string.Empty;
                // Set by an #EXTINF line and cleared once a path uses it, so a title never carries
                // to a later entry; a second #EXTINF before any path just overwrites songName.
                bool isInfoSet = false;

                // Readin loop until EOF reached
                while ((textLine = sr.ReadLine()) != null)
                {
                    // Check if it's not an empty string
                    if (textLine.Trim() == string.Empty) 
                        continue;

                    // Check if it's a comment
                    if (textLine.StartsWith("#"))
                    {
                        if (textLine.StartsWith(PREFIX))
                        {
                            // Example: "#EXTINF:123, My Song" gives duration "123" and title "My
                            // Song"; the sign and digits are optional, and \s* drops spaces after
                            // the comma.
                            string pattern = PREFIX + @"(?<duration>[+-]{0,1}\d*?),\s*(?<title>.*)";

                            Match m = Regex.Match(textLine, pattern, RegexOptions.ExplicitCapture);
                            if (m.Success)
                            {
                                int duration;
                                // The duration is not stored on the item; when parsing fails it
                                // becomes 0.
                                int.TryParse(m.Groups["duration"].Value, out duration);
                                // validate duration value
                                if (duration >= 0)
                                {
                                    System.Convert.ToUInt64(duration);
                                }
                                songName = m.Groups["title"].Value;
                                isInfoSet = true;
                            }
                        }
                    }
                    else // Not a comment
                    {
                        string songPath = textLine;

                        // It's just a file name probably
                        if (!textLine.ToLower().StartsWith("udp://"))
                        {
                            if (!Path.IsPathRooted(songPath))
                            {
                                // Resolves relative to the temporary copy's folder, e.g. copy
                                // C:\Temp\x.m3u and entry a\b.mp3 give C:\Temp\a\b.mp3; an empty
                                // result skips the line.
                                songPath = SafeIO.GetFullPath(Path.Combine(Path.GetDirectoryName(filePathName), songPath));
                                if (songPath == string.Empty)
                                {
                                    continue;
                                }
                            }

                            // Gives drive-less rooted paths the copy's drive, e.g. \Music\a.mp3
                            // becomes C:\Music\a.mp3; paths like C:\x or \\server\x keep their
                            // form because of the checked second character.
                            if (songPath.Length > 2 && songPath[1] != ':' && songPath[1] != '\\')
                            {
                                string songPathRoot = Path.GetPathRoot(filePathName).Trim("\\/".ToCharArray());// e.g. "C:"
                                songPath = string.Format("{0}{1}", songPathRoot, songPath);
                            }

                            PathFileSystem pathFileSystem = new PathFileSystem(from.nativePath.deviceID, songPath);
                            mediaCollectionItem.location = new UniversalLocation(pathFileSystem);

                            // The title from the preceding #EXTINF wins; otherwise the file name
                            // without extension is shown.
                            if (isInfoSet)
                            {
                                mediaCollectionItem.displayName = songName;
                                isInfoSet = false;
                            }
                            else
                            {
                                mediaCollectionItem.displayName = Path.GetFileNameWithoutExtension(songPath);
                            }

                            // Entries whose file is missing are skipped without adding anything to
                            // errorList.
                            if (mediaCollectionItem.location.Exists())
                            {
                                items.AddItem(ref mediaCollectionItem);
                            }


                            // A fresh item is created even when the entry was skipped.
                            mediaCollectionItem = new MediaCollectionItem();
                        }
                    }
                }

                sr.Close();

                // Success depends only on check-in, so a playlist with no usable entries still
                // returns true.
                bRet = from.checkIn();
            }

            return bRet;
        }

        public override bool save(UniversalLocation to, MediaCollection items, ref ExceptionList errorList)
        {
            bool bRet = false;

            PathGeneric tempPlayListFile = PathGenerator.GetTempFileName(to.nativePath as PathFileSystem);
            // The playlist is written to a temporary path supplied by the checkout, and the result
            // is that of checkIn.
            if (to.checkOutForWrite(ref tempPlayListFile, false, false, ref errorList))
            {
                string filePathName = (tempPlayListFile as PathFileSystem).devicePath;

                StreamWriter sw = new StreamWriter(filePathName, false, GetEncoding());

                sw.WriteLine(FILE_HEADER);

                foreach (MediaCollectionItem item in items.mediaCollectionItems.Values)
                {
                    MediaPropsAudio mediaPropsAudio = item.MediaProps as MediaPropsAudio;
                    // ulong.MaxValue marks an unknown duration and is written as -1 in the #EXTINF
                    // line.
                    ulong duration = ulong.MaxValue;

                    if (mediaPropsAudio != null)
                    {
                        // Divided by 1,000,000 and truncated, e.g. 245,500,000 becomes 245.
                        duration = mediaPropsAudio.Duration / 1000000;
                    }

                    string name = item.displayName;

                    // A missing display name falls back to the file name without extension.
                    if (name == null || name.Length == 0)
                    {
                        name = Path.GetFileNameWithoutExtension((item.location.nativePath as PathFileSystem).devicePath);
                    }

                    // When no name can be found, the #EXTINF line is left out but the path line is
                    // still written.
                    if (name.Length != 0)
                    {
                        sw.WriteLine("{0}{1},{2}", PREFIX, duration == ulong.MaxValue ? (-1).ToString() : duration.ToString(), name);
                    }

                    // The path is written as stored in the item's native path, not made relative
                    // to the playlist.
                    sw.WriteLine((item.location.nativePath as PathFileSystem).devicePath);
                }

                sw.Flush();
                sw.Close();

                bRet = to.checkIn();
            }

            return bRet;
        }

        public override bool tryLoad(UniversalLocation from, MediaCollection items, ref ExceptionList errorList, bool withOutActualLoading)
        {
            bool bRet = false;

            PathFileSystem pathFileSystem = from.nativePath as PathFileSystem;
            // FILESYSTEM path able to CANDIDATE
            if (pathFileSystem != null)
            {
                string filePathName = pathFileSystem.devicePath;
                string extension = Path.GetExtension(filePathName);

                if (extension != null && extension.ToUpper().StartsWith(FILE_EXTENSION))
                {
                    // With withOutActualLoading set, a matching extension is enough and nothing is
                    // read.
                    bRet = (withOutActualLoading || load(from, items, ref errorList));
                }
            }

            return bRet;
        }

        public override bool trySave(UniversalLocation to, MediaCollection items, MediaListFormat format, ref ExceptionList errorList)
        {
            bool bRet = false;

            // The format must also match, so the ANSI, UTF-8 and UTF-16BE subclasses each claim
            // only their own format, even for the same .m3u target.
            if (format == getSupportedFormat())
            {
                PathFileSystem pathFileSystem = to.nativePath as PathFileSystem;
                // FILESYSTEM path able to CANDIDATE
                if (pathFileSystem != null)
                {
                    string filePathName = pathFileSystem.devicePath;
                    string extension = Path.GetExtension(filePathName);

                    if (extension != null && extension.ToUpper().StartsWith(FILE_EXTENSION))
                    {
                        bRet = save(to, items, ref errorList);
                    }
                }
            }

            return bRet;
        }
    }
}
