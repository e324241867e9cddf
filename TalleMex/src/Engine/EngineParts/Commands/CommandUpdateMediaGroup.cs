/*
 * Updates a media group, stores the update call's return value as the result, and raises the
 * completion event with the group when notifications are on.
 */
using TalleMex.Engine.MediaGroups;

namespace TalleMex.Engine.EngineParts.Commands
{
	public class CommandUpdateMediaGroup : CommandGeneric
	{
		MediaGroup m_group;

		public CommandUpdateMediaGroup(MediaGroup group)
		{
			m_group = group;
		}

		public override bool doAction(AppEngine engine)
		{
			result = engine.mediaGroupMembers._updateMediaGroup(m_group, ref m_error, sendNotification);
			
			if (sendNotification)
				engine._onUpdateMediaGroupComplete (error, m_group);
			
			return true;
		}
	}
}
