// Stand-in for the native connection notifications (ActiveSync connection sink, Nokia device
// manager callback, PELRINOR connection watcher, Windows device-change messages for memory
// cards): plugging and unplugging a phone is a folder appearing under or leaving
// $LORREREN_PHONES/<kind>/ (see PhoneFolders.cs), reported through the notification classes.
using System;
using TalleMex.Devices;

namespace IxvaRex
{
	public class DeviceNotification
	{
		/// <summary>Stops the reports of every phone kind.</summary>
		public static void DeRegDeviceNotification()
		{
			PhoneFolders.Unwatch(PhoneFolders.WinMobile);
			PhoneFolders.Unwatch(PhoneFolders.Symbian);
			PhoneFolders.Unwatch(PhoneFolders.PELRINOR);
			PhoneFolders.Unwatch(PhoneFolders.Flash);
		}
	}

	public class DeviceNotificationWinMobile : DeviceNotification
	{
		public static DeviceEvents devEvents = null;
		public static DeviceEvents.onDeviceEventWinMobileDelegate winMobileDelegate = null;

		public static void RegDeviceNotification()
		{
			devEvents = new DeviceEvents();
			devEvents.onDeviceEventWinMobile += winMobileDelegate;
			PhoneFolders.Watch(PhoneFolders.WinMobile, delegate(string id, bool plugged)
			{
				Guid deviceId;
				if (Guid.TryParse(id, out deviceId))
					devEvents.WinMobileNotify(plugged ? DeviceEventType.DeviceActive : DeviceEventType.DeviceInactive, deviceId);
			});
		}
	}

	public partial class DeviceNotificationSymbian
	{
		public static void RegDeviceNotification()
		{
			devEvents = new DeviceEvents();
			devEvents.onDeviceEventSymbian += symbianDelegate;
			m_SymbianInitialized = true;
			PhoneFolders.Watch(PhoneFolders.Symbian, delegate(string id, bool plugged)
			{
				devEvents.SymbianNotify(plugged ? DeviceEventType.DeviceActive : DeviceEventType.DeviceInactive, id);
			});
		}
	}

	public partial class DeviceNotificationPELRINOR
	{
		public static void RegDeviceNotification()
		{
			devEvents = new DeviceEvents();
			devEvents.onDeviceEventPELRINOR += pelrinorDelegate;
			PhoneFolders.Watch(PhoneFolders.PELRINOR, delegate(string id, bool plugged)
			{
				devEvents.PELRINORNotify(plugged ? DeviceEventType.DeviceActive : DeviceEventType.DeviceInactive, id);
			});
		}
	}

	/// <summary>Memory cards are folders under flash/; they reach UpdateDevice as the window messages did.</summary>
	public partial class DeviceNotificationFlash
	{
		public static void RegDeviceNotification()
		{
			devEvents = new DeviceEvents();
			devEvents.onDeviceEventFlash += flashDelegate;
			PhoneFolders.Watch(PhoneFolders.Flash, delegate(string id, bool plugged)
			{
				UpdateDevice(id, plugged ? 0x8000u : 0x8004u);
			});
		}
	}

	public partial class DeviceNotificationBREW
	{
		/// <summary>BREW phones are noticed by the class's own poll of the port list.</summary>
		public static void RegDeviceNotification()
		{
			devEvents = new DeviceEvents();
			devEvents.onDeviceEventBREW += brewDelegate;
			m_DeviceQueryTimer.Elapsed -= DeviceQueryTimer_Tick;
			m_DeviceQueryTimer.Elapsed += DeviceQueryTimer_Tick;
			m_DeviceQueryTimer.Interval = 500;
			m_DeviceQueryTimer.Enabled = true;
		}

		public static void DeRegDeviceNotification()
		{
			m_DeviceQueryTimer.Enabled = false;
			m_DeviceQueryTimer.Elapsed -= DeviceQueryTimer_Tick;
		}
	}
}
