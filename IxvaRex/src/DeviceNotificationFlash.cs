/*
 * Reports flash device changes through static shared state: the event sink, a delegate, a device
 * type, a count, a name and native window handles. UpdateDevice turns a message parameter into an
 * active or inactive event.
 */
using TalleMex.Util;
using System.Timers;
using TalleMex.Devices;


namespace IxvaRex
{
	/// <summary>
	/// Summary description for DeviceNotificationFlash.
	/// </summary>
	public partial class DeviceNotificationFlash : DeviceNotification
	{
		#region PublicVariables
		public static DeviceEvents devEvents = null;
		public static DeviceEvents.onDeviceEventFlashDelegate flashDelegate = null;
		public static uint devType = 0;
		public static uint devCount = 0;
		public static string devName = null;
		#endregion

		#region PrivateVariables
		unsafe private static HINSTANCE__ *m_hInstance = null;
		unsafe private static HWND__ *m_hWnd = null;
		unsafe private static void *hDevNotify = null;

		#endregion

		#region Constructor
		DeviceNotificationFlash(){}

		#endregion

		#region PrivateMethods
		/// <summary>
		/// Only a wParam of exactly 0x8000 reports active, and any other value, such as 0, reports
		/// inactive. devEvents must be assigned first, because it is used without a null check.
		/// </summary>
		private static void UpdateDevice(string devName, uint wParam)
		{
			if(0x8000 == wParam) 
			{
				devEvents.FlashNotify(DeviceEventType.DeviceActive, devName);
			}
			else
			{
				devEvents.FlashNotify(DeviceEventType.DeviceInactive, devName);
			}
		}
		#endregion

	}
}
