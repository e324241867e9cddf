/*
 * Holds the three images an Arrow chooses between: Simple when idle, Down while pressed and Over
 * while hovered. Controller passes in the scroll bar's UpArrow and DownArrow instances.
 */
using System.Drawing;

namespace BelnoTix
{
    public class ArrowInfo
    {
        private Image down;
        private Image simple;
        private Image over;

        /// <summary>
        /// Each image stays null until its setter is called.
        /// </summary>
        public ArrowInfo()
        {
        }

        public Image Down
        {
            get
            {
                return this.down;
            }
            set
            {
                this.down = value;
            }
        }

        public Image Simple
        {
            get
            {
                return this.simple;
            }
            set
            {
                this.simple = value;
            }
        }

        public Image Over
        {
            get
            {
                return this.over;
            }
            set
            {
                this.over = value;
            }
        }
    }
}
