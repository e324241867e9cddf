/*
 * Path for a device's PELRINOR contact list as a whole, with a fixed label and only base data
 * serialized.
 */
#region

using TalleMex.Util;
using TalleMex.DeviceManager;

#endregion

namespace TalleMex.Media.Pathes {
    public class PathPELRINORContacts : PathGeneric {
        public PathPELRINORContacts(DeviceIdGeneric _deviceID) : base(_deviceID) { }
        public override string GetFileName() { return "PELRINOR contact"; }

        public PathPELRINORContacts(Serializer serializer) : base(serializer) { }


        public override void Serialize(Serializer serializer) { base.Serialize(serializer); }
    }
}
