/*
 * Panel that fills itself with a settable color, by default fully transparent green. While flag is
 * set, it adds WS_EX_TRANSPARENT (0x20) to its window's extended style. Fill paints the same color
 * on demand through a Graphics created once during construction.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace CheckedTreeView
{
	public class OpacityPanel : System.Windows.Forms.Panel
	{
		Graphics graphics;
		Color color;

		private System.ComponentModel.Container components = null;
		public bool flag  = true;
		public OpacityPanel(IContainer container)
		{
			container.Add(this);
			InitializeComponent();
			init();
		}
		public OpacityPanel()
		{
			InitializeComponent();
			init();
		}
		private void init()
		{
			this.SetStyle(ControlStyles.Opaque, true);
			color = Color.FromArgb(0,Color.Green);
			// CreateGraphics forces the window handle to be created. CreateParams is therefore
			// read here, while flag still holds its initial true.
			graphics = this.CreateGraphics();
		}
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				if(flag)
				{
					cp.ExStyle |= 0x20;
				}
				return cp;
			}
		}
		public Color OpacityColor
		{
			set
			{
				// Nothing is repainted here. The new color appears on the next paint or Fill call.
				color = value;
			}
		}
		public void Fill()
		{
			graphics.FillRectangle(new SolidBrush(color),0,0,this.Width , this.Height);
		}


		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.FillRectangle(new SolidBrush(color),0,0,this.Width , this.Height);
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
	}
}
