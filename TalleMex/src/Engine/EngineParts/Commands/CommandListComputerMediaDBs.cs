/*
 * Lists the computer's media databases through the media DB members, optionally notifies
 * completion with the collection, and keeps that collection as the result.
 */
using TalleMex.Media.MediaDBs;

namespace TalleMex.Engine.EngineParts.Commands
{
	public class CommandListComputerMediaDBs : CommandGeneric
	{

		public CommandListComputerMediaDBs()
		{
		}

		public override bool doAction(AppEngine engine)
		{
			MediaDBCollection newDBCollection = engine.mediaDBMembers._listComputerMediaDBs(ref m_error, sendNotification);
			
			if (sendNotification)
				engine._onListComputerMediaDBsComplete(error, newDBCollection);
			
			result = newDBCollection;
			
			return true;
		}
	}
}
