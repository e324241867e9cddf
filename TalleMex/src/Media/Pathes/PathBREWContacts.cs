/*
 * Path for a BREW device's contact list as a whole, with a fixed label as file name and only base
 * data serialized.
 */
#region

using TalleMex.Util;
using TalleMex.DeviceManager;

#endregion

namespace TalleMex.Media.Pathes {
    public class PathBREWContacts : PathGeneric {
        public int ID = 0;
        public PathBREWContacts(DeviceIdGeneric _deviceID) : base(_deviceID) { }
        public override string GetFileName() { return "BREW contact"; }

        public PathBREWContacts(Serializer serializer) : base(serializer) { }


        public override void Serialize(Serializer serializer) { base.Serialize(serializer); }
    }
}
