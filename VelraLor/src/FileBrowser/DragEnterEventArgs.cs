using System;
using ShellDll;
using System.Windows.Forms;

namespace FileBrowser
{
	/// <summary>
	/// When the user is dragging items from the file listview we need to send drag
	/// enter event arguments outside this assembly. This class passes the drag
	/// enter events.
	/// </summary>
	internal class DragEnterEventArgs : System.EventArgs
	{
		/// <summary>
		/// Shell folder holding the dragged items.
		/// </summary>
		private ShellItem	parent;
		private Control		dragStartControl;

		/// <summary>
		/// Both values are stored as given; null is not rejected.
		/// </summary>
		public DragEnterEventArgs(ShellItem parent, Control dragStartControl)
		{
			this.parent				= parent;
			this.dragStartControl	= dragStartControl;			
		}

		/// <summary>
		/// Gets the shell folder for the controls items.
		/// </summary>
		public ShellItem Parent
		{
			get
			{
				return this.parent;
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
