/*
 * Loads media properties for items of one type in a media list, reached by walking device, then
 * database, then list; a missing link at any step ends quietly.
 */
using TalleMex.Media.MediaDBs;
using TalleMex.DeviceManager;
using TalleMex.Media;
using TalleMex.Media.IDS;

namespace TalleMex.Engine.EngineParts.Commands
{
	public class CommandLoadItemsProps : CommandGeneric
	{
		MediaTypeFlags m_mediaType;
		MediaDBId m_DBId = null;
		MediaListId m_listId = null;
		

		public CommandLoadItemsProps(MediaDBId dbId, MediaListId listId, MediaTypeFlags mediaType)
		{
			m_DBId = dbId;
			m_listId = listId;
			m_mediaType = mediaType;
		}
		
		public override bool doAction(AppEngine engine)
		{
			DeviceGeneric device = DeviceManager.DeviceManager.Instance.GetDevice(m_DBId.deviceId);

			if (device != null)
			{
				MediaDBGeneric mediaDB = device.getMediaDB(m_DBId);

				if (mediaDB != null)
				{
					MediaCollection mediaCollection = mediaDB.findMediaList(m_listId);
				
					if (mediaCollection != null)
					{
						foreach (MediaCollectionItem mediaItem in mediaCollection.mediaCollectionItems.Values)
						{
							// Exact equality: with MediaTypeFlags.All, only items whose type is
							// exactly All match, not items holding one flag.
							if (mediaItem.MediaProps != null && mediaItem.MediaProps.MediaType == m_mediaType)
							{
								MediaManager.loadProps (mediaItem);
							}
						}
					}
				}
			}
			
			// No error is recorded and no event raised, whether items matched or not.
			return true;
		}
	}
}
