/*
 * Serves as the base for every scroll bar part. It holds a type tag, a position and size, and the
 * Graphics surface that subclasses draw on. Draw does nothing here, so Controller uses a plain
 * Control with type None to mean that no part is hit or pressed.
 */
using System.Drawing;

namespace BelnoTix
{
    public class Control
    {
        private Point location;
        private Size size;
        private ControlType type;
        protected Graphics graphics;

        public Control(ControlType type, Graphics graphics)
        {
            this.type = type;
            this.graphics = graphics;
        }

        /// <summary>
        /// Empty by default; subclasses such as Arrow override it to paint themselves for the given
        /// mouse event.
        /// </summary>
        public virtual void Draw(ControlEvents events)
        {
        }

        public ControlType Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }

        public Point Location
        {
            get
            {
                return location;
            }
            set
            {
                location = value;
            }
        }

        public Size Size
        {
            get
            {
                return size;
            }
            set
            {
                size = value;
            }
        }

        /// <summary>
        /// This combines Location and Size. Setting it replaces both, which is how Controller
        /// copies each rectangle from ControlInitialize into its part.
        /// </summary>
        public Rectangle ClientRectagle
        {
            get
            {
                return new Rectangle(location, size);
            }
            set
            {
                location = value.Location;
                size = value.Size;
            }
        }
    }
}
