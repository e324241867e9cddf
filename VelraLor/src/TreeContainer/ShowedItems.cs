/*
 * Keeps the row controls in display order and applies layout, striping and visibility to all of
 * them. Relocate stacks the rows downward from a start point. IsEven alternates the stripe flag
 * from row to row.
 */
using System;

using System.Windows.Forms;

using System.Drawing;

using System.Collections;



namespace TreeContainer

{
    public class ShowedItems
    {
        private ArrayList list = new ArrayList();

        public int Count { get { return list.Count; } }

        public int IndexOf(ShowedItem showedItem) { return list.IndexOf(showedItem);}

        public ShowedItem this[int index]

        {

            get

            {

                if (index >= 0 && index < list.Count)

                {

                    return (ShowedItem)list[index];

                }

                else

                {

                    // Any index outside 0 to Count-1 throws a plain Exception rather than
                    // ArgumentOutOfRangeException.
                    throw new Exception("Index is out of bounds");
                }
            }
        }



        public void Add(ShowedItem item)

        {

            list.Add(item);

        }

        /// <summary>
        /// Each row gets the same x and width and starts where the previous row ends. Starting at
        /// y=10 with rows 22 high, the tops are 10, 32 and 54.
        /// </summary>
        public void Relocate(int x, int y, int width)

        {

            for (int index = 0; index < Count; index++)

            {

                this[index].Location = new Point(x, y);

                this[index].Width = width;

                y += this[index].Height;

            }

        }

        /// <summary>
        /// The flag flips after each row. Starting with true, rows 0, 1 and 2 get true, false and
        /// true.
        /// </summary>
        public void IsEven(bool isEven)

        {

            for (int index = 0; index < Count; index++)

            {
                this[index].IsEven(isEven);
                isEven = !isEven; 
            }

        }

        /// <summary>
        /// Write-only; shows or hides every row.
        /// </summary>
        public bool Visible

        {

            set

            {

                for (int index = 0; index < Count; index++)

                {

                    this[index].Visible = value;

                }

            }

        }

    }

}
