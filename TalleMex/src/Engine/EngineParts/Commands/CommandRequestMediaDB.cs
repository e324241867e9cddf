/*
 * Requests display data for one media database by ID, optionally notifies completion, and exposes
 * the display as the result.
 */
using TalleMex.Media.MediaDBs;
using TalleMex.Media.IDS;

namespace TalleMex.Engine.EngineParts.Commands
{
	public class CommandRequestMediaDB : CommandGeneric
	{
		MediaDBId m_mediaDBId;

		public CommandRequestMediaDB(MediaDBId mediaDBId)
		{
			m_mediaDBId = mediaDBId;
		}

		public override bool doAction(AppEngine engine)
		{
			MediaDBDisplay mediaDB = engine.mediaDBMembers._requestMediaDB(ref m_error, sendNotification, m_mediaDBId);
			
			if (sendNotification)
				engine._onRequestMediaDBComplete(error, mediaDB);
			
			result = mediaDB;
			return true;
		}
	}
}
