/*
 * Declares the shell enumerator over item IDs. Next returns one item ID list pointer per call, and
 * pceltFetched tells whether one came back. The caller owns that pointer and must free it. Skip,
 * Reset and Clone work as in any COM enumerator.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace ShellDll
{
    [ComImport,
        InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
        Guid("000214F2-0000-0000-C000-000000000046")]
    public interface IEnumIDList
    {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int Next(
            int celt,
            out IntPtr rgelt,
            out int pceltFetched);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        int Skip(int celt);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        int Reset();

        [MethodImpl(MethodImplOptions.PreserveSig)]
        int Clone(out IEnumIDList ppenum);
    }
}
