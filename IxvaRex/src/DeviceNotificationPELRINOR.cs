/*
 * Holds the static event sink and delegate for PELRINOR notifications. Both start null and are
 * shared by every instance.
 */
using System.Timers;
using TalleMex.Util;
using TalleMex.Devices;


namespace IxvaRex
{
	/// <summary>
	/// Summary description for DeviceNotificationPELRINOR.
	/// </summary>
	public partial class DeviceNotificationPELRINOR : DeviceNotification
	{

		public static DeviceEvents devEvents = null;
		public static DeviceEvents.onDeviceEventPELRINORDelegate pelrinorDelegate = null;


		public DeviceNotificationPELRINOR()
		{

		}

	}
}
