/*
 * Paints the scroll bar thumb by choosing a palette of border pens, grip-line pens and gradient
 * colors for the current mouse state, then drawing with it. The drawing is a double border, a
 * diagonal gradient fill and three pairs of horizontal grip lines centered vertically on the
 * thumb.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace FennoRex
{
    public class ThubmControl: Control
    {
        /// <summary>
        /// The pens are fields replaced on each Draw, so a state outside the switch reuses the pens
        /// from the previous call.
        /// </summary>
        private Pen firstBorder;
        private Pen secondBorder;
        private Pen firstLine;
        private Pen seconfLine;
        /// <summary>
        /// Grip lines run between these fixed x coordinates and are not offset by Location.X.
        /// </summary>
        private readonly int startLinePosition = 4;
        private readonly int endLinePosition = 12;

        public ThubmControl()
            : base(ControlType.Thumb)
        {
            
        }

        public override void  Draw(Graphics graphics, ControlEvents events)
        {
 	        // Gradient colors kept when events matches none of the cases.
 	        Color startColor = Color.White;
            Color endColor = Color.White;
            // Three palettes: None for normal, OnMouseDown for pressed and OnMouseMove for hover.
            switch (events)
            {
                    case ControlEvents.None:

                    firstBorder = new Pen(Color.FromArgb(93, 93, 93));
                    secondBorder = new Pen(Color.FromArgb(214, 214, 214));
                    firstLine = new Pen(Color.FromArgb(87, 87, 87));
                    seconfLine = new Pen(Color.FromArgb(217, 217, 217));
                    startColor = Color.FromArgb(199, 199, 199);
                    endColor = Color.FromArgb(154, 154, 154);
                    break;
                    case ControlEvents.OnMouseDown:
                    firstBorder = new Pen(Color.FromArgb(73, 149, 149));
                    secondBorder = new Pen(Color.FromArgb(180, 213, 225));
                    firstLine = new Pen(Color.FromArgb(73, 98, 107));
                    seconfLine = new Pen(Color.FromArgb(200, 225, 235));
                    startColor = Color.FromArgb(168, 210, 227);
                    endColor = Color.FromArgb(117, 167, 186);
                    break;



                    case ControlEvents.OnMouseMove:
                    firstBorder = new Pen(Color.FromArgb(99, 153, 174));
                    secondBorder = new Pen(Color.FromArgb(193, 208, 215));
                    firstLine = new Pen(Color.FromArgb(84, 96, 101));
                    seconfLine = new Pen(Color.FromArgb(212, 224, 229));
                    startColor = Color.FromArgb(183, 205, 213);
                    endColor = Color.FromArgb(136, 160, 170);
                    break;
            }
            draw(graphics, startColor, endColor);
            
        }

        private void draw(Graphics graphics, Color start, Color end)
        {
            // Outer border first, then an inner border one pixel in; the fill starts two pixels
            // in, inside both.
            graphics.DrawRectangle(this.firstBorder, this.Location.X, this.Location.Y, Size.Width - 1, this.Size.Height);
            graphics.DrawRectangle(this.secondBorder, this.Location.X + 1, this.Location.Y +1
                , Size.Width - 3, this.Size.Height - 2);
            Rectangle rect1 = new Rectangle(this.Location.X + 2, this.Location.Y + 2, this.Size.Width - 4, this.Size.Height - 3);
            // 45 is an angle in degrees, giving a diagonal gradient.
            LinearGradientBrush linear1 = new LinearGradientBrush(rect1, start,
                end, 45);
            graphics.FillRectangle(linear1, rect1);
            // Absolute y of the thumb's middle, Location.Y + Size.Height / 2 in integer math: top
            // 100 and height 40 give 120, so the dark and light pairs land at 117/118, 120/121 and
            // 123/124.
            int controlHalfHeigth =  (2*this.Location.Y+this.Size.Height)/ 2;
            drawLine(graphics, controlHalfHeigth, this.firstLine);
            drawLine(graphics, controlHalfHeigth+1, this.seconfLine);
            drawLine(graphics, controlHalfHeigth-3, this.firstLine);
            drawLine(graphics, controlHalfHeigth-2, this.seconfLine);
            drawLine(graphics, controlHalfHeigth+3, this.firstLine);
            drawLine(graphics, controlHalfHeigth+4, this.seconfLine);
        }

        /// <summary>
        /// Each grip line is one pixel high; a dark line with a light one directly below forms a
        /// ridge.
        /// </summary>
        private void drawLine(Graphics graphics, int y,Pen pen)
        {
            graphics.DrawLine(pen, new Point(this.startLinePosition, y),
                new Point(this.endLinePosition, y));
        }
    }
}
