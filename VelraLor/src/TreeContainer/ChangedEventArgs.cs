using System;

namespace TreeContainer
{
    public delegate void ChangedHadler(object sender, ChangedEventArgs args);

    /// <summary>
    /// Carries the item whose row the user changed.
    /// </summary>
    public class ChangedEventArgs : EventArgs
    {
        private Item _item;

        public ChangedEventArgs(Item item)
        {
            _item = item;
        }

        public Item Item
        {
            get { return _item; }
        }
    }
}
