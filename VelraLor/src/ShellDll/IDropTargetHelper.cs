/*
 * Declares the shell helper that draws the drag image over a drop target. The target forwards its
 * own DragEnter, DragOver, DragLeave and drop calls here, with the same window, point and effect.
 * Show hides or restores the image, for example while the target repaints.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace ShellDll
{
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("4657278B-411B-11d2-839A-00C04FD918D0")]
    public interface IDropTargetHelper
    {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int DragEnter(IntPtr hwndTarget, IntPtr pDataObject, 
            ref ShellAPI.POINT ppt, System.Windows.Forms.DragDropEffects dwEffect);
  
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int DragLeave();
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int DragOver(ref ShellAPI.POINT ppt, System.Windows.Forms.DragDropEffects dwEffect);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int Drop(IntPtr pDataObject, ref ShellAPI.POINT ppt, System.Windows.Forms.DragDropEffects dwEffect);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int Show(bool fShow);
    }
}
