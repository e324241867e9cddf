using System.Drawing;

namespace SlingShotGUI.Tools.Scale9
{
	public partial class Scale9Button
	{
		/// <summary>
		/// Puts every field back to the value its Get helper gives for a node that lacks it.
		/// </summary>
		public void ClearButtonInfo()
		{
			_name = "";
			_location = new Point(-1, 0);
			_size = new Size(0, 0);

			_imageButtonNormal = null;
			_imageButtonMouseDown = null;
			_imageButtonMouseEnter = null;
			_imageButtonDisabled = null;

			_imageButtonInactive = null;

			_imageButtonAltNormal = null;
			_imageButtonAltMouseDown = null;
			_imageButtonAltMouseEnter = null;
			_imageButtonAltDisabled = null;

			_textCaption = "";
			_textColor = Color.Black;
			_textRect = new Rectangle(0, 0, 0, 0);
			_textFont = new Font("Arial", 8.25f);

			_titleCaption = "";
			_titleColor = Color.Black;
			_titleRect = new Rectangle(0, 0, 0, 0);
			_titleFont = new Font("Arial", 8.25f);

			_xRight = -1;
			_yBottom = -1;
		}
	}
}
