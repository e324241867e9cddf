using System;
using System.Drawing;

namespace VelraLor.Preview
{
    /// <summary>
    /// Represent data item into preview window
    /// </summary>
    public class NewShowedItem
    {
        #region Items Dependencies

        /// <summary>
        /// Item width
        /// </summary>
        public const int Width = 104;
        /// <summary>
        /// Item height
        /// </summary>
        public const int Height = 103;
        /// <summary>
        /// label with
        /// </summary>
        private const int _widthLabel = 70;

        #endregion

        #region Items Init
        /// <summary>
        /// Storage rectangle size
        /// </summary>
        private Rectangle _imageRectagle;
        /// <summary>
        /// Rectangle check box
        /// </summary>
        private Rectangle _checkBoxRecrangle;
        /// <summary>
        /// Storage position
        /// </summary>
        private Point _position;
        /// <summary>
        /// Graphics
        /// </summary>
        private Graphics _graphics;
        /// <summary>
        /// Storage index of item
        /// </summary>
        private int _index;
        /// <summary>
        /// Loader
        /// </summary>
        private ImageLoader _loader;
        /// <summary>
        /// Is selected
        /// </summary>
        private bool _isSelected;
        /// <summary>
        /// Image
        /// </summary>
        private Image _image;
        /// <summary>
        /// Background image
        /// </summary>
        private Image _backGrand;
        /// <summary>
        /// Text
        /// </summary>
        private string _text;
        /// <summary>
        /// Brush for label drawing
        /// </summary>
        private Brush _labelBrush;
        /// <summary>
        /// Start point in mesurment of text
        /// </summary>
        private Point _start;
        #endregion

        #region Initialize Item
        /// <summary>
        /// Simple property
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set 
            { 
                _isSelected = value;
                // Setting the flag also changes the label brush and the background image, so both
                // always follow selection.
                _initialize(); 
            }
        }
        /// <summary>
        /// Setst currect label brush form item
        /// </summary>
        private void _setLabelBrush()
        {
            if (_isSelected)
            {
                _labelBrush = Brushes.Black;
                return;
            }
            _labelBrush = Brushes.White;
        }
        /// <summary>
        /// Initialize setings
        /// </summary>
        private void _initialize()
        {
            _setLabelBrush();
            // _loader is never assigned in this class, so this depends on it being set beforehand.
            _backGrand = _loader.GetImage(_isSelected);
        }
        /// <summary>
        /// Set new image
        /// </summary>
        public Image Image
        {
            set { _image = value; }
        }
        /// <summary>
        /// Label text, trimmed to the label width when set
        /// </summary>
        public string LabelText
        {
            get { return _text; }
            set
            {
                // The text is trimmed once, when it is set; a later font or graphics change does
                // not trim it again.
                _text = trimText(value);
            }
        }
        /// <summary>
        /// Item index
        /// </summary>
        public int Index
        {
            get { return _index; }
            set { _index = value; }
        }
        /// <summary>
        /// Identify, if item is checked
        /// </summary>
        private bool _isChecked;
        /// <summary>
        /// Is Checked
        /// </summary>
        public bool IsChecked
        {
            get { return _isChecked; }
            set { _isChecked = value; }
        }
        /// <summary>
        /// Trim text on specific width, by adding '...' at the end of text.
        /// </summary>
        /// <param name="text">trimming text</param>
        /// <returns>trimmed text</returns>
        private string trimText(string text)
        {
            string str = text;
            int i = 0;
            // Drops one character per pass and appends "...", until the measured width fits in 70
            // pixels. Needs _graphics and _font to be set, and text must not be null.
            while (_graphics.MeasureString(str, _font).ToSize().Width > _widthLabel)
            {
                i++;
                // When no prefix fits with the ellipsis, the label becomes empty instead of a bare
                // "...".
                if (text.Length - i > 0)
                {
                    str = text.Substring(0, text.Length - i) + "...";
                }
                else
                {
                    str = string.Empty;
                    break;
                }
            }
            return str;
        }
        /// <summary>
        /// Position
        /// </summary>
        private Point Position
        {
            get { return _position; }
            set { _position = value; }
        }


        /// <summary>
        /// Processes mouse clicking
        /// </summary>
        /// <param name="mousePosition">mouse position</param>
        /// <returns>Return true if need to be redrawn</returns>
        public bool Click(Point mousePosition)
        {
            // A click only selects the item and never deselects it; a second click returns false.
            if (!_isSelected)
            {
                _isSelected = true;
                _initialize();
                MouseMove(mousePosition);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Processes mouse movement
        /// </summary>
        /// <param name="mousePosition">mouse position</param>
        /// <returns>Return true if need to be redrawn</returns>
        public bool MouseMove(Point mousePosition)
        {
            // The check box rectangle is relative to the item, so the item position is added. The
            // left and top edges count as inside; the right and bottom edges do not.
            bool checkBoxXAxisCoincidence = (_checkBoxRecrangle.X + _position.X <= mousePosition.X &&
                _checkBoxRecrangle.Y + _position.Y <= mousePosition.Y &&
                _checkBoxRecrangle.X + _position.X + _checkBoxRecrangle.Width > mousePosition.X &&
                _checkBoxRecrangle.Y + _position.Y + _checkBoxRecrangle.Height > mousePosition.Y);
            // Reports a redraw only when the hover state changes, not on every move.
            if (_mouseIsOver != checkBoxXAxisCoincidence)
            {
                _mouseIsOver = checkBoxXAxisCoincidence;
                _changeCheckBoxImage();
                return true;
            }
            return false;
        }
        /// <summary>
        /// Changes current CheckBox image
        /// </summary>
        private void _changeCheckBoxImage()
        {

        }
        /// <summary>
        /// Identify, if mouse is over the Item
        /// </summary>
        private bool _mouseIsOver;
        /// <summary>
        /// Draws item
        /// </summary>
        public void Paint()
        { 
            if (_backGrand!=null)
                _graphics.DrawImage(_backGrand, _position.X, _position.Y, Width, Height);
            if (_image != null)
                _graphics.DrawImage(_image, _position.X + _imageRectagle.X, _position.Y + _imageRectagle.Y, _imageRectagle.Width, _imageRectagle.Height);
            // The label is drawn at _start, an absolute point, and not relative to _position.
            _graphics.DrawString(_text, _font, _labelBrush, _start);
        }
        
        /// <summary>
        /// Storage font
        /// </summary>
        private Font _font;
        #endregion
    }
}
