/*
 * Compares two ListViewItems by the text of one subitem, ignoring case, for use as a ListView
 * sorter. It defaults to column 0 ascending. When IsAsc is false, the result is negated to give
 * descending order.
 */
using System.Collections;
using System.Windows.Forms;

namespace Grid
{
    public class ColumnSorter : IComparer
    {
        private int _columnToSortl;
        private bool _isAsc;
        private CaseInsensitiveComparer _objectCompare;

        public ColumnSorter()
        {
            _columnToSortl = 0;
            _isAsc = true;
            _objectCompare = new CaseInsensitiveComparer();
        }

        public int Compare(object x, object y)
        {
            int result;
            ListViewItem listviewX = (ListViewItem)x;
            ListViewItem listviewY = (ListViewItem)y;
            // The column index must exist in both items' SubItems; index 0 is the item's own text.
            result = _objectCompare.Compare(listviewX.SubItems[_columnToSortl].Text,listviewY.SubItems[_columnToSortl].Text);
            if (_isAsc)
            {
                return result;
            }
            return -result;

        }

        public int SortColumn
        {
            set { _columnToSortl = value; }
        }

        public bool IsAsc
        {
            set { _isAsc = value; }
        }
    }
}
