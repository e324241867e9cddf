/*
 * Holds column widths for a grid, either per column or as one total split evenly. ColumnsCount
 * must be set first because it allocates the width array; setting AllWidth switches GetColumnWidth
 * to even splitting, and SetColumnsWidth switches it back.
 */
using System.Windows.Forms;

namespace Grid
{
	/// <summary>
	/// Summary description for SizeSet.
	/// </summary>
	public class SizeSet
	{
		public SizeSet()
		{
		}
		private int[] _columnsWidth;
		public bool IsInitialize
		{
			get{return (this._columnsWidth!=null);}
		}
		public int ColumnsCount
		{
			get
			{
				return this._columnsWidth.Length;
			}
			set
			{
				// Replaces the array with a zeroed one, so all earlier widths are lost.
				this._columnsWidth = new int[value];
			}
		}
		private int _allWidth;
		private bool _isSetAllWidth = false;
		public int AllWidth
		{
			get
			{
				if(this._isSetAllWidth)
				{
					return this._allWidth;
				}
				else
				{
					int width = 0;
					for(int i=0;i<this._columnsWidth.Length;i++)
					{
						width += this._columnsWidth[i];
					}
					return width;
				}
			}
			set
			{
				this._allWidth = value;
				_isSetAllWidth = true;
			}
		}
		public int GetColumnWidth(int index)
		{
                    if (this._isSetAllWidth)
			{
                            // Non-last columns get the truncated share and the last column takes
                            // the remainder, so 100 over 3 columns gives 33, 33 and 34.
                            if (index != this._columnsWidth.Length - 1)
				{
                                    return this._allWidth / this._columnsWidth.Length;
				}
				else
				{
					
					int width  = 0;
					for(int i=0;i<this._columnsWidth.Length - 1;i++)
					{
						width += this.GetColumnWidth(i);
					}

					return (this._allWidth - width);
				}
			}
			else
			{
				return this._columnsWidth[index];
			}

		}
		public void SetColumnsWidth(int index,int value)
		{
			this._columnsWidth[index] = value;
			_isSetAllWidth = false;
		}
	}
}
