/*
 * Initializes one device, optionally loading its lists, and reports completion through the
 * devices-complete event when notifications are on; no result is set.
 */
using TalleMex.DeviceManager;

namespace TalleMex.Engine.EngineParts.Commands
{
	public class CommandInitializeDevice : CommandGeneric
	{
		DeviceIdGeneric m_devID = null;
		/// <summary>
		/// Defaults to true, so the one-argument constructor loads lists.
		/// </summary>
		bool loadLists = true;

		public CommandInitializeDevice(DeviceIdGeneric devID)
		{
			m_devID = devID;
		}
		public CommandInitializeDevice(DeviceIdGeneric devID, bool loadLists)
		{
			m_devID = devID;
			this.loadLists = loadLists;
		}

		public override bool doAction(AppEngine engine)
		{
			engine.initializationMembers._initializeDevice(m_devID, loadLists, ref m_error, sendNotification);

			if (sendNotification)
				engine._onInitializeDevicesComplete(error);
			return true;
		}
	}
}
