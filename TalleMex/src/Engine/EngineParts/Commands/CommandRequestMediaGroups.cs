/*
 * Requests media groups as a MediaGroupCollection, raises the completion event with it when
 * notifications are on, and stores it as the result.
 */
using TalleMex.DeviceManager;
using TalleMex.Engine.MediaGroups;

namespace TalleMex.Engine.EngineParts.Commands
{
	public class CommandRequestMediaGroups : CommandGeneric
	{
		public override bool doAction(AppEngine engine)
		{
			MediaGroupCollection newGroupCollection = engine.mediaGroupMembers._requestMediaGroups(ref m_error, sendNotification);
			
            if(sendNotification)
				engine._onRequestMediaGroupsComplete (error, newGroupCollection);
			
			result = newGroupCollection;
			
			return true;
		}


		public CommandRequestMediaGroups()
		{
		}
	}
}
