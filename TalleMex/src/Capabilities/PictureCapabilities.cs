/*
 * Pairs a picture size with a bits-per-pixel limit and combines two pairs with * or +, field by
 * field, through the matching operators of PictureDimensionsCapability and UInt32Capability. A
 * null operand yields a clone of the other side, and two null operands yield null. Each result is
 * built by the two-argument constructor, which clones each non-null argument.
 */
using System;

namespace TalleMex.Capabilities
{
    public class PictureCapabilities :
          System.ICloneable
    {
        public PictureDimensionsCapability Size;
        public UInt32Capability            Bpp;

        public PictureCapabilities()
        {
            Size = new PictureDimensionsCapability();
            Bpp  = new UInt32Capability();
        }
        /// <summary>
        /// A null argument leaves its field null, unlike the parameterless constructor, which
        /// creates both.
        /// </summary>
        public PictureCapabilities(PictureDimensionsCapability size, UInt32Capability bpp)
        {
            if (size != null)
                Size = (PictureDimensionsCapability)size.Clone();
            if (bpp != null)
                Bpp = (UInt32Capability)bpp.Clone();
        }

        public static PictureCapabilities operator* (PictureCapabilities lhs, PictureCapabilities rhs)
        {
            if (lhs == null && rhs == null)
                return null;
            if (lhs == null || rhs == null)
                return (PictureCapabilities)(lhs==null?rhs.Clone():lhs.Clone());

            PictureCapabilities c = new PictureCapabilities(lhs.Size * rhs.Size, lhs.Bpp * rhs.Bpp);
            return c;
        }
        public static PictureCapabilities operator+ (PictureCapabilities lhs, PictureCapabilities rhs)
        {
            if (lhs == null && rhs == null)
                return null;
            if (lhs == null || rhs == null)
                return (PictureCapabilities)(lhs==null?rhs.Clone():lhs.Clone());

            PictureCapabilities c = new PictureCapabilities(lhs.Size + rhs.Size, lhs.Bpp + rhs.Bpp);
            return c;
        }


        public object Clone()
        {
            // Passing the fields to the constructor clones each non-null one; null fields stay
            // null.
            return new PictureCapabilities(Size, Bpp);
        }
    }
}
