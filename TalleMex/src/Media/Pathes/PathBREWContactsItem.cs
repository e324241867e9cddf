/*
 * Path to one contact in a BREW contact list, identified by an integer ID that also serves as its
 * file name. Serialize writes the ID after the base data, and the serializer constructor reads it
 * back in the same order. The parent list path is not stored, so after loading, AddressBookPath
 * stays null.
 */
#region

using TalleMex.Util;
using TalleMex.DeviceManager;

#endregion

namespace TalleMex.Media.Pathes {
    public class PathBREWContactsItem : PathGeneric {
        public PathBREWContacts AddressBookPath;
        public int ID;

        public PathBREWContactsItem(DeviceIdGeneric _deviceID, int id) : base(_deviceID) {
            ID = id;
            AddressBookPath = new PathBREWContacts(_deviceID);
        }

        public PathBREWContactsItem(DeviceIdGeneric _deviceID, int id, PathBREWContacts addressBookPath)
            : base(_deviceID) {
            ID = id;
            AddressBookPath = addressBookPath;
        }

        public override string GetFileName() { return ID.ToString(); }

        public PathBREWContactsItem(Serializer serializer) : base(serializer) { Deserialize(serializer); }

        public void Deserialize(Serializer serializer) { ID = serializer.reader.ReadInt32(); }


        public override void Serialize(Serializer serializer) {
            base.Serialize(serializer);
            serializer.writer.Write(ID);
        }

        /// <summary>
        /// Base ties fall to the integer ID. An argument that is not a PathBREWContactsItem returns
        /// -1, placing this item first.
        /// </summary>
        public override int CompareTo(object obj) {
            int cmp = base.CompareTo(obj);

            if (cmp == 0) {
                var param = obj as PathBREWContactsItem;

                if (param == null)
                    return -1;

                return ID.CompareTo(param.ID);
            }

            return cmp;
        }
    }
}
