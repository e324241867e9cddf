/*
 * Declares shell extension initialization. Initialize receives a folder item ID list, a data
 * object pointer and a ProgID registry key value.
 */
using System;

using System.Runtime.InteropServices;

using System.Runtime.CompilerServices;



namespace ShellDll
{
    [ComImport,
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
    Guid("000214e8-0000-0000-c000-000000000046")]
    public interface IShellExtInit
    {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int Initialize(IntPtr pidlFolder, IntPtr lpdobj, uint hKeyProgID);
    }
}
