/*
 * A double-buffered panel with a background image from resources, which paints a two-tone frame
 * over it: a gray rectangle on the outermost pixels and a white rectangle one pixel inside.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Container
{
	public class TalvetraContainer : System.Windows.Forms.Panel
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public TalvetraContainer()
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			InitializeComponent();
			// Marks the panel as a container and makes it paint itself through OnPaint with double
			// buffering.
			SetStyle(ControlStyles.ContainerControl | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer,true);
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
      this.components = new System.ComponentModel.Container();
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TalvetraContainer));
      this.SuspendLayout();
      // 
      // TalvetraContainer
      // 
      this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
      this.Name = "TalvetraContainer";
      this.Size = new System.Drawing.Size(824, 528);
      this.ResumeLayout(false);

    }
		#endregion

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
			// Edges sit at Width-1 and Height-1 because the last pixel column and row have those
			// indices; at the designer size of 824x528 the gray frame spans 0..823 by 0..527.
			Pen p = new Pen(Color.FromArgb(172,172,172),1);
			e.Graphics.DrawLine(p,
				new Point(0,0),new Point(Width-1,0));
			e.Graphics.DrawLine(p,
				new Point(Width-1,0),new Point(Width-1,Height-1));
			e.Graphics.DrawLine(p,
				new Point(Width-1,Height-1),new Point(0,Height-1));
			e.Graphics.DrawLine(p,
				new Point(0,Height-1),new Point(0,0));
			// The white frame is inset by one pixel, spanning 1..822 by 1..526 at that size.
			e.Graphics.DrawLine(Pens.White,
				new Point(1,1),new Point(Width-2,1));
			e.Graphics.DrawLine(Pens.White,
				new Point(Width-2,1),new Point(Width-2,Height-2));
			e.Graphics.DrawLine(Pens.White,
				new Point(Width-2,Height-2),new Point(1,Height-2));
			e.Graphics.DrawLine(Pens.White,
				new Point(1,Height-2),new Point(1,1));

		}
	}
}
