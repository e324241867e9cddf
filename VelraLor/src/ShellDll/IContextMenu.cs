/*
 * Declares the COM context-menu handler interface. QueryContextMenu adds commands to a menu handle
 * within the idCmdFirst to idCmdLast range, InvokeCommand runs a command, and GetCommandString
 * fetches text for a command id. PreserveSig makes each method return the raw HRESULT as an int
 * instead of throwing.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace ShellDll
{
    [ComImport,
        InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
        Guid("000214e4-0000-0000-c000-000000000046")]
    public interface IContextMenu
    {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int QueryContextMenu(
            IntPtr hmenu,
            uint iMenu,
            uint idCmdFirst,
            uint idCmdLast,
            ShellAPI.CMF uFlags);
        
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int InvokeCommand(
            ref ShellAPI.CMINVOKECOMMANDINFOEX info);

        /// <summary>
        /// The buffer is marshaled as a raw byte array, so the callee's text comes back undecoded
        /// and the caller must decode it; cch is the buffer's capacity.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int GetCommandString(
            uint idcmd,
            ShellAPI.GCS uflags,
            uint reserved,
            [MarshalAs(UnmanagedType.LPArray)] byte[] commandstring,
            int cch);
    }
}
