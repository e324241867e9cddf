/*
 * COM drag-source callbacks. QueryContinueDrag uses the Escape flag and the key state to decide
 * whether dragging goes on. GiveFeedback responds to the current drop effect.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace ShellDll
{
    [ComImport,
     InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
     Guid("00000121-0000-0000-C000-000000000046")]
    public interface IDropSource
    {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int QueryContinueDrag(bool fEscapePressed, ShellAPI.MK grfKeyState);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int GiveFeedback(System.Windows.Forms.DragDropEffects dwEffect);
    }
}
