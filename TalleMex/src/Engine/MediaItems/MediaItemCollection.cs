/*
 * Holds plain view objects for media items. DisplayMediaItem carries an id, check data and
 * location flags. DisplayMediaItemId pairs a left and a right CompleteMediaItemId.
 * DisplayMediaItemCollection keeps items in an ArrayList created on first use. GetPlayListId
 * combines the list parts of both sides of an item's id into one DisplayMediaListId.
 */
using System;
using System.Collections;

using TalleMex.Engine.MediaLists;

namespace TalleMex.Engine.MediaItems
{
    public class DisplayMediaItem
    {
        private String m_displayName;
        private DisplayMediaItemId m_Id = null;

        private CheckInfo m_checkInfo;

        private LocationFlags m_locationFlags;
        
        public DisplayMediaItem()
        {
        }

        private String displayName
        {
            get
            {
                return m_displayName;
            }
            set
            {
                m_displayName = value;
            }
        }
        
        /// <summary>
        /// The property is typed as Object, but the setter casts to DisplayMediaItemId. Assigning
        /// any other type throws InvalidCastException, while null is accepted.
        /// </summary>
        public Object ID
        {
            get
            {
                return m_Id;
            }
            set
            {
                m_Id = (DisplayMediaItemId)value;
            }
        }
        
        public CheckInfo checkInfo
        {
            get
            {
                return m_checkInfo;
            }
            set
            {
                m_checkInfo = value;
            }
        }

        public LocationFlags locationFlags
        {
            get
            {
                return m_locationFlags;
            }
            set
            {
                m_locationFlags = value;
            }
        }

        /// <summary>
        /// Needs ID to be set with both left and right non-null, because it reads mediaListId from
        /// each side. The right side starts as null in DisplayMediaItemId.
        /// </summary>
        public DisplayMediaListId GetPlayListId()
        {
            // Takes the list part from both the left and the right item ids.
            return new DisplayMediaListId( m_Id.left.mediaListId, m_Id.right.mediaListId );
        }
    }  
    
    public class DisplayMediaItemCollection
    {
        private ArrayList m_items = null;
        
        public DisplayMediaItemCollection()
        {
        }

        public ArrayList items
        {
            get
            {
                // The list is created on first read, so items never returns null.
                if(m_items == null)
                    m_items = new ArrayList();
                return m_items;
            }
        }
        
    }  
    
    /// <summary>
    /// Holds the left and right CompleteMediaItemId that together form one display id; right stays
    /// null until it is assigned.
    /// </summary>
    public class DisplayMediaItemId
    {
        CompleteMediaItemId m_left;
        CompleteMediaItemId m_right = null;

        public DisplayMediaItemId()
        {
        }
        
        public CompleteMediaItemId left
        {
            get
            {
                return m_left;
            }
            set
            {
                m_left = value;
            }
        }
        
        public CompleteMediaItemId right
        {
            get
            {
                return m_right;
            }
            set
            {
                m_right = value;
            }
        }
    }
}
