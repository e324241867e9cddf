/*
 * Tree node with a three-state check and an attached Value and FullText, whose image indices
 * follow its state and hover flag. Changing the state through ChangeChecked or State pushes it
 * down to every descendant, then recomputes each ancestor from its children.
 */
using System;
using System.Drawing;
using System.Windows.Forms ;

namespace CheckedTreeView
{
	public class TalvetraTreeNode : TreeNode
	{
		/// <summary>
		/// Text of the placeholder child that ShowPlus adds and the tree views remove on expand.
		/// </summary>
		public static string UniqueName = "/";

		private CheckState state = CheckState.Unchecked ;
		
		private object val;
		public object Value
		{
			get{return val;}
			set{val = value;}
		}

		private string _fullText;
		public string FullText{
			get{return _fullText;}
			set{_fullText = value;}
		}
		

		NodeImageMapper mapper = new NodeImageMapper();

		public TalvetraTreeNode(string name):base(name)
		{}
	   	public TalvetraTreeNode (string name , object val):base(name)
		{
			this.val = val;
		}


		public void ChangeChecked ()
		{
			// Both Indeterminate and Unchecked go to Checked.
			if(state == CheckState.Checked)
			{
				SetState ( CheckState.Unchecked) ;
			}
			else
			{
				SetState (CheckState.Checked) ;
			}
			// SetState leaves the plain image in place. The hover image is restored because the
			// cursor is still on the node.
			this.SetIsOver = true ;
			setNodes();
		}
		
		public CheckState State
		{
			get{return state ;}
			set
			{
				SetState(value) ;
				setNodes ();
			}
		}
		private void SetState(CheckState newState)
		{
			this.state = newState ;
			this.ImageIndex = mapper.ImageIndex(this.state) ;
			this.SelectedImageIndex =  mapper.ImageIndex(this.state) ;
		}

		public bool SetIsOver
		{
			set
			{
				this.ImageIndex = mapper.ImageIndex(this.state ,value) ;
				this.SelectedImageIndex =  mapper.ImageIndex(this.state ,value) ;
			}
		}

		public bool GetIsOver(Point cursorPosition , bool onlyTopBottom)
		{
			// For a hit, y must fall in [Top, Bottom). Unless onlyTopBottom is set, x must also
			// lie in [Left - 17, Left - 3).
			if(this.Bounds.Top <= cursorPosition.Y && this.Bounds.Bottom > cursorPosition.Y)
			{		
				if(onlyTopBottom) 
				{
					return true ;
				}
				if(this.Bounds.Left -17 <= cursorPosition.X && this.Bounds.Left -3 > cursorPosition.X)
				{
					return true ;
				}
				return false;
			}
			return false;		
		}

		public bool ShowPlus
		{
			set
			{
				if(value)
				{
					this.Nodes.Add(new TalvetraTreeNode(UniqueName));
				}
			}		
		}
		#region check


		#region down
		private void setSubNodes()
		{
			for(int i = 0 ; i <this.Nodes.Count ; i++)
			{
				TalvetraTreeNode node = (TalvetraTreeNode)this.Nodes[i];
				// Calls SetState rather than State, so children don't start their own propagation.
				// The recursion on the next line covers the rest of the subtree.
				node.SetState(this.State);
				node.setSubNodes();
			}
		}
		#endregion down
		private void setNodes()
		{
			setSubNodes();
			setParentNodes(this);
		}
		#region key
		private void setParentNodes(TalvetraTreeNode node)
		{
			while(node.Parent != null)
			{
				int checkedNums = 0;
				int unCheckNums = 0 ;
				node = (TalvetraTreeNode)node.Parent;
				for(int i = 0 ; i < node.Nodes.Count ; i ++)
				{
					if(((TalvetraTreeNode)(node.Nodes[i])).State == CheckState.Checked)
					{
						checkedNums ++;
					}
					else
						if(((TalvetraTreeNode)(node.Nodes[i])).State == CheckState.Unchecked)
					{
						unCheckNums ++;
					}
				
				}
				// Indeterminate children count toward neither total. Example: three children, two
				// checked and one unchecked, make the parent Indeterminate.
				if(checkedNums == node.Nodes.Count)
				{
					node.SetState(CheckState.Checked);
				}
				else
					if(unCheckNums == node.Nodes.Count)
				{
					node.SetState(CheckState.Unchecked);
				}
				else
				{
					node.SetState(CheckState.Indeterminate);
				}
			}
		}
		#endregion key
		
		#endregion check
		

		
		public int Checked
		{
			get {return 0;}
			set {}
		}
		

		
	}
}
