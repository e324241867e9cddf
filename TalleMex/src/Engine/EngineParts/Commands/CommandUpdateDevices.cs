/*
 * Updates devices of one type, all by default, through the initialization members, and passes that
 * type to the completion event when notifications are on.
 */
using TalleMex.DeviceManager;

namespace TalleMex.Engine.EngineParts.Commands
{
	public class CommandUpdateDevices : CommandGeneric
	{
		DeviceType deviceType;

		public CommandUpdateDevices ()
		{
			deviceType = DeviceType.All;
		}

		public CommandUpdateDevices(DeviceType deviceType)
		{
			this.deviceType = deviceType;
		}

		public override bool doAction(AppEngine engine)
		{
			engine.initializationMembers._updateDevices(ref m_error, sendNotification, deviceType);
			
			if (sendNotification)
				engine._onUpdateDevicesComplete(error, deviceType);
			return true;
		}
	}
}
