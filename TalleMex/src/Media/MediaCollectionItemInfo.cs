/*
 * Holds the size value that MediaCollection.CollectionSize adds up for each item; it starts at 0.
 */
using TalleMex.Util;

namespace TalleMex.Media
{
    public class MediaCollectionItemInfo
    {
        double m_itemSize;

        public double ItemSize
        {
            get
            {
                return m_itemSize;
            }
            set
            {
                m_itemSize = value;
            }
        }
    }
}
