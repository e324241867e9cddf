/*
 * Relays device events to subscribers, with one event per device family and a matching Notify
 * method that raises it. A caller passes the event type and device identifier to that family's
 * Notify method, which invokes every handler attached to that family's event. Families are
 * independent, so a Symbian notification never reaches WinMobile subscribers. The Windows Mobile
 * family identifies devices by Guid and the others by string.
 */
using System;

namespace TalleMex.Devices
{
    public class DeviceEvents
    {
        public delegate void onDeviceEventWinMobileDelegate(DeviceEventType eventType, Guid deviceID);
        public delegate void onDeviceEventSymbianDelegate(DeviceEventType eventType, String deviceID);
        public delegate void onDeviceEventFlashDelegate(DeviceEventType eventType, String deviceID);
        public delegate void onDeviceEventPELRINORDelegate(DeviceEventType eventType, String deviceID);
        public delegate void onDeviceEventBREWDelegate(DeviceEventType eventType, String deviceID);
        public event onDeviceEventWinMobileDelegate onDeviceEventWinMobile;
        public event onDeviceEventSymbianDelegate onDeviceEventSymbian;
        public event onDeviceEventFlashDelegate onDeviceEventFlash;
        public event onDeviceEventPELRINORDelegate onDeviceEventPELRINOR;
        public event onDeviceEventBREWDelegate onDeviceEventBREW;

        public void WinMobileNotify(DeviceEventType eventType, Guid deviceID)
        {
            // Reading the event into a local first means that a handler removed on another thread
            // between the null check and the call cannot leave a null delegate to invoke.
            onDeviceEventWinMobileDelegate handler = onDeviceEventWinMobile;
            // With no handlers attached, the notification is dropped without error.
            if (handler != null)
                handler(eventType, deviceID);
        }

        public void SymbianNotify(DeviceEventType eventType, String deviceID)
        {
            onDeviceEventSymbianDelegate handler = onDeviceEventSymbian;
            if (handler != null)
                handler(eventType, deviceID);
        }
        public void FlashNotify(DeviceEventType eventType, String deviceID)
        {
            onDeviceEventFlashDelegate handler = onDeviceEventFlash;
            if (handler != null)
                handler(eventType, deviceID);
        }
        public void PELRINORNotify(DeviceEventType eventType, String deviceID)
        {
            onDeviceEventPELRINORDelegate handler = onDeviceEventPELRINOR;
            if (handler != null)
                handler(eventType, deviceID);
        }
        public void BREWNotify(DeviceEventType eventType, String deviceID)
        {
            onDeviceEventBREWDelegate handler = onDeviceEventBREW;
            if (handler != null)
                handler(eventType, deviceID);
        }
    }
}
