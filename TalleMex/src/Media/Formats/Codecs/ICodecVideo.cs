namespace TalleMex.Media.Formats.Codecs
{
   using TalleMex.Media.MediaProps;
   using TalleMex.Capabilities;

   #region ICodecVideo
   /// <summary>
   /// codec video
   /// </summary>
   public interface ICodecVideo
   {
      /// <summary>
      /// get codec name used mostly in ffmpeg
      /// </summary>
      string getNameForFFMPEG();
      /// <summary>
      /// get codec name used mostly in wme
      /// </summary>
      string getNameForWME();
      /// <summary>
      /// get nessesary settings for encoder
      /// </summary>
      MediaPropsVideo getSettings(MediaPropsVideo settings, VideoCapabilities caps);
      /// <summary>
      /// dimensions according to video capabilities
      /// </summary>
      PictureDimensions getDefaultDimensions(VideoCapabilities caps);
      /// <summary>
      /// cropping amount according to video capabilities
      /// </summary>
      CroppingAmount getCroppingAmount(PictureDimensions dim, VideoCapabilities caps);
      /// <summary>
      /// These defaults depend only on the caps, whereas the bitrate also depends on the chosen
      /// size and frame rate.
      /// </summary>
      uint getDefaultBPP(VideoCapabilities caps);
      /// <summary>
      /// The frame rate is a double, so non-integer rates can be expressed.
      /// </summary>
      double getDefaultFPS(VideoCapabilities caps);
      /// <summary>
      /// bitrate according to video capcaps
      /// </summary>
      uint getDefaultBitrate(PictureDimensions dim, double fps, VideoCapabilities caps);
      /// <summary>
      /// Returned as a double ratio, so 16:9 is about 1.778.
      /// </summary>
      double getDefaultAspectRatio(VideoCapabilities caps);
      VideoCapabilities getVideoCapabilities();
      /// <summary>
      /// Estimated from the source properties together with the existing target item, if there is
      /// one.
      /// </summary>
      ulong estimateTargetSize(MediaPropsGeneric sourceProps, MediaCollectionItem oldItem);
   }

   #endregion // ICodecVideo
}
