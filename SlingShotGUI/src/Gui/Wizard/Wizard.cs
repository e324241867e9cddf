using System;
using System.ComponentModel;
using System.Windows.Forms;
using TalleMex.Util.Localization;

namespace Gui.Wizard
{
	/// <summary>
	/// Shows one page of Pages at a time above a row of Back, Next, Finish and Cancel buttons.
	/// Finish closes the form that holds the wizard with DialogResult.OK, Cancel with Cancel.
	/// </summary>
	public class Wizard : UserControl
	{
		public delegate void OnIsValidContinueDelegate(ref bool isValid);

		/// <summary>
		/// Asked after each page change whether Next may be pressed on the new page.
		/// </summary>
		public event OnIsValidContinueDelegate OnIsValidContinue;
		public event CancelEventHandler CloseFromCancel;

		public Button btnBack;
		public Button btnNext;
		public Button btnFinish;
		private Button btnCancel;
		private Panel panelPage;
		private Panel panelButtons;

		private PageCollection vPages;
		private int vPageIndex = -1;

		public Wizard()
		{
			vPages = new PageCollection(this);

			panelPage = new Panel();
			panelPage.Dock = DockStyle.Fill;
			panelButtons = new Panel();
			panelButtons.Dock = DockStyle.Bottom;
			panelButtons.Height = 40;

			btnBack = AddButton(Localizer.GetString("GoBack"), 4);
			btnNext = AddButton(Localizer.GetString("Continue"), 3);
			btnFinish = AddButton(Localizer.GetString("Finish"), 2);
			btnCancel = AddButton(Localizer.GetString("Cancel"), 1);
			btnBack.Click += new EventHandler(btnBack_Click);
			btnNext.Click += new EventHandler(btnNext_Click);
			btnFinish.Click += new EventHandler(btnFinish_Click);
			btnCancel.Click += new EventHandler(btnCancel_Click);

			Controls.Add(panelPage);
			Controls.Add(panelButtons);
		}

		/// <summary>
		/// Buttons sit at the right of the row, place 1 rightmost.
		/// </summary>
		private Button AddButton(string text, int place)
		{
			Button button = new Button();
			button.Text = text;
			button.Size = new System.Drawing.Size(80, 26);
			button.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			button.Location = new System.Drawing.Point(panelButtons.Width - place * 88, 7);
			panelButtons.Controls.Add(button);
			return button;
		}

		public PageCollection Pages
		{
			get { return vPages; }
		}

		public bool CancelEnabled
		{
			get { return btnCancel.Enabled; }
			set { btnCancel.Enabled = value; }
		}

		/// <summary>
		/// Shows the page at the index (-1 shows none) and sets the buttons for it.
		/// </summary>
		public int PageIndex
		{
			get { return vPageIndex; }
			set
			{
				if (vPageIndex >= 0 && vPageIndex < vPages.Count)
				{
					vPages[vPageIndex].Visible = false;
				}
				vPageIndex = value;
				if (value < 0 || value >= vPages.Count)
				{
					return;
				}

				WizardPage page = vPages[value];
				if (page.Parent != panelPage)
				{
					panelPage.Controls.Add(page);
				}
				page.Dock = DockStyle.Fill;
				page.Visible = true;
				page.BringToFront();

				btnBack.Enabled = (value > 0);
				btnFinish.Enabled = (value == vPages.Count - 1);
				bool isValid = (value < vPages.Count - 1);
				if (isValid && OnIsValidContinue != null)
				{
					OnIsValidContinue(ref isValid);
				}
				btnNext.Enabled = isValid;
			}
		}

		/// <summary>
		/// Pages added before the wizard is shown leave the last one current; it starts on the
		/// first.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			if (vPages.Count > 0)
			{
				PageIndex = 0;
			}
			base.OnLoad(e);
		}

		private void btnNext_Click(object sender, EventArgs e)
		{
			PageEventArgs args = new PageEventArgs(vPageIndex + 1, vPages);
			vPages[vPageIndex].OnCloseFromNext(args);
			if (args.Page != null)
			{
				PageIndex = args.PageIndex;
				args.Page.OnShowFromNext();
			}
		}

		private void btnBack_Click(object sender, EventArgs e)
		{
			PageEventArgs args = new PageEventArgs(vPageIndex - 1, vPages);
			vPages[vPageIndex].OnCloseFromBack(args);
			if (args.Page != null)
			{
				PageIndex = args.PageIndex;
				args.Page.OnShowFromBack();
			}
		}

		private void btnFinish_Click(object sender, EventArgs e)
		{
			ParentForm.DialogResult = DialogResult.OK;
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			CancelEventArgs args = new CancelEventArgs();
			if (CloseFromCancel != null)
			{
				CloseFromCancel(this, args);
			}
			if (!args.Cancel)
			{
				ParentForm.DialogResult = DialogResult.Cancel;
			}
		}
	}
}
