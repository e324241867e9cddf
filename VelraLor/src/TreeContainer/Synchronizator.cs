/*
 * Copies data between tree items and the fixed set of row controls. Synchronize(startIndex) asks
 * ItemFinder for as many items as there are rows, starting at startIndex. It loads them into rows
 * in order and hides the rows left over. Synchronize(index, row) copies the other way.
 */
using System;

using System.Collections;



namespace TreeContainer

{
    public class Synchronizator
    {

        private ShowedItems _showedItems;

        private ChildItems _childItems;

        private ItemFinder _finder;

        public Synchronizator(ShowedItems showedItems, ChildItems childItems)

        {

            _showedItems = showedItems;

            _childItems = childItems;

            _finder = new ItemFinder(_childItems);
        }



        public void Synchronize(int startIndex)

        {

            ArrayList list = _finder.Find(startIndex, _showedItems.Count);

            for (int indexItem = 0; indexItem < list.Count; indexItem++)

            {

                _sincronize(_showedItems[indexItem], (Item)list[indexItem]);

            }

            // With 10 rows and 7 items found, rows 0-6 show data and rows 7-9 are hidden. If Find
            // returned more items than rows, the row indexer would throw.
            for(int indexItem = list.Count; indexItem < _showedItems.Count; indexItem++)

            {

                _showedItems[indexItem].Visible = false;

            }

        }



        private void _sincronize(ShowedItem showedItem, Item item)

        {

            showedItem.Visible = true;

            showedItem.Data = item.Data;

        }

        /// <summary>
        /// Writes a row's Data back into the item at index. Find must return at least one item, or
        /// indexing [0] throws.
        /// </summary>
        public Item Synchronize(int index, ShowedItem showedItem)
        {

            Item item = (Item)_finder.Find(index, 1)[0];

            item.Data = showedItem.Data;

            return item;

        }



    }



}
