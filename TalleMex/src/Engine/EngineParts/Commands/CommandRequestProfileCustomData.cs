/*
 * Requests a profile's custom data as an IALTSerializable, notifies completion with the profile
 * and data when notifications are on, and returns the data as result.
 */
using TalleMex.Engine.DeviceProfiles;
using TalleMex.Util;

namespace TalleMex.Engine.EngineParts.Commands
{
	public class CommandRequestProfileCustomData : CommandGeneric
	{
		DeviceProfile m_profile;
		public CommandRequestProfileCustomData (DeviceProfile profile)
		{
			m_profile = profile;
		}
		
		public override bool doAction(AppEngine engine)
		{
			IALTSerializable customData = engine.profileMembers._requestProfileCustomData(m_profile, ref m_error, sendNotification);
			
			if (sendNotification)
				engine._onRequestProfileCustomDataComplete(error, m_profile, customData);
			
			result = customData;
			return true;
		}
	}
}
