using System.Drawing;
using System.Windows.Forms;

namespace SlingShotMusicPlugIn.CheckBoxList
{
    public class Utilite
    {
        /// <summary>
        /// by given size centers rectangle for this size
        /// </summary>
        /// <param name="bounds">rectangle for centering</param>
        /// <param name="size">size of object to be centered</param>
        /// <returns>form location</returns>
        public static Point GetLocation(Rectangle bounds, Size size)
        {
            Point point = new Point();
            point.X = calculate(bounds.X, bounds.Width, size.Width);
            point.Y = calculate(bounds.Y, bounds.Height, size.Height);
            return point;
        }

        private static int calculate(int one, int two, int three)
        {
            int result = ((one + (two / 2)) - (three / 2));

            return result;
        }
    }
}
