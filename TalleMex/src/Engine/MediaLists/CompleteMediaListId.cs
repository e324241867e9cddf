/*
 * Identifies a media list by a database id and a list id, and supports serialization, ordering and
 * text output. Serialize writes the database id and then the list id, and the Serializer
 * constructor reads them back in that order. CompareTo puts completely null ids first. It then
 * compares database ids and list ids from the other id's side, so set values come out in the
 * reverse of their own order. CompleteMediaItemId uses this comparison for its list step.
 */
using System;

using TalleMex.Util;
using TalleMex.Media.IDS;

namespace TalleMex.Engine.MediaLists
{
    public class CompleteMediaListId : IALTSerializable, IComparable
    {
        private MediaDBId m_mediaDBId;
        private MediaListId m_mediaListId;

        public CompleteMediaListId(MediaDBId _mediaDBId, MediaListId _mediaListId)
        {
            m_mediaDBId = _mediaDBId;
            m_mediaListId = _mediaListId;
        }

        /// <summary>
        /// Both parts start null, so isCompletelyNull returns true.
        /// </summary>
        public CompleteMediaListId()
        {
            m_mediaDBId = null;
            m_mediaListId = null;
        }

        public bool isCompletelyNull()
        {
            return (m_mediaDBId==null && m_mediaListId == null);
        }

        public MediaDBId mediaDBId
        {
            get
            {
                return m_mediaDBId;            
            }
        }
        
        public MediaListId mediaListId
        {
            get
            {
                return m_mediaListId;            
            }
        }      
        
        /// <summary>
        /// Must read in the order Serialize writes: database id, then list id.
        /// </summary>
        public CompleteMediaListId( Serializer serializer )
        {
            m_mediaDBId = ( MediaDBId ) serializer.Deserialize(); 
            m_mediaListId = ( MediaListId ) serializer.Deserialize();      
        }
                
        public void Serialize( Serializer serializer )
        {
            serializer.Serialize( m_mediaDBId ); 
            serializer.Serialize( m_mediaListId );      
        }

        public int CompareTo(Object obj)
        {
            CompleteMediaListId mi;
            
            if( obj == null )
                return 1;
            
            mi = ( CompleteMediaListId )obj;

            if( this.isCompletelyNull() && mi.isCompletelyNull() ) 
                return 0;
            if( this.isCompletelyNull() && !mi.isCompletelyNull() ) 
                return -1;
            if( !this.isCompletelyNull() && mi.isCompletelyNull() ) 
                return 1;
            
            
            // If the other id has no database while this id has one, this returns -1.
            // A null mediaDBId on this side is passed on to MediaDBId.CompareTo.
            if( mi.mediaDBId == null && mediaDBId != null )
                return -1;

            {
                // After the earlier return, a null database id on the other side means this id's
                // database id is null too. The databases then count as equal, and the list ids
                // decide.
                int retVal = mi.mediaDBId == null ? 0 : mi.mediaDBId.CompareTo( mediaDBId );

                if( retVal == 0 )
                {
                    // If the other id has no list while the databases are equal and this id has
                    // one, this id sorts first.
                    if( mi.mediaListId != null )
                        retVal = mi.mediaListId.CompareTo( mediaListId );
                    else
                        retVal = mediaListId == null ? 0 : -1;
                }
                return retVal;
            }
        }
        
        public override string ToString()
        {
            string str = "";
                        
            // The "Null List" label is used here as well, when the database id is null. The
            // backslash and then the list's native path, or "null", follow it.
            if( m_mediaDBId != null )
            {
                str = m_mediaDBId.ToString() + "\\";
            }
            else
            {
                str = "Null List" + "\\";
            }
            
            if( m_mediaListId != null )
            {
                str += m_mediaListId.location.nativePath;
            }
            else
            {
                str += "null";
            }
            
            return str;
        }

    }
}
