using System.Collections;

namespace TalleMex.DeviceManager
{
    //A collection of device objects
    public class DeviceCollection
    {
        private ArrayList m_devices;

        //paremeterless constructor
        public DeviceCollection()
        {
        }
        //Construct class from ICollection devs
        public DeviceCollection(ICollection devs)
        {
            // Copies the elements into a new list, so later changes to devs do not affect this
            // collection.
            m_devices = new ArrayList(devs);
        }
        // Device collection
        public ArrayList devices
        {
            get
            {
                // Lazily created so the parameterless constructor never exposes a null list.
                if (m_devices == null)
                {
                    m_devices = new ArrayList();
                }
                return m_devices;
            }
        }
        //Create a copy of the device collection object
        public DeviceCollection swallowCopy()
        {
            // Only the list is new; the device objects themselves are shared with the original.
            return new DeviceCollection(devices);
        }
    }
}
