/*
 * Holds view objects for media lists. DisplayMediaList exposes a read-only id, and
 * DisplayMediaListCollection keeps lists in an ArrayList created on first read.
 */
using System;
using System.Collections;

using TalleMex.Engine.MediaItems;

namespace TalleMex.Engine.MediaLists
{
    public class DisplayMediaList
    {
        private String m_displayName;
        private DisplayMediaListId m_Id = null;
        
        public DisplayMediaList()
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
        
        public Object ID
        {
            get
            {
                return m_Id;
            }
        }
    }  
    
    public class DisplayMediaListCollection
    {
        private ArrayList m_lists = null;
        
        public DisplayMediaListCollection()
        {
        }

        public ArrayList items
        {
            get
            {
                // The list is created lazily, so items never returns null and a collection that is
                // never read allocates no list.
                if(m_lists == null)
                    m_lists = new ArrayList();
                return m_lists;
            }
        }
    }  
}
