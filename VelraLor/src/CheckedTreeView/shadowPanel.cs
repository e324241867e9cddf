using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CheckedTreeView
{
	/// <summary>
	/// Panel with a four-pixel shadow along its top and left edges, dark on the outside fading to
	/// light inward, plus a one-pixel right and bottom edge.
	/// </summary>
	public class shadowPanel : System.Windows.Forms.Panel
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private int border = 4;

		public shadowPanel(IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();

			init();
		}

		public shadowPanel()
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			InitializeComponent();
			init();
		}

		void init()
		{
			SetStyle(ControlStyles.DoubleBuffer, true);

			BackColor = Color.White;
		}
 
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);

			// The array length follows border, so changing border also requires listing a colour
			// for each new index.
			Color[] colors = new Color[border];
			colors[0] = Color.FromArgb(114,114,114);
			colors[1] = Color.FromArgb(186,186,186);
			colors[2] = Color.FromArgb(218,218,218);
			colors[3] = Color.FromArgb(241,241,241);

			e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			for(int i=0;i<border;i++)
			{
				drawBorder(i,e.Graphics,colors[i]);
			}
			// The bottom and right edges are drawn last, in the second shade, over the ends of the
			// inner lines.
			e.Graphics.DrawLine(new Pen(colors[1],1),
				new Point(1,Height-1),
				new Point(Width,Height-1));
			e.Graphics.DrawLine(new Pen(colors[1],1),
				new Point(Width-1,1),
				new Point(Width-1,Height));
		}

		/// <summary>
		/// Draws line i of the shadow, starting i pixels in, along the left edge from row i to the
		/// bottom and along the top edge from column i to the right.
		/// </summary>
		private void drawBorder(int i,Graphics g,Color color)
		{
			Pen p = new Pen(color,1);
			g.DrawLine(p,
				new Point(i,i),
				new Point(i,Height));
			g.DrawLine(p,
				new Point(i,i),
				new Point(Width,i));
		}
	}
}
