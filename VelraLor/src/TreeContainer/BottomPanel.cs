using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace TreeContainer
{
    /// <summary>
    /// Footer strip that paints a four-pixel border along its bottom edge, the mirror of TopPanel.
    /// </summary>
    public class BottomPanel : System.Windows.Forms.Panel
    {
        public BottomPanel(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            init();
        }

        public BottomPanel()
        {
            init();
        }

        private void init()
        {
            this.SetStyle(ControlStyles.UserPaint
                | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.DoubleBuffer, true);
            this.UpdateStyles();
        }

        /// <summary>
        /// Light grey at the top two lines, white above the grey bottom line.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Pen pen = new Pen(Color.FromArgb(235, 235, 235), 1f);
            e.Graphics.DrawLine(pen, new Point(0, Height - 4), new Point(Width, Height - 4));
            e.Graphics.DrawLine(pen, new Point(0, Height - 3), new Point(Width, Height - 3));
            e.Graphics.DrawLine(Pens.White, new Point(0, Height - 2), new Point(Width, Height - 2));
            pen = new Pen(Color.FromArgb(172, 172, 172), 1f);
            e.Graphics.DrawLine(pen, new Point(0, Height - 1), new Point(Width, Height - 1));
        }
    }
}
