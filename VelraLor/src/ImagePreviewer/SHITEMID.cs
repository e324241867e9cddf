/*
 * Byte-packed item ID: a 16-bit cb, then abID, of which only one byte is marshaled.
 */
using System;
using System.Runtime.InteropServices;

namespace ImagePreviewer
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SHITEMID
    {
        public System.UInt16 cb;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public sbyte[] abID;
    } 
}
