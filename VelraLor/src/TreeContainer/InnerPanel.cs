/*
 * Paints a tree row itself: the back in the selected or alternating colour, then the expander box
 * shifted right by the nesting level, then the text. A left press on the visible expander flips
 * IsExpanded, raises ExpandEvent and swallows the Click and DoubleClick that follow. Look setters
 * repaint at once, except NestingLevel, which waits for Relocate.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SlingShotMusicPlugIn.CheckBoxList;

namespace TreeContainer
{
    /// <summary>
    /// The text part of a tree row: the expander box indented by the nesting level, then the text.
    /// A click on the expander toggles IsExpanded and raises ExpandEvent instead of Click.
    /// </summary>
    public class InnerPanel : System.Windows.Forms.UserControl
    {
        private const int ExpanderSize = 9;
        private static readonly Color SelectedColor = Color.FromArgb(109, 207, 246);

        private bool _isEven = true;
        private bool _selected = false;
        private bool _isExpanded = false;
        private bool _expanderVisible = false;
        private int _nestingLevel = 0;
        private bool _expanderClicked = false;

        public event EventHandler ExpandEvent;

        public InnerPanel()
        {
            // With AllPaintingInWmPaint the background is not erased on its own, so OnPaint must
            // fill the whole client area, as it does first.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
        }

        public void IsEven(bool isEven)
        {
            _isEven = isEven;
            Invalidate();
        }

        public bool Selected
        {
            get { return _selected; }
            set { _selected = value; Invalidate(); }
        }

        public bool IsExpanded
        {
            get { return _isExpanded; }
            set { _isExpanded = value; Invalidate(); }
        }

        public bool ExpanderVisible
        {
            get { return _expanderVisible; }
            set { _expanderVisible = value; Invalidate(); }
        }

        public int NestingLevel
        {
            get { return _nestingLevel; }
            set { _nestingLevel = value; }
        }

        /// <summary>
        /// Redraws at the current nesting level.
        /// </summary>
        public void Relocate()
        {
            Invalidate();
        }

        private Rectangle _expanderBounds
        {
            get
            {
                // For a row 20 high, y is (20 - 9) / 2 = 5 by integer division, which centres the
                // 9-pixel box; x moves one Step per nesting level.
                return new Rectangle(_nestingLevel * ShowedItem.Step + 1, (Height - ExpanderSize) / 2, ExpanderSize, ExpanderSize);
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Rectangle hit = _expanderBounds;
            // The hit area grows 2 pixels on each side, from 9x9 to 13x13; only the drawing uses
            // the 9x9 box.
            hit.Inflate(2, 2);
            // The flag lasts until the next press, because WinForms raises Click and DoubleClick
            // after MouseDown, and OnClick and OnDoubleClick read it then.
            _expanderClicked = _expanderVisible && e.Button == MouseButtons.Left && hit.Contains(e.X, e.Y);
            if (_expanderClicked)
            {
                // This is toggled before the event is raised, so handlers read the new state.
                IsExpanded = !IsExpanded;
                if (ExpandEvent != null)
                {
                    ExpandEvent(this, EventArgs.Empty);
                }
            }
            base.OnMouseDown(e);
        }

        protected override void OnClick(EventArgs e)
        {
            if (!_expanderClicked)
            {
                base.OnClick(e);
            }
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            if (!_expanderClicked)
            {
                base.OnDoubleClick(e);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Color back = _selected ? SelectedColor : (_isEven ? ColorSelector.Light : ColorSelector.Dark);
            using (SolidBrush brush = new SolidBrush(back))
            {
                g.FillRectangle(brush, ClientRectangle);
            }

            Rectangle box = _expanderBounds;
            if (_expanderVisible)
            {
                g.FillRectangle(Brushes.White, box);
                g.DrawRectangle(Pens.Gray, box);
                // The horizontal bar always makes a minus, and the vertical bar added while
                // collapsed turns it into a plus.
                int middleY = box.Y + ExpanderSize / 2;
                g.DrawLine(Pens.Black, box.X + 2, middleY, box.Right - 2, middleY);
                if (!_isExpanded)
                {
                    int middleX = box.X + ExpanderSize / 2;
                    g.DrawLine(Pens.Black, middleX, box.Y + 2, middleX, box.Bottom - 2);
                }
            }

            // The text starts 5 pixels right of the box even when the expander is hidden, so rows
            // at one level line up; Math.Max keeps the width from going negative.
            Rectangle textBounds = new Rectangle(box.Right + 5, 0, Math.Max(0, Width - box.Right - 5), Height);
            // NoPrefix shows an ampersand as itself, not as a mnemonic underline.
            TextRenderer.DrawText(g, Text, Font, textBounds, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.NoPrefix);
        }
    }
}
