/*
 * Declares the COM callbacks that a data object makes on a sink registered with
 * IDataObject.DAdvise. Each method returns void, so with PreserveSig no HRESULT is read or turned
 * into an exception. The order of the declarations fixes the vtable slots, so the methods must not
 * be reordered.
 */
using System.Runtime.InteropServices;

using System.Runtime.CompilerServices;



namespace ShellDll
{
    [ComImport,
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
    Guid("0000010f-0000-0000-C000-000000000046")]
    public interface IAdviseSink
    {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void OnDataChange(ref ShellAPI.FORMATETC pformatetcIn, ref ShellAPI.STGMEDIUM pmedium);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        void OnViewChange(int dwAspect, int lindex);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        void OnRename(System.IntPtr pmk);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        void OnSave();

        [MethodImpl(MethodImplOptions.PreserveSig)]
        void OnClose();
    }
}
