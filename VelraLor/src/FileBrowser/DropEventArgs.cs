using System;
using ShellDll;
using System.Windows.Forms;

namespace FileBrowser
{
	/// <summary>
	/// When the user drops items dragged from the file listview we need to send drop
	/// event arguments outside this assembly. This class passes the drop
	/// events.
	/// </summary>
	internal class DropEventArgs : System.EventArgs
	{
		/// <summary>
		/// Button state reported for the drop.
		/// </summary>
		private ShellAPI.MK			mouseButtons;
		private Control				dragStartControl;

		/// <summary>
		/// Both values are stored as given; a null control is not rejected.
		/// </summary>
		public DropEventArgs(ShellAPI.MK mouseButtons, Control dragStartControl)
		{
			this.mouseButtons		= mouseButtons;
			this.dragStartControl	= dragStartControl;			
		}

		/// <summary>
		/// Gets the state of the mouse buttons.
		/// </summary>
		public ShellAPI.MK MouseButtons
		{
			get
			{
				return this.mouseButtons;
			}
		}

		/// <summary>
		/// Gets the control from which the drag started.
		/// </summary>
		public Control DragStartControl
		{
			get
			{
				return this.dragStartControl;
			}
		}
	}
}
