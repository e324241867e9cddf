using System;
using System.Drawing;

namespace VelraLor.Preview.CustomControls
{
    /// <summary>
    /// Custom Control that realisate file item
    /// </summary>
    public class PhotoPreview : CustomControl
    {
        /// <summary>
        /// Item Associated with custom control
        /// </summary>
        private VelraLor.Preview.Tree.Item _item;
        private Font _font;
        private CustomCheckBox _checkBox;
        private Image _BGImage;
        private bool isSelected = false;

        /// <summary>
        /// Processes mouse click
        /// </summary>
        /// <param name="mousePosition">mouse position</param>
        /// <returns>returns true if painting needed</returns>
        public bool ProcessMouseClick(System.Drawing.Point mousePosition)
        {
            _utilite.MousePosition = mousePosition;
            bool needRepainting = false;
            // The utilite must point at this item's check box before MouseIsOver runs the hit
            // test.
            _utilite.CurrentControl = _checkBox;
            if (_checkBox.MouseIsOver())
            {
                needRepainting = true;
                _checkBox.Click();
            }
            if (_checkBox.NeedRedrawing)
                _checkBox.Paint();
            return needRepainting;
        }

        /// <summary>
        /// Processes mouse move
        /// </summary>
        /// <param name="mousePosition">mouse position</param>
        /// <returns>Returns true if need repainting</returns>
        public bool ProcessMouseMove(System.Drawing.Point mousePosition)
        {
            _utilite.MousePosition = mousePosition;
            bool needRepainting = false;
            _utilite.CurrentControl = _checkBox;
            if (_checkBox.MouseIsOver())
            {
                _checkBox.IsOver = true;
                needRepainting = true;
            }
            else
            {
                _checkBox.IsOver = false;
            }
            if (_checkBox.NeedRedrawing)
                _checkBox.Paint();
            return needRepainting;
        }
        /// <summary>
        /// Executes painting
        /// </summary>
        public override void Paint()
        {
            // The background is stretched to the full control size before anything else is drawn
            // over it.
            _utilite.Graphics.DrawImage(_BGImage, _location.X, _location.Y, Size.Width, Size.Height);
            if (isSelected)
            {
                _utilite.Graphics.DrawRectangle(Pens.DarkOrange, _location.X, _location.Y, Size.Width, Size.Height);
                // Highlights the 20 pixel label strip at Y + 81, behind the text drawn at Y + 84.
                _utilite.Graphics.FillRectangle(Brushes.WhiteSmoke, _location.X + 2, _location.Y + 81, Size.Width - 4, 20);

            }
            _utilite.Graphics.DrawImage(_item.ItemImage, _location.X + 5, _location.Y + 5, Size.Width-10, 65);
            // Shows column 1 of the item text; SetText never stores column 0.
            _utilite.Graphics.DrawString(_item.GetText(1), _font, Brushes.White, _location.X+25, _location.Y+84);
            _checkBox.Paint();
        }

        /// <summary>
        /// Corrects check box position, if location has changed
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event</param>
        private void PhotoPreview_LocationChanged(object sender, EventArgs e)
        {
            // Keeps the check box on the label line at Y + 84, to the left of the text that starts
            // at X + 25.
            _checkBox.Location = new Point(6 + _location.X, _location.Y + 84);
        }
    }

}
