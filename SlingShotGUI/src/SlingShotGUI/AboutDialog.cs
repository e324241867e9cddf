/*
 * Builds a fixed-size About dialog in code: localized labels at fixed pixel positions and one OK
 * button that closes it. The caller sets the version through the write-only Version property
 * before showing it, and every other text comes from the localizer at construction.
 */
using System;
using System.Windows.Forms;
using VelraLor.LabelsEx;
using TalleMex.Util.Localization;

namespace SlingShotGUI
{
	/// <summary>
	/// The Settings menu's About box: version, rights and distributor, as on the splash window.
	/// </summary>
	public class AboutDialog : Form
	{
		private LanguageLabel labelVersionTitle;
		private LanguageLabel labelVersion;
		private LanguageLabel labelRights;
		private LanguageLabel labelDistributedBy;
		private Button buttonOK;

		public string Version
		{
			set { labelVersion.Text = value; }
		}

		public AboutDialog()
		{
			labelVersionTitle = AddLabel(Localizer.GetString("VersionColon"), 16, 16, 80);
			// Left empty here; Version fills it in, so a dialog shown without setting Version has
			// a blank after the title.
			labelVersion = AddLabel("", 100, 16, 260);
			labelRights = AddLabel(Localizer.GetString("TalvetraCopyright"), 16, 44, 344);
			labelDistributedBy = AddLabel(Localizer.GetString("DistributedByTitle") + " " + Localizer.GetString("DistributedBy"), 16, 72, 344);

			buttonOK = new Button();
			buttonOK.Text = Localizer.GetString("OK");
			// With DialogResult.OK on the button, a click closes the modal dialog without a Click
			// handler, and AcceptButton below makes Enter do the same.
			buttonOK.DialogResult = DialogResult.OK;
			buttonOK.Location = new System.Drawing.Point(284, 108);
			Controls.Add(buttonOK);

			AcceptButton = buttonOK;
			ClientSize = new System.Drawing.Size(376, 144);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = Localizer.GetString("menuAboutTalvetra");
		}

		private LanguageLabel AddLabel(string text, int x, int y, int width)
		{
			LanguageLabel label = new LanguageLabel();
			label.Text = text;
			label.Location = new System.Drawing.Point(x, y);
			label.Size = new System.Drawing.Size(width, 24);
			Controls.Add(label);
			return label;
		}
	}
}
