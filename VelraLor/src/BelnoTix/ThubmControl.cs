/*
 * Draws the scroll bar's thumb as a bordered gradient box with three pairs of grip lines. Draw
 * picks pens and fill colours for the plain, pressed or hover state and keeps the pens in fields.
 * It then hands the colours to draw, which reads those pen fields.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
namespace BelnoTix
{
	public class ThubmControl:Control
	{
		/// <summary>
		/// These pens are kept between calls. For an event outside the three cases, the pens from
		/// the previous call are reused while the fill falls back to white.
		/// </summary>
		Pen firstBorder,secondBorder,firstLine,seconfLine;
		readonly int startLinePosition = 4;
		readonly int endLinePosition   = 12;
  
		public ThubmControl(Graphics g):base(ControlType.Thumb,g)
		{}
		public override void Draw(ControlEvents events)
		{
			Color firstColorFill = Color.White ,endColorFill  = Color.White;
			switch(events)
			{
				case ControlEvents.None:
					firstBorder = new Pen(Color.FromArgb(93,93,93));
					secondBorder = new Pen(Color.FromArgb(214,214,214));
					firstLine = new Pen(Color.FromArgb(87,87,87));
					seconfLine = new Pen(Color.FromArgb(217,217,217));
					firstColorFill = Color.FromArgb(199,199,199);
					endColorFill = Color.FromArgb(154,154,154);
					break;
				case ControlEvents.OnMouseDown:
					firstBorder = new Pen(Color.FromArgb(73,149,149));
					secondBorder = new Pen(Color.FromArgb(180,213,225));
					firstLine = new Pen(Color.FromArgb(73,98,107));
					seconfLine = new Pen(Color.FromArgb(200,225,235));
					firstColorFill = Color.FromArgb(168,210,227);
					endColorFill = Color.FromArgb(117,167,186);
					break;
				case ControlEvents.OnMouseMove:
					firstBorder = new Pen(Color.FromArgb(99,153,174));
					secondBorder = new Pen(Color.FromArgb(193,208,215));
					firstLine = new Pen(Color.FromArgb(84,96,101));
					seconfLine = new Pen(Color.FromArgb(212,224,229));
					firstColorFill =Color.FromArgb(183,205,213);
					endColorFill = Color.FromArgb(136,160,170);
					break;
			}
			draw(firstColorFill,endColorFill);
		}
		private void draw(Color start,Color end)
		{
			graphics.DrawRectangle(firstBorder,this.Location.X,this.Location.Y,this.Size.Width,this.Size.Height - 1);
			graphics.DrawRectangle(secondBorder,this.Location.X + 1,this.Location.Y + 1,this.Size.Width - 2,this.Size.Height - 3);
			Rectangle rectInFill = new Rectangle(this.Location.X+2,this.Location.Y+2,this.Size.Width - 3,this.Size.Height - 4);
			LinearGradientBrush brushHor = new LinearGradientBrush(rectInFill,start,end,45);
			graphics.FillRectangle(brushHor,rectInFill);

			// Centre column of the thumb, X + Width/2 with integer division: X 40 and width 30
			// give 55, so the dark and light pairs sit at 52/53, 55/56 and 58/59.
			int x = (this.Location.X * 2 + this.Size.Width)/2;
			drawLine(x,firstLine);
			drawLine(x+1,seconfLine);
			drawLine(x - 3,firstLine);
			drawLine(x - 2,seconfLine);
			drawLine( x + 3,firstLine);
			drawLine(x + 4,seconfLine);
		}
		private void drawLine(int x,Pen pen)
		{
			// Rows 4 to 12 are fixed window coordinates and are not offset by Location.Y.
			graphics.DrawLine(pen,new Point(x,startLinePosition),new Point(x,endLinePosition));
		}
	}
}
