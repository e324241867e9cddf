namespace FileBrowser
{
	using System;
	using System.IO;
	using System.ComponentModel;
	using System.Windows.Forms;
	using ShellDll;

	/// <summary>
	/// Folder tree of the explorer: the desktop, the documents folder and the drives at the top,
	/// each folder's subfolders read when it is first expanded. Each node's Tag is the ShellItem
	/// of its folder.
	/// </summary>
	public class FileBrowserCtrl : System.Windows.Forms.UserControl
	{
		public delegate void SelectedFolderChangedEventHandler(object sender, SelectedFolderChangedEventArgs e);

		public event SelectedFolderChangedEventHandler SelectedFolderChanged;

		/// <summary>
		/// Text of the placeholder child that marks a folder whose subfolders are not read yet.
		/// </summary>
		private const string NotLoaded = "";

		private TreeView treeView;
		private TreeNode desktopNode;

		public FileBrowserCtrl()
		{
			treeView = new TreeView();
			treeView.Dock = DockStyle.Fill;
			treeView.HideSelection = false;
			treeView.BeforeExpand += new TreeViewCancelEventHandler(treeView_BeforeExpand);
			treeView.AfterSelect += new TreeViewEventHandler(treeView_AfterSelect);
			this.Controls.Add(treeView);

			desktopNode = addFolder(treeView.Nodes, "Desktop", Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
			addFolder(treeView.Nodes, "My Documents", Environment.GetFolderPath(Environment.SpecialFolder.Personal));
			foreach (DriveInfo drive in DriveInfo.GetDrives())
			{
				if (drive.IsReady && (drive.DriveType == DriveType.Fixed || drive.DriveType == DriveType.Removable))
				{
					addFolder(treeView.Nodes, drive.Name, drive.RootDirectory.FullName);
				}
			}
		}

		public bool ShowTreeView
		{
			get { return treeView.Visible; }
			set { treeView.Visible = value; }
		}

		/// <summary>
		/// The folder of the selected node; null while nothing is selected.
		/// </summary>
		public ShellItem SelectedItem
		{
			get { return treeView.SelectedNode == null ? null : (ShellItem)treeView.SelectedNode.Tag; }
		}

		/// <summary>
		/// Selects the folder at path, opening the folders above it; "Desktop" names the desktop.
		/// A path under none of the top folders selects nothing.
		/// </summary>
		public void SelectPath(string path, bool expand)
		{
			TreeNode node = (path == "Desktop") ? desktopNode : findNode(treeView.Nodes, path);
			if (node == null)
			{
				return;
			}
			treeView.SelectedNode = node;
			if (expand)
			{
				node.Expand();
			}
		}

		/// <summary>
		/// The node of path among nodes or below the one whose folder contains it, the longest
		/// match first.
		/// </summary>
		private TreeNode findNode(TreeNodeCollection nodes, string path)
		{
			string target = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar);
			TreeNode best = null;
			string bestPath = null;
			foreach (TreeNode node in nodes)
			{
				ShellItem item = node.Tag as ShellItem;
				if (item == null)
				{
					continue;
				}
				string folder = item.Path.TrimEnd(Path.DirectorySeparatorChar);
				bool contains = string.Compare(folder, target, true) == 0
					|| target.StartsWith(folder + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase)
					|| folder.Length == 0;
				if (contains && (bestPath == null || folder.Length > bestPath.Length))
				{
					best = node;
					bestPath = folder;
				}
			}
			if (best == null || string.Compare(bestPath, target, true) == 0)
			{
				return best;
			}
			loadChildren(best);
			return findNode(best.Nodes, target);
		}

		private TreeNode addFolder(TreeNodeCollection nodes, string text, string path)
		{
			TreeNode node = new TreeNode(text);
			node.Tag = new ShellItem(path);
			if (hasSubfolders(path))
			{
				node.Nodes.Add(NotLoaded);
			}
			nodes.Add(node);
			return node;
		}

		/// <summary>
		/// A folder that cannot be read counts as having no subfolders.
		/// </summary>
		private static bool hasSubfolders(string path)
		{
			try
			{
				return Directory.GetDirectories(path).Length > 0;
			}
			catch (Exception)
			{
				return false;
			}
		}

		private void loadChildren(TreeNode node)
		{
			if (node.Nodes.Count != 1 || node.Nodes[0].Tag != null)
			{
				return;
			}
			node.Nodes.Clear();
			string[] folders;
			try
			{
				folders = Directory.GetDirectories(((ShellItem)node.Tag).Path);
			}
			catch (Exception)
			{
				return;
			}
			Array.Sort(folders, StringComparer.OrdinalIgnoreCase);
			foreach (string folder in folders)
			{
				addFolder(node.Nodes, Path.GetFileName(folder), folder);
			}
		}

		private void treeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
		{
			loadChildren(e.Node);
		}

		private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if (SelectedFolderChanged != null)
			{
				SelectedFolderChanged(this, new SelectedFolderChangedEventArgs(e.Node));
			}
		}
	}
}
