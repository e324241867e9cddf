using System;
using System.Collections.Generic;

namespace VelraLor.Preview
{
    /// <summary>
    /// Represent collection
    /// </summary>
    public class ItemCollection
    {
        /// <summary>
        /// Stores items
        /// </summary>
        private System.Collections.ArrayList list = new System.Collections.ArrayList();

        /// <summary>
        /// Items count
        /// </summary>
        public int Count { get { return list.Count; } }
        /// <summary>
        /// Indexer
        /// </summary>
        /// <param name="index">index</param>
        /// <returns>item</returns>
        public DataItem this[int index]{ get { return (DataItem)list[index]; } }
        /// <summary>
        /// Removes item
        /// </summary>
        /// <param name="item">item to remove</param>
        public void Remove(DataItem item)
        {
            // ArrayList.Remove already ignores missing items, so the Contains test only adds a
            // second search; only the first matching item is removed.
            if (list.Contains(item))
                list.Remove(item);
        }
        /// <summary>
        /// Adds new item
        /// </summary>
        /// <param name="item">item to add</param>
        public void Add(DataItem item)
        { list.Add(item); }
        /// <summary>
        /// Clears item collection
        /// </summary>
        public void Clear()
        { list.Clear(); }
    }
}
