/*
 * Path to one contact in a Blackberry contact list, identified by an integer ID that is also its
 * file name. Serialize writes the ID after the base data, and the serializer constructor reads it
 * back in that order. The parent list path is not written, so a loaded item has a null
 * AddressBookPath.
 */
#region

using TalleMex.DeviceManager;
using TalleMex.Util;

#endregion

namespace TalleMex.Media.Pathes {
    public class PathBlackberryContactsItem : PathGeneric {
        public PathBlackberryContacts AddressBookPath;
        public int ID;

        public PathBlackberryContactsItem(DeviceIdGeneric _deviceID, int id) : base(_deviceID) {
            ID = id;
            AddressBookPath = new PathBlackberryContacts(_deviceID);
        }

        public PathBlackberryContactsItem(DeviceIdGeneric _deviceID, int id, PathBlackberryContacts addressBookPath)
            : base(_deviceID) {
            ID = id;
            AddressBookPath = addressBookPath;
        }

        public override string GetFileName() { return ID.ToString(); }

        public PathBlackberryContactsItem(Serializer serializer) : base(serializer) { Deserialize(serializer); }

        public void Deserialize(Serializer serializer) { ID = serializer.reader.ReadInt32(); }


        public override void Serialize(Serializer serializer) {
            base.Serialize(serializer);
            serializer.writer.Write(ID);
        }

        /// <summary>
        /// On base ties the IDs decide numerically, e.g. 3 before 12. Any argument that is not a
        /// PathBlackberryContactsItem yields -1.
        /// </summary>
        public override int CompareTo(object obj) {
            int cmp = base.CompareTo(obj);

            if (cmp == 0) {
                var param = obj as PathBlackberryContactsItem;

                if (param == null)
                    return -1;

                return ID.CompareTo(param.ID);
            }

            return cmp;
        }
    }
}
