namespace TalleMex.Media.Formats.MediaFormats
{
   using System;
   using TalleMex.Media.MediaProps;
   using TalleMex.Capabilities;
   using TalleMex.Media.Formats.Codecs;

   #region IFormatConvertable
   /// <summary>
   /// If format has requirements for convert in ffmpeg this interface will be added.
   /// </summary>
   public interface IFormatConvertableFFMPEG
   {
      /// <summary>
      /// Under which name is this convertor registered in ffmpeg?
      /// </summary>
      string getNameForFFMPEG();
   }
   #endregion // IFormatConvertable

   #region IFormatPicture
   /// <summary>
   /// Picture format interface
   /// </summary>
   public interface IFormatPicture
   {
      /// <summary>
      /// Read-only, unlike the video and audio codecs, which can be swapped after construction.
      /// </summary>
      ICodecPicture CodecPicture { get; }
   }
   #endregion // IFormatPicture

   #region IFormatVideo
   /// <summary>
   /// video format interface
   /// </summary>
   public interface IFormatVideo
   {
      /// <summary>
      /// Settable, so a caller can change the video codec on an existing format before conversion.
      /// </summary>
      ICodecVideo CodecVideo
      {
         get;
         set;
      }
   }
   #endregion // IFormatVideo

   #region IFormatAudio
   /// <summary>
   /// audio format interface
   /// </summary>
   public interface IFormatAudio
   {
      /// <summary>
      /// Settable in the same way as CodecVideo, letting the audio codec be chosen independently of
      /// the container.
      /// </summary>
      ICodecAudio CodecAudio
      {
         get;
         set;
      }
   }
   #endregion // IFormatAudio

   #region IFormatGeneric
   /// <summary>
   /// General interface for each item
   /// </summary>
   public interface IFormatGeneric : IComparable, ICloneable
   {
      /// <summary>
      /// default extension
      /// </summary>
      string getDefaultExtension();
      /// <summary>
      /// all extensions eg. ".mpg"
      /// </summary>
      string[] getExtensions();
      /// <summary>
      /// Returns flags, so one format can report more than one media type at once.
      /// </summary>
      MediaTypeFlags getMediaType();
      /// <summary>
      /// adjust presets according to device capabilities. This is general function for all media formats.
      /// </summary>
      MediaPropsGeneric GenerateValidMediaProps(MediaPropsGeneric sourceProps, DeviceCapabilities devCap);
      /// <summary>
      /// Typically combined from the codec estimates that GetCodecByIndex exposes.
      /// </summary>
      ulong estimateTargetSize(MediaPropsGeneric sourceProps, MediaCollectionItem oldItem);
      /// <summary>
      /// The index must lie between 0 and GetCodecsCount() minus 1.
      /// </summary>
      ICodecGeneric GetCodecByIndex(int index);
      int GetCodecsCount();
   }
   #endregion // IFormatGeneric

   #region IFormatGenericContact
   /// <summary>
   /// General interface for each contact item
   /// </summary>
   public interface IFormatGenericContact : IFormatGeneric, IComparable, ICloneable
   {
      /// <summary>
      /// Returns the type used to address this contact source, since it is exposed as a Type rather
      /// than a string.
      /// </summary>
      Type GetPathType();
   }
   #endregion // IFormatGenericContact
}
