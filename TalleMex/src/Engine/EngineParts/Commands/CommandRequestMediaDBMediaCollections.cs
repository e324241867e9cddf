/*
 * Requests display data for the collections of one media database as an ArrayList, notifies
 * completion with it when asked, and stores it as the result.
 */
using System.Collections;
using TalleMex.Media.MediaDBs;
using TalleMex.Media.IDS;

namespace TalleMex.Engine.EngineParts.Commands
{
	public class CommandRequestMediaDBMediaCollections : CommandGeneric
	{
		MediaDBId m_mediaDBId;

		public CommandRequestMediaDBMediaCollections(MediaDBId _mediaDBId)
		{
			m_mediaDBId = _mediaDBId;
		}

		public override bool doAction(AppEngine engine)
		{
			ArrayList mediaCollectionDisplays = engine.mediaDBMembers._requestMediaDBMediaCollections(m_mediaDBId, ref m_error, sendNotification);
			
			if (sendNotification)
				engine._onRequestMediaDBMediaCollectionsComplete(error, mediaCollectionDisplays);
			
			result = mediaCollectionDisplays;

			return true;
		}
	}
}
