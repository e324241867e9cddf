/*
 * Keeps static Symbian notification state shared by every instance: the event sink, its delegate,
 * an untyped handle and an initialized flag, all starting unset.
 */
using TalleMex.Util;
using TalleMex.Devices;

namespace IxvaRex
{
	/// <summary>
	/// Summary description for DeviceNotificationSymbian.
	/// </summary>
	public partial class DeviceNotificationSymbian : DeviceNotification
	{
		public static DeviceEvents devEvents;
		public static DeviceEvents.onDeviceEventSymbianDelegate symbianDelegate;
		private static unsafe void* hDMHandle = null;
		private static bool m_SymbianInitialized = false;

		public DeviceNotificationSymbian()	{}
	}
}
