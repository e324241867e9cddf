/*
 * Initializes the computer through the engine's initialization members, then raises the completion
 * event when notifications are on; no result is set.
 */
using TalleMex.DeviceManager;

namespace TalleMex.Engine.EngineParts.Commands
{
	public class CommandInitializeComputer : CommandGeneric
	{
		public CommandInitializeComputer()
		{
		}

		public override bool doAction(AppEngine engine)
		{
			engine.initializationMembers._initializeComputer(ref m_error, sendNotification);
			
			if (sendNotification)
				engine._onInitializeComputerComplete(error);
			return true;
		}
	}
}
