/*
 * Path for a Blackberry device's contact list as a whole, named by a fixed label, serializing only
 * the base data.
 */
#region

using TalleMex.Util;
using TalleMex.DeviceManager;

#endregion

namespace TalleMex.Media.Pathes {
    public class PathBlackberryContacts : PathGeneric {
        public int ID = 0;
        public PathBlackberryContacts(DeviceIdGeneric _deviceID) : base(_deviceID) { }
        public override string GetFileName() { return "Blackberry contact"; }

        public PathBlackberryContacts(Serializer serializer) : base(serializer) { }


        public override void Serialize(Serializer serializer) { base.Serialize(serializer); }
    }
}
