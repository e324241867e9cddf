/*
 * Identifies one contact on a device by an integer ID, which is written as a 32-bit integer after
 * the base data and serves as the sort key after the base comparison.
 */
using System;
using TalleMex.Util;

namespace TalleMex.Media.Pathes
{
    public class PathWinMobileContactItem : PathGeneric
    {
        public int ID;
        public PathWinMobileContactItem(DeviceManager.DeviceIdGeneric _deviceID, int id)
            : base(_deviceID)
        {
            this.ID = id;
        }

        /// <summary>
        /// The ID as decimal text, so 42 gives "42".
        /// </summary>
        public override string GetFileName()
        {
            return ID.ToString();
        }

        #region Serialize-Deserialize
        public PathWinMobileContactItem(Serializer serializer) : base(serializer) { Deserialize(serializer); }
        public void Deserialize(Serializer serializer)
        {
            ID = serializer.reader.ReadInt32();
        }

        public override void Serialize(Serializer serializer)
        {
            base.Serialize(serializer);
            serializer.writer.Write(ID);
        }

        #endregion //Serialize-Deserialize
        public override int CompareTo(object obj)
        {
            int rez = base.CompareTo(obj);
            if (rez == 0)
            {
                PathWinMobileContactItem path = obj as PathWinMobileContactItem;
                // Ties are broken numerically, so ID 9 sorts before 10, unlike a text comparison
                // of their names.
                return ID.CompareTo(path.ID);
            }
            return rez;
        }
    }
}
