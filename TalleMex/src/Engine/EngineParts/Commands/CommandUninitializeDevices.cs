/*
 * Uninitializes devices through the initialization members and raises the completion event when
 * notifications are on; no result is set.
 */
using TalleMex.DeviceManager;

namespace TalleMex.Engine.EngineParts.Commands
{
	public class CommandUninitializeDevices : CommandGeneric
	{
		public CommandUninitializeDevices()
		{
		}


		public override bool doAction(AppEngine engine)
		{
			engine.initializationMembers._uninitializeDevices(ref m_error, sendNotification);

			if (sendNotification)
				engine._onUninitializeDevicesComplete(error);

			return true;
		}
	}
}
