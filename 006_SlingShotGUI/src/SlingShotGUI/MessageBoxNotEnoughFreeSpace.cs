using System.Windows.Forms;
using VelraLor.LabelsEx;
using TalleMex.Util.Localization;

namespace SlingShotGUI
{
	/// <summary>
	/// Asks whether to skip an item that does not fit in the device's free space and go on.
	/// Like MessageBoxProtectedMediaFormat, a ticked "apply to all" answers Yes from then on.
	/// </summary>
	public class MessageBoxNotEnoughFreeSpace : Form
	{
		private const string DialogID = "MessageBoxNotEnoughFreeSpace";

		private CheckBox checkBox;
		private Button buttonNo;
		private Button buttonYes;
		private LanguageLabel labelMessage;

		public MessageBoxNotEnoughFreeSpace(string itemDisplayName)
		{
			labelMessage = new LanguageLabel();
			labelMessage.Location = new System.Drawing.Point(8, 8);
			labelMessage.Size = new System.Drawing.Size(368, 72);
			labelMessage.Text = string.Format(Localizer.GetString("NotEnoughFreeSpaceFormat"), itemDisplayName);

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

		/// <summary>
		/// Forgets a ticked "apply to all", so the next sync asks again.
		/// </summary>
		public static void ResetApplyCheckBoxValue()
		{
			SettingsStore.Instance.SetValue(DialogID, false);
		}

		public static DialogResult Show(IWin32Window owner, string itemDisplayName)
		{
			if (SettingsStore.Instance.GetBoolValue(DialogID))
			{
				return DialogResult.Yes;
			}

			MessageBoxNotEnoughFreeSpace form = new MessageBoxNotEnoughFreeSpace(itemDisplayName);
			DialogResult retVal = form.ShowDialog(owner);
			SettingsStore.Instance.SetValue(DialogID, form.checkBox.Checked);
			return retVal;
		}
	}
}
