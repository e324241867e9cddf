using System.Drawing;
using System.Windows.Forms;

namespace VelraLor.Preview
{
    /// <summary>
    /// One thumbnail slot of the preview: the picture is its background image, the label is
    /// written beside its check box, and a selected slot is framed.
    /// </summary>
    public class ShowedItem : UserControl
    {
        private string _labelText = string.Empty;
        private int _index;
        private bool _isSelected;

        public ShowedItem()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
        }

        public string LabelText
        {
            get { return _labelText; }
            set { _labelText = value; Invalidate(); }
        }

        /// <summary>
        /// Position of the slot among the preview's slots.
        /// </summary>
        public int Index
        {
            get { return _index; }
            set { _index = value; }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set { _isSelected = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle label = new Rectangle(32, Height - 30, Width - 36, 20);
            TextRenderer.DrawText(e.Graphics, _labelText, Font, label, Color.White, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
            if (_isSelected)
            {
                e.Graphics.DrawRectangle(Pens.White, 0, 0, Width - 1, Height - 1);
            }
        }
    }
}
