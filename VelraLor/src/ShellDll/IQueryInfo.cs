/*
 * Declares the COM info-tip interface. The out string of GetInfoTip is marshaled from a native
 * wide string and becomes managed text. GetInfoFlags returns its flags as a pointer-sized value.
 */
using System;

using System.Runtime.InteropServices;

using System.Runtime.CompilerServices;



namespace ShellDll
{
    [ComImport,
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
    Guid("00021500-0000-0000-C000-000000000046")]
    public interface IQueryInfo
    {
        [PreserveSig]
        int GetInfoTip(ShellAPI.QITIPF dwFlags, [Out, MarshalAs(UnmanagedType.LPWStr)] out string ppwszTip);

        [PreserveSig]
        int GetInfoFlags(out IntPtr pdwFlags);
    }
}
