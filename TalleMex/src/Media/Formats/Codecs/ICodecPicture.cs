namespace TalleMex.Media.Formats.Codecs
{
   using TalleMex.Media.MediaProps;
   using TalleMex.Capabilities;

   #region ICodecPicture
   /// <summary>
   /// codec picture
   /// </summary>
   public interface ICodecPicture
   {
      /// <summary>
      /// get name used mostly in ffmpeg
      /// </summary>
      /// <returns>ffmpeg codec name</returns>
      string getNameForFFMPEG();
      /// <summary>
      /// get nessesary setting for encoder.
      /// </summary>
      MediaPropsPicture getSettings(MediaPropsPicture settings, PictureCapabilities caps);
      /// <summary>
      /// dimensions according to video capabilities
      /// </summary>
      PictureDimensions getDimensions(PictureDimensions dim, PictureCapabilities caps);
      /// <summary>
      /// getDimensions adjusts the requested size to the caps, while getDefaultDimensions gives the
      /// size to use when none is requested.
      /// </summary>
      PictureDimensions getDefaultDimensions(PictureCapabilities caps);
      /// <summary>
      /// The requested depth is passed in and checked against the caps, and getDefaultBPP is the
      /// fallback.
      /// </summary>
      uint getBPP(uint bpp, PictureCapabilities caps);
      uint getDefaultBPP(PictureCapabilities caps);
      PictureCapabilities getPictureCapabilities();
      /// <summary>
      /// The estimate is made from the source properties before any encoding happens.
      /// </summary>
      ulong estimateTargetSize(MediaPropsGeneric sourceProps, MediaCollectionItem oldItem);
   }
   #endregion // ICodecPicture
}
