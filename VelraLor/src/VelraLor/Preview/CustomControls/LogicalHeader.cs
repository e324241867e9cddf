using System;
using System.Drawing;

namespace VelraLor.Preview.CustomControls
{
    /// <summary>
    /// Custom Control that representet folder header
    /// </summary>
    public class LogicalHeader : CustomControl
    {
        /// <summary>
        /// Represent string font
        /// </summary>
        private Font stringsFont = new Font("Times New Roman", 10);
        /// <summary>
        /// First separator distance
        /// </summary>
        private int _firstSeparatorX = 30;
        /// <summary>
        /// Second separator distance
        /// </summary>
        private int _secondSeparatorX = 63;
        /// <summary>
        /// Third separator location
        /// </summary>
        private int _thirdSeparatorX = 172;
        /// <summary>
        /// Represent count of items string
        /// </summary>
        private string itemsCount = "Unknown";
        /// <summary>
        /// Represent items size string
        /// </summary>
        private string itemsSize = "Unknown";
        /// <summary>
        /// Represent header image
        /// </summary>
        private System.Drawing.Image _image = null;
        /// <summary>
        /// Associated with check box
        /// </summary>
        private CustomCheckBox _checkBox = null;
        /// <summary>
        /// Assocciated with expander
        /// </summary>
        private Expander _expander = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="util">Utilite</param>
        /// <param name="image">custom header image</param>
        public LogicalHeader(Utilite util, Image image)
        {
            _utilite = util;
            _image = image;
            // Places the third separator 8 pixels after the header image, which is drawn at X +
            // 65; a 100 wide image gives 63 + 8 + 100 = 171. This needs a non-null image.
            _thirdSeparatorX = _secondSeparatorX + 8 + _image.Width;
            this.Size = new Size(738, 35);
            // The handler is attached before the children exist; it dereferences them, so a
            // location change during construction would fail.
            this.LocationChanged += new LocationChangedEventHandler(LogicalHeader_LocationChanged);

            _checkBox = new CustomCheckBox(_utilite);
            // The offsets from the header location must match those in
            // LogicalHeader_LocationChanged, or the check box moves after the first relocation.
            _checkBox.Location = new System.Drawing.Point(Location.X + 40, Location.Y + 10);
            _checkBox.Parent = this;

            _expander = new Expander(_utilite);
            _expander.Location = new System.Drawing.Point(this.Location.X + 9, this.Location.Y + 10);
            _expander.Parent = this;
        }

        /// <summary>
        /// Processes mouse move
        /// </summary>
        /// <param name="mousePosition">mouse position</param>
        /// <returns>Returns true if need repainting</returns>
        public bool  ProcessMouseMove(System.Drawing.Point mousePosition)
        {
            _utilite.MousePosition = mousePosition;
            bool needRepainting = false;
            // The shared utilite is pointed at the check box before MouseIsOver, so the hit test
            // uses this control and the mouse position stored just above.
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
            // Repaints only the check box right away; the returned flag tells the caller whether
            // the whole header needs painting.
            if (_checkBox.NeedRedrawing)
                _checkBox.Paint();
            return needRepainting;
        }

        /// <summary>
        /// Processes mouse click
        /// </summary>
        /// <param name="mousePosition">mouse position</param>
        /// <returns>Returns true if need repainting</returns>
        public bool ProcessMouseClick(System.Drawing.Point mousePosition)
        {
            _utilite.MousePosition = mousePosition;
            bool needRepainting = false;
            _utilite.CurrentControl = _checkBox;
            if (_checkBox.MouseIsOver())
            {
                needRepainting = true;
                _checkBox.Click();
            }
            if (_checkBox.NeedRedrawing)
                _checkBox.Paint();
            // A click on the check box returns here, so the expander is never tested for the same
            // click.
            if (needRepainting)
                return needRepainting;
            // The utilite is pointed at the expander before its hit test, for the same reason as
            // with the check box.
            _utilite.CurrentControl = _expander;
            if (_expander.MouseIsOver())
            {
                needRepainting = true;
                _expander.Click();
            }
            if (_expander.NeedRedrawing)
                _expander.Paint();
            return needRepainting;
        }
        /// <summary>
        /// Executes painting
        /// </summary>
        public override void Paint()
        {
            // Drawing order matters: the background fill must come before the child controls, the
            // image, the separators and the text, or it would hide them.
            _utilite.Graphics.FillRectangle(Brushes.Black, _location.X, _location.Y, _size.Width, _size.Height);
            _checkBox.Paint();
            _expander.Paint();
            _utilite.Graphics.DrawImage(_image, _location.X + 65, _location.Y + 5);
            _utilite.Graphics.DrawLine(Pens.LightGray, _location.X + _firstSeparatorX, _location.Y + 3, _location.X + _firstSeparatorX, _location.Y + _size.Height - 3);
            _utilite.Graphics.DrawLine(Pens.LightGray, _location.X + _secondSeparatorX, _location.Y + 3, _location.X + _secondSeparatorX, _location.Y + _size.Height-3);
            _utilite.Graphics.DrawLine(Pens.LightGray, _location.X + _thirdSeparatorX, _location.Y + 3, _location.X + _thirdSeparatorX, _location.Y + _size.Height-3);
            // The two text lines start 5 pixels right of the third separator and sit 13 pixels
            // apart.
            _utilite.Graphics.DrawString(itemsCount, stringsFont, Brushes.White, _location.X + _thirdSeparatorX + 5, _location.Y + 5);
            _utilite.Graphics.DrawString(itemsSize, stringsFont, Brushes.White, _location.X + _thirdSeparatorX + 5, _location.Y + 18);
        }

        /// <summary>
        /// CHange items positions, if location is changend
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event</param>
        private void LogicalHeader_LocationChanged(object sender, EventArgs e)
        {
            // Keep these offsets the same as in the constructor.
            _checkBox.Location = new System.Drawing.Point(Location.X + 40, Location.Y + 10);
            _expander.Location = new System.Drawing.Point(this.Location.X + 9, this.Location.Y + 10);
        }
    }
}
