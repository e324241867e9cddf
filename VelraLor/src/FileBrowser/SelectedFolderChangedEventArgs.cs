/*
 * Carries the tree node chosen as the new folder together with the ShellItem stored in its Tag.
 */
namespace FileBrowser
{

	using System;
	using System.Windows.Forms;
	using ShellDll;

	public class SelectedFolderChangedEventArgs : EventArgs
	{
		TreeNode node;
		ShellItem item;
		public SelectedFolderChangedEventArgs(TreeNode node)
		{
			this.node   = node;
			// The cast throws if Tag holds something other than a ShellItem.
			this.item   = (ShellItem)node.Tag;
		}
		public TreeNode Node 
		{ 
			get { 
				return this.node; 
			}
		}

		public ShellItem Item 
		{ 
			get { 
				return this.item; 
			}
		}

		public string Path
		{
			get {
				
				return ShellItem.GetRealPath(this.item); 
			}
		}
	}
}
