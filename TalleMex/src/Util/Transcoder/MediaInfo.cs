/*
 * Metadata of one media file: tag strings, year, track and duration, plus one video and one audio
 * stream description.
 */
namespace TalleMex.Util.Transcoder
{
    public struct MediaInfo
    {
       public long duration;
       public string title;
       public string author;
       public string copyright;
       public string comment;
       public string album;
       public int year;
       public int track;
       public string genre;
       public VideoStreamInfo videoStreamInfo;
       public AudioStreamInfo audioStreamInfo;
    }
}
