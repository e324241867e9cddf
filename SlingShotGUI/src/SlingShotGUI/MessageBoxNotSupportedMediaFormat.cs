using System.Windows.Forms;

namespace SlingShotGUI
{
	/// <summary>
	/// Asks whether to skip an item whose media format the device cannot take and go on.
	/// </summary>
	public class MessageBoxNotSupportedMediaFormat : MessageBoxSkipItem
	{
		private const string DialogID = "MessageBoxNotSupportedMediaFormat";

		public MessageBoxNotSupportedMediaFormat(string itemDisplayName)
			: base("NotSupportedMediaFormat", itemDisplayName)
		{
		}

		public static DialogResult Show(IWin32Window owner, string itemDisplayName)
		{
			return Show(owner, DialogID, () => new MessageBoxNotSupportedMediaFormat(itemDisplayName));
		}
	}
}
