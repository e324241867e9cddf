/*
 * Declares the OLE data-transfer interface: a FORMATETC describes a format and the data travels in
 * a STGMEDIUM. QueryGetData checks a format, GetData and GetDataHere fetch data, and SetData
 * stores it. DAdvise and DUnadvise register and remove an IAdviseSink by connection number. Every
 * method returns its raw int HRESULT through PreserveSig.
 */
using System;
using System.Runtime.InteropServices;

using System.Runtime.CompilerServices;



namespace ShellDll
{
    /// <summary>
    /// InterfaceIsIUnknown maps the methods, in the order they are declared, to the slots after
    /// IUnknown's three, so the order must match the native interface.
    /// </summary>
    [ComImport(),
      InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
      Guid("0000010e-0000-0000-C000-000000000046")]
    public interface IDataObject
    {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int GetData(
                ref ShellAPI.FORMATETC pformatetcIn,
                ref ShellAPI.STGMEDIUM pmedium);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int GetDataHere(
                ref ShellAPI.FORMATETC pformatetcIn,
                ref ShellAPI.STGMEDIUM pmedium);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int QueryGetData(
            ref ShellAPI.FORMATETC pformatetc);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int GetCanonicalFormatEtc(
            ref ShellAPI.FORMATETC pformatetc,
            ref ShellAPI.FORMATETC pformatetcout);
        /// <summary>
        /// frelease tells the callee whether it takes ownership of pmedium and must release it.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int SetData(ref ShellAPI.FORMATETC pformatetcIn,
            ref ShellAPI.STGMEDIUM pmedium,
            bool frelease);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int EnumFormatEtc(

            int dwDirection,

            ref IEnumFORMATETC ppenumFormatEtc);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int DAdvise(
            ref ShellAPI.FORMATETC pformatetc,
            ShellAPI.ADVF advf,
            IAdviseSink pAdvSink,
            ref int pdwConnection);
        /// <summary>
        /// dwConnection is the number that DAdvise wrote to pdwConnection.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int DUnadvise(int dwConnection);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int EnumDAdvise(ref object ppenumAdvise);
    }
}
