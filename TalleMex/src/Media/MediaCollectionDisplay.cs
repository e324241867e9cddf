/*
 * Turns a MediaCollection tree into a parallel tree of display objects. The constructor copies the
 * id, name and type, wraps each item as a MediaCollectionItemDisplay, records four type flags from
 * the source's recursive hasAnyItemOfType, and then recurses into every child. Later, isChecked
 * walks the same tree, copying saved preferences onto the item displays and passing up whether any
 * item below is selected. Every node in the tree carries the same media DB id.
 */
using System.Collections.Generic;
using System.Collections;
using TalleMex.Media.MediaDBs;
using TalleMex.Media.IDS;
using TalleMex.Engine.DeviceProfiles.Preferences;
using TalleMex.Engine.MediaLists;

namespace TalleMex.Media
{
    /// <summary>
    /// UI snapshot of a MediaCollection tree, copied once at construction; later changes to the
    /// source are not seen.
    /// </summary>
    public class MediaCollectionDisplay : DisplayObject
    {
        /// <summary>
        /// Pairs the DB id passed to the constructor with the source collection's MediaListId;
        /// children get their own ids built the same way.
        /// </summary>
        private CompleteMediaListId m_ID;
        private CompleteMediaListId m_parentID;
        private string m_displayName;
        private UserChoice m_userChoice;
        private MediaTypeFlags m_mediaType;

        /// <summary>
        /// Nothing in this class sets or reads the collection's own choice; isChecked updates only
        /// the items' choices.
        /// </summary>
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
        /// <summary>
        /// Left null until the items getter first runs; the constructor fills it through that
        /// getter.
        /// </summary>
        private ArrayList m_items = null;

        /// <summary>
        /// Filled once from the source collection, including its children.
        /// </summary>
        private bool hasMusic = false;
        private bool hasVideo = false;
        private bool hasPhoto = false;
        private bool hasContatcs = false;
        public ArrayList childCollections = new ArrayList();


        public CompleteMediaListId ID
        {
            get
            {
                return m_ID;
            }
        }
        public CompleteMediaListId parentID
        {
            get
            {
                return m_parentID;
            }
        }



        /// <summary>
        /// The location is not stored separately; it is read back through the stored id's
        /// MediaListId.
        /// </summary>
        public TalleMex.Media.MediaLocations.UniversalLocation location  
        {
            get
            {
                return m_ID.mediaListId.location;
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

        public ArrayList items
        {
            get
            {
                if (m_items == null)
                {
                    m_items = new ArrayList();
                }
                return m_items;
            }
        }

        public MediaTypeFlags mediaType
        {
            get
            {
                return m_mediaType;
            }
            set
            {
                m_mediaType = value;
            }
        }

        /// <summary>
        /// Only the four single types are answered; combined flags or other values give false.
        /// </summary>
        public bool hasAnyItemOfType(MediaTypeFlags type)
        {
            bool rez = false;
            switch(type)
            {
                case MediaTypeFlags.Audio:
                    rez = hasMusic;
                    break;
                case MediaTypeFlags.Video:
                    rez = hasVideo;
                    break;
                case MediaTypeFlags.Pictures:
                    rez = hasPhoto;
                    break;
                case MediaTypeFlags.Contacts:
                    rez = hasContatcs;
                    break;
            } 
                     

            return rez;
        }

        public MediaCollectionDisplay(MediaDBId _mediaDBId,MediaCollection mediaCollection)
        {
            // Reading mediaCollection.ID makes the source build and cache its MediaListId from its
            // location if it has not done so yet.
            m_ID = new CompleteMediaListId(_mediaDBId, mediaCollection.ID);
            m_displayName = mediaCollection.displayName;

            this.mediaType = mediaCollection.mediaType;
            
            if (mediaCollection.parentCollection != null)
            {
                // A root collection gets a null parent id.
                m_parentID = new CompleteMediaListId( _mediaDBId, mediaCollection.parentCollection.ID);
            }
            else
            {
                m_parentID = null;
            }
            // SortedList values come out in key order, so the display items keep the source's
            // item-id order.
            foreach (MediaCollectionItem item in mediaCollection.mediaCollectionItems.Values)
            {
                items.Add(new MediaCollectionItemDisplay(m_ID,item));
            }

            // Each call walks the source subtree on its own, so the subtree can be scanned up to
            // four times. A parent with no direct items but a child holding an Audio item still
            // gets hasMusic = true.
            hasMusic = mediaCollection.hasAnyItemOfType(MediaTypeFlags.Audio);
            hasVideo = mediaCollection.hasAnyItemOfType(MediaTypeFlags.Video);
            hasPhoto = mediaCollection.hasAnyItemOfType(MediaTypeFlags.Pictures);
            hasContatcs = mediaCollection.hasAnyItemOfType(MediaTypeFlags.Contacts);

            // Builds a display object for each child, so the entire subtree is copied.
            foreach (MediaCollection col in mediaCollection.childCollections)
            {
                // The same _mediaDBId is passed down, which keeps every id in the subtree tied to
                // one DB.
                MediaCollectionDisplay collection = new MediaCollectionDisplay(_mediaDBId, col);
                childCollections.Add(collection);
            }
        }

        /// <summary>
        /// Copies each item's saved choice from itemPrefs, which is keyed by CompleteMediaItemId,
        /// and reports whether anything in this subtree is selected to sync. Children are always
        /// visited, even after a match, so every item gets its choice.
        /// </summary>
        public bool isChecked(SortedList itemPrefs)
        { 
            bool isChecked = false;

            foreach(MediaCollectionItemDisplay item in items)
            {
                // A missing key gives null from the SortedList indexer, and casting null succeeds,
                // so an item without a saved preference keeps its current userChoice.
                MediaItemPref pref = (MediaItemPref)itemPrefs[item.ID];
                if(pref!=null)
                {
                    item.userChoice =  pref.userChoice;
                    // Every stored choice is copied, but only selectedToSync marks the subtree as
                    // checked. For example, three items where only one is selectedToSync still
                    // make this return true.
                    if (item.userChoice == UserChoice.selectedToSync)
                    {
                        isChecked = true;
                    }
                }
            }

            foreach (MediaCollectionDisplay child in childCollections)
            {
                bool res = child.isChecked(itemPrefs);
                if (res)
                {
                    isChecked = true;
                }
            }

            return isChecked;
        }

        /// <summary>
        /// Returns the name copied from the source or set later through displayName, so it can be
        /// null if the source had no name.
        /// </summary>
        public override string ToString()
        {
            return m_displayName;
        }
    }
}
