/*
 * Models one node in a tree of media lists. Each collection keeps its own items in a SortedList
 * keyed by item ID, and links to a parent and to child collections. Setting parentCollection wires
 * both directions, and getDepth, getRootCollection, RelativePath and RootPath all walk the parent
 * links upward. Contents are filled on demand: listMediaItems and listMediaCollections call load,
 * which asks the owning media database to populate this collection once. Items added directly are
 * stored as clones, not as the caller's instance.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using TalleMex.DeviceManager;
using TalleMex.Util;
using TalleMex.Media.MediaDBs;
using TalleMex.Media.Pathes;
using TalleMex.Media.MediaProps;
using TalleMex.Media.IDS;
using TalleMex.Media.MediaLocations;
using TalleMex.Engine.MediaLists;
using TalleMex.Engine.DeviceProfiles.Preferences;
using TalleMex.Engine.MediaItems;

namespace TalleMex.Media
{
    public class MediaCollection
    {
       

        /// <summary>
        /// Cached list ID derived from location; it stays null until ID is first read or
        /// CopyPropsFrom copies one in.
        /// </summary>
        private MediaListId m_ID;
        private MediaListFormat m_mediaListFormat = MediaListFormat.none;
        /// <summary>
        /// Items keyed by their MediaItemId; the list is created on first access through
        /// mediaCollectionItems.
        /// </summary>
        private SortedList m_mediaCollectionItems;
        private string m_displayName;
        private MediaAction m_action;
        /// <summary>
        /// Upward link that depth, root and path calculations follow until they reach null.
        /// </summary>
        private MediaCollection m_parentCollection = null;

        private UniversalLocation m_location;
        private MediaDBGeneric m_parentMediaDB;

        private MediaTypeFlags m_mediaType;



        public MediaDBGeneric parentMediaDB
        {
            get
            {
                return m_parentMediaDB;
            }
        }

        /// <summary>
        /// Setting a non-null parent also appends this collection to that parent's
        /// childCollections, so the tree can be walked downward. Setting null only clears the
        /// upward link.
        /// </summary>
        public MediaCollection parentCollection
        {
            get
            {
                return m_parentCollection;
            }
            set
            {
                m_parentCollection = value;
                if (m_parentCollection != null)
                {
                    m_parentCollection.childCollections.Add(this);
                }
            }
        }
        /// <summary>
        /// Filled by each child's parentCollection setter. The foreach loops in this class cast
        /// every entry, so anything placed here must be a MediaCollection or the loop throws
        /// InvalidCastException.
        /// </summary>
        public ArrayList childCollections = new ArrayList();

        /// <summary>
        /// Searches this collection's own items first, then recurses depth-first into the children
        /// and stops at the first hit. The match is exact equality of MediaType, unlike
        /// GetItemsCount, which counts any overlapping flag bit. Items without MediaProps never
        /// match.
        /// </summary>
        public bool hasAnyItemOfType(MediaTypeFlags type)
        {
            bool rez = false; 

            foreach (MediaCollectionItem item in this.mediaCollectionItems.Values)
            {
                if (item.MediaProps != null && item.MediaProps.MediaType == type)
                {
                    rez = true;
                    break;
                }
            }

            if (!rez)
            {
                foreach (MediaCollection childCollection in this.childCollections)
                {
                    rez = childCollection.hasAnyItemOfType(type);
                    if (rez)
                    {
                        break;
                    }
                }
            }

            return rez;
        }

        /// <summary>
        /// Only the owning database is set here; without it, load does nothing.
        /// </summary>
        public MediaCollection(MediaDBGeneric _parentMediaDB)
        {
            m_parentMediaDB = _parentMediaDB;
        }
        public MediaListFormat mediaListFormat
        {
            get
            {
                return m_mediaListFormat;
            }
            set
            {
                m_mediaListFormat = value;
            }
        }
        /// <summary>
        /// Set by load after the first attempt, whether or not that attempt succeeded.
        /// </summary>
        private bool isLoaded = false;

        /// <summary>
        /// Counts parent links up to the root: a root returns 0, its child 1 and a grandchild 2.
        /// </summary>
        public int getDepth()
        {
            MediaCollection _collection = this;

            int rez = 0;
            while (_collection.parentCollection != null)
            {
                rez++;
                _collection = _collection.parentCollection;
            }

            return rez;

        }

        /// <summary>
        /// Sums ItemInfo.ItemSize over this collection's own items only, leaving out children. An
        /// item whose ItemInfo was never set adds 0, because that getter creates an empty one.
        /// </summary>
        public double CollectionSize
        {
            get
            {
                double size = 0;
                foreach (MediaCollectionItem item in mediaCollectionItems.Values)
                {
                    size += item.ItemInfo.ItemSize;
                }

                return size;
            }
        }


        /// <summary>
        /// List Id - for instance - c:\Music or \Device\storage\audios or MyMusic on WMP
        /// </summary>
        public MediaListId ID
        { 
            get
            {
                // Built from whatever location holds at the first read and then reused; the
                // location setter replaces it after that.
                if (m_ID == null)
                {
                    m_ID = new MediaListId(location);
                }
                return m_ID;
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
        /// Adds a clone keyed by item.ID unless that key is already present. It returns true in
        /// both cases and false only for null. Through ref, the caller's variable is switched to
        /// the stored clone when one is added, and left as it is when the key already existed.
        /// </summary>
        public bool AddItem(ref MediaCollectionItem item)
        {

            if (item == null)
            {
                return false;
            }

            if (!mediaCollectionItems.Contains(item.ID))
            {
                item = (MediaCollectionItem)item.Clone();
                mediaCollectionItems.Add(item.ID, item);
            }

            return true;
        }

        /// <summary>
        /// Same as the ref overload, except that the caller keeps its own instance, which is not
        /// the one stored.
        /// </summary>
        public bool AddItem(MediaCollectionItem item)
        {

            if (item == null)
            {
                return false;
            }

            if (!mediaCollectionItems.Contains(item.ID))
            {
                item = (MediaCollectionItem)item.Clone();
                mediaCollectionItems.Add(item.ID, item);
            }

            return true;
        }

        /// <summary>
        /// Removes by item.ID; SortedList.Remove ignores a key that is not present.
        /// </summary>
        public bool RemoveItem(MediaCollectionItem item)
        {
            bool rez = false;

            if (item != null)
            {
                mediaCollectionItems.Remove(item.ID);
            }

            return rez;
        }

        /// <summary>
        /// Created empty on first read, so callers never get null. The setter can replace the whole
        /// list, and after a null assignment the next read makes a fresh empty one.
        /// </summary>
        public SortedList mediaCollectionItems
        {
            get
            {
                if (m_mediaCollectionItems != null)
                {
                    return m_mediaCollectionItems;
                }
                return m_mediaCollectionItems = new SortedList();
            }
            set
            {
                m_mediaCollectionItems = value;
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

        public UniversalLocation location  
        {
            get
            {
                return m_location;
            }
            // The cached ID is rebuilt whenever one has already been built; otherwise it is
            // left to the lazy getter.
            set
            {
                if (m_ID != null)
                {
                    m_ID = new MediaListId(value);
                }
                m_location = value;
            }
        }


        /// <summary>
        /// Location is assigned before m_ID, so the location setter's rebuild cannot overwrite the
        /// copied ID. Reading collection.ID builds the source's ID if it had none, and both
        /// collections then hold the same ID object. Items, children, parent and load state are not
        /// copied.
        /// </summary>
        public void CopyPropsFrom(MediaCollection collection)
        {
            this.displayName = collection.displayName;
            this.location = collection.location;
            this.m_ID = collection.ID;

            this.action = collection.action;

            this.mediaType = collection.mediaType;
        }



        /// <summary>
        /// The non-generic SortedList indexer yields null for an absent key, so a missing item
        /// returns null instead of throwing.
        /// </summary>
        public MediaCollectionItem findMediaItem(MediaItemId id)
        {
            MediaCollectionItem rez = mediaCollectionItems[id] as MediaCollectionItem; 

            return rez;
        } 

        /// <summary>
        /// Follows parent links until one is null; a collection with no parent returns itself.
        /// </summary>
        public MediaCollection getRootCollection()
        {
            MediaCollection rez = this;
            while (rez.parentCollection != null)
            {
                rez = rez.parentCollection;
            }

            return rez;
        }

        public string RelativePath   //Again - for instance - c:\Music -->\iPod_Control \Music
        {
            get
            {
                // Each non-root level prepends a backslash and the file name of its native path,
                // and the root's own name is left out. For root C:\Music with child Rock and
                // grandchild Live, the grandchild gives \Rock\Live and the root gives an empty
                // string.
                string _str = "";
                MediaCollection iter_Collection = this;
                while (iter_Collection.parentCollection != null)
                {
                    _str = @"\" + iter_Collection.location.nativePath.GetFileName() + _str;
                    iter_Collection = iter_Collection.parentCollection;
                }

                return _str;
            }
        }


        /// <summary>
        /// Same upward walk as getRootCollection, returning the root's native path.
        /// </summary>
        public PathGeneric RootPath
        {
            get
            {
                MediaCollection iter_Collection = this;
                while (iter_Collection.parentCollection != null)
                {
                    iter_Collection = iter_Collection.parentCollection;
                }

                return iter_Collection.location.nativePath;
            }
        }

        /// <summary>
        /// Counts own items, not children, whose MediaType shares at least one flag bit with the
        /// argument. Passing a combination of flags therefore counts items of any of them, and a
        /// zero argument counts none.
        /// </summary>
        public int GetItemsCount(MediaTypeFlags mediaType)
        {
            var rez = 0;

            foreach (MediaCollectionItem item in this.mediaCollectionItems.Values)
            {
                if ((item.MediaProps != null) &&
                    ((item.MediaProps.MediaType & mediaType) != 0))
                {
                    rez++;
                }
            }

            return rez;
        }

        public bool IsLoaded
        {
            get
            {
                return isLoaded;
            }
            set
            {
                isLoaded = value;
            }
        }

        /// <summary>
        /// Loads at most once per collection: the flag is set after the database call whatever that
        /// call returns. A collection without a parent database stays unloaded and returns true.
        /// With recursive set, children present after this collection's load are loaded too, but
        /// their results are not folded into the return value. An already loaded collection returns
        /// true without visiting its children.
        /// </summary>
        public bool load(bool recursive)
        {
            bool rez = true;
            
            if (!IsLoaded)
            {
                if (parentMediaDB != null)
                {
                    rez = parentMediaDB.loadMediaCollection(this);
                    IsLoaded = true;
                    
                    if (recursive)
                    {
                        foreach (MediaCollection collection in childCollections)
                        {
                            collection.load(recursive);
                        }
                    }

                }
            }

            return rez;
        }

        /// <summary>
        /// Non-recursive load, then the live child list itself rather than a copy.
        /// </summary>
        public ArrayList listMediaCollections()
        {
            load(false);
            return childCollections;
        }


        /// <summary>
        /// Non-recursive load, then the live item list itself, so changes to it change the
        /// collection.
        /// </summary>
        public SortedList listMediaItems()
        {
            load(false);
            return mediaCollectionItems;
        }
    }
}
