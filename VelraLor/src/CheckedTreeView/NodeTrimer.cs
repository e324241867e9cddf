/*
 * Computes the pixel width needed to show every visible node of a TalvetraCheckedTreeView. The
 * result is the largest value of nesting level times 19 plus the text's measured width in the
 * tree's font.
 */
using System.Windows.Forms ;
namespace CheckedTreeView
{
	public class NodeTrimer
	{
		const int _step = 19;
		System.Drawing.Graphics _graphics;
		TalvetraCheckedTreeView _treeView ;
		public NodeTrimer(TalvetraCheckedTreeView treeView)
		{
			_treeView = treeView ;
			Button button = new Button();
			// A throwaway Button supplies the Graphics, which is used only for MeasureString.
			_graphics =  button.CreateGraphics();
		}
		private int _width;
		public int Width
		{
			get
			{
				_width = 0;				
				_findMax(_treeView.Nodes , 0);				
				return _width;
			}
		}
		private void _findMax(TreeNodeCollection nodes , int nestingLevel)
		{
			for(int i = 0 ; i < nodes.Count ; i++)
			{
				
				TreeNode node = nodes[i] ;
				_saveIfmax(node ,nestingLevel);
				if(node.IsExpanded)
				{
					_findMax(node.Nodes ,nestingLevel+1);
				}
			}
		}
		
		private void _saveIfmax(TreeNode node ,int nestingLevel)
		{
			// Example: a node two levels deep whose text measures 60 pixels needs 2 * 19 + 60 =
			// 98.
			int tempWidth = nestingLevel * _step + _graphics.MeasureString(node.Text,_treeView.Font).ToSize().Width;
			if(tempWidth > _width)
			{
				_width = tempWidth ;
			}
		}
	}
}
