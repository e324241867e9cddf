namespace SlingShotGUI
{
	public partial class MessageBoxOK
	{
		public MessageBoxOK(string message)
		{
			InitializeComponent();
			Init();
			Scale();
			// No drag is in progress until the caption is pressed.
			mousePosition.X = -1;
			labelMessage.Text = message;
		}
	}
}
