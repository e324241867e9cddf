/*
 * Lists the media collections of a media database, optionally notifies completion with the
 * database and the list, and stores the list as the result.
 */
using System.Collections;
using TalleMex.Media.MediaDBs;

namespace TalleMex.Engine.EngineParts.Commands
{
	public class CommandListMediaDBMediaCollections : CommandGeneric
	{
		MediaDBGeneric mediaDB;

		public CommandListMediaDBMediaCollections(MediaDBGeneric mediaDB)
		{
			this.mediaDB = mediaDB;
		}

		public override bool doAction(AppEngine engine)
		{
			ArrayList returnList = engine.mediaDBMembers._listMediaCollections(ref m_error, sendNotification, mediaDB);
			
			if (sendNotification)
				engine._onListMediaDBMediaCollectionsComplete(error, mediaDB, returnList);
			
			result = returnList;
			
			return true;
		}
	}
}
