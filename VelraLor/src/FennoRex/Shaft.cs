/*
 * Paints one shaft segment of the scroll bar: solid black while the mouse is pressed on it,
 * otherwise a strip with gray outer edges, white inner edges and a gradient fill.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace FennoRex
{
    public class Shaft : Control
    {
       

        public Shaft(ControlType type)
            :base(type)
        {
            
        }

        public override void Draw(Graphics graphics, ControlEvents events)
        {
            double angle = 0;
            // A zero-height segment, as when the thumb touches an arrow, is skipped;
            // LinearGradientBrush also rejects an empty rectangle.
            if(Size.Height > 0 )
                if(events ==ControlEvents.OnMouseDown )
                {
                    graphics.FillRectangle(Brushes.Black,this.ClientRectagle);
                }
                else
                {
                    // Gray lines on the outer left and right edges, then white lines one pixel
                    // inside each.
                    Pen firstLeftBorderPen = new Pen(Color.FromArgb(172, 172, 172));
                    graphics.DrawLine(firstLeftBorderPen, new Point(this.ClientRectagle.Left, ClientRectagle.Top),
                    new Point(this.Location.X, ClientRectagle.Bottom - 1));
                    Pen firstRightBorderPen = new Pen(Color.FromArgb(177, 177, 177));
                    graphics.DrawLine(firstRightBorderPen, new Point(this.ClientRectagle.Right - 1, ClientRectagle.Top),
                    new Point(ClientRectagle.Right - 1, ClientRectagle.Bottom - 1));
                    graphics.DrawLine(Pens.White, new Point(this.ClientRectagle.Left + 1, ClientRectagle.Top),
                    new Point(this.Location.X + 1, ClientRectagle.Bottom - 1));
                    graphics.DrawLine(Pens.White, new Point(this.ClientRectagle.Right - 2, ClientRectagle.Top),
                    new Point(this.ClientRectagle.Right - 2, ClientRectagle.Bottom - 1));
                    // The fill starts two pixels in and is four pixels narrower, leaving the four
                    // edge lines visible.
                    Rectangle rect1 = new Rectangle(this.Location.X + 2, Location.Y, Size.Width - 4, Size.Height);
                    // Zero cast to LinearGradientMode is Horizontal, so the colors change from
                    // left to right.
                    LinearGradientBrush linear1 = new LinearGradientBrush(rect1, Color.FromArgb(196, 196, 196),
                                                                        Color.FromArgb(222, 222, 222), (LinearGradientMode)angle);
                    graphics.FillRectangle(linear1, rect1);
                }
        }
    }
}
