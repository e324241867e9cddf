using System;
using System.IO;
using System.Windows.Forms;
using TreeContainer;
using TalleMex.Util;

namespace SlingShotMusicPlugIn
{
	/// <summary>
	/// Fills the folder tree of the browsing screen: the desktop and the drives at the top, the
	/// subfolders of an item when it is first expanded. Each item's Value is its folder's path.
	/// Ticking a folder ticks everything under it and updates the folders above.
	/// </summary>
	public class TreeManager
	{
		private TalvetraTreeGrid tree;

		public TreeManager(TalvetraTreeGrid tree)
		{
			this.tree = tree;
		}

		public void Initialize()
		{
			tree.Clear();
			tree.Add(createItem(PathGenerator.GetMyDesktop()));
			foreach (string drive in Directory.GetLogicalDrives())
			{
				tree.Add(createItem(drive));
			}
		}

		private static Item createItem(string path)
		{
			Item item = new Item();
			string name = Path.GetFileName(path.TrimEnd(Path.DirectorySeparatorChar));
			item.Data.Text = (name.Length > 0) ? name : path;
			item.Data.Value = path;
			item.Data.ExpandedVisible = true;
			return item;
		}

		/// <summary>
		/// Adds the item's subfolders once, ticked like the item; folders that cannot be read
		/// stay empty.
		/// </summary>
		public void FillItem(IItem item)
		{
			if (item.Items.Count == 0)
			{
				try
				{
					foreach (string folder in Directory.GetDirectories((string)item.Data.Value))
					{
						Item child = createItem(folder);
						child.Data.State = item.Data.State;
						item.Add(child);
					}
				}
				catch (IOException)
				{
				}
				catch (UnauthorizedAccessException)
				{
				}
				item.Data.ExpandedVisible = (item.Items.Count > 0);
				tree.UpdateItems();
			}
		}

		public void CheckedChange(IItem item)
		{
			setState(item, item.Data.State);
			for (IItem parent = item.Parent; parent != null; parent = parent.Parent)
			{
				parent.Data.State = childrenState(parent);
			}
			tree.UpdateItems();
		}

		private static void setState(IItem item, CheckState state)
		{
			item.Data.State = state;
			for (int i = 0; i < item.Items.Count; i++)
			{
				setState(item.Items[i], state);
			}
		}

		private static CheckState childrenState(IItem parent)
		{
			CheckState state = parent.Items[0].Data.State;
			for (int i = 1; i < parent.Items.Count; i++)
			{
				if (parent.Items[i].Data.State != state)
				{
					return CheckState.Indeterminate;
				}
			}
			return state;
		}
	}
}
