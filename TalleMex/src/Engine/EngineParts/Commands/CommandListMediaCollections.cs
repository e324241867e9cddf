/*
 * Lists the media collections under a given collection, optionally notifies completion with both
 * the parent and the list, and stores the list as the result.
 */
using System.Collections;
using TalleMex.Media.MediaDBs;
using TalleMex.Media;

namespace TalleMex.Engine.EngineParts.Commands
{
	public class CommandListMediaCollections : CommandGeneric
	{
		MediaCollection mediaCollection;

		public CommandListMediaCollections(MediaCollection mediaCollection)
		{
			this.mediaCollection = mediaCollection;
		}

		public override bool doAction(AppEngine engine)
		{
			ArrayList returnList = engine.mediaDBMembers._listMediaCollections(ref m_error, sendNotification, mediaCollection);
			
			if (sendNotification)
				engine._onListMediaCollectionsComplete(error, mediaCollection, returnList);
			
			result = returnList;
			
			return true;
		}
	}
}
