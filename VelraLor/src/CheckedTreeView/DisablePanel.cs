/*
 * Overlay panel that starts hidden and, once shown, paints its client area a semi-transparent gray
 * (alpha 150) on top of the parent.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace CheckedTreeView
{
	public class DisablePanel : System.Windows.Forms.Panel
	{
		private System.ComponentModel.Container components = null;
		public DisablePanel(IContainer container)
		{
			container.Add(this);
			InitializeComponent();
			init();
		}
		public DisablePanel()
		{
			InitializeComponent();
			init();
		}
		private void init()
		{
			this.SetStyle(ControlStyles.Opaque, true);
			this.Visible = false ;
			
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
		protected override void OnPaint(PaintEventArgs e)
		{
			// Every paint also invalidates the parent, so the parent is redrawn behind the
			// overlay.
			this.Parent.Invalidate();
			base.OnPaint (e);
			e.Graphics.FillRectangle( new SolidBrush(Color.FromArgb(150,Color.FromArgb(190,190,190))), this.ClientRectangle);

		}
	}
}
