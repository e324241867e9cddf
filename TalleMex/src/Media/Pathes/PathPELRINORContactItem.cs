/*
 * Path to one contact identified by a string ID, which also serves as its file name. The ID is
 * written after the base data and read back in the same order. On base ties, an argument of
 * another type yields -1; otherwise the IDs are compared as strings using the current culture.
 */
#region

using TalleMex.DeviceManager;
using TalleMex.Util;

#endregion

namespace TalleMex.Media.Pathes {
    public class PathPELRINORContactItem : PathGeneric {
        public string ID;

        public PathPELRINORContactItem(DeviceIdGeneric _deviceID, string id) : base(_deviceID) { ID = id; }

        public override string GetFileName() { return ID; }

        public PathPELRINORContactItem(Serializer serializer) : base(serializer) { Deserialize(serializer); }

        public void Deserialize(Serializer serializer) { ID = serializer.reader.ReadString(); }


        public override void Serialize(Serializer serializer) {
            base.Serialize(serializer);
            serializer.writer.Write(ID);
        }

        public override int CompareTo(object obj) {
            int cmp = base.CompareTo(obj);

            if (cmp == 0) {
                var param = obj as PathPELRINORContactItem;

                if (param == null)
                    return -1;

                return ID.CompareTo(param.ID);
            }

            return cmp;
        }
    }
}
