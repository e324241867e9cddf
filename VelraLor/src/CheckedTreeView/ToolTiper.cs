/*
 * Shows a node's full text as a tooltip when the mouse moves over the tree. Leaving every node
 * deactivates the tooltip. Reaching a different node deactivates it and re-enables it only if the
 * node's FullText differs from its Text. _oldNode keeps moves within one node from resetting it.
 */
using System.Windows.Forms;
using System.Drawing;

namespace CheckedTreeView
{
	public class ToolTiper
	{
		private ToolTip _toolTip;
		private TalvetraCheckedTreeView _treeView;
		private TalvetraTreeNode _oldNode;

		public ToolTiper(TalvetraCheckedTreeView treeView)
		{
			_treeView = treeView;
			_treeView.MouseMove += new MouseEventHandler(_mouseMove);
			_toolTip = new ToolTip();
		}

		private string _text
		{
			set
			{
				_toolTip.SetToolTip(_treeView,value);
				_toolTip.Active = true;
			}
		}

		private void _mouseMove(Point mousePosition)
		{
			// Assumes every node in the tree is a TalvetraTreeNode; any other node type throws on
			// this cast.
			TalvetraTreeNode node = (TalvetraTreeNode) _treeView.GetNodeAt(mousePosition);
			if ((object)node == null)
			{
				_toolTip.Active = false;
				_oldNode = null;
				return;
			}
			if(_isNewValue(node))
			{
				_toolTip.Active = false;
				_setToolTipText(node);
				_oldNode = node;
			}
		}

		private void _setToolTipText(TalvetraTreeNode node)
		{
			string newText = node.FullText ;
			if (node.Text != newText)
			{
				_text = newText;
			}
		}

		private bool _isNewValue(TalvetraTreeNode node)
		{
			// Casting to object forces a reference comparison, bypassing any overloaded == on the
			// node type.
			return (object)node != (object)_oldNode;
		}


		private void _mouseMove(object sender,MouseEventArgs e)
		{
			Point mousePosition = new Point(e.X,e.Y);
			_mouseMove(mousePosition);
		}
	}
}
