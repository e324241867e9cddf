/*
 * Draws one shaft segment of the scroll bar: solid black while pressed, and in the plain state two
 * grey and two white border lines followed by a vertical grey gradient. Any other event draws
 * nothing.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
namespace BelnoTix
{
	public class Shaft:Control
	{
		public Shaft(ControlType type,Graphics g):base(type,g)
		{
		}
		public override void Draw(ControlEvents events)
		{
			// A zero or negative width means this segment has no room, so nothing is drawn.
			if(this.Size.Width <= 0) return;
			if(ControlEvents.OnMouseDown == events)
			{
				graphics.FillRectangle(Brushes.Black,this.ClientRectagle);
				return;
			}
			if(ControlEvents.None != events) return;
			Pen firstBorder = new Pen(Color.FromArgb(172,172,172));
			graphics.DrawLine(firstBorder,new Point(this.ClientRectagle.X,this.Location.Y),new Point(this.ClientRectagle.Right,this.Location.Y));
			Pen secondBorder = new Pen(Color.FromArgb(177,177,177));
			graphics.DrawLine(secondBorder,new Point(this.ClientRectagle.X - 1,this.ClientRectagle.Bottom - 1),new Point(this.ClientRectagle.Right,this.ClientRectagle.Bottom - 1));
			graphics.DrawLine(Pens.White,new Point(this.ClientRectagle.X,this.Location.Y + 1),new Point(this.ClientRectagle.Right,this.Location.Y + 1));
			graphics.DrawLine(Pens.White,new Point(this.ClientRectagle.X,this.ClientRectagle.Bottom - 2),new Point(this.ClientRectagle.Right,this.ClientRectagle.Bottom - 2));

			// Starts two rows down and is four rows shorter: with height 17 it fills rows
			// Location.Y+2 to Location.Y+14, leaving room for the lines drawn above.
			Rectangle rect = new Rectangle(this.Location.X,this.Location.Y + 2,this.Size.Width,this.Size.Height - 4);
			Color firstColor = Color.FromArgb(196,196,196);
			Color endColor = Color.FromArgb(222,222,222);
			LinearGradientBrush brushh = new LinearGradientBrush(rect,firstColor,endColor,90);
			graphics.FillRectangle(brushh,rect);
		}
	}
}
