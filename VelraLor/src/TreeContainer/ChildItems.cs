using System.Collections;

namespace TreeContainer
{
    /// <summary>
    /// The children of one item, or the top level of the tree, kept in text order.
    /// </summary>
    public class ChildItems : IItems
    {
        private ArrayList _list = new ArrayList();

        public int Count
        {
            get { return _list.Count; }
        }

        public IItem this[int index]
        {
            get { return (IItem)_list[index]; }
        }

        /// <summary>
        /// Inserts after every item whose text sorts before or equal to the new item's text,
        /// ignoring case.
        /// </summary>
        public void AddSort(Item item)
        {
            int index = 0;
            while (index < _list.Count && string.Compare(((Item)_list[index]).Data.Text, item.Data.Text, true) <= 0)
            {
                index++;
            }
            _list.Insert(index, item);
        }

        /// <summary>
        /// Removes the item from this level or, failing that, from the levels below.
        /// </summary>
        public void Remove(IItem item)
        {
            if (_list.Contains(item))
            {
                _list.Remove(item);
                return;
            }
            foreach (Item child in _list)
            {
                ((ChildItems)child.Items).Remove(item);
            }
        }

        public void Clear()
        {
            _list.Clear();
        }

        public void ExpandAll()
        {
            foreach (Item child in _list)
            {
                child.Data.IsExpanded = true;
                ((ChildItems)child.Items).ExpandAll();
            }
        }

        public void DeSelect()
        {
            foreach (Item child in _list)
            {
                child.Data.DeSelect();
                ((ChildItems)child.Items).DeSelect();
            }
        }

        /// <summary>
        /// Number of rows the tree takes: every item, and the children of expanded items.
        /// </summary>
        public int VisibleRowCount
        {
            get
            {
                int count = 0;
                foreach (Item child in _list)
                {
                    count++;
                    if (child.Data.IsExpanded)
                    {
                        count += ((ChildItems)child.Items).VisibleRowCount;
                    }
                }
                return count;
            }
        }
    }
}
