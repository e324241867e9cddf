/*
 * Loads media lists through the initialization members and raises the completion event when
 * notifications are on; no result is stored.
 */
using TalleMex.Media.MediaDBs;

namespace TalleMex.Engine.EngineParts.Commands
{
	public class CommandLoadMediaLists : CommandGeneric
	{

		public CommandLoadMediaLists()
		{
		}


		public override bool doAction(AppEngine engine)
		{
			engine.initializationMembers._loadMediaLists(ref m_error, sendNotification);
			
			if (sendNotification)
				engine._onLoadMediaListsComplete(error);
			return true;
		}
	}
}
