/*
 * Repeats IContextMenu's three vtable slots and adds HandleMenuMsg, which hands a window message
 * and its wParam and lParam to the handler. Here GetCommandString marshals its buffer as a
 * wide-character StringBuilder, whose capacity should cover cch. Every method returns its raw
 * HRESULT through PreserveSig.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Runtime.CompilerServices;

namespace ShellDll
{
    [ComImport,
        InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
        Guid("000214f4-0000-0000-c000-000000000046")]
    public interface IContextMenu2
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

        [MethodImpl(MethodImplOptions.PreserveSig)]
        int GetCommandString(
            uint idcmd,
            ShellAPI.GCS uflags,
            uint reserved,
            [MarshalAs(UnmanagedType.LPWStr)] StringBuilder commandstring,
            int cch);

        /// <summary>
        /// Must stay after GetCommandString, because COM binds these methods by slot order, not by
        /// name.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int HandleMenuMsg(
            uint uMsg,
            IntPtr wParam,
            IntPtr lParam);
    }
}
