/*
 * Path for a device's S60 contact list as a whole: a fixed label as file name and only base data
 * serialized.
 */
#region

using TalleMex.Util;
using TalleMex.DeviceManager;

#endregion

namespace TalleMex.Media.Pathes {
    public class PathS60Contacts : PathGeneric {
        public PathS60Contacts(DeviceIdGeneric _deviceID) : base(_deviceID) { }
        public override string GetFileName() { return "S60 contact"; }

        public PathS60Contacts(Serializer serializer) : base(serializer) { }


        public override void Serialize(Serializer serializer) { base.Serialize(serializer); }
    }
}
