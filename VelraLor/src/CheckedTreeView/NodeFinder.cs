/*
 * Maps points to nodes and counts visible rows by walking the tree depth-first in display order,
 * entering only expanded nodes. Every node is cast to TalvetraTreeNode, so a plain TreeNode in the
 * collection throws.
 */
using System.Windows.Forms ;
using System.Drawing;

namespace CheckedTreeView
{
	public class NodeFinder
	{
		TreeNodeCollection nodes;

		public NodeFinder(TreeNodeCollection nodes)
		{
			this.nodes = nodes;
		}

        public int RowCount
        {
            get
            {
                return rowCount(this.nodes);
            }
        }
        /// <summary>
        /// Example: two roots, the first expanded with three collapsed children, give 2 + 3 = 5
        /// rows.
        /// </summary>
        private int rowCount(TreeNodeCollection nodes)
        {
            int count = nodes.Count;
            for (int i = 0; i < nodes.Count; i++)
            {
                if (((TalvetraTreeNode)nodes[i]).IsExpanded)
                {
                    count += rowCount(((TalvetraTreeNode)nodes[i]).Nodes);
                }
            }
            return count;
        }
		

		public TalvetraTreeNode FindNode(Point cursorPosition)
		{
			return findNodeRecusive(cursorPosition,nodes,false);	
		}

		private TalvetraTreeNode findNodeRecusive(Point cursorPosition , TreeNodeCollection nodes , bool onlyTopBottom)
		{
			for(int i = 0 ; i < nodes.Count ; i++)
			{
				
				TalvetraTreeNode node = (TalvetraTreeNode)nodes[i];

				if(node.GetIsOver(cursorPosition,onlyTopBottom))
				{
					return node;
				}
				if(node.IsExpanded)
				{					
					TalvetraTreeNode foundNode = findNodeRecusive( cursorPosition ,node.Nodes ,onlyTopBottom) ;
					if(foundNode != null)
					{
						return foundNode ;
					}
				}
			}
			return null ;		
		}
		/// <summary>
		/// Matches on the row's vertical band alone and ignores x. Any y inside a visible row
		/// returns that row's node.
		/// </summary>
		public TalvetraTreeNode FindNode(int y)
		{
			return findNodeRecusive(new Point(0,y),nodes,true);	
		}
	}
}
