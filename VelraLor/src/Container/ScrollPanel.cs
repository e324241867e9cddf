using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Container
{
	/// <summary>
	/// Panel that draws the same centred two-line grip as the splitter, for use as a scroll grip.
	/// </summary>
	public class ScrollPanel : System.Windows.Forms.Panel
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ScrollPanel(IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
			// Its own painting is double buffered so the grip does not flicker when redrawn.
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer,true);
			UpdateStyles();
		}

		public ScrollPanel()
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			InitializeComponent();
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer,true);
			UpdateStyles();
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
			Pen p = new Pen(Color.FromArgb(137,137,137),1);
			// The grey lines sit at x 2 and 5, with white lines at x 3 and 6, centred on half the
			// height.
			e.Graphics.DrawLine(p,
				new Point(2,Height/2-5),new Point(2,Height/2+5));
			e.Graphics.DrawLine(Pens.White,
                new Point(3, Height / 2 - 5), new Point(3, Height / 2 + 5));
			
			e.Graphics.DrawLine(p,
				new Point(5,Height/2-5),new Point(5,Height/2+5));
			e.Graphics.DrawLine(Pens.White,
                new Point(6, Height / 2 - 5), new Point(6, Height / 2 + 5));
		}
	}
}
