/*
 * Creates a media group through the engine's media group members, optionally raises the completion
 * event, and exposes the new group as the result.
 */
using TalleMex.Engine.MediaGroups;

namespace TalleMex.Engine.EngineParts.Commands
{
	public class CommandCreateMediaGroup : CommandGeneric
	{

		public CommandCreateMediaGroup()
		{
		}


		public override bool doAction(AppEngine engine)
		{
			MediaGroup mediaGroup = engine.mediaGroupMembers._createMediaGroup(ref m_error, sendNotification);
			
			if (sendNotification)
				engine._onCreateMediaGroupComplete (error, mediaGroup);
			
			result = mediaGroup;
			
			return true;
		}
	}
}
