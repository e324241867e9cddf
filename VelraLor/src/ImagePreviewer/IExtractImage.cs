/*
 * Declares the shell's thumbnail-extraction COM interface. A caller first calls GetLocation with a
 * path buffer, its capacity cch, and the wanted size, colour depth and flags. It then calls
 * Extract, which returns a bitmap handle.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using ShellDll;

namespace ImagePreviewer
{
    [ComImport,
    GuidAttribute("BB2E617C-0920-11d1-9A0B-00C04FC2D6C1"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    interface IExtractImage
    {
        int GetLocation(
            [Out(), MarshalAs(UnmanagedType.LPWStr)] StringBuilder pszPathBuffer,
            Int32 cch,
            ref Int32 pdwPriority,
            ref ShellAPI.SIZE prgSize,
            Int32 dwRecClrDepth,
            ref Int32 pdwFlags);

        int Extract(
            out IntPtr phBmpThumbnail);
    }
}
