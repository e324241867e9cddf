using System.Runtime.InteropServices;

using System.Runtime.CompilerServices;



namespace ShellDll
{
    /// <summary>

    /// The IEnumSTATSTG interface enumerates STATSTG structures,

    /// supporting standard enumerator methods, such as Next,

    /// Skip, Reset, and Clone.

    /// </summary>

    [ComImport,

    Guid("0000000d-0000-0000-C000-000000000046"),

       InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]

    public interface IEnumSTATSTG
    {
        /// <summary>
        /// The HRESULT comes back as uint; S_FALSE means fewer than celt entries were fetched. Each
        /// STATSTG name string is freed by the caller with CoTaskMemFree.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        uint Next(uint celt,
            [MarshalAs(UnmanagedType.LPArray), Out] ShellAPI.STATSTG[] rgelt,
            out uint pceltFetched);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        void Skip(uint celt);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        void Reset();

        IEnumSTATSTG Clone();
    }
}
