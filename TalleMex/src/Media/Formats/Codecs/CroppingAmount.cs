/*
 * Holds cropping amounts for four edges, with a check for any non-zero edge and an ordering used
 * for comparison.
 */
using System;

namespace TalleMex.Media.Formats.Codecs
{
    public struct CroppingAmount : IComparable
    {
        public uint left;
        public uint right;
        public uint top;
        public uint bottom;

        public CroppingAmount(uint left, uint right, uint top, uint bottom)
        {
            this.left = left;
            this.right = right;
            this.top = top;
            this.bottom = bottom;
        }

        public bool HasAnyAmount()
        {
            return ((left != 0) || (right != 0) || (top != 0) || (bottom != 0));
        }

        /// <summary>
        /// Compares field by field: left, then right, top and bottom, so (1,0,0,0) sorts after
        /// (0,9,9,9). Null sorts first, and an object that is not a CroppingAmount throws
        /// InvalidCastException at the unboxing cast.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj == null)
                return 1;

            CroppingAmount amount = (CroppingAmount)obj;

            int result = left.CompareTo(amount.left);
            if (result == 0)
            {
                result = right.CompareTo(amount.right);
                if (result == 0)
                {
                    result = top.CompareTo(amount.top);
                    if (result == 0)
                    {
                        result = bottom.CompareTo(amount.bottom);
                    }
                }
            }

            return result;
        }
    }
}
