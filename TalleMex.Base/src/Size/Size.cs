/*
 * Holds an unsigned width and height as a plain value type.
 */
namespace TalleMex.Size
{
    public struct Size
    {
        public uint width;
        public uint height;
    }
}
