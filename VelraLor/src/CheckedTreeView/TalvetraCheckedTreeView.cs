/*
 * Checkable tree with scrolling turned off that resizes itself to fit its visible rows. Adding
 * nodes, expanding, collapsing or calling UpdateData runs inform. inform sets the width to the
 * NodeTrimer width plus 40 and the height from the visible row count, then raises ChangeRowCount
 * with that count. A click in a node's check strip toggles it, mouse movement drives the hover
 * image through MouseMover, and NodeAt maps a y coordinate to the row found there.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms ;

namespace CheckedTreeView
{
	public class TalvetraCheckedTreeView : TreeView
	{
		private const int _width = 40;
		private System.ComponentModel.Container components = null;
		private NodeFinder finder;
		private NodeTrimer _trimer;
		private MouseMover mover;
		private ToolTiper _toolTiper;
		
		private ChangeRowCountHandler onRowCountChange;
		public event ChangeRowCountHandler ChangeRowCount
		{
			add{onRowCountChange +=value;}
			remove{onRowCountChange -=value;}
		}
		
		
		private System.Windows.Forms.TreeViewEventHandler onCExpand;
		public event System.Windows.Forms.TreeViewEventHandler Expand
		{
			add{onCExpand +=value;}
			remove{onCExpand -=value;}
		}


		public TalvetraCheckedTreeView(IContainer container)
		{
			container.Add(this);
			InitializeComponent();
			init();
		}
		public TalvetraCheckedTreeView()
		{
			InitializeComponent();
			init();
		}
		private void init()
		{
			this.SetStyle(ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.Opaque, true);
			mover = new MouseMover(this.Nodes);
			finder = new NodeFinder(this.Nodes);
			_trimer = new NodeTrimer(this);
			_toolTiper = new ToolTiper(this);
			this.Scrollable = false ;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		

		private void InitializeComponent()
		{
		}
		

		

		protected override void OnClick(System.EventArgs e)
		{
			base.OnClick (e);
			Point cursorPosition = this.PointToClient(System.Windows.Forms.Cursor.Position);
			TalvetraTreeNode node = finder.FindNode(cursorPosition);
			if(node == null)
			{
				return;
			}
			node.ChangeChecked();
		}
		protected override void OnDoubleClick(System.EventArgs e)
		{
			base.OnDoubleClick (e);
			this.OnClick(e);
		}
		protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseMove (e);
			
			Point cursorPosition = this.PointToClient(System.Windows.Forms.Cursor.Position);
			mover.Mover(cursorPosition);
		}
		protected override void OnMouseLeave(System.EventArgs e)
		{
			base.OnMouseLeave (e);
			// Passing the origin makes the mover drop the hover image, unless a node's check strip
			// covers that point.
			Point cursorPosition = new Point(0,0);
			mover.Mover(cursorPosition);
		}
		public void Add(TalvetraTreeNode node)
		{
			this.Nodes.Add(node);
			this.inform() ;
		}

		public void UpdateData ()
		{
			this.inform();
		}
		protected override void OnAfterExpand(TreeViewEventArgs e)
		{
			base.OnAfterExpand (e);
			inform();
			TalvetraTreeNode expandedNode = (TalvetraTreeNode)e.Node;
			// A placeholder child added through ShowPlus is removed here before Expand subscribers
			// run. The expanded node must have at least one child.
			if(expandedNode.Nodes[0].Text == TalvetraTreeNode.UniqueName)
			{
				expandedNode.Nodes.Clear();
			}
			if(onCExpand != null)
			{
				onCExpand(this,e);
			}
		}
		protected override void OnAfterCollapse(TreeViewEventArgs e)
		{
			base.OnAfterCollapse (e);
			inform();
		}
		private void inform()
		{
			// Example: 12 visible rows with ItemHeight 16 give a height of 192, and a widest row
			// of 98 gives a width of 138.
			this.Width = _trimer.Width + _width ;

			int count = finder.RowCount ;
			this.Height = count * this.ItemHeight ;
			if(onRowCountChange != null)
			{
				ChangeRowCountEventArg e = new ChangeRowCountEventArg(count);			
				onRowCountChange(this ,e ) ;
			}
		}


		public int RowCount
		{
			get
			{
				return finder.RowCount;
			}
		}
		public TalvetraTreeNode NodeAt (int y)
		{
			return finder.FindNode(y);
		}

	}
	public class ChangeRowCountEventArg
	{
		/// <summary>
		/// Number of visible rows at the moment inform raised the event.
		/// </summary>
		public int RowCount;
		public ChangeRowCountEventArg(int rowCount)
		{
			RowCount = rowCount ;			
		}		
	}
	
}
