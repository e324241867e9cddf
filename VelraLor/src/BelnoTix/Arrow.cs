/*
 * Draws one scroll bar arrow button by picking an image from its ArrowInfo to match the mouse
 * event, then stretching that image over the control's rectangle.
 */
using System.Drawing;

namespace BelnoTix
{
    public class Arrow : Control
    {
        /// <summary>
        /// This value matches the 15-pixel arrow width that ControlInitialize hard-codes at both
        /// ends of the bar.
        /// </summary>
        public const int Height = 15;
        private ArrowInfo info;

        public Arrow(ControlType type, Graphics g, ArrowInfo info)
            : base(type, g)
        {
            this.info = info;
        }

        public override void Draw(ControlEvents events)
        {
            Image backgroundPattern = null;
            switch (events)
            {
                case ControlEvents.None:
                    backgroundPattern = this.info.Simple;
                    break;

                case ControlEvents.OnMouseDown:
                    backgroundPattern = this.info.Down;
                    break;

                case ControlEvents.OnMouseMove:
                    backgroundPattern = this.info.Over;
                    break;
            }

            this.graphics.DrawImage(backgroundPattern, base.ClientRectagle);
        }
    }
}
