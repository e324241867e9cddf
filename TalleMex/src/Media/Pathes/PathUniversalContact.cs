/*
 * Path to a contact held as an object in VirtualSpace, identified by a VirtualFileID whose ID is
 * the file name. The device-only constructor registers a new empty object for the device and keeps
 * the ID it returns. Serialize writes only the base data and Deserialize reads nothing, so a
 * loaded path has a null FileID.
 */
#region

using TalleMex.Util;
using TalleMex.DeviceManager;

#endregion

namespace TalleMex.Media.Pathes {
    public class PathUniversalContact : PathGeneric {
        public VirtualFileID FileID = null;

        public PathUniversalContact(DeviceIdGeneric _deviceID) : base(_deviceID) {
            FileID = VirtualSpace.AddObject(_deviceID, null);
        }

        public PathUniversalContact(DeviceIdGeneric _deviceID, VirtualFileID fileID) : base(_deviceID) {
            FileID = fileID;
        }

        public override string GetFileName() { return FileID.ID.ToString(); }

        public PathUniversalContact(Serializer serializer) : base(serializer) { Deserialize(serializer); }


        public void Deserialize(Serializer serializer) { }

        public override void Serialize(Serializer serializer) { base.Serialize(serializer); }

        /// <summary>
        /// On base ties, the order falls to the file IDs' own comparison.
        /// </summary>
        public override int CompareTo(object obj) {
            int cmp = base.CompareTo(obj);

            if (cmp == 0) {
                var param = obj as PathUniversalContact;

                return FileID.CompareTo(param.FileID);
            }

            return cmp;
        }
    }
}
