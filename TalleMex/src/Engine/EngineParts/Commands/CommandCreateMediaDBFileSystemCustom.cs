/*
 * Creates a custom file-system media database for the given media types and locations via the
 * engine's media DB members, optionally notifies completion, and returns the database as the
 * result.
 */
using System.Collections;
using TalleMex.Media.MediaDBs;
using TalleMex.Media;

namespace TalleMex.Engine.EngineParts.Commands
{
	public class CommandCreateMediaDBFileSystemCustom : CommandGeneric
	{
		MediaTypeFlags m_mediaTypeFlags;
		/// <summary>
		/// Held by reference, so changes the caller makes before doAction runs are seen.
		/// </summary>
		ArrayList m_locations;


		public CommandCreateMediaDBFileSystemCustom(MediaTypeFlags _mediaTypeFlags, ArrayList _locations)
		{
			m_mediaTypeFlags = _mediaTypeFlags;
			m_locations = _locations;
		}

		public override bool doAction(AppEngine engine)
		{
			MediaDBGeneric mediaDB = engine.mediaDBMembers._createMediaDBFileSystemCustom(ref m_error, sendNotification, m_mediaTypeFlags, m_locations);

			if (sendNotification)
				engine._onCreateMediaDBFileSystemCustomComplete(error, mediaDB);
			
			result = mediaDB;
			
			return true;
		}
	}
}
