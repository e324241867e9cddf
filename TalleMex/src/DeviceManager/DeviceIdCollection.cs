using System.Collections;

namespace TalleMex.DeviceManager
{
    //A collection of device id objects
    public class DeviceIdCollection
    {
        private ArrayList m_deviceIds;

        //Construct class from ICollection ids
        public DeviceIdCollection(ICollection ids)
        {
            m_deviceIds = new ArrayList(ids);
        }
        // Device id collection
        public ArrayList deviceIds
        {
            get
            {
                return m_deviceIds;
            }
        }
    }
}
