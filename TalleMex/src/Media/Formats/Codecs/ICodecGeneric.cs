using System;

namespace TalleMex.Media.Formats.Codecs
{
   /// <summary>
   /// Common base of the audio, video and picture codecs: they are cloned per format and sorted
   /// and searched in codec collections.
   /// </summary>
   public interface ICodecGeneric : IComparable, ICloneable
   {
   }
}
