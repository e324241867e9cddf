/*
 * Represents the contact container of a device. It carries no data beyond the base, so it
 * serializes only base fields and returns a fixed name.
 */
using TalleMex.Util;

namespace TalleMex.Media.Pathes
{
    public class PathWinMobileContacts : PathGeneric
    {
        public PathWinMobileContacts(DeviceManager.DeviceIdGeneric _deviceID)
            : base(_deviceID)
        {
        }

        public override string GetFileName()
        {
            return "Win Mobile contact";
        }

        #region Serialize-Deserialize
        public PathWinMobileContacts(Serializer serializer) : base(serializer) { }        
        public override void Serialize(Serializer serializer)
        {
            base.Serialize(serializer);            
        }
        #endregion //Serialize-Deserialize

    }
}
