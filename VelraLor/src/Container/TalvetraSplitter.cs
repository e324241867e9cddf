using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Container
{
	/// <summary>
	/// Splitter drawing a short grip of two grey lines, each with a white line beside it, centred
	/// vertically.
	/// </summary>
	public class TalvetraSplitter : System.Windows.Forms.Splitter
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public TalvetraSplitter(IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
			// Transparent back colours are allowed only when this style is set before the first
			// paint.
			SetStyle(ControlStyles.SupportsTransparentBackColor,true);
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer,true);
			// Applies the new styles to the control now rather than on the next recreation.
			UpdateStyles();
		}

		public TalvetraSplitter()
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			InitializeComponent();
			SetStyle(ControlStyles.SupportsTransparentBackColor,true);
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer,true);
			UpdateStyles();
		}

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

			// Each grip line is 11 pixels tall, from Height/2-5 to Height/2+5; with a height of
			// 200 it runs from 95 to 105.
			e.Graphics.DrawLine(p,
				new Point(2,Height/2-5),new Point(2,Height/2+5));
			// The white line one pixel to the right of each grey line gives the grip a raised
			// look.
			e.Graphics.DrawLine(Pens.White,
				new Point(3,Height/2-5),new Point(3,Height/2+5));
			
			e.Graphics.DrawLine(p,
				new Point(5,Height/2-5),new Point(5,Height/2+5));
			e.Graphics.DrawLine(Pens.White,
				new Point(6,Height/2-5),new Point(6,Height/2+5));
		}
	}
}
