/*
 * Declares the shell helper that attaches a drag image to a data object. The image comes either
 * from a bitmap described by SHDRAGIMAGE or from a window. The data object is passed as a raw
 * pointer.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace ShellDll
{
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), GuidAttribute("DE5BF786-477A-11d2-839D-00C04FD918D0")]
    public interface IDragSourceHelper
    {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int InitializeFromBitmap(ref ShellAPI.SHDRAGIMAGE pshdi, IntPtr pDataObject);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        int InitializeFromWindow(IntPtr hwnd, ref ShellAPI.POINT ppt, IntPtr pDataObject);
    }
} 
