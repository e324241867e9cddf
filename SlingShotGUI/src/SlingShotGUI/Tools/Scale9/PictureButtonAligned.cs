using System.Windows.Forms;

namespace SlingShotGUI.Tools.Scale9
{
	/// <summary>
	/// Picture button that also carries its position from the right and bottom edges
	/// </summary>
	public class PictureButtonAligned : VelraLor.Buttons.PictureButton
	{
		private int _XRight = 0;
		/// <summary>
		/// Distance kept for placing the button relative to the right edge. This class stores it
		/// and does nothing else with it.
		/// </summary>
		public int XRight
		{
			get {return _XRight;}
			set {_XRight = value;}
		}

		private int _YBottom = 0;
		/// <summary>
		/// Distance kept for placing the button relative to the bottom edge. It is only stored
		/// here.
		/// </summary>
		public int YBottom
		{
			get {return _YBottom;}
			set {_YBottom = value;}
		}

		public PictureButtonAligned()
		{
		}
	}
}
