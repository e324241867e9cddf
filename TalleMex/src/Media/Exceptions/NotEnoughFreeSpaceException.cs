/*
 * Signals that a device lacks free space and keeps the device ID. The second constructor also
 * records the display name of the item that did not fit.
 */
using System;
using TalleMex.DeviceManager;


namespace TalleMex.Media.Exceptions
{
    public class NotEnoughFreeSpaceException : ApplicationException
    {
        private DeviceIdGeneric m_dId;
        public DeviceIdGeneric dId
        {
            get
            {
                return m_dId;
            }
        }

        private string itemDisplayName;
        public String ItemDisplayName
        {
            get
            {
                return itemDisplayName;
            }
        }

        public NotEnoughFreeSpaceException(DeviceIdGeneric _dId)
        {
            m_dId = _dId;
        }



        public NotEnoughFreeSpaceException(DeviceIdGeneric _dId, String itemDisplayName)
        {
            m_dId = _dId;
            // The parameter hides the field, so 'this.' is needed here. With the first
            // constructor, ItemDisplayName stays null.
            this.itemDisplayName = itemDisplayName;
        }
    }
}
