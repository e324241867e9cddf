/*
 * Finds the first selected item in an item tree. It reports that item's direct children, or the
 * item itself when it has none. The list is rebuilt on every read.
 */
using System.Collections;

namespace TreeContainer
{
	/// <summary>
	/// 선택된 아이템들
	/// </summary>
	public class SelectedItems
	{
		/// <summary>
		/// 아이템들을 가지고 있는 부모
		/// </summary>
		private IItems _items;
	
			
		/// <summary>
		/// 생성자
		/// </summary>
		public SelectedItems(IItems items)
		{
			_items = items;
		}

		/// <summary>
		/// 선택된 아이템을 찾는다.
		/// </summary>
		private IItem _findSelectItem( IItems items )
		{
			// Depth-first pre-order search: each item is tested before its descendants, and
			// collapsed branches are searched as well.
			for ( int i = 0; i < items.Count; i++ )
			{
				IItem item = items[i];
				if ( item.Data.IsSelected )
				{
					return item;
				}

				IItem result = _findSelectItem( item.Items );
				if ( result != null )
					return result;
			}
			return null;
		}
		
		/// <summary>
		/// 리스트
		/// </summary>
		public ArrayList Items
		{
			get
			{
				ArrayList list = new ArrayList();
				// Example: a selected item with three children yields those three children, a
				// selected leaf yields just itself, and no selection yields an empty list.
				IItem selectedParentItem = _findSelectItem(_items);
				if ( selectedParentItem != null )
				{
                    if (selectedParentItem.Items.Count > 0)
                    {
                        for (int i = 0; i < selectedParentItem.Items.Count; i++)
                        {
                            list.Add(selectedParentItem.Items[i]);
                        }
                    }
                    else
                    {
                        list.Add(selectedParentItem);
                    }
				}
				return list;
			}
		}
	}
}
