/*
 * Reads a database's ID, display name, supported media types, display capability and default media
 * types once, in the constructor, so that lists can show and filter databases without holding the
 * database itself. Later changes to the database do not reach an existing display.
 */
using TalleMex.Engine.DeviceProfiles;
using TalleMex.Media.IDS;

namespace TalleMex.Media.MediaDBs
{
	/// <summary>
	/// Summary description for MediaDBDisplay.
	/// </summary>
	public class MediaDBDisplay : DisplayObject
	{
		private MediaDBId m_mediaDBId;
		private string m_displayName;
		private MediaTypeFlags m_supportedMediaTypes;
		private MediaDBDisplayCapabilityFlags m_displayCapability;
		private MediaTypeFlags m_defaultForMediaTypes;

		public override string ToString()
		{
			// Returns the display name, so a list control that shows items by ToString shows this
			// name.
			return m_displayName;
		}

		public MediaDBId mediaDBId
		{
			get { return m_mediaDBId; }
		}

		public string displayName
		{
			get { return m_displayName; }
			// Only the name can be changed after construction; the other values stay as read from
			// the database.
			set { m_displayName = value; }
		}

		public MediaTypeFlags supportedMediaTypes
		{
			get { return m_supportedMediaTypes; }
		}

		public MediaDBDisplayCapabilityFlags displayCapability
		{
			get { return m_displayCapability; }
		}

		public MediaTypeFlags defaultForMediaTypes
		{
			get { return m_defaultForMediaTypes; }
		}


		public MediaDBDisplay(MediaDBGeneric mediaDB) 
		{
			m_mediaDBId = mediaDB.ID;
			m_displayName = mediaDB.getDisplayName();
			m_supportedMediaTypes = mediaDB.getSupportedMediaTypes();
			m_displayCapability = mediaDB.getDisplayCapability();
			m_defaultForMediaTypes = mediaDB.defaultForMediaTypes();
		}
	}
}
