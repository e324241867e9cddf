/*
 * Represents one media item inside a MediaCollection: its location, name, action, media properties
 * and size info. Its ID is derived lazily from location and is the key in the owning collection's
 * SortedList. Clone produces the copy that MediaCollection.AddItem stores, duplicating the
 * properties while sharing the location.
 */
using System;
using TalleMex.Media.Pathes;
using TalleMex.Media.MediaLocations;
using TalleMex.Media.IDS;
using TalleMex.Media.MediaProps;
using TalleMex.Engine.MediaItems;

namespace TalleMex.Media
{
    public class MediaCollectionItem : ICloneable
    {
        private UniversalLocation m_location;
        private string m_displayName;
        private MediaAction m_action;

        private MediaItemId m_ID;
        /// <summary>
        /// Built from location on first read and cached. The location setter refreshes it only when
        /// a previous location existed.
        /// </summary>
        public MediaItemId ID
        {
            get
            {
                if (m_ID == null)
                {
                    m_ID = new MediaItemId(location);
                }
                return m_ID;
            }
        }

        public MediaCollectionItem()
        {
        }  

        public UniversalLocation location
        {
            get
            {
                return m_location;
            }
            set
            {
                // The first assignment leaves m_ID untouched; later assignments rebuild it from
                // the new value.
                if (m_location != null)
                {
                    m_ID = new TalleMex.Media.IDS.MediaItemId(value);
                }
                m_location = value;
            }
        }

        public string displayName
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

        private MediaPropsGeneric m_mediaProps;
        public MediaPropsGeneric MediaProps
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

        public MediaAction action
        {
            get
            {
                return m_action;
            }
            set
            {
                m_action = value;
            }
        }

        MediaCollectionItemInfo m_itemInfo;
        /// <summary>
        /// Never null when read: a missing info object is created on the spot with ItemSize 0.
        /// </summary>
        public MediaCollectionItemInfo ItemInfo
        {
            get
            {
                if (m_itemInfo == null)
                {
                    m_itemInfo = new MediaCollectionItemInfo();
                }
                return m_itemInfo;
            }
            set
            {
                m_itemInfo = value;
            }
        }

        #region ICloneable Members

        /// <summary>
        /// Copies the name, the action and the location reference, and deep-copies MediaProps
        /// through its own Clone. The ID is not copied; it is rebuilt from the shared location on
        /// first read. ItemInfo is not copied either, so the clone reports ItemSize 0 until one is
        /// set.
        /// </summary>
        public object Clone()
        {
            MediaCollectionItem item = new MediaCollectionItem();
            item.m_displayName = this.m_displayName;
            item.m_location = this.m_location;
            item.action = this.action;
            item.m_mediaProps = (this.MediaProps != null) ? (MediaPropsGeneric)this.MediaProps.Clone() : null;

            return item;
        }

        #endregion

        /// <summary>
        /// Passes this item to MediaManager.loadProps and returns that call's result.
        /// </summary>
        public bool LoadProperties()
        {
            return MediaManager.loadProps(this);
        }
    }
}
