/*
 * Signals a failed client upload to a device and keeps the device ID. The class has no access
 * modifier, so it is internal to its assembly.
 */
using System;
using TalleMex.DeviceManager;

namespace TalleMex.Media.Exceptions
{
    class DeviceClientUploadException : ApplicationException
    {
        public DeviceIdGeneric DeviceId
        {
            get
            {
                return deviceId;
            }
        }
        private DeviceIdGeneric deviceId = null;

        public DeviceClientUploadException(DeviceIdGeneric _deviceId)
        {
            deviceId = _deviceId;
        }

        public override string ToString()
        {
            // The message replaces the base text entirely and shows 'null' when no device ID was
            // given.
            String ret = String.Format("Error uploading client to {0}", deviceId == null ? "null" : deviceId.ToString());
            return ret;
        }
    }
}
