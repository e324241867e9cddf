/*
 * Removes a media group, stores the removal call's return value as the result, and raises the
 * completion event with the group when notifications are on.
 */
using TalleMex.Engine.MediaGroups;

namespace TalleMex.Engine.EngineParts.Commands
{
	public class CommandRemoveMediaGroup : CommandGeneric
	{
		MediaGroup m_group;

		public CommandRemoveMediaGroup(MediaGroup group)
		{
			m_group = group;
		}
		

		public override bool doAction(AppEngine engine)
		{
			result = engine.mediaGroupMembers._removeMediaGroup(m_group, ref m_error, sendNotification);

			if (sendNotification)
				engine._onRemoveMediaGroupComplete (error, m_group);
			
			return true;
		}
	}
}
