using System;
using System.Windows.Forms;

namespace Gui.Wizard
{
	/// <summary>
	/// Handler of a page's CloseFromNext/CloseFromBack; it may send the wizard to another page
	/// by setting e.Page.
	/// </summary>
	public delegate void PageEventHandler(object sender, PageEventArgs e);

	/// <summary>
	/// One page of a Wizard. The wizard raises Close* on the page it leaves and Show* on the page
	/// it comes to.
	/// </summary>
	public class WizardPage : UserControl
	{
		public event EventHandler ShowFromNext;
		public event EventHandler ShowFromBack;
		public event PageEventHandler CloseFromNext;
		public event PageEventHandler CloseFromBack;

		internal void OnShowFromNext()
		{
			if (ShowFromNext != null)
				ShowFromNext(this, EventArgs.Empty);
		}

		internal void OnShowFromBack()
		{
			if (ShowFromBack != null)
				ShowFromBack(this, EventArgs.Empty);
		}

		internal void OnCloseFromNext(PageEventArgs e)
		{
			if (CloseFromNext != null)
				CloseFromNext(this, e);
		}

		internal void OnCloseFromBack(PageEventArgs e)
		{
			if (CloseFromBack != null)
				CloseFromBack(this, e);
		}
	}
}
