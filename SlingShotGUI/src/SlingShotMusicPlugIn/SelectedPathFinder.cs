using System.Collections;
using System.Windows.Forms;
using TreeContainer;

namespace SlingShotMusicPlugIn
{
	/// <summary>
	/// The folders ticked in the browsing screen's tree: a ticked folder stands for everything
	/// under it, so its subfolders are not listed again.
	/// </summary>
	public class SelectedPathFinder
	{
		private ArrayList selectedPaths = new ArrayList();

		public SelectedPathFinder(TalvetraTreeGrid tree)
		{
			find(tree.Items);
		}

		public ArrayList SelectedPaths
		{
			get { return selectedPaths; }
		}

		private void find(IItems items)
		{
			for (int i = 0; i < items.Count; i++)
			{
				IItem item = items[i];
				if (item.Data.State == CheckState.Checked)
				{
					selectedPaths.Add(item.Data.Value);
				}
				else if (item.Data.State == CheckState.Indeterminate)
				{
					find(item.Items);
				}
			}
		}
	}
}
