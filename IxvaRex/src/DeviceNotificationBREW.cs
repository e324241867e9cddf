using System;
using System.Collections;
using TalleMex.Util;
using TalleMex.Devices;

namespace IxvaRex
{
	/// <summary>
	/// Summary description for DeviceNotificationBREW.
	/// </summary>
	public partial class DeviceNotificationBREW : DeviceNotification
	{

		public static DeviceEvents devEvents;
		public static DeviceEvents.onDeviceEventBREWDelegate brewDelegate;
		protected static System.Timers.Timer m_DeviceQueryTimer = new System.Timers.Timer();
		protected static ArrayList m_BREWPorts = new ArrayList();


		public DeviceNotificationBREW()
		{

		}

		/// <summary>
		/// Polls the BREW port list and compares only the count with the known ports; the timer is
		/// stopped during the scan so ticks do not overlap.
		/// </summary>
		protected static void DeviceQueryTimer_Tick(object sender, System.Timers.ElapsedEventArgs e)
		{
			int i, j, a;
			string p;
			ArrayList PortList = new ArrayList();
			m_DeviceQueryTimer.Enabled = false;
			a = UnmanagedFunction.GetBREWPortList(PortList);
			// When more ports appear, each one not yet known is recorded and reported as an
			// arrival.
			if (a > m_BREWPorts.Count)
			{
				j = 0;
				if (0 < a)
				{
					do
					{
						p = PortList[j] as string;
						if (m_BREWPorts.IndexOf(p) == -1)
						{
							m_BREWPorts.Add(p);
							devEvents.BREWNotify(DeviceEventType.DeviceActive, p);
						}
						j++;
					}
					while (j < a);
				}
			}
			else
			{
				// When fewer ports remain, each vanished port is dropped and reported as a removal;
				// the index advances only when nothing is removed, so no entry is skipped.
				if (a < m_BREWPorts.Count)
				{
					i = 0;
					if (0 < m_BREWPorts.Count)
					{
						do
						{
							string tmpString = m_BREWPorts[i] as string;
							if (PortList.IndexOf(tmpString) == -1)
							{
								m_BREWPorts.RemoveAt(i);
								devEvents.BREWNotify(DeviceEventType.DeviceInactive, tmpString);
							}
							else
							{
								i++;
							}
						}
						while (i < m_BREWPorts.Count);
					}
				}
			}
			m_DeviceQueryTimer.Enabled = true;
		}
	}
}
