namespace TreeContainer
{
    /// <summary>
    /// An item of the tree grid. Its parent is the item above it, or the grid's RootItem for an
    /// item at the top; seen as an IItem, such a top item has no parent.
    /// </summary>
    public class Item : IItem, IChilded
    {
        private Data _data;
        private ChildItems _items = new ChildItems();
        private IChilded _parent = null;

        public Item()
        {
            _data = new Data(this);
        }

        /// <summary>
        /// Setting takes over only what a row can change: expansion, selection and check state.
        /// Text, value and expander stay as the item has them.
        /// </summary>
        public Data Data
        {
            get { return _data; }
            set
            {
                _data.IsExpanded = value.IsExpanded;
                _data.IsSelected = value.IsSelected;
                _data.State = value.State;
            }
        }

        public IItems Items
        {
            get { return _items; }
        }

        public IChilded Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        IItem IItem.Parent
        {
            get { return _parent as IItem; }
        }

        /// <summary>
        /// Adds a child in text order and reports the change up to the grid.
        /// </summary>
        public void Add(IItem item)
        {
            Item child = (Item)item;
            _items.AddSort(child);
            child.Parent = this;
            InformChildChange();
        }

        public void InformChildChange()
        {
            if (_parent != null)
            {
                _parent.InformChildChange();
            }
        }

        public void InfromDeselect()
        {
            if (_parent != null)
            {
                _parent.InfromDeselect();
            }
        }
    }
}
