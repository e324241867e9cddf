using System.Drawing;
using System.Windows.Forms;
using System.Collections;

namespace TreeContainer
{
	///<comments>
	///<para lang ="ko">아이템을 찾는 클래스</para>
	///<para lang ="en">This class finds present items.</para>
	///</comments>
	public class ItemFinder
	{
		///<comments>
		///<para lang ="ko">아이템들을 담은 자식들</para>
		///<para lang ="en">Child items</para>
		///</comments>
		private ChildItems _childItems;
		///<comments>
		///<para lang ="ko">찾기 시작할 인덱스</para>
		///<para lang ="en">Start index of searching</para>
		///</comments>
		private int _startIndex;
		///<comments>
		///<para lang ="ko">찾아진 아이템 리스트</para>
		///<para lang ="en">A list of founded item.</para>
		///</comments>
		private ArrayList list;
		private int _index = 0;
		private int _count = 0;
		private Graphics _gaphics;
		private Font _font;
		private int _width;
		///<comments>
		///<para lang ="ko">생성자</para>
		///<para lang ="en">Constructor</para>
		///</comments>
		public ItemFinder(ChildItems childItems)
		{
			this._childItems = childItems;
			// A throwaway button supplies a Graphics object for measuring text; it is never drawn.
			_gaphics = new Button().CreateGraphics();
		}

		///<comments>
		///<para lang ="ko">찾기를 설정한다.</para>
		///<para lang ="en">Set the finding.</para>
		///</comments>
		public ArrayList Find(int startIndex, int count)
		{
			// Each call starts a fresh list and counter, so one finder can be reused for several
			// page requests.
			_reset(startIndex, count);
			// Walks the tree depth-first from the top level, so rows come out in display order.
			_find(_childItems, 0);
			return list;
		}

		///<comments>
		///<para lang ="ko">찾기</para>
		///<para lang ="en">Find</para>
		///</comments>
		private void _find(IItems childItems, int nesetingLevel)
		{
			for (int i = 0; i < childItems.Count; i++)
			{
				// Stops once count items are collected; nested calls also stop because they read
				// the same list.
				if (!_isAll)
				{
					Item item = childItems[i] as Item;
					_add(item, nesetingLevel);
				}
				else
				{
					return;
				}
			}
		}

		///<comments>
		///<para lang ="ko">아이템을 추가한다.</para>
		///<para lang ="en">Add a item</para>
		///</comments>
		private void _add(Item item, int nestingLevel)
		{
			// Rows before startIndex are counted but not added, so _index is the row number among
			// expanded rows only. Example: startIndex 5, count 3 gives rows 5, 6 and 7.
			if (_index >= _startIndex)
			{
				// The nesting level is stored on the item only when it is added to the page.
				item.Data.NestingLevel = nestingLevel;
				list.Add(item);
			}
			_index++;
			// Children of collapsed items are skipped and do not take up row numbers.
			if (item.Data.IsExpanded)
			{
				nestingLevel++;
				_find(item.Items, nestingLevel);
			}
		}

		///<comments>
		///<para lang ="ko">리셋</para>
		///<para lang ="en">Reset</para>
		///</comments>
		private void _reset(int startIndex, int count)
		{
			this.list = new ArrayList();
			this._index = 0;
			this._count = count;
			this._startIndex = startIndex;
		}

		///<comments>
		///<para lang ="ko">모두 추가 되었는지 확인</para>
		///<para lang ="en">Check whether all was added or not</para>
		///</comments>
		private bool _isAll
		{
			get
			{
				return list.Count >= _count;
			}
		}

		///<comments>
		///<para lang ="ko">가장 길이가 긴 아이템을 찾는다.</para>
		///<para lang ="en">Find the item of longest length</para>
		///</comments>
		public int FindMax(Item item, Font font)
		{
			_width = 0;
			_font = font;
			_check(item, 0);
			return _width;
		}

		///<comments>
		///<para lang ="ko">가장 길이가 긴 아이템을 찾는다.</para>
		///<para lang ="en">Find the item of longest length</para>
		///</comments>
		public int FindMax(Font font)
		{
			_width = 0;
			_font = font;
			for (int i = 0; i < _childItems.Count; i++)
			{
			    _check((Item)_childItems[i], 0);
			}
			return _width;
		}


		///<comments>
		///<para lang ="ko">체크한다.</para>
		///<para lang ="en">Check.</para>
		///</comments>
		private void _check(Item item, int nestingLevel)
		{
            // Each nesting level adds 11 pixels of indent. Example: text 100 pixels wide at level
            // 2 gives 122.
            int width = _gaphics.MeasureString(item.Data.Text, _font).ToSize().Width + nestingLevel * 11;
			if (width > _width)
			{
				_width = width;
			}

			nestingLevel++;

			// Only expanded branches are measured, so collapsed children never widen the result.
			if (item.Data.IsExpanded)
			{
				for (int i = 0; i < item.Items.Count; i++)
				{
					_check((Item)item.Items[i], nestingLevel);
				}
			}
		}
	}
}
