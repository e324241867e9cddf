/*
 * Lists devices of a chosen type, all by default, and passes the ID and icon lists to the
 * completion event; result is not set.
 */
using System.Collections;
using TalleMex.DeviceManager;

namespace TalleMex.Engine.EngineParts.Commands
{
	public class CommandListDevices : CommandGeneric
	{
		DeviceType deviceType = DeviceType.All;

		public CommandListDevices()
		{
		}

		public CommandListDevices(DeviceType deviceType)
		{
			this.deviceType = deviceType;
		}


		public override bool doAction(AppEngine engine)
		{
			// Both lists start empty and are filled through ref by _listDevices.
			ArrayList deviceIDList = new ArrayList();
			ArrayList deviceIConList = new ArrayList();
			engine.initializationMembers._listDevices(ref m_error, sendNotification, deviceType, ref deviceIDList, ref deviceIConList);
			
			if (sendNotification)
				engine._onListDevicesComplete(error, deviceIDList, deviceIConList);
			return true;
		}
	}
}
