using System.Drawing;

namespace VelraLor.Preview
{
    /// <summary>
    /// Represent data item
    /// </summary>
    public class DataItem
    {
        /// <summary>
        /// Storage small image
        /// </summary>
        private Image _small;
        /// <summary>
        /// Storage large image
        /// </summary>
        private Image _large;
        /// <summary>
        /// Storage is checked
        /// </summary>
        private bool _isChecked = false;
        /// <summary>
        /// Storage text
        /// </summary>
        private string _text = "";
        /// <summary>
        /// Is selected flag
        /// </summary>
        private bool _isSelected = false;

        /// <summary>
        /// Is Checked
        /// </summary>
        public bool IsChecked { get { return _isChecked; } set { _isChecked = value; } }
        /// <summary>
        /// Item text
        /// </summary>
        public string Text { get { return _text; } set { _text = value; } }
        /// <summary>
        /// Is selected
        /// </summary>
        public bool IsSelected { get { return _isSelected; } set { _isSelected = value; } }
        /// <summary>
        /// Small
        /// </summary>
        public Image Small { get { return _small; } set { _small = value; } }
        /// <summary>
        /// Large
        /// </summary>
        public Image Large { get { return _large; } set { _large = value; } }
    }
}
