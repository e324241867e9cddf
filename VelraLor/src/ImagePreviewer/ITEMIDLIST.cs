/*
 * Byte-packed sequential layout of an item ID list that begins with one SHITEMID.
 */
using System.Runtime.InteropServices;

namespace ImagePreviewer
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ITEMIDLIST
    {
        public SHITEMID mkid;
    }
}
