/*
 * Declares the COM enumerator over FORMATETC entries, the type that IDataObject.EnumFormatEtc
 * hands back. GetNext receives a single structure, so each call fetches one element. Slot order,
 * not the name GetNext, binds it to the native method.
 */
using System.Runtime.InteropServices;

using System.Runtime.CompilerServices;



namespace ShellDll
{
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("00000103-0000-0000-C000-000000000046")]
    public interface IEnumFORMATETC
    {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int GetNext(int celt,
              ref ShellAPI.FORMATETC rgelt,
              ref int pceltFetched);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int Skip(int celt);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int Reset();

        [MethodImpl(MethodImplOptions.PreserveSig)]
       
        int Clone(ref IEnumFORMATETC ppenum);
    }
}
