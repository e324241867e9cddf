/*
 * Adds one item at a path through the engine's media DB members, optionally raises the completion
 * event with the error and display, and keeps that display as the result.
 */
using TalleMex.Media.MediaDBs;
using TalleMex.Media;

namespace TalleMex.Engine.EngineParts.Commands
{
	public class CommandAddNewIndividualItem : CommandGeneric
	{
		string m_path;
		
		public CommandAddNewIndividualItem (string path)
		{
			m_path = path;
		}
		
		public override bool doAction(AppEngine engine)
		{
			MediaCollectionItemDisplay mediaItemDisplay = engine.mediaDBMembers._addNewIndividualItem(m_path, ref m_error, sendNotification);
			
			if (sendNotification)
				engine._onAddNewIndividualItemComplete(error, m_path, mediaItemDisplay);
			
			result = mediaItemDisplay;
			// True is returned even when m_error was filled, so callers read error and result
			// instead.
			return true;
		}
	}
}
