/*
 * Stores one string of data for each side of a pair of comparable items, and lets the pair be
 * looked up in either order. Entries live in a lazily created SortedList whose keys are
 * SnapShotItem objects, ordered by their first item and then their second. addSnapShotItem keeps
 * at most one entry per unordered pair by removing both orderings before adding, and the getters
 * try both orderings. Serialize writes the entry count and then each entry; Deserialize reads them
 * back in the same order and replaces whatever the list held.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TalleMex.Util;

namespace TalleMex.Engine
{
    public class SnapShot : IALTSerializable
    {
        /// <summary>
        /// The list is created on first access, so every member can use it without a null check,
        /// including Deserialize when the constructor calls it.
        /// </summary>
        private SortedList snapShotData
        {
            get
            {
                if (m_snapShotData == null)
                {
                    m_snapShotData = new SortedList();
                }
                return m_snapShotData;
            }
        }
        private SortedList m_snapShotData = null;

        public SnapShot()
        {
        }

        #region ISerializable
        public SnapShot(Serializer serializer)
        {
            Deserialize(serializer);
        }

        public void Serialize(Serializer serializer)
        {
            int length = snapShotData.Count;
            serializer.writer.Write(length);
            for (int i = 0; i < length; i++)
            {
                // Key and value are the same object, so writing the keys alone captures every
                // entry.
                serializer.Serialize((SnapShotItem)snapShotData.GetKey(i));
            }
        }

        public void Deserialize(Serializer serializer)
        {
            snapShotData.Clear();
            int length = serializer.reader.ReadInt32();
            for (int i = 0; i < length; i++)
            {
                object item = serializer.Deserialize();
                // Each item is both key and value; SortedList.Add throws if two items that were
                // read compare equal.
                snapShotData.Add(item, item);
            }
        }
        #endregion

        /// <summary>
        /// Returns the data stored for the left item of the pair, whatever order the pair was added
        /// in, or null if the pair is unknown. Example: after addSnapShotItem(A, B, "x", null),
        /// getLeftItemData(A, B) finds (A, B) and returns "x". getLeftItemData(B, A) misses (B, A),
        /// then finds (A, B) and returns getData(B), which is "".
        /// </summary>
        public string getLeftItemData(IComparable left, IComparable right)
        {
            // Data fields take no part in the comparison, so a key with null data still finds the
            // stored entry.
            SnapShotItem dummy = new SnapShotItem(left, right, null, null);
            if (snapShotData.Contains(dummy))
            {
                return ((SnapShotItem)snapShotData[dummy]).getData(left);
            }
            dummy = new SnapShotItem(right, left, null, null);
            if (snapShotData.Contains(dummy))
            {
                return ((SnapShotItem)snapShotData[dummy]).getData(left);
            }
            return null;
        }

        public string getRightItemData(IComparable left, IComparable right)
        {
            // Swapping the arguments makes the right item the one whose data is returned.
            return getLeftItemData(right, left);
        }

        public void addSnapShotItem(IComparable left, IComparable right, string leftData, string rightData)
        {
            // A null item, or a call with no data on either side, is ignored. If only one side is
            // missing, that side is stored as an empty string.
            if (left == null || right == null)
            {
                return;
            }
            if (leftData == null && rightData == null)
            {
                return;
            }
            if (leftData == null)
            {
                leftData = "";
            }
            if (rightData == null)
            {
                rightData = "";
            }
            SnapShotItem dummyL = new SnapShotItem(left, right, leftData, rightData);
            SnapShotItem dummyR = new SnapShotItem(right, left, rightData, leftData);
            // Removing both orderings stops (left, right) and (right, left) from existing
            // together. It also lets the Add below succeed, since SortedList.Add throws on a key
            // that is already present.
            if (snapShotData.Contains(dummyL))
            {
                snapShotData.Remove(dummyL);
            }
            if (snapShotData.Contains(dummyR))
            {
                snapShotData.Remove(dummyR);
            }
            snapShotData.Add(dummyL, dummyL);
        }

        private class SnapShotItem : IComparable, IALTSerializable
        {
            private IComparable item1, item2;
            private string data1, data2;

            public SnapShotItem(IComparable _item1, IComparable _item2, string _data1, string _data2)
            {
                item1 = _item1;
                item2 = _item2;
                data1 = _data1;
                data2 = _data2;
            }

            public string getData(IComparable _item)
            {
                string retval = null;

                // Returns the data paired with whichever stored item compares equal to _item, or
                // null if neither does.
                if (item1.CompareTo(_item) == 0)
                {
                    retval = data1;
                }
                else if (item2.CompareTo(_item) == 0)
                {
                    retval = data2;
                }
                return retval;
            }

            #region IComparable Members

            public int CompareTo(object obj)
            {
                // Entries are ordered by item1 and then item2, and data is ignored. The cast
                // throws if obj is not a SnapShotItem.
                SnapShotItem obj2 = (SnapShotItem)obj;
                int retval = item1.CompareTo(obj2.item1);
                if (retval == 0)
                {
                    retval = item2.CompareTo(obj2.item2);
                }
                return retval;
            }

            #endregion

            #region IALTSerializable Members

            public SnapShotItem(Serializer serializer)
            {
                Deserialize(serializer);
            }

            public void Serialize(Serializer serializer)
            {
                if (item1 != null)
                {
                    // Stored items must also implement IALTSerializable, or this cast throws.
                    serializer.Serialize((IALTSerializable)item1);
                }
                if (data1 != null)
                {
                    serializer.writer.Write(data1);
                }
                if (item2 != null)
                {
                    serializer.Serialize((IALTSerializable)item2);
                }
                if (data2 != null)
                {
                    serializer.writer.Write(data2);
                }
            }

            public void Deserialize(Serializer serializer)
            {
                // Fields are read in the order Serialize writes them: item, data, item, data.
                item1 = (IComparable)serializer.Deserialize();
                data1 = serializer.reader.ReadString();
                item2 = (IComparable)serializer.Deserialize();
                data2 = serializer.reader.ReadString();
            }

            #endregion
        }
    }
}
