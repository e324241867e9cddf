/*
 * Lists the items of a media collection as a SortedList, optionally notifies completion with the
 * collection and list, and stores the list as the result.
 */
using System.Collections;
using TalleMex.Media.MediaDBs;
using TalleMex.Media;

namespace TalleMex.Engine.EngineParts.Commands
{
	public class CommandListMediaItems : CommandGeneric
	{
		MediaCollection mediaCollection;

		public CommandListMediaItems(MediaCollection mediaCollection)
		{
			this.mediaCollection = mediaCollection;
		}

		public override bool doAction(AppEngine engine)
		{
			SortedList returnList = engine.mediaDBMembers._listMediaItems(ref m_error, sendNotification, mediaCollection);
			
			if (sendNotification)
				engine._onListMediaItemsComplete(error, mediaCollection, returnList);
			
			result = returnList;
			
			return true;
		}
	}
}
