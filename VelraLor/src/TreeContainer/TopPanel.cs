/*
 * Draws a four-pixel edge across the top of the panel. Row 0 gets colour 172,172,172, row 1 gets
 * white, and rows 2 and 3 get 235,235,235, the same colour as the ShowedItem background. Both
 * constructors turn on double-buffered user painting.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace TreeContainer
{
    public class TopPanel : System.Windows.Forms.Panel
    {
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Adds the panel to container, so the container disposes it.
        /// </summary>
        public TopPanel(System.ComponentModel.IContainer container)
        {
            container.Add(this);

            InitializeComponent();

            this.SetStyle(ControlStyles.UserPaint

                | ControlStyles.AllPaintingInWmPaint

                | ControlStyles.DoubleBuffer, true);
            this.UpdateStyles();
        }

        public TopPanel()
        {

            InitializeComponent();

            this.SetStyle(ControlStyles.UserPaint

                | ControlStyles.AllPaintingInWmPaint

                | ControlStyles.DoubleBuffer, true);
            this.UpdateStyles();
        }



        protected override void Dispose(bool disposing)
        {
            if (disposing)

            {
                if (components != null)

                {

                    components.Dispose();
                }
            }

            base.Dispose(disposing);

        }

        /// <summary>
        /// Only creates the empty components container that Dispose releases.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();

        }

        /// <summary>
        /// The lines run from x=0 to Width and are drawn over the base background on every paint.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)

        {
            base.OnPaint(e);

            Pen pen = new Pen(Color.FromArgb(172, 172, 172), 1f);

            e.Graphics.DrawLine(pen, new Point(0, 0), new Point(Width, 0));

            e.Graphics.DrawLine(Pens.White, new Point(0, 1), new Point(Width, 1));

            pen = new Pen(Color.FromArgb(235, 235, 235), 1f);

            e.Graphics.DrawLine(pen, new Point(0, 2), new Point(Width, 2));

            e.Graphics.DrawLine(pen, new Point(0, 3), new Point(Width, 3));

        }

    }

}
