using System.Windows.Forms;

namespace SlingShotGUI
{
	/// <summary>
	/// Asks whether to skip an item that does not fit in the device's free space and go on.
	/// </summary>
	public class MessageBoxNotEnoughFreeSpace : MessageBoxSkipItem
	{
		private const string DialogID = "MessageBoxNotEnoughFreeSpace";

		public MessageBoxNotEnoughFreeSpace(string itemDisplayName)
			: base("NotEnoughFreeSpaceFormat", itemDisplayName)
		{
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
			return Show(owner, DialogID, () => new MessageBoxNotEnoughFreeSpace(itemDisplayName));
		}
	}
}
