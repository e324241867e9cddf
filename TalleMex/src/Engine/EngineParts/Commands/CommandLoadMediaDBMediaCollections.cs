/*
 * Loads a media database's collections, recursively if asked, and hands the returned list only to
 * the completion event; result is left unset.
 */
using System.Collections;
using TalleMex.Media.MediaDBs;
using TalleMex.Media.IDS;

namespace TalleMex.Engine.EngineParts.Commands
{
	public class CommandLoadMediaDBMediaCollections : CommandGeneric
	{
		MediaDBId mediaDBId;
		bool recursive;

		public CommandLoadMediaDBMediaCollections(MediaDBId mediaDBId, bool recursive)
		{
			this.mediaDBId = mediaDBId;
			this.recursive = recursive;
		}

		public override bool doAction(AppEngine engine)
		{
			// With notifications off, the loaded list is not passed on by this command.
			ArrayList returnList = engine.mediaDBMembers._loadMediaCollections(ref m_error, sendNotification, mediaDBId, recursive);
			
			if (sendNotification)
				engine._onLoadMediaDBMediaCollectionsComplete(error, mediaDBId, returnList);
			
			return true;
		}
	}
}
