using System.Windows.Forms;
using VelraLor.LabelsEx;
using TalleMex.Util.Localization;

namespace SlingShotGUI
{
	/// <summary>
	/// Asks whether to skip an item that cannot go to the device and go on. Like
	/// MessageBoxProtectedMediaFormat, a ticked "apply to all" given with Yes answers Yes from then
	/// on; each kind of question keeps its own answer under its dialog id.
	/// </summary>
	public class MessageBoxSkipItem : Form
	{
		private CheckBox checkBox;
		private Button buttonNo;
		private Button buttonYes;
		private LanguageLabel labelMessage;

		protected MessageBoxSkipItem(string textKey, string itemDisplayName)
		{
			labelMessage = new LanguageLabel();
			labelMessage.Location = new System.Drawing.Point(8, 8);
			labelMessage.Size = new System.Drawing.Size(368, 72);
			labelMessage.Text = string.Format(Localizer.GetString(textKey), itemDisplayName);

			checkBox = new CheckBox();
			checkBox.Location = new System.Drawing.Point(8, 80);
			checkBox.Size = new System.Drawing.Size(368, 24);
			checkBox.Text = Localizer.GetString("ApplyThisSelection1");

			buttonYes = new Button();
			buttonYes.DialogResult = DialogResult.Yes;
			buttonYes.Location = new System.Drawing.Point(216, 120);
			buttonYes.Text = Localizer.GetString("YesText");

			buttonNo = new Button();
			buttonNo.DialogResult = DialogResult.No;
			buttonNo.Location = new System.Drawing.Point(304, 120);
			buttonNo.Text = Localizer.GetString("NoText");

			Controls.Add(labelMessage);
			Controls.Add(checkBox);
			Controls.Add(buttonYes);
			Controls.Add(buttonNo);
			ClientSize = new System.Drawing.Size(384, 150);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			Text = Localizer.GetString("WarningText");
		}

		protected static DialogResult Show(IWin32Window owner, string dialogID, System.Func<MessageBoxSkipItem> create)
		{
			if (SettingsStore.Instance.GetBoolValue(dialogID))
			{
				return DialogResult.Yes;
			}

			MessageBoxSkipItem form = create();
			DialogResult retVal = form.ShowDialog(owner);
			SettingsStore.Instance.SetValue(dialogID, form.checkBox.Checked && retVal == DialogResult.Yes);
			return retVal;
		}
	}
}
