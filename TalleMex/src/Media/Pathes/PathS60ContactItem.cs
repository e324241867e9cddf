/*
 * Path to one contact on an S60 device, identified by a CSymbianContactId whose name is the file
 * name. Serialize writes the ID as its UID string after the base data. Deserialize builds a fresh
 * ID and parses that string back into it. On base ties, the ID type's own CompareTo decides.
 */
using TalleMex.DeviceManager;
using TalleMex.Util;
using IxvaRex;

namespace TalleMex.Media.Pathes
{
    public class PathS60ContactItem : PathGeneric
    {
        public CSymbianContactId ID;

        public PathS60ContactItem(DeviceIdGeneric _deviceID, CSymbianContactId id) : base(_deviceID)
        {
            this.ID = id;
        }
        public override string GetFileName()
        {
            return ID.GetName();
        }

        public PathS60ContactItem(Serializer serializer) : base(serializer)
        {
            Deserialize(serializer);
        }

        /// <summary>
        /// Round-trips only if StringToUid accepts the exact string UidToString produced in
        /// Serialize.
        /// </summary>
        public void Deserialize(Serializer serializer)
        {
            var uid = serializer.reader.ReadString();
            ID = new CSymbianContactId();
            ID.StringToUid(uid);
        }


        public override void Serialize(Serializer serializer)
        {
            base.Serialize(serializer);
            serializer.writer.Write(ID.UidToString());
        }

        public override int CompareTo(object obj)
        {
            int cmp = base.CompareTo(obj);

            if (cmp == 0)
            {
                var param = obj as PathS60ContactItem;

                return ID.CompareTo(param.ID);
            }

            return cmp;
        }
    }
}
