/*
 * Registers for device events through the initialization members and raises the completion event
 * when notifications are on; no result is set.
 */
using TalleMex.DeviceManager;

namespace TalleMex.Engine.EngineParts.Commands
{
	public class CommandRegisterDeviceEvents : CommandGeneric
	{

		public CommandRegisterDeviceEvents()
		{
		}


		public override bool doAction(AppEngine engine)
		{
			engine.initializationMembers._registerDeviceEvents(ref m_error, sendNotification);
			
			if (sendNotification)
				engine._onRegisterDeviceEventsComplete(error);
			return true;
		}
	}
}
