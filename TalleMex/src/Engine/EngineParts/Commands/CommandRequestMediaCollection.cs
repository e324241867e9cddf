/*
 * Requests display data for the media collection named by a complete list ID, raises the
 * completion event with it when notifications are on, and returns it as the result.
 */
using TalleMex.Media.MediaDBs;
using TalleMex.Media;
using TalleMex.Engine.MediaLists;

namespace TalleMex.Engine.EngineParts.Commands
{
	public class CommandRequestMediaCollection : CommandGeneric
	{
		CompleteMediaListId m_listID;
		
		public CommandRequestMediaCollection(CompleteMediaListId listID)
		{
			m_listID = listID;
		}
		
		public override bool doAction(AppEngine engine)
		{
			MediaCollectionDisplay itemsTable = engine.mediaDBMembers._requestMediaCollection(m_listID, ref m_error, sendNotification);
			
			if (sendNotification)
				engine._onRequestMediaCollectionComplete(error, itemsTable);
			
			result = itemsTable;
			return true;
		}
	}
}
