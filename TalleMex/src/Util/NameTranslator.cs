/*
 * Turns internal folder identifiers into display names for the user. translateIndividualName
 * compares the given name against resource identifiers in a fixed order and returns the localized
 * text for the first match, or returns the name unchanged. Windows library folders take their name
 * from the user's actual folder path and swap in localized text only while that folder still has
 * its English default name. iTunes folders use the localized text directly.
 */
using System.IO;
using System;
using TalleMex.Util.Localization;
using TalleMex.Engine;

namespace TalleMex.Util
{
    public class NameTranslator
    {
        /// <summary>
        /// Read once from resources when the type is initialized; these are the identifiers that
        /// names are compared against, not display text.
        /// </summary>
        private static readonly string IndividualMusicId = Resources.STRING_INDIVIDUAL_MUSIC;
        private static readonly string IndividualPicturesId = Resources.STRING_INDIVIDUAL_PICTURES;
        private static readonly string IndividualVideoId = Resources.STRING_INDIVIDUAL_VIDEOS;

        /// <summary>
        /// English default folder names; only a folder still named exactly this gets its localized
        /// replacement.
        /// </summary>
        private const string MusicName = "Music";
        private const string VideosName = "Videos";
        private const string PicturesName = "Pictures";

        /// <summary>
        /// These properties ask the Localizer on every access, so each use sees the current
        /// language.
        /// </summary>
        private static string IndividualMusicName
        {
            get { return Localizer.GetString("IndividualMusicName"); }
        }

        private static string IndividualPicturesName
        {
            get { return Localizer.GetString("IndividualPicturesName"); }
        }

        private static string IndividualVideoName
        {
            get { return Localizer.GetString("IndividualVideoName"); }
        }
        
        private static string MediaDBFileSystemWindowsFolderFormat
        {
            get { return Localizer.GetString("MediaDBFileSystemWindowsFolderFormat"); }
        }

        private static string MediaDBFileSystemiTunesFolderFormat
        {
            get { return Localizer.GetString("MediaDBFileSystemiTunesFolderFormat"); }
        }

        private static string MusicText
        {
            get { return Localizer.GetString("MusicText"); }
        }

        private static string VideoText
        {
            get { return Localizer.GetString("VideoText"); }
        }

        private static string VideosText
        {
            get { return Localizer.GetString("VideosText"); }
        }

        private static string PicturesText
        {
            get { return Localizer.GetString("PicturesText"); }
        }

        public NameTranslator()
        {
        }

        /// <summary>
        /// name must not be null, since CompareTo is called on it; the comparison is the
        /// culture-aware string ordering, where 0 means equal.
        /// </summary>
        public static string translateIndividualName(string name)
        {
            string txt = name;

            if (name.CompareTo(IndividualMusicId) == 0)
            {
                txt = IndividualMusicName;
            }
            else if (name.CompareTo(IndividualPicturesId) == 0)
            {
                txt = IndividualPicturesName;
            }
            else if (name.CompareTo(IndividualVideoId) == 0)
            {
                txt = IndividualVideoName;
            }
            else if (name.CompareTo(Resources.STRING_WINDOWS_FOLDER_MUSIC) == 0)
            {
                string mymusicpath = PathGenerator.GetMyMusic();
                // Takes the last path segment, so C:\Docs\Music gives Music.
                string txtmymusic = Path.GetFileNameWithoutExtension(mymusicpath);

                // A renamed folder, or a null or empty MusicText, keeps the folder's own name.
                if (txtmymusic == MusicName && 
                    MusicText != null && MusicText.Length > 0)
                {
                    txtmymusic = MusicText;
                }
                // The localized format supplies the wording placed around the folder name.
                txt = String.Format(MediaDBFileSystemWindowsFolderFormat, txtmymusic);
            }
            else if (name.CompareTo(Resources.STRING_WINDOWS_FOLDER_PICTURES) == 0)
            {
                string picturepath = PathGenerator.GetMyPictures();
                string txtpicture = Path.GetFileNameWithoutExtension(picturepath);

                if (txtpicture == PicturesName &&
                    PicturesText != null && PicturesText.Length > 0)
                {
                    txtpicture = PicturesText;
                }
                txt = String.Format(MediaDBFileSystemWindowsFolderFormat, txtpicture);
            }
            else if (name.CompareTo(Resources.STRING_WINDOWS_FOLDER_VIDEOS) == 0)
            {
                string videopath = PathGenerator.GetMyVideos();
                string txtvideo = Path.GetFileNameWithoutExtension(videopath);

                if (txtvideo == VideosName &&
                    VideosText != null && VideosText.Length > 0)
                {
                    txtvideo = VideosText;
                }
                txt = String.Format(MediaDBFileSystemWindowsFolderFormat, txtvideo);
            }
            else if (name.CompareTo(Resources.STRING_ITUNES_FOLDER_MUSIC) == 0)
            {
                // iTunes entries skip the folder lookup and insert the localized text directly;
                // videos use VideoText here rather than VideosText.
                txt = String.Format(MediaDBFileSystemiTunesFolderFormat, MusicText);
            }
            else if (name.CompareTo(Resources.STRING_ITUNES_FOLDER_VIDEOS) == 0)
            {
                txt = String.Format(MediaDBFileSystemiTunesFolderFormat, VideoText);
            }
            // A name that matches none of the identifiers comes back unchanged.
            return txt;
        }
    }
}
