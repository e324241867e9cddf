/*
 * Adds binary serialization to MegaMultiMap by writing only the left index and rebuilding both
 * indexes on read. The stream holds the number of left keys, then for each key the key itself and
 * the number of pairs under it, then for each pair its right value and its count. Reading feeds
 * every pair back through addPair once per count, which also restores Count and the right index.
 * Tags are not written.
 */
using System;
using System.Collections;
using TalleMex.Util;

namespace TalleMex.Engine.MegaMultiMaps
{
    public class SerializableMegaMultiMap: MegaMultiMap, IALTSerializable
    {
        public SerializableMegaMultiMap()
        {
        }

        /// <summary>
        /// The base constructor runs first, so the map is empty before reading starts.
        /// </summary>
        public SerializableMegaMultiMap( TalleMex.Util.Serializer serializer )
        {
            this.DeserializeList( serializer );
        }

        public void Serialize( TalleMex.Util.Serializer serializer )
        {
            SerializeList( serializer );
        }

        private void SerializeList( TalleMex.Util.Serializer serializer )
        {
            int count = leftKeys.Count;

            serializer.writer.Write( count );

            IList keys = leftKeys.GetKeyList();

            IList values = leftKeys.GetValueList();

            for( int i = 0; i < count; i++ )
            {
                // Keys and right values are cast to IALTSerializable, so they must implement it or
                // the write throws InvalidCastException. Only the key is written for the left
                // side, and on reading it becomes the left of every pair under that key.
                serializer.Serialize( ( IALTSerializable ) keys[ i ] );

                MegaMultiMap.objectWithTag objWtag = ( objectWithTag ) values[ i ];
                SortedList subList = ( System.Collections.SortedList )objWtag._object;
                int subcount = subList.Count;

                serializer.writer.Write( subcount );

                IList subkeys = subList.GetKeyList();

                IList subvalues = subList.GetValueList();

                for( int j = 0; j < subcount; j++ )
                {
                    Pair pair = ( Pair )subkeys[ j ];

                    serializer.Serialize( ( IALTSerializable ) pair.right );
                    serializer.writer.Write( ( int ) subvalues[ j ] );
                }
            }
        }

        private void DeserializeList( TalleMex.Util.Serializer serializer )
        {
            int count = serializer.reader.ReadInt32();
            // One Pair is reused for every entry. addPair stores a clone, so later changes to left
            // and right do not touch pairs already added. For example, a key A with entries (X, 2)
            // and (Y, 1) calls addPair three times and raises Count by 3.
            Pair pair = new Pair();
            for( int i = 0; i < count; i++ )
            {
                pair.left = ( System.IComparable ) serializer.Deserialize();

                int subcount = serializer.reader.ReadInt32();

                for( int j = 0; j < subcount; j++ )
                {
                    pair.right = ( System.IComparable ) serializer.Deserialize();
                    int counter = serializer.reader.ReadInt32();
                    for( int k = 0; k < counter; k++ )
                        this.addPair( pair );
                }
            }
        }
    }
}
