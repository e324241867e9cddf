/*
 * COM drop-target callbacks, which OLE calls in order: DragEnter once, DragOver while the pointer
 * moves, then DragLeave or DragDrop. Each effect argument works both ways: it arrives holding the
 * effects the source allows, and the target writes back the effect it would perform.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace ShellDll
{
    [ComImport,
        InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
        Guid("00000122-0000-0000-C000-000000000046")]
    public interface IDropTarget
    {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int DragEnter(IntPtr pDataObj,
            ShellAPI.MK grfKeyState,
            ShellAPI.POINT pt,
            ref System.Windows.Forms.DragDropEffects pdwEffect);

        /// <summary>
        /// No data object is passed here, so the target keeps using the one it received in
        /// DragEnter.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int DragOver(ShellAPI.MK grfKeyState,
            ShellAPI.POINT pt,
            ref System.Windows.Forms.DragDropEffects pdwEffect);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        int DragLeave();

        [MethodImpl(MethodImplOptions.PreserveSig)]
        int DragDrop(IntPtr pDataObj,
            ShellAPI.MK grfKeyState,
            ShellAPI.POINT pt,
            ref System.Windows.Forms.DragDropEffects pdwEffect);
    }
}
