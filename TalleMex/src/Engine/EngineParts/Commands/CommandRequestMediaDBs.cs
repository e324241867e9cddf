/*
 * Fetches a media database display collection for a device and media type mask, optionally passes
 * the device and mask to the completion event along with the collection, and keeps the collection
 * as the result.
 */
using TalleMex.Media.MediaDBs;
using TalleMex.DeviceManager;
using TalleMex.Media;

namespace TalleMex.Engine.EngineParts.Commands
{
	/// <summary>
	/// Requests display data for media databases. The parameterless constructor leaves the device
	/// null and uses MediaTypeFlags.All.
	/// </summary>
	public class CommandRequestMediaDBs : CommandGeneric
	{
		DeviceIdGeneric m_deviceId = null;
		MediaTypeFlags m_mediaType = MediaTypeFlags.All;

		public CommandRequestMediaDBs()
		{
		}
		public CommandRequestMediaDBs(DeviceIdGeneric deviceId, MediaTypeFlags mediaType)
		{
			m_deviceId = deviceId;
			m_mediaType = mediaType;
		}

		public override bool doAction(AppEngine engine)
		{
			MediaDBDisplayCollection newDBCollection = engine.mediaDBMembers._requestMediaDBs(ref m_error, sendNotification, m_deviceId, m_mediaType);
			
			// The same device and type values go into the event, so a listener receives the
			// filters that produced the collection.
			if (sendNotification)
				engine._onRequestMediaDBsComplete(error, m_deviceId, newDBCollection, m_mediaType);
			
			result = newDBCollection;
			return true;
		}
	}
}
