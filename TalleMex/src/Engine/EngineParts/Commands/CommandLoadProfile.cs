/*
 * Loads a device profile through the profile members, stores that call's return value as the
 * result, and raises the completion event with the profile when notifications are on.
 */
using TalleMex.Engine.DeviceProfiles;

namespace TalleMex.Engine.EngineParts.Commands
{
	public class CommandLoadProfile : CommandGeneric
	{
		DeviceProfile m_profile;
		public CommandLoadProfile (DeviceProfile profile)
		{
			m_profile = profile;
		}
		
		public override bool doAction(AppEngine engine)
		{
			result = engine.profileMembers._loadProfile(m_profile, ref m_error, sendNotification);
			
			if (sendNotification)
				engine._onLoadProfileComplete(error, m_profile);
			
			return true;
		}
	}
}
