/*
 * Builds a view of a MediaCollectionItem for display, pairing the item's ID with the ID of the
 * list it belongs to. Name, media type and size are captured once in the constructor, so later
 * changes to the item do not show here. The one exception is the MediaProps reference, which is
 * shared rather than copied.
 */
using TalleMex.Media.MediaDBs;
using TalleMex.Media.MediaLocations;
using TalleMex.Media.MediaProps;
using TalleMex.Engine.DeviceProfiles.Preferences;
using TalleMex.Engine.MediaLists;
using TalleMex.Engine.MediaItems;

namespace TalleMex.Media
{
    public class MediaCollectionItemDisplay : DisplayObject
    {
        private CompleteMediaItemId m_ID;
        private string m_displayName;
        private MediaTypeFlags m_mediaType;
        private UserChoice m_userChoice;
        private long m_size;
        private MediaPropsGeneric m_mediaProps;


        public UserChoice userChoice
        {
            get
            {
                return m_userChoice;
            }
            set
            {
                m_userChoice = value;
            }
        }
        
        public CompleteMediaItemId ID
        {
            get
            {
                return m_ID;
            }
        }

        /// <summary>
        /// Read through the composite ID rather than stored separately.
        /// </summary>
        public UniversalLocation location
        {
            get
            {
                return m_ID.mediaItemId.location;              
            }            
        }

        public string displayName
        {
            get
            {
                return m_displayName; 
            }
        }

        public MediaTypeFlags mediaType
        {
            get
            {
                return m_mediaType; 
            }            
        }

        public long size
        {
            get
            {
                return m_size; 
            }
        }

        /// <summary>
        /// Divides size by 1024 * 1024, so 3,145,728 becomes 3.0.
        /// </summary>
        public double sizeMB
        {
            get
            {
                return size / (1024.0*1024.0); 
            }
        }

        public MediaPropsGeneric mediaProps
        {
            get
            {
                return m_mediaProps;
            }
            set
            {
                m_mediaProps = value;
            }
        }


        /// <summary>
        /// The item and its location are dereferenced here, so neither may be null. The media type
        /// falls back to 0 when there are no properties, and size stays 0 when getFileInfo returns
        /// null.
        /// </summary>
        public MediaCollectionItemDisplay(CompleteMediaListId _mediaListId,MediaCollectionItem item)
        { 
            m_ID = new CompleteMediaItemId(_mediaListId, item.ID);
            m_displayName = item.displayName;
            m_mediaType = item.MediaProps!=null?item.MediaProps.MediaType:0;
            FileProperties properties = item.location.getFileInfo();
            if (properties != null)
            {
                m_size = (properties).Size;
            }
            this.mediaProps = item.MediaProps;
        }

        /// <summary>
        /// Yields the display name wherever the object is turned into text.
        /// </summary>
        public override string ToString()
        {
            return m_displayName;
        }
    }
}
