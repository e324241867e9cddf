/*
 * Keeps a two-level map from a source path to the media items associated with it, and from each
 * item to the path it is given. PathAssociationCollection maps each source PathGeneric to a
 * PathAssociation, which in turn maps MediaCollectionItem to PathGeneric. Both indexers add a
 * missing key or replace an existing one, and both return null for a missing key. RemoveTarget
 * drops an item from every source, then discards sources left with no items.
 */
using System;
using System.Collections;

using TalleMex.Media;
using TalleMex.Media.Pathes;

namespace TalleMex.FileManagers
{
    public class PathAssociation
    {
        // the keys are MediaCollectionItem and values are Pathes
        // the SortedList is using a specific comparator
        private SortedList m_Locations = new SortedList(new ItemsComparer());

        public PathAssociation()
        {
            // nothing to be done
        }

        public PathGeneric this[MediaCollectionItem target]
        {
            set
            {
                if (m_Locations.ContainsKey(target))
                {
                    m_Locations[target] = value;
                }
                else
                {
                    m_Locations.Add(target, value);
                }
            }
            get
            {
                // The non-generic SortedList returns null for a missing key, so this getter yields
                // null rather than throwing.
                return m_Locations[target] as PathGeneric;
            }
        }

        public int RemoveItem(MediaCollectionItem target)
        {
            m_Locations.Remove(target);
            // Returns how many items remain, which RemoveTarget uses to spot associations that
            // became empty. Removing an absent item changes nothing and still returns the count.
            return m_Locations.Count;
        }

        // number of associated locations
        public int Size
        {
            get
            {
                return m_Locations.Count;
            }
        }

        private class ItemsComparer : IComparer
        {
            #region IComparer Members

            public int Compare(object x, object y)
            {
                if (x == null && y == null)
                    return 0;
                else if (x != null && y == null)
                    return 1;
                else if (x == null && y != null)
                    return -1;

                MediaCollectionItem lhs = (MediaCollectionItem)x;
                MediaCollectionItem rhs = (MediaCollectionItem)y;

                int ret = lhs.MediaProps.CompareTo(rhs.MediaProps);
                return ret;
            }

            #endregion
        }

    }

    public class PathAssociationCollection
    {
        // contains key - source path and values PathAssociation
        private SortedList m_Associations = new SortedList();

        public PathAssociationCollection()
        {
        }

        public PathAssociation this[PathGeneric source]
        {
            set
            {
                if (m_Associations.ContainsKey(source))
                {
                    m_Associations[source] = value;
                }
                else
                {
                    m_Associations.Add(source, value);
                }
            }
            get
            {
                return m_Associations[source] as PathAssociation;
            }
        }

        public void RemoveTarget(MediaCollectionItem target)
        {
            Boolean bProcessCeanUp = false;
            foreach (PathAssociation info in m_Associations.Values)
            {
                // Any association whose count is 0 after the removal, including one that was
                // already empty, triggers the rebuild below.
                if (info.RemoveItem(target) == 0)
                {
                    bProcessCeanUp = true;
                }
            }

            if (bProcessCeanUp)
            {
                // Empty entries are dropped by copying the rest into a new list, because removing
                // from m_Associations while enumerating it would throw.
                SortedList newList = new SortedList();

                foreach (DictionaryEntry item in m_Associations)
                {
                    PathAssociation value = item.Value as PathAssociation;
                    if (value.Size != 0)
                        newList.Add(item.Key, item.Value);
                }

                m_Associations = newList;
            }
        }
    }
}
