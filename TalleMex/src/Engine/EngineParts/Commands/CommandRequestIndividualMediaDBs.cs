/*
 * Requests display data for a device's individual media databases, notifies completion with the
 * device ID and collection, and stores the collection as the result.
 */
using TalleMex.Media.MediaDBs;
using TalleMex.DeviceManager;

namespace TalleMex.Engine.EngineParts.Commands
{
	public class CommandRequestIndividualMediaDBs : CommandGeneric
	{
		DeviceIdGeneric m_deviceId = null;

		/// <summary>
		/// Leaves m_deviceId null, and that null is passed on as is.
		/// </summary>
		public CommandRequestIndividualMediaDBs()
		{			
		}
		public CommandRequestIndividualMediaDBs(DeviceIdGeneric deviceId)
		{
			m_deviceId = deviceId;
		}

		public override bool doAction(AppEngine engine)
		{
			MediaDBDisplayCollection newDBCollection = engine.mediaDBMembers._requestIndividualMediaDBs(ref m_error, sendNotification, m_deviceId);
			
			if (sendNotification)
				engine._onRequestIndividualMediaDBsComplete(error, m_deviceId, newDBCollection);
			
			result = newDBCollection;
			return true;
		}
	}
}
