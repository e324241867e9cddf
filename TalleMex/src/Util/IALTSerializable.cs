/*
 * Lets a type write itself out through the Serializer passed to Serialize.
 */
namespace TalleMex.Util
{
   public interface IALTSerializable
   {
      void Serialize(Serializer serializer);
   }
}
