/*
 * Tree view that toggles a node's check state on click, highlights the node under the mouse, and
 * scrolls itself by sending scroll messages to its own handle. Clicks and mouse moves are resolved
 * to nodes by a NodeFinder and a MouseMover built over the same Nodes collection. While
 * programmatic scrolling runs, isInstantScroll is false. WndProc sends the scroll bar ranges to
 * the hosting AdvanceTreeView only on WM_PAINT while that flag is set. Expanding a node removes
 * its placeholder child and then raises Expand.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CheckedTreeView
{
	public class CheckedTreeViewEx : TreeView
	{
		private const uint WM_HSCROLL = 0x114;
		private const uint WM_VSCROLL = 0x115;
		private const int WM_PAINT = 0x0F;
		private const uint SIF_ALL = 0x17;
		private const int SB_HORZ = 0;
		private const int SB_VERT = 1;
		private const int SB_LINEUP = 0;
		private const int SB_LINEDOWN = 1;
		private const int SB_PAGEUP = 2;
		private const int SB_PAGEDOWN = 3;
		/// <summary>
		/// Horizontal targets closer than this many units are left alone. Each horizontal line
		/// message is also counted as this many units.
		/// </summary>
		private const int _horizontalStep = 6;

		private NodeFinder finder;
		private MouseMover mover;

		private System.Windows.Forms.TreeViewEventHandler onExpand;
		public event System.Windows.Forms.TreeViewEventHandler Expand
		{
			add{onExpand +=value;}
			remove{onExpand -=value;}
		}

		private System.ComponentModel.Container components = new System.ComponentModel.Container();
		/// <summary>
		/// False only while RadicalScroll or scrollBy is sending scroll messages. WndProc checks it
		/// before passing scroll info to the parent.
		/// </summary>
		private bool isInstantScroll = true;

		public CheckedTreeViewEx(IContainer container)
		{
			container.Add(this);
			InitializeComponent();
			init();
		}
		public CheckedTreeViewEx()
		{
			InitializeComponent();
			init();
		}
		private void init()
		{
			this.SetStyle(ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.Opaque, true);
			mover = new MouseMover(this.Nodes);
			finder = new NodeFinder(this.Nodes);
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

		protected override void OnDoubleClick(System.EventArgs e)
		{
			base.OnDoubleClick (e);
			this.OnClick(e);
		}
		protected override void OnClick(System.EventArgs e)
		{
			base.OnClick (e);
			Point cursorPosition = this.PointToClient(System.Windows.Forms.Cursor.Position);
			// A node is returned only when x falls from 17 to 4 pixels left of that node's bounds,
			// so clicking on the text itself changes nothing.
			TalvetraTreeNode node = finder.FindNode(cursorPosition);
			if(node == null)
			{
				return;
			}
			node.ChangeChecked();
		}
		public void AddNode(TalvetraTreeNode node)
		{
			this.Nodes.Add(node);
			// The control must sit directly in an AdvanceTreeView, because any other parent makes
			// this cast throw.
			AdvanceTreeView owner = (AdvanceTreeView)this.Parent;
			owner.ScrollsPlacing();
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
			// Passing the origin makes the mover clear the hover image, unless a node's check
			// strip covers that point.
			Point cursorPosition = new Point(0,0);
			mover.Mover(cursorPosition);
		}

		public void RadicalScroll(Grid.scrollBarsType sType, int direction)
		{
			isInstantScroll = false;
			if(sType == Grid.scrollBarsType.SB_VERT)
			{
				Grid.APILoader.SendMessage(this.Handle, WM_VSCROLL, direction, 0);
			}
			else
			{
				Grid.APILoader.SendMessage(this.Handle, WM_HSCROLL, direction, 0);
			}
			isInstantScroll = true;
		}

		public void HScrollToPosition(int position)
		{
			Grid.APILoader.scrollInfo info = queryScrollInfo(SB_HORZ);
			// A positive delta means the target lies left of the current position. Example: nPos
			// 40, position 10, page 100 gives delta 30, so line code 0 is sent at i = 0, 6, 12, 18
			// and 24, five messages.
			int delta = info.nPos - position;
			if(Math.Abs(delta) < _horizontalStep)
			{
				return;
			}
			scrollBy(WM_HSCROLL, delta, info.nPage, _horizontalStep);
		}

		public void VScrollToPosition(int position)
		{
			Grid.APILoader.scrollInfo info = queryScrollInfo(SB_VERT);
			int delta = info.nPos - position;
			if(delta == 0)
			{
				return;
			}
			// Vertical scrolling counts one unit per line message. Example: nPos 3, position 10,
			// page 5 gives delta -7, so one SB_PAGEDOWN is sent, then two SB_LINEDOWN.
			scrollBy(WM_VSCROLL, delta, info.nPage, 1);
		}

		private Grid.APILoader.scrollInfo queryScrollInfo(int bar)
		{
			Grid.APILoader.scrollInfo info = new Grid.APILoader.scrollInfo();
			info.fMask = SIF_ALL;
			// GetScrollInfo needs cbSize set to the struct's marshalled size. SIF_ALL asks for
			// range, page and position in one call.
			info.cbSize = (uint)Marshal.SizeOf((object)info);
			Grid.APILoader.GetScrollInfo(this.Handle.ToInt32(), bar, ref info);
			return info;
		}

		private void scrollBy(uint message, int delta, uint page, int lineStep)
		{
			isInstantScroll = false;
			int lineCode = delta < 0 ? SB_LINEDOWN : SB_LINEUP;
			int pageCode = delta < 0 ? SB_PAGEDOWN : SB_PAGEUP;
			int distance = delta < 0 ? -delta : delta;
			if(distance < page)
			{
				for(int i = 0 ; i < distance ; i += lineStep)
				{
					Grid.APILoader.SendMessage(this.Handle, message, lineCode, 0);
				}
			}
			else
			{
				int pages = (int)(distance / page);
				for(int i = 0 ; i < pages ; i++)
				{
					Grid.APILoader.SendMessage(this.Handle, message, pageCode, 0);
				}
				int rest = (int)(distance % page);
				// The remainder loop counts by lineStep, so horizontal remainders send one line
				// message per step.
				for(int i = 0 ; i < rest ; i += lineStep)
				{
					Grid.APILoader.SendMessage(this.Handle, message, lineCode, 0);
				}
			}
			isInstantScroll = true;
		}

		protected override void WndProc(ref Message m)
		{
			base.WndProc(ref m);
			if(!isInstantScroll)
			{
				return;
			}
			if(m.Msg == WM_PAINT)
			{
				// Base processing runs first. The max, min, position and page read here therefore
				// reflect the state just painted.
				Grid.APILoader.scrollInfo vertical = queryScrollInfo(SB_VERT);
				((AdvanceTreeView)this.Parent).SetScrollParams(vertical.nMax, vertical.nMin, vertical.nPos, (int)vertical.nPage, Grid.scrollBarsType.SB_VERT);
				Grid.APILoader.scrollInfo horizontal = queryScrollInfo(SB_HORZ);
				((AdvanceTreeView)this.Parent).SetScrollParams(horizontal.nMax, horizontal.nMin, horizontal.nPos, (int)horizontal.nPage, Grid.scrollBarsType.SB_HORZ);
			}
		}

		protected override void OnAfterExpand(TreeViewEventArgs e)
		{
			base.OnAfterExpand (e);
			TalvetraTreeNode expandedNode = (TalvetraTreeNode)e.Node;
			// This reads the first child, so the expanded node needs at least one child. A
			// placeholder added by ShowPlus is removed before Expand handlers run, so they start
			// from an empty child list.
			if(expandedNode.Nodes[0].Text == TalvetraTreeNode.UniqueName)
			{
				expandedNode.Nodes.Clear();
			}
			if(onExpand != null)
			{
				onExpand(this,e);
			}
		}
	}
}
