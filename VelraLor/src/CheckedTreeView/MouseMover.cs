/*
 * Keeps the hover image on only the node whose check strip is under the cursor. When the found
 * node changes, the old node loses the hover image and the new one gains it.
 */
using System.Windows.Forms ;

namespace CheckedTreeView
{
	public class MouseMover 
	{
		NodeFinder finder;
		TalvetraTreeNode overNode = null;
		public MouseMover(TreeNodeCollection nodes) 
		{
			finder = new NodeFinder(nodes);
		}
		
		public void Mover(System.Drawing.Point cusorPosition)
		{
			TalvetraTreeNode foundNode = finder.FindNode(cusorPosition);
			if(foundNode == overNode)
				return ;
			if(overNode != null)
			{
				overNode.SetIsOver = false ;
			}
			if(foundNode != null)
			{
				foundNode.SetIsOver = true ;
			}
			overNode  = foundNode;
		}
		
		
	}
}
