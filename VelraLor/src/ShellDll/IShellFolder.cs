/*
 * Declares the COM shell folder interface so managed code can call into the Windows shell.
 * PreserveSig makes each method return its raw HRESULT as an int instead of throwing, so callers
 * must check it. Results come back as raw IntPtr values, either PIDLs or interface pointers, and
 * the caller owns and releases them under COM rules.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace ShellDll
{
    /// <summary>
    /// Shell folder (COM). Every method of the interface is declared, in vtable order, so that
    /// the ones called land on the right slots.
    /// </summary>
    [ComImport,
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
    Guid("000214E6-0000-0000-C000-000000000046")]
    public interface IShellFolder
    {
        /// <summary>
        /// The attribute argument is ref because the shell reads it as the attributes asked for and
        /// writes back those the item has.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int ParseDisplayName(IntPtr hwnd, IntPtr pbc, [MarshalAs(UnmanagedType.LPWStr)] string pszDisplayName,
            ref uint pchEaten, out IntPtr ppidl, ref ShellAPI.SFGAO pdwAttributes);

        /// <summary>
        /// The enumerator comes back unwrapped, so the caller must marshal it to an interface and
        /// release it.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int EnumObjects(IntPtr hwnd, ShellAPI.SHCONTF grfFlags, out IntPtr enumIDList);

        /// <summary>
        /// riid is ref because COM takes a pointer to the GUID; passing ShellAPI.IID_IShellFolder
        /// asks for a subfolder.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int BindToObject(IntPtr pidl, IntPtr pbc, ref Guid riid, out IntPtr ppv);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        int BindToStorage(IntPtr pidl, IntPtr pbc, ref Guid riid, out IntPtr ppv);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        int CompareIDs(IntPtr lParam, IntPtr pidl1, IntPtr pidl2);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        int CreateViewObject(IntPtr hwndOwner, ref Guid riid, out IntPtr ppv);

        /// <summary>
        /// cidl must equal the length of apidl.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int GetAttributesOf(uint cidl, [MarshalAs(UnmanagedType.LPArray)] IntPtr[] apidl, ref ShellAPI.SFGAO rgfInOut);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        int GetUIObjectOf(IntPtr hwndOwner, uint cidl, [MarshalAs(UnmanagedType.LPArray)] IntPtr[] apidl,
            ref Guid riid, IntPtr rgfReserved, out IntPtr ppv);

        /// <summary>
        /// lpName is a plain pointer, so the caller supplies the memory the name is written into.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int GetDisplayNameOf(IntPtr pidl, uint uFlags, IntPtr lpName);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        int SetNameOf(IntPtr hwnd, IntPtr pidl, [MarshalAs(UnmanagedType.LPWStr)] string pszName, uint uFlags, out IntPtr ppidlOut);
    }
}
