/*
 * Turns a check state and a hover flag into an image list index. Unchecked, checked and partly
 * checked give 0, 1 and 2, and hovering adds 3.
 */
using System.Windows.Forms ;
namespace CheckedTreeView
{
	public class NodeImageMapper
	{
		const int unCheck = 0 ;
		const int check = 1 ;
		const int partlyCheck = 2 ;
		const int unCheckOver = 3 ;
		const int checkOver = 4 ;
		const int partlyCheckOver = 5 ;

		public NodeImageMapper()
		{}

		public int ImageIndex(CheckState state)
		{
			if(state == CheckState.Checked)
			{
				return check ;
			}
			else if(state == CheckState.Unchecked)
			{
				return unCheck;
			}
			else
			{
				// Every state other than Checked or Unchecked lands here. Indeterminate therefore
				// gives 2, or 5 when hovered.
				return partlyCheck ;
			}

		}
		public int ImageIndex(CheckState state , bool isOver)
		{
			if(isOver)
			{
				if(state == CheckState.Checked)
				{
					return checkOver ;
				}
				else if(state == CheckState.Unchecked)
				{
					return unCheckOver ;
				}
				else
				{
					return partlyCheckOver ;
				}
				
			}
			else
			{
				return ImageIndex(state);
			}
		}
	}
}
