/*
 * Identifies one media item by pairing a CompleteMediaListId (a database id plus a list id) with a
 * MediaItemId, and supports serialization, ordering and text output. The Serializer constructor
 * reads the fields back in the order Serialize writes them: item id first, then list id. A change
 * to one of the two therefore needs the same change in the other. CompareTo orders ids by device,
 * then by list, then by item. It places null parts by fixed rules before it compares any field.
 * ToString builds a path-like text from the list's text and the item's native path.
 */
using System;

using TalleMex.Util;
using TalleMex.Media.IDS;
using TalleMex.Engine.MediaLists;

namespace TalleMex.Engine.MediaItems
{
    public class CompleteMediaItemId : IALTSerializable, IComparable
    {
        private CompleteMediaListId m_mediaListId;
        private MediaItemId m_mediaItemId;

        /// <summary>
        /// Wraps the database id and list id in a new CompleteMediaListId and keeps the item id as
        /// given.
        /// </summary>
        public CompleteMediaItemId(MediaDBId _mediaDBId, MediaListId _mediaListId, MediaItemId _mediaItemId)
        {
            m_mediaListId = new CompleteMediaListId(_mediaDBId, _mediaListId);
            m_mediaItemId = _mediaItemId;
        }

        public CompleteMediaItemId(CompleteMediaListId _mediaListId, MediaItemId _mediaItemId)
        {
            m_mediaListId = _mediaListId;
            m_mediaItemId = _mediaItemId;
        }
        
        /// <summary>
        /// Creates an id with both parts null. isCompletelyNull then returns true, and CompareTo
        /// sorts this id before any id that has a part set.
        /// </summary>
        public CompleteMediaItemId()
        {
            m_mediaListId = null;
            m_mediaItemId = null;
        }

        public bool isCompletelyNull()
        {
            return ( m_mediaListId == null && m_mediaItemId == null );
        }

        public CompleteMediaListId mediaListId
        {
            get
            {
                return m_mediaListId;
            }
            set
            {
                m_mediaListId = value;
            }
        }
        
        public MediaItemId mediaItemId
        {
            get
            {
                return m_mediaItemId;
            }
        }
        /// <summary>
        /// Reads in the order Serialize writes: item id, then list id.
        /// </summary>
        public CompleteMediaItemId( Serializer serializer )
        {
            m_mediaItemId = ( MediaItemId ) serializer.Deserialize(); 
            m_mediaListId = ( CompleteMediaListId ) serializer.Deserialize();      
        }
                
        public void Serialize( Serializer serializer )
        {
            serializer.Serialize( m_mediaItemId ); 
            serializer.Serialize( m_mediaListId);      
        }
    
        public int CompareTo(Object obj)
        {
            CompleteMediaItemId mi;

            if( obj == null )
                return 1;
            
            mi = ( CompleteMediaItemId )obj;

            if( this.isCompletelyNull() && mi.isCompletelyNull() ) 
                return 0;
            if( this.isCompletelyNull() && !mi.isCompletelyNull() ) 
                return -1;
            if( !this.isCompletelyNull() && mi.isCompletelyNull() ) 
                return 1;
            
            
            // This point is reached only when at least one side has a part set. If either list is
            // null, the sum decides: a null other list with a set list here gives 1 + 0 = 1, and a
            // null list here with a set other list gives -1. When both lists are null the result
            // is 1 + -1 = 0, and the item ids are not compared.
            if( mi.mediaListId == null || mediaListId == null )
                return  (mi.mediaListId == null ? 1: 0) + (mediaListId == null ? -1: 0);

            {
                // Each step compares the other id's value to this one's, so non-null ids come out
                // in the reverse of the device ids' own order. The device id is read through
                // mediaDBId, so both lists need a database id at this step.
                int retVal = 
                    mi.mediaListId.mediaDBId.deviceId.CompareTo(
                        mediaListId.mediaDBId.deviceId
                        );

                if( retVal == 0 )
                {
                    // CompleteMediaListId.CompareTo compares the database ids and then the list
                    // ids, again from the other id's side.
                    retVal = mi.mediaListId.CompareTo( mediaListId );
                    if( retVal == 0 )
                    {
                        // Null item ids are only checked once the devices and lists are equal.
                        if( mediaItemId == null || mi.mediaItemId == null)
                            return  (mi.mediaItemId == null ? 1: 0) + (mediaItemId == null ? -1: 0);

                        retVal =  mi.mediaItemId.CompareTo(mediaItemId);
                    }
    
                }
                return retVal;
            }
        }
    
        public override string ToString()
        {
            string str = "";
            
            
            // A set list and item give the list's text, a backslash, then the item's native path.
            // A null list gives "Null List" before the backslash, and a null item gives "null"
            // after it.
            if( m_mediaListId != null )
            {
                str = m_mediaListId.ToString() + "\\";
            }
            else
            {
                str = "Null List" + "\\";
            }
            
            if( m_mediaItemId != null )
            {
                str += m_mediaItemId.location.nativePath;
            }
            else
            {
                str += "null";
            }
            
            return str;
        }
    }
}
