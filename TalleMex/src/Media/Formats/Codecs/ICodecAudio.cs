/// <summary>
/// Generic interface to describe codecs for audio
/// </summary>
namespace TalleMex.Media.Formats.Codecs
{
   using TalleMex.Media.MediaProps;
   using TalleMex.Capabilities;

   #region ICodecAudio
   /// <summary>
   /// codec audio
   /// </summary>
   public interface ICodecAudio
   {
      /// <summary>
      /// get name used mostly in ffmpeg
      /// </summary>
      /// <returns>ffmpeg codec name</returns>
      string getNameForFFMPEG();
      /// <summary>
      /// get name used mostly in wme
      /// </summary>
      /// <returns>wme codec name</returns>
      string getNameForWME();
      ///<summary>
      ///get nessesary settings for encoder
      ///</summary>
      MediaPropsAudio getSettings(MediaPropsAudio settings, AudioCapabilities caps);
      /// <summary>
      /// Each default takes the device caps, so the same codec can yield different values for
      /// different devices.
      /// </summary>
      uint getDefaultBitrate(AudioCapabilities caps);
      uint getDefaultChannels(AudioCapabilities caps);
      uint getDefaultSampleRate(AudioCapabilities caps);
      AudioCapabilities getAudioCapabilities();
      /// <summary>
      /// Callers use the estimate for size planning; oldItem is the existing target entry when one
      /// is present.
      /// </summary>
      ulong estimateTargetSize(MediaPropsGeneric sourceProps, MediaCollectionItem oldItem);
   }

   #endregion // ICodecAudio
}
