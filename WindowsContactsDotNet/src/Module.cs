/*
 * Declares native entry points (Win32, COM, OLE Automation, the C runtime and C++ standard-library
 * string, stream and locale routines) and supplies managed bodies that work directly on native
 * object memory at fixed byte offsets. The helpers fall into a few groups: ATL-style wrappers for
 * BSTRs, VARIANTs, handles, registry keys, critical sections and atom arrays; three pointer-triple
 * vectors (of IContact pointers, UTF-16 characters and UTF-16 string pointers) that share one
 * layout; and two pieces of static state. One piece is the shell32 loader reached through jp. The
 * other is the contacts manager that CreateContactsManager builds once into og and
 * GetContactsManager returns. The vector helpers expect a fixed order: Construct or Buy sets the
 * first/last/end pointers, Fill, Copy and Move write elements through them, and Tidy or Destruct
 * frees the block and nulls all three. The offsets and the shifts by 2 assume 4-byte pointers
 * throughout.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module
{
    /// <summary>
    /// Every extern in this class carries PreserveSig, so native return codes such as VariantCopy's
    /// hr reach the managed helpers unchanged rather than being turned into exceptions. Each also
    /// carries SuppressUnmanagedCodeSecurity, so calls skip the code-access-security stack walk.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int InterlockedExchange(int* target, int value);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint GetACP();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetLocaleInfoA(uint locale, uint infoType, sbyte* data, int size);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint GetThreadLocale();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetVersionExW(_OSVERSIONINFOW* versionInfo);

    /// <summary>
    /// RaiseAtlException and AtomArrayElement both call this with an argument count of 0 and a null
    /// argument array, which RaiseException accepts when the count is zero.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void RaiseException(uint code, uint flags, uint argumentCount, uint* arguments);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void _CxxThrowException(void* exceptionObject, _s__ThrowInfo* throwInfo);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void InitializeCriticalSection(_RTL_CRITICAL_SECTION* section);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DeleteCriticalSection(_RTL_CRITICAL_SECTION* section);

    /// <summary>
    /// Gives the length in bytes, not characters, so the BSTR copy helpers below duplicate the
    /// exact byte content, embedded zero characters included.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint SysStringByteLen(ushort* bstr);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe ushort* SysAllocStringByteLen(sbyte* source, uint length);

    /// <summary>
    /// VariantCopy clears its destination before copying, so the destination must already hold a
    /// valid variant; VariantCopyConstruct zeroes the type tag first for that reason.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int VariantCopy(tagVARIANT* destination, tagVARIANT* source);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void free(void* memory);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int UnregisterClassW(ushort* className, HINSTANCE__* instance);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void InvalidParameterNoInfo();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe HINSTANCE__* LoadLibraryW(ushort* fileName);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int PathAppendW(ushort* path, ushort* more);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int SHGetFolderPathW(HWND__* owner, int folder, void* token, uint flags, ushort* path);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int FreeLibrary(HINSTANCE__* module);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void __CxxUnregisterExceptionObject(void* state, int rethrow);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __CxxRegisterExceptionObject(void* exceptionPointers, void* state);

    /// <summary>
    /// Native allocation used for vector storage and for the contacts manager's 32-byte block; the
    /// two-argument overload further down is placement and allocates nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* @new(uint size);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int __CxxQueryExceptionSize();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __CxxDetectRethrow(void* exceptionPointers);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __CxxExceptionFilter(void* exceptionPointers, void* type, int adjectives, void* buildObject);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void delete(void* memory);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void ThrowLengthError();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void ThrowRangeError();

    [System.Runtime.CompilerServices.SpecialName]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.bm* StringConstruct(std.bm* text, std.bm* source);

    [System.Runtime.CompilerServices.SpecialName]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe exception* ExceptionConstruct(exception* error);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void ExceptionDestruct(exception* error);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void StringDestruct(std.bm* text);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* StringCStr(std.bm* text);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DeleteArray(void* memory);

    [System.Runtime.CompilerServices.SpecialName]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.bm* StringConstruct(std.bm* text, sbyte* chars);

    [System.Runtime.CompilerServices.SpecialName]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe exception* ExceptionConstruct(exception* error, exception* source);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* memmove(void* destination, void* source, uint count);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int SHCreateStreamOnFileW(ushort* file, uint mode, IStream** stream);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int UuidToStringW(_GUID* uuid, ushort** text);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int UuidCreate(_GUID* uuid);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int CoGetClassObject(_GUID* classId, uint context, void* serverInfo, _GUID* interfaceId, void** result);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int CoInitialize(void* reserved);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void CoTaskMemFree(void* memory);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void ThrowOutOfMemory();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void WideStringStreamDestruct(std.di* stream);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.eh* WideStringStreamBuffer(std.di* stream);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int BufferSync(std.dr* buffer);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.db* InStreamReadInt(std.db* stream, int* value);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void WideStringDestruct(std.dh* text);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void WideStringStreamText(std.di* stream, std.dh* result);

    [System.Runtime.CompilerServices.SpecialName]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.dh* WideStringConstruct(std.dh* text, ushort* chars);

    [System.Runtime.CompilerServices.SpecialName]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.di* WideStringStreamConstruct(std.di* stream, int mode, int isMostDerived);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void BufferLock(std.dr* buffer);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.dr* IosBuffer(std.ed* ios);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void BufferLock(std.dp* buffer);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.dp* IosBuffer(std.ec* ios);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void BufferUnlock(std.dr* buffer);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void BufferUnlock(std.dp* buffer);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void LockitDestruct(std._Lockit* lockit);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void FacetIncref(std.locale.facet* facet);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void FacetRegister(std.locale.facet* facet);

    [System.Runtime.CompilerServices.SpecialName]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe bad_cast* BadCastConstruct(bad_cast* error, sbyte* message);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint NarrowCtypeGetCategory(std.locale.facet** facet);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.locale.facet* LocaleGetFacet(std.locale* locale, uint id);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint LocaleIdValue(std.locale.id* id);

    [System.Runtime.CompilerServices.SpecialName]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std._Lockit* LockitConstruct(std._Lockit* lockit, int kind);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint WideCtypeGetCategory(std.locale.facet** facet);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.bm* StringAppend(std.bm* text, std.bm* other);

    [System.Runtime.CompilerServices.SpecialName]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.bm* StringConstruct(std.bm* text, uint count, sbyte ch);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.bm* StringAppend(std.bm* text, sbyte* chars);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.bm* StringAppend(std.bm* text, sbyte ch);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.dh* WideStringAppend(std.dh* text, std.dh* other);

    [System.Runtime.CompilerServices.SpecialName]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.dh* WideStringConstruct(std.dh* text, std.dh* source);

    [System.Runtime.CompilerServices.SpecialName]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.dh* WideStringConstruct(std.dh* text, uint count, ushort ch);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.dh* WideStringAppend(std.dh* text, ushort* chars);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.dh* WideStringAppend(std.dh* text, ushort ch);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int CoCreateInstance(_GUID* classId, IUnknown* outer, uint context, _GUID* interfaceId, void** result);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void CoUninitialize();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.cz* OutStreamFlush(std.cz* stream);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.cz* IosTie(std.ed* ios);

    /// <summary>
    /// MarshalAs U1 reads the native bool result as a single byte, so only that byte decides true
    /// or false; the other bool-returning externs here are declared the same way.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool IosGood(std.ios_base* ios);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void OutStreamSuffix(std.cz* stream);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool UncaughtException();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool InStreamPrefix(std.db* stream, bool noSkip);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool InStreamPrefix(std.dc* stream, bool noSkip);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.da* OutStreamFlush(std.da* stream);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.da* IosTie(std.ec* ios);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void OutStreamSuffix(std.da* stream);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int IosWidth(std.ios_base* ios, int width);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void IosSetState(std.ec* ios, int state, bool reraise);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int BufferSync(std.dp* buffer);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.bm* StringFill(std.bm* text, uint count, sbyte ch);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte NarrowToChar(int* value);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool CtypeIs(std.cw* ctype, short mask, sbyte ch);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool NarrowIntEquals(int* left, int* right);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int BufferGetChar(std.dp* buffer);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint StringSize(std.bm* text);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int IosWidth(std.ios_base* ios);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.bm* StringErase(std.bm* text, uint offset, uint count);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void LocaleDestruct(std.locale* locale);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.locale* IosGetLocale(std.ios_base* ios, std.locale* result);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint StringMaxSize(std.bm* text);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int BufferNextChar(std.dp* buffer);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int NarrowToInt(sbyte* ch);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* StringElement(std.bm* text, uint offset);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte IosFill(std.ec* ios);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int BufferPutChar(std.dp* buffer, sbyte ch);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int IosFlags(std.ios_base* ios);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void IosSetState(std.ed* ios, int state, bool reraise);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe ushort BufferGetChar(std.dr* buffer);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.dh* WideStringFill(std.dh* text, uint count, ushort ch);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe ushort WideToChar(ushort* value);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool CtypeIs(std.cx* ctype, short mask, ushort ch);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool WideIntEquals(ushort* left, ushort* right);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe ushort BufferNextChar(std.dr* buffer);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint WideStringSize(std.dh* text);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.dh* WideStringErase(std.dh* text, uint offset, uint count);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint WideStringMaxSize(std.dh* text);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe ushort BufferBumpChar(std.dr* buffer);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe ushort WideToInt(ushort* ch);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe ushort* WideStringElement(std.dh* text, uint offset);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe ushort IosFill(std.ed* ios);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe ushort BufferPutChar(std.dr* buffer, ushort ch);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte IosWiden(std.ec* ios, sbyte ch);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe ushort IosWiden(std.ed* ios, sbyte ch);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void NativeTerminate();

    /// <summary>
    /// Treats the pointer slot as an int and forwards to the 32-bit InterlockedExchange, returning
    /// the slot's previous contents cast back to a pointer; this matches the 4-byte pointer layout
    /// used by the offsets elsewhere in this class.
    /// </summary>
    public static unsafe void* InterlockedExchangePointer(void** pp, void* pNew)
    {
        return (void*)InterlockedExchange((int*)pp, (int)pNew);
    }

    /// <summary>
    /// Returns the fixed value 3 whatever GetACP or GetThreadLocale would report, so callers get
    /// the same code page on every call.
    /// </summary>
    public static uint GetConversionCodePage()
    {
        return 3u;
    }

    /// <summary>
    /// Raises a native exception with the given code and flags and no extra arguments; this is not
    /// a managed throw, so it is seen only by handlers that catch native exception codes.
    /// </summary>
    public static unsafe void RaiseAtlException(uint dwExceptionCode, uint dwExceptionFlags)
    {
        RaiseException(dwExceptionCode, dwExceptionFlags, 0u, null);
    }

    /// <summary>
    /// Stores hr in the object's first int and returns the same pointer, so the result can be used
    /// like a constructed value, for example as the object passed to _CxxThrowException.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe ATL.CAtlException* AtlExceptionConstruct(ATL.CAtlException* error, int hr)
    {
        *(int*)error = hr;
        return error;
    }

    /// <summary>
    /// Turns a failure of InitializeCriticalSection into a returned code instead of an escaping
    /// exception; result stays 0 when initialization completes.
    /// </summary>
    public static unsafe int CriticalSectionInit(ATL.CComCriticalSection* section)
    {
        int result = 0;
        try
        {
            InitializeCriticalSection((_RTL_CRITICAL_SECTION*)section);
        }
        catch
        {
            // Marshal.GetExceptionCode gives the code of the exception being handled: the one code
            // -1073741801 maps to -2147024882, and any other code maps to -2147467259, so callers
            // always see a negative result on failure.
            if (Marshal.GetExceptionCode() != -1073741801)
            {
                result = -2147467259;
            }
            else
            {
                result = -2147024882;
            }
        }
        return result;
    }

    /// <summary>
    /// DeleteCriticalSection reports nothing, so this always returns 0; the section must have been
    /// initialized through CriticalSectionInit beforehand.
    /// </summary>
    public static unsafe int CriticalSectionTerm(ATL.CComCriticalSection* section)
    {
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*)section);
        return 0;
    }

    /// <summary>
    /// Reads the pointer-sized field at byte offset 4 of the module object and returns it as the
    /// instance handle.
    /// </summary>
    public static unsafe HINSTANCE__* GetModuleInstance(ATL.CAtlBaseModule* module)
    {
        return *(HINSTANCE__**)((byte*)module + 4);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe ATL.CComBSTR* BstrCopyConstruct(ATL.CComBSTR* bstr, ATL.CComBSTR* src)
    {
        // The BSTR pointer sits in the first field of the wrapper object; a null there means the
        // wrapper holds no string.
        ushort* source = *(ushort**)src;
        ushort* copy;
        if (source == null)
        {
            copy = null;
        }
        else
        {
            // Copies exactly SysStringByteLen bytes; for example, a two-character BSTR reports 4
            // bytes and its copy gets those same 4 bytes.
            copy = SysAllocStringByteLen((sbyte*)source, SysStringByteLen(source));
        }
        *(ushort**)bstr = copy;
        // The destination already holds the copy, or null, before this check, so it is left in a
        // defined state when rn is called; a null source gives a null copy and no error.
        if (source != null && copy == null)
        {
            rn(-2147024882);
        }
        return bstr;
    }

    /// <summary>
    /// Returns a newly allocated BSTR that the caller owns, leaving the wrapper's own string
    /// untouched; a null source gives null, and an allocation failure also gives null, so the two
    /// cases look the same to the caller.
    /// </summary>
    public static unsafe ushort* BstrCopy(ATL.CComBSTR* bstr)
    {
        ushort* source = *(ushort**)bstr;
        if (source == null)
        {
            return null;
        }
        return SysAllocStringByteLen((sbyte*)source, SysStringByteLen(source));
    }

    /// <summary>
    /// Checks only the stored pointer, so an allocated but empty BSTR counts as not null.
    /// </summary>
    public static unsafe bool BstrIsNull(ATL.CComBSTR* bstr)
    {
        return *(ushort**)bstr == null;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe ATL.CComVariant* VariantCopyConstruct(ATL.CComVariant* variant, ATL.CComVariant* varSrc)
    {
        *(short*)variant = 0;
        // The type tag was zeroed just above, so VariantCopy finds a harmless destination to clear
        // before it copies varSrc.
        int hr = VariantCopy((tagVARIANT*)variant, (tagVARIANT*)varSrc);
        // A negative hr means the copy failed; the variant then gets type tag 10 with hr stored at
        // byte offset 8, so it holds a defined value that carries the error rather than whatever
        // VariantCopy left behind.
        if (hr < 0)
        {
            *(short*)variant = 10;
            *(int*)((byte*)variant + 8) = hr;
        }
        return variant;
    }

    /// <summary>
    /// Unlike the constructor, this neither resets the destination nor replaces it on failure; it
    /// hands hr back to the caller, and the variant must already be valid because VariantCopy
    /// clears it first.
    /// </summary>
    public static unsafe int VariantCopyFrom(ATL.CComVariant* variant, tagVARIANT* pSrc)
    {
        return VariantCopy((tagVARIANT*)variant, pSrc);
    }

    public static unsafe void VariantInternalCopy(ATL.CComVariant* variant, tagVARIANT* pSrc)
    {
        // Same failure handling as VariantCopyConstruct but with no reset beforehand and no return
        // value, so a failure shows only through the type tag 10 and the hr at offset 8.
        int hr = VariantCopy((tagVARIANT*)variant, pSrc);
        if (hr < 0)
        {
            *(short*)variant = 10;
            *(int*)((byte*)variant + 8) = hr;
        }
    }

    /// <summary>
    /// Moves ownership of the raw handle: source is left null, so only one of the two objects will
    /// later close it.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe ATL.CHandle* HandleMoveConstruct(ATL.CHandle* handle, ATL.CHandle* source)
    {
        *(void**)handle = null;
        void* value = *(void**)source;
        *(void**)source = null;
        *(void**)handle = value;
        return handle;
    }

    /// <summary>
    /// Overwrites the stored value without releasing the old one, so any previously held handle
    /// must have been detached or closed by the caller first.
    /// </summary>
    public static unsafe void HandleAttach(ATL.CHandle* handle, void* value)
    {
        *(void**)handle = value;
    }

    /// <summary>
    /// Hands the stored value to the caller and leaves the object empty, so the object will no
    /// longer release it.
    /// </summary>
    public static unsafe void* HandleDetach(ATL.CHandle* handle)
    {
        void* value = *(void**)handle;
        *(void**)handle = null;
        return value;
    }

    public static unsafe void WinModuleClearAtoms(ATL._ATL_WIN_MODULE70* module)
    {
        // The module's atom array starts at byte offset 32 and uses the same three-field layout as
        // the standalone atom array below: a data pointer, then ints at +4 and +8.
        byte* atoms = (byte*)module + 32;
        void* data = *(void**)atoms;
        if (data != null)
        {
            // The data block is released with free, and the pointer is nulled so a second clear
            // does not free it again.
            free(data);
            *(void**)atoms = null;
        }
        *(int*)(atoms + 4) = 0;
        *(int*)(atoms + 8) = 0;
    }

    /// <summary>
    /// Same move pattern as HandleMoveConstruct: the key handle passes to regKey and key is left
    /// null, so only one object closes it.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe ATL.CRegKey* RegKeyMoveConstruct(ATL.CRegKey* regKey, ATL.CRegKey* key)
    {
        *(HKEY__**)regKey = null;
        HKEY__* value = *(HKEY__**)key;
        *(HKEY__**)key = null;
        *(HKEY__**)regKey = value;
        return regKey;
    }

    /// <summary>
    /// Returns the key handle and leaves the wrapper empty; closing the key becomes the caller's
    /// job.
    /// </summary>
    public static unsafe HKEY__* RegKeyDetach(ATL.CRegKey* regKey)
    {
        HKEY__* value = *(HKEY__**)regKey;
        *(HKEY__**)regKey = null;
        return value;
    }

    /// <summary>
    /// Replaces the stored key without closing the previous one; callers detach or close that key
    /// first.
    /// </summary>
    public static unsafe void RegKeyAttach(ATL.CRegKey* regKey, HKEY__* hKey)
    {
        *(HKEY__**)regKey = hKey;
    }

    /// <summary>
    /// Validates the module structure before touching it: a null pointer and a first int other than
    /// 44 both return the same negative code, and nothing is written in either case.
    /// </summary>
    public static unsafe int WinModuleInit(ATL._ATL_WIN_MODULE70* pWinModule)
    {
        if (pWinModule == null)
        {
            return -2147024809;
        }
        if (*(int*)pWinModule != 44)
        {
            return -2147024809;
        }
        *(int*)((byte*)pWinModule + 28) = 0;
        // The int at offset 28 is reset before the critical section embedded at offset 4 is
        // initialized, and CriticalSectionInit's result is passed straight back, so 0 means
        // success.
        return CriticalSectionInit((ATL.CComCriticalSection*)((byte*)pWinModule + 4));
    }

    /// <summary>
    /// Puts the array into its empty state: null data, size 0 at +4, and 0 at +8; RemoveAll and
    /// Destruct return it to exactly this state.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe ATL.ag* AtomArrayConstruct(ATL.ag* array)
    {
        *(void**)array = null;
        *(int*)((byte*)array + 4) = 0;
        *(int*)((byte*)array + 8) = 0;
        return array;
    }

    public static unsafe void AtomArrayRemoveAll(ATL.ag* array)
    {
        // Frees the data only when one was allocated, then zeroes both ints, so calling this on an
        // already empty array does nothing harmful.
        void* data = *(void**)array;
        if (data != null)
        {
            free(data);
            *(void**)array = null;
        }
        *(int*)((byte*)array + 4) = 0;
        *(int*)((byte*)array + 8) = 0;
    }

    /// <summary>
    /// The element count is the int at byte offset 4, which AtomArrayElement uses as its bound.
    /// </summary>
    public static unsafe int AtomArrayGetSize(ATL.ag* array)
    {
        return *(int*)((byte*)array + 4);
    }

    public static unsafe void AtomArrayDestruct(ATL.ag* array)
    {
        // Same body as AtomArrayRemoveAll, so a destructed array is left empty instead of holding
        // a dangling data pointer.
        void* data = *(void**)array;
        if (data != null)
        {
            free(data);
            *(void**)array = null;
        }
        *(int*)((byte*)array + 4) = 0;
        *(int*)((byte*)array + 8) = 0;
    }

    public static unsafe ushort* AtomArrayElement(ATL.ag* array, int nIndex)
    {
        // Accepts only 0 <= nIndex < size; for example, a size of 3 allows indexes 0, 1 and 2.
        if (nIndex >= 0 && nIndex < *(int*)((byte*)array + 4))
        {
            // The data is read as ushort, so the step is 2 bytes per index; index 2 returns the
            // address 4 bytes past the start of the data.
            return *(ushort**)array + nIndex;
        }
        // An out-of-range index raises a native exception instead of returning; the null below is
        // reached only if RaiseException comes back.
        RaiseException(3221225612u, 1u, 0u, null);
        return null;
    }

    /// <summary>
    /// Frees the library whose handle is stored in the loader's first field, but does not release
    /// the loader object's own memory.
    /// </summary>
    public static unsafe void Shell32LoaderDestruct(WindowsContactsDotNet.CShell32Loader* loader)
    {
        FreeLibrary(*(HINSTANCE__**)loader);
    }

    public static unsafe bool ReleaseShell32Loader()
    {
        // With jp already null there is nothing to release, and the method still reports true; the
        // result is true on both paths.
        if (jp == null)
        {
            return true;
        }
        // The pointer is saved before release so the object can be deleted after its library is
        // freed; jp is cleared last, so IsShell32LoaderCreated reports false afterwards.
        WindowsContactsDotNet.CShell32Loader* loader = jp;
        FreeLibrary(*(HINSTANCE__**)jp);
        delete(loader);
        jp = null;
        return true;
    }

    /// <summary>
    /// Always frees the library; bit 0 of flags then decides whether the loader's memory is deleted
    /// too. The returned pointer is the same one passed in even after deletion, so callers must not
    /// dereference it when bit 0 was set.
    /// </summary>
    public static unsafe void* Shell32LoaderDelete(WindowsContactsDotNet.CShell32Loader* loader, uint flags)
    {
        FreeLibrary(*(HINSTANCE__**)loader);
        if ((flags & 1u) != 0u)
        {
            delete(loader);
        }
        return loader;
    }

    /// <summary>
    /// Marshal.StringToHGlobalUni allocates a zero-terminated UTF-16 copy in unmanaged memory that
    /// the caller must release with Marshal.FreeHGlobal; a null string yields a null pointer.
    /// </summary>
    public static unsafe ushort* ToNativeString(string st)
    {
        System.IntPtr memory = Marshal.StringToHGlobalUni(st);
        return (ushort*)memory.ToPointer();
    }

    /// <summary>
    /// Reports only whether jp is non-null; it does not check the state of the loaded library.
    /// </summary>
    public static unsafe bool IsShell32LoaderCreated()
    {
        return jp != null;
    }

    /// <summary>
    /// The message string lives at byte offset 12 inside the error object, so the returned
    /// characters stay valid only while that error object is alive and unchanged.
    /// </summary>
    public static unsafe sbyte* LogicErrorWhat(std.logic_error* error)
    {
        return StringCStr((std.bm*)((byte*)error + 12));
    }

    /// <summary>
    /// The allocator holds no state, so copy-constructing it writes nothing and returns the target
    /// pointer.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe std.bj* AllocatorConstruct(std.bj* allocator, std.bj* other)
    {
        return allocator;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe std.bl* CharAllocatorConstruct(std.bl* allocator, std.bl* other)
    {
        return allocator;
    }

    /// <summary>
    /// The vector's first element pointer lives at byte offset 4; the iterator is just that pointer
    /// written into result.
    /// </summary>
    public static unsafe std.bn.iterator* ContactVectorBegin(std.bn* vector, std.bn.iterator* result)
    {
        *(void**)result = *(void**)((byte*)vector + 4);
        return result;
    }

    /// <summary>
    /// The end iterator is the one-past-last pointer at byte offset 8.
    /// </summary>
    public static unsafe std.bn.iterator* ContactVectorEnd(std.bn* vector, std.bn.iterator* result)
    {
        *(void**)result = *(void**)((byte*)vector + 8);
        return result;
    }

    /// <summary>
    /// Counts elements as the pointer difference from offset 4 to offset 8; for example, if last is
    /// 12 bytes past first, the size is 12 / 4 = 3. A never-allocated vector has a null first
    /// pointer and reports 0.
    /// </summary>
    public static unsafe uint ContactVectorSize(std.bn* vector)
    {
        WindowsContactsDotNet.IContact** first = *(WindowsContactsDotNet.IContact***)((byte*)vector + 4);
        if (first == null)
        {
            return 0u;
        }
        return (uint)(*(WindowsContactsDotNet.IContact***)((byte*)vector + 8) - first);
    }

    /// <summary>
    /// Uses the end-of-storage pointer at offset 12 instead of the last-element pointer, so
    /// capacity is always at least the size.
    /// </summary>
    public static unsafe uint ContactVectorCapacity(std.bn* vector)
    {
        WindowsContactsDotNet.IContact** first = *(WindowsContactsDotNet.IContact***)((byte*)vector + 4);
        if (first == null)
        {
            return 0u;
        }
        return (uint)(*(WindowsContactsDotNet.IContact***)((byte*)vector + 12) - first);
    }

    /// <summary>
    /// Writes _Count copies of *_Val starting at _Ptr and returns the slot just past them; for
    /// example, a count of 3 returns _Ptr + 3. The vector pointer is reinterpreted as its allocator
    /// argument.
    /// </summary>
    public static unsafe WindowsContactsDotNet.IContact** ContactVectorFill(std.bn* vector, WindowsContactsDotNet.IContact** _Ptr, uint _Count, WindowsContactsDotNet.IContact** _Val)
    {
        ContactUninitializedFill(_Ptr, _Count, _Val, (std.cn*)vector, default(std._Scalar_ptr_iterator_tag));
        return _Ptr + _Count;
    }

    /// <summary>
    /// An iterator is a bare pointer to an element slot, so constructing one stores _Ptr and
    /// nothing more.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe std.bn.iterator* ContactIteratorConstruct(std.bn.iterator* iterator, WindowsContactsDotNet.IContact** _Ptr)
    {
        *(WindowsContactsDotNet.IContact***)iterator = _Ptr;
        return iterator;
    }

    public static unsafe WindowsContactsDotNet.IContact** ContactIteratorPointer(std.bn.iterator* iterator)
    {
        return *(WindowsContactsDotNet.IContact***)iterator;
    }

    /// <summary>
    /// Moves by _Off elements of 4 bytes each; a negative offset moves backward.
    /// </summary>
    public static unsafe std.bn.iterator* ContactIteratorAdvance(std.bn.iterator* iterator, int _Off)
    {
        *(WindowsContactsDotNet.IContact***)iterator += _Off;
        return iterator;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe std.bn.const_iterator* ContactConstIteratorConstruct(std.bn.const_iterator* iterator, WindowsContactsDotNet.IContact** _Ptr)
    {
        *(WindowsContactsDotNet.IContact***)iterator = _Ptr;
        return iterator;
    }

    public static unsafe WindowsContactsDotNet.IContact** ContactConstIteratorPointer(std.bn.const_iterator* iterator)
    {
        return *(WindowsContactsDotNet.IContact***)iterator;
    }

    /// <summary>
    /// 1073741823 is the largest count whose byte size, count * 4 = 4294967292, still fits in a
    /// uint.
    /// </summary>
    public static unsafe uint ContactVectorMaxSize(std.bn* vector)
    {
        return 1073741823u;
    }

    /// <summary>
    /// Element slots are plain pointers with no cleanup of their own, so destroying a range does
    /// nothing and releases no interface references.
    /// </summary>
    public static unsafe void ContactVectorDestroy(std.bn* vector, WindowsContactsDotNet.IContact** _First, WindowsContactsDotNet.IContact** _Last)
    {
    }

    /// <summary>
    /// The element count is ignored; the whole block goes back through delete at once.
    /// </summary>
    public static unsafe void ContactAllocatorDeallocate(std.cn* allocator, WindowsContactsDotNet.IContact** _Ptr, uint count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Allocates _Count &lt;&lt; 2 bytes, for example 40 bytes for 10 slots; callers keep the count
    /// within ContactAllocatorMaxSize so the shift fits in 32 bits.
    /// </summary>
    public static unsafe WindowsContactsDotNet.IContact** ContactAllocatorAllocate(std.cn* allocator, uint _Count)
    {
        return (WindowsContactsDotNet.IContact**)@new(_Count << 2);
    }

    /// <summary>
    /// The pointer difference is in elements, not bytes, so iterators 8 bytes apart give 2.
    /// </summary>
    public static unsafe int ContactConstIteratorDifference(std.bn.const_iterator* iterator, std.bn.const_iterator* _Right)
    {
        return (int)(*(WindowsContactsDotNet.IContact***)iterator - *(WindowsContactsDotNet.IContact***)_Right);
    }

    public static unsafe uint ContactAllocatorMaxSize(std.cn* allocator)
    {
        return 1073741823u;
    }

    /// <summary>
    /// Reinterprets a typed interface-pointer slot as void** so it can be passed as the out
    /// parameter of calls like CoCreateInstance.
    /// </summary>
    public static unsafe void** AsVoidOut(WindowsContactsDotNet.IContactProperties** pp)
    {
        return (void**)pp;
    }

    public static unsafe void** AsVoidOut(WindowsContactsDotNet.IContact** pp)
    {
        return (void**)pp;
    }

    public static unsafe void** AsVoidOut(IPersistStreamInit** pp)
    {
        return (void**)pp;
    }

    /// <summary>
    /// Forwards with the scalar-pointer tag, which selects the element-by-element overload further
    /// down.
    /// </summary>
    public static unsafe void ContactUninitializedFill(WindowsContactsDotNet.IContact** _First, uint _Count, WindowsContactsDotNet.IContact** _Val, std.cn* _Al)
    {
        ContactUninitializedFill(_First, _Count, _Val, _Al, default(std._Scalar_ptr_iterator_tag));
    }

    /// <summary>
    /// Raw pointers are copied with memmove, so no element needs constructing; the result is the
    /// slot just past the last element written into the new storage.
    /// </summary>
    public static unsafe WindowsContactsDotNet.IContact** ContactVectorMove(std.bn* vector, WindowsContactsDotNet.IContact** _First, WindowsContactsDotNet.IContact** _Last, WindowsContactsDotNet.IContact** _Ptr)
    {
        return ContactUninitializedCopy(_First, _Last, _Ptr, (std.cn*)vector, default(std._Scalar_ptr_iterator_tag));
    }

    /// <summary>
    /// Assigns *_Val into every slot from _First up to, but not including, _Last; these are plain
    /// pointer copies and no reference counts change.
    /// </summary>
    public static unsafe void ContactFill(WindowsContactsDotNet.IContact** _First, WindowsContactsDotNet.IContact** _Last, WindowsContactsDotNet.IContact** _Val)
    {
        for (; _First != _Last; _First++)
        {
            *_First = *_Val;
        }
    }

    /// <summary>
    /// Forwards with the scalar tag, which leads to the memmove-based overload.
    /// </summary>
    public static unsafe WindowsContactsDotNet.IContact** ContactCopyBackward(WindowsContactsDotNet.IContact** _First, WindowsContactsDotNet.IContact** _Last, WindowsContactsDotNet.IContact** _Dest)
    {
        return ContactCopyBackward(_First, _Last, _Dest, default(std._Scalar_ptr_iterator_tag));
    }

    public static unsafe void ContactDestroyRange(WindowsContactsDotNet.IContact** _First, WindowsContactsDotNet.IContact** _Last, std.cn* _Al)
    {
    }

    /// <summary>
    /// The hint is ignored; the size rule is the same as ContactAllocatorAllocate.
    /// </summary>
    public static unsafe WindowsContactsDotNet.IContact** ContactAllocate(uint _Count, WindowsContactsDotNet.IContact** hint)
    {
        return (WindowsContactsDotNet.IContact**)@new(_Count << 2);
    }

    /// <summary>
    /// Always reports the scalar-pointer tag, which sends IContact** ranges to the memmove and
    /// plain-loop overloads.
    /// </summary>
    public static unsafe std._Scalar_ptr_iterator_tag ContactPointerCategory(WindowsContactsDotNet.IContact** first, WindowsContactsDotNet.IContact** destination)
    {
        return default(std._Scalar_ptr_iterator_tag);
    }

    public static unsafe void ContactUninitializedFill(WindowsContactsDotNet.IContact** _First, uint _Count, WindowsContactsDotNet.IContact** _Val, std.cn* allocator, std._Scalar_ptr_iterator_tag category)
    {
        // Counts down from _Count instead of comparing against an end pointer, so a count of 0
        // writes nothing and returns at once.
        WindowsContactsDotNet.IContact** current = _First;
        for (uint remaining = _Count; remaining > 0u; remaining--)
        {
            *current = *_Val;
            current++;
        }
    }

    public static unsafe WindowsContactsDotNet.IContact** ContactUninitializedCopy(WindowsContactsDotNet.IContact** _First, WindowsContactsDotNet.IContact** _Last, WindowsContactsDotNet.IContact** _Dest, std.cn* _Al)
    {
        return ContactUninitializedCopy(_First, _Last, _Dest, _Al, default(std._Scalar_ptr_iterator_tag));
    }

    public static unsafe WindowsContactsDotNet.IContact** ContactCopyBackward(WindowsContactsDotNet.IContact** _First, WindowsContactsDotNet.IContact** _Last, WindowsContactsDotNet.IContact** _Dest, std._Scalar_ptr_iterator_tag category)
    {
        // _Dest marks the end of the target range, so the copy lands in the bytes before it; for 3
        // elements, byteCount is 12 and the range written is _Dest - 12 up to _Dest.
        uint byteCount = (uint)((_Last - _First) * 4);
        // memmove copes with overlapping source and target, which happens when a vector shifts its
        // own elements toward the end; the return value is the start of the copied range.
        return (WindowsContactsDotNet.IContact**)memmove((byte*)_Dest - byteCount, _First, byteCount);
    }

    public static unsafe void ContactDestroyRange(WindowsContactsDotNet.IContact** _First, WindowsContactsDotNet.IContact** _Last, std.cn* _Al, std._Scalar_ptr_iterator_tag category)
    {
    }

    /// <summary>
    /// Same loop as ContactUninitializedFill but without an allocator argument; it returns nothing,
    /// so callers compute _First + _Count themselves if they need the end.
    /// </summary>
    public static unsafe void ContactFillCount(WindowsContactsDotNet.IContact** _First, uint _Count, WindowsContactsDotNet.IContact** _Val)
    {
        for (uint remaining = _Count; remaining > 0u; remaining--)
        {
            *_First = *_Val;
            _First++;
        }
    }

    public static unsafe WindowsContactsDotNet.IContact** ContactUninitializedCopy(WindowsContactsDotNet.IContact** _First, WindowsContactsDotNet.IContact** _Last, WindowsContactsDotNet.IContact** _Dest, std.cn* allocator, std._Scalar_ptr_iterator_tag category)
    {
        // The byte count is the element difference times 4; for example, 5 elements give 20 bytes.
        uint byteCount = (uint)((_Last - _First) * 4);
        // Returns the destination plus byteCount, the first slot after the copied range, so
        // successive copies can be chained.
        return (WindowsContactsDotNet.IContact**)((byte*)memmove(_Dest, _First, byteCount) + byteCount);
    }

    public static unsafe std._Scalar_ptr_iterator_tag CharPointerCategory(ushort* first, ushort* destination)
    {
        return default(std._Scalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Placement form: no memory is allocated and the size is ignored; the object is built at
    /// _Where, which is returned unchanged.
    /// </summary>
    public static unsafe void* @new(uint size, void* _Where)
    {
        return _Where;
    }

    public static unsafe void CreateContactsManager()
    {
        // Only the first call while og is null builds a manager; later calls do nothing and keep
        // the existing one.
        if (og == null)
        {
            // A 32-byte block is allocated for the manager and handed to vo, whose result becomes
            // the manager pointer.
            WindowsContactsDotNet.CWindowsContactsManager* memory = (WindowsContactsDotNet.CWindowsContactsManager*)@new(32u);
            bool constructed = false;
            WindowsContactsDotNet.CWindowsContactsManager* manager;
            try
            {
                if (memory != null)
                {
                    manager = vo(memory);
                }
                else
                {
                    manager = null;
                }
                // The flag is set only after vo returns, so the finally block below can tell a
                // completed construction from one that threw.
                constructed = true;
            }
            finally
            {
                // If vo throws, the raw block is freed here and the exception keeps propagating,
                // and og is not assigned.
                if (!constructed)
                {
                    delete(memory);
                }
            }
            // When @new returned null, manager is null as well, so og stays null and a later call
            // tries again.
            og = manager;
        }
    }

    public static unsafe WindowsContactsDotNet.CWindowsContactsManager* GetContactsManager()
    {
        // Returns null until CreateContactsManager has succeeded, so callers check for null before
        // use.
        return og;
    }

    /// <summary>
    /// The character allocator is stateless, so construction writes nothing.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe std.bl* CharAllocatorConstruct(std.bl* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// Empty state for the IContact vector: first (+4), last (+8) and end (+12) are all null, and
    /// the field at offset 0 is left untouched.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe std.bn* ContactVectorConstruct(std.bn* vector)
    {
        *(void**)((byte*)vector + 4) = null;
        *(void**)((byte*)vector + 8) = null;
        *(void**)((byte*)vector + 12) = null;
        return vector;
    }

    public static unsafe void ContactVectorDestruct(std.bn* vector)
    {
        // Frees the element block only when one exists, then nulls all three pointers, so
        // destructing twice does not free twice.
        void* first = *(void**)((byte*)vector + 4);
        if (first != null)
        {
            delete(first);
        }
        *(void**)((byte*)vector + 4) = null;
        *(void**)((byte*)vector + 8) = null;
        *(void**)((byte*)vector + 12) = null;
    }

    /// <summary>
    /// The nNull argument is ignored; the smart pointer always starts out null.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe ATL.dd* ComPtrConstruct(ATL.dd* comPtr, int nNull)
    {
        *(void**)comPtr = null;
        return comPtr;
    }

    /// <summary>
    /// Exposes the address of the stored interface pointer so a creation call can write into it
    /// directly.
    /// </summary>
    public static unsafe WindowsContactsDotNet.IContactManager** ContactManagerAddress(ATL.dl* comPtr)
    {
        return (WindowsContactsDotNet.IContactManager**)comPtr;
    }

    /// <summary>
    /// Returns the stored pointer itself, not its address, retyped as ATL.es*.
    /// </summary>
    public static unsafe ATL.es* ContactManagerMember(ATL.dl* comPtr)
    {
        return *(ATL.es**)comPtr;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe ATL.de* ComPtrConstruct(ATL.de* comPtr)
    {
        *(void**)comPtr = null;
        return comPtr;
    }

    public static unsafe WindowsContactsDotNet.IContactCollection** ContactCollectionAddress(ATL.dm* comPtr)
    {
        return (WindowsContactsDotNet.IContactCollection**)comPtr;
    }

    public static unsafe ATL.et* ContactCollectionMember(ATL.dm* comPtr)
    {
        return *(ATL.et**)comPtr;
    }

    /// <summary>
    /// A sentry's usability flag is the byte at offset 4, and any nonzero value counts as true; the
    /// three SentryIsValid overloads that follow read it the same way.
    /// </summary>
    public static unsafe bool SentryIsValid(std.cz.sentry* sentry)
    {
        return *((byte*)sentry + 4) != 0;
    }

    public static unsafe bool SentryIsValid(std.db.sentry* sentry)
    {
        return *((byte*)sentry + 4) != 0;
    }

    public static unsafe bool SentryIsValid(std.dc.sentry* sentry)
    {
        return *((byte*)sentry + 4) != 0;
    }

    /// <summary>
    /// Same empty-state layout as the IContact vector, here with ushort character elements.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe std.df* CharVectorConstruct(std.df* vector)
    {
        *(void**)((byte*)vector + 4) = null;
        *(void**)((byte*)vector + 8) = null;
        *(void**)((byte*)vector + 12) = null;
        return vector;
    }

    /// <summary>
    /// Same body as ContactVectorDestruct, applied to the character vector.
    /// </summary>
    public static unsafe void CharVectorDestruct(std.df* vector)
    {
        void* first = *(void**)((byte*)vector + 4);
        if (first != null)
        {
            delete(first);
        }
        *(void**)((byte*)vector + 4) = null;
        *(void**)((byte*)vector + 8) = null;
        *(void**)((byte*)vector + 12) = null;
    }

    public static unsafe void CharVectorResize(std.df* vector, uint _Newsize)
    {
        // Forwards to xg, passing a zero character as the value for any new elements.
        xg(vector, _Newsize, (ushort)0);
    }

    public static unsafe uint CharVectorSize(std.df* vector)
    {
        // Character elements are 2 bytes wide; for example, if last is 10 bytes past first, the
        // size is 5. A null first pointer gives 0.
        ushort* first = *(ushort**)((byte*)vector + 4);
        if (first == null)
        {
            return 0u;
        }
        return (uint)(*(ushort**)((byte*)vector + 8) - first);
    }

    /// <summary>
    /// Empty state for the vector whose elements are UTF-16 string pointers, with the same three
    /// offsets.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe std.dj* TextVectorConstruct(std.dj* vector)
    {
        *(void**)((byte*)vector + 4) = null;
        *(void**)((byte*)vector + 8) = null;
        *(void**)((byte*)vector + 12) = null;
        return vector;
    }

    /// <summary>
    /// Frees only the pointer array, not the strings its elements point to.
    /// </summary>
    public static unsafe void TextVectorDestruct(std.dj* vector)
    {
        void* first = *(void**)((byte*)vector + 4);
        if (first != null)
        {
            delete(first);
        }
        *(void**)((byte*)vector + 4) = null;
        *(void**)((byte*)vector + 8) = null;
        *(void**)((byte*)vector + 12) = null;
    }

    public static unsafe bool TextVectorIsEmpty(std.dj* vector)
    {
        ushort** first = *(ushort***)((byte*)vector + 4);
        if (first == null)
        {
            return true;
        }
        // Empty means first equals last once storage exists; a null first pointer also counts as
        // empty.
        return *(ushort***)((byte*)vector + 8) - first == 0;
    }

    /// <summary>
    /// The count is ignored, as in the other Deallocate helpers.
    /// </summary>
    public static unsafe void CharAllocatorDeallocate(std.bl* allocator, ushort* _Ptr, uint count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Allocates _Count &lt;&lt; 1 bytes, two per character; for example, 8 characters take 16
    /// bytes.
    /// </summary>
    public static unsafe ushort* CharAllocatorAllocate(std.bl* allocator, uint _Count)
    {
        return (ushort*)@new(_Count << 1);
    }

    /// <summary>
    /// Resets all three pointers first, so the vector is empty even if no storage ends up being
    /// allocated.
    /// </summary>
    public static unsafe bool ContactVectorBuy(std.bn* vector, uint _Capacity)
    {
        *(void**)((byte*)vector + 4) = null;
        *(void**)((byte*)vector + 8) = null;
        *(void**)((byte*)vector + 12) = null;
        // A capacity of 0 allocates nothing and returns false, leaving the vector empty.
        if (_Capacity == 0u)
        {
            return false;
        }
        // A capacity above 1073741823 would overflow the byte count below, so it is routed to un
        // before the allocation.
        if (1073741823u < _Capacity)
        {
            un(vector);
        }
        uint byteCount = _Capacity * 4u;
        // Each slot takes 4 bytes; for a capacity of 5, 20 bytes are allocated, first and last
        // both point at the block, and end points 20 bytes further on.
        byte* memory = (byte*)@new(byteCount);
        *(byte**)((byte*)vector + 4) = memory;
        *(byte**)((byte*)vector + 8) = memory;
        *(byte**)((byte*)vector + 12) = memory + byteCount;
        return true;
    }

    /// <summary>
    /// Same body as ContactVectorDestruct, so a tidied vector is empty and can be filled again
    /// through ContactVectorBuy.
    /// </summary>
    public static unsafe void ContactVectorTidy(std.bn* vector)
    {
        void* first = *(void**)((byte*)vector + 4);
        if (first != null)
        {
            delete(first);
        }
        *(void**)((byte*)vector + 4) = null;
        *(void**)((byte*)vector + 8) = null;
        *(void**)((byte*)vector + 12) = null;
    }

    /// <summary>
    /// Records nothing from the allocator and returns the target pointer.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe std.eo* ContactVectorValConstruct(std.eo* value, std.cn* _Al)
    {
        return value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe std.cn* ContactAllocatorConstruct(std.cn* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// The nNull argument is ignored; the pointer slot always starts out null.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe ATL.dl* ComPtrConstruct(ATL.dl* comPtr, int nNull)
    {
        *(void**)comPtr = null;
        return comPtr;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe ATL.dm* ComPtrConstruct(ATL.dm* comPtr)
    {
        *(void**)comPtr = null;
        return comPtr;
    }

    /// <summary>
    /// Begin is the first-element pointer at offset 4 of the character vector.
    /// </summary>
    public static unsafe std.df.iterator* CharVectorBegin(std.df* vector, std.df.iterator* result)
    {
        *(void**)result = *(void**)((byte*)vector + 4);
        return result;
    }

    public static unsafe std.df.iterator* CharVectorEnd(std.df* vector, std.df.iterator* result)
    {
        *(void**)result = *(void**)((byte*)vector + 8);
        return result;
    }

    /// <summary>
    /// Same steps as ContactVectorBuy but with 2-byte elements and a limit of 2147483647, whose
    /// byte size 4294967294 still fits in a uint.
    /// </summary>
    public static unsafe bool CharVectorBuy(std.df* vector, uint _Capacity)
    {
        *(void**)((byte*)vector + 4) = null;
        *(void**)((byte*)vector + 8) = null;
        *(void**)((byte*)vector + 12) = null;
        if (_Capacity == 0u)
        {
            return false;
        }
        // A capacity above that limit is routed to zi before any allocation.
        if (2147483647u < _Capacity)
        {
            zi(vector);
        }
        // For example, a capacity of 6 allocates 12 bytes and sets end 12 bytes past first.
        uint byteCount = _Capacity * 2u;
        byte* memory = (byte*)@new(byteCount);
        *(byte**)((byte*)vector + 4) = memory;
        *(byte**)((byte*)vector + 8) = memory;
        *(byte**)((byte*)vector + 12) = memory + byteCount;
        return true;
    }

    /// <summary>
    /// Same body as CharVectorDestruct.
    /// </summary>
    public static unsafe void CharVectorTidy(std.df* vector)
    {
        void* first = *(void**)((byte*)vector + 4);
        if (first != null)
        {
            delete(first);
        }
        *(void**)((byte*)vector + 4) = null;
        *(void**)((byte*)vector + 8) = null;
        *(void**)((byte*)vector + 12) = null;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe std.ep* CharVectorValConstruct(std.ep* value, std.bl* _Al)
    {
        return value;
    }

    /// <summary>
    /// Capacity in string-pointer slots, taken from the end pointer at offset 12; a null first
    /// pointer gives 0.
    /// </summary>
    public static unsafe uint TextVectorCapacity(std.dj* vector)
    {
        ushort** first = *(ushort***)((byte*)vector + 4);
        if (first == null)
        {
            return 0u;
        }
        return (uint)(*(ushort***)((byte*)vector + 12) - first);
    }

    public static unsafe std.dj.iterator* TextVectorBegin(std.dj* vector, std.dj.iterator* result)
    {
        *(void**)result = *(void**)((byte*)vector + 4);
        return result;
    }

    public static unsafe std.dj.iterator* TextVectorEnd(std.dj* vector, std.dj.iterator* result)
    {
        *(void**)result = *(void**)((byte*)vector + 8);
        return result;
    }

    /// <summary>
    /// Size in string-pointer slots from offsets 4 and 8; for example, 16 bytes apart gives 4.
    /// </summary>
    public static unsafe uint TextVectorSize(std.dj* vector)
    {
        ushort** first = *(ushort***)((byte*)vector + 4);
        if (first == null)
        {
            return 0u;
        }
        return (uint)(*(ushort***)((byte*)vector + 8) - first);
    }

    /// <summary>
    /// Same limit as the IContact vector, since each element is also a 4-byte pointer.
    /// </summary>
    public static unsafe uint TextVectorMaxSize(std.dj* vector)
    {
        return 1073741823u;
    }

    /// <summary>
    /// Same steps as ContactVectorBuy, with ys receiving any capacity above 1073741823.
    /// </summary>
    public static unsafe bool TextVectorBuy(std.dj* vector, uint _Capacity)
    {
        *(void**)((byte*)vector + 4) = null;
        *(void**)((byte*)vector + 8) = null;
        *(void**)((byte*)vector + 12) = null;
        if (_Capacity == 0u)
        {
            return false;
        }
        if (1073741823u < _Capacity)
        {
            ys(vector);
        }
        uint byteCount = _Capacity * 4u;
        byte* memory = (byte*)@new(byteCount);
        *(byte**)((byte*)vector + 4) = memory;
        *(byte**)((byte*)vector + 8) = memory;
        *(byte**)((byte*)vector + 12) = memory + byteCount;
        return true;
    }

    /// <summary>
    /// The strings themselves are not freed here; only the pointer slots belong to the vector.
    /// </summary>
    public static unsafe void TextVectorDestroy(std.dj* vector, ushort** _First, ushort** _Last)
    {
    }

    /// <summary>
    /// Frees the pointer array only; strings it referenced are not released.
    /// </summary>
    public static unsafe void TextVectorTidy(std.dj* vector)
    {
        void* first = *(void**)((byte*)vector + 4);
        if (first != null)
        {
            delete(first);
        }
        *(void**)((byte*)vector + 4) = null;
        *(void**)((byte*)vector + 8) = null;
        *(void**)((byte*)vector + 12) = null;
    }

    /// <summary>
    /// Writes _Count copies of the string pointer *_Val and returns the slot just past them.
    /// </summary>
    public static unsafe ushort** TextVectorFill(std.dj* vector, ushort** _Ptr, uint _Count, ushort** _Val)
    {
        TextUninitializedFill(_Ptr, _Count, _Val, (std.en*)vector, default(std._Scalar_ptr_iterator_tag));
        return _Ptr + _Count;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe std.eq* TextVectorValConstruct(std.eq* value, std.en* _Al)
    {
        return value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe std.en* TextAllocatorConstruct(std.en* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// The count is ignored and the whole block goes back through delete.
    /// </summary>
    public static unsafe void TextAllocatorDeallocate(std.en* allocator, ushort** _Ptr, uint count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Four bytes per string-pointer slot; for example, 3 slots take 12 bytes.
    /// </summary>
    public static unsafe ushort** TextAllocatorAllocate(std.en* allocator, uint _Count)
    {
        return (ushort**)@new(_Count << 2);
    }

    /// <summary>
    /// Same offset-4 flag check as the other SentryIsValid overloads.
    /// </summary>
    public static unsafe bool SentryIsValid(std.da.sentry* sentry)
    {
        return *((byte*)sentry + 4) != 0;
    }

    public static unsafe ushort* CharIteratorPointer(std.df.iterator* iterator)
    {
        return *(ushort**)iterator;
    }

    public static unsafe ushort** TextIteratorPointer(std.dj.iterator* iterator)
    {
        return *(ushort***)iterator;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe std.cn* ContactAllocatorConstruct(std.cn* allocator, std.cn* other)
    {
        return allocator;
    }

    /// <summary>
    /// Capacity in characters; for example, an end pointer 20 bytes past first gives 10.
    /// </summary>
    public static unsafe uint CharVectorCapacity(std.df* vector)
    {
        ushort* first = *(ushort**)((byte*)vector + 4);
        if (first == null)
        {
            return 0u;
        }
        return (uint)(*(ushort**)((byte*)vector + 12) - first);
    }

    /// <summary>
    /// Largest character count whose byte size still fits in a uint, matching CharAllocatorMaxSize.
    /// </summary>
    public static unsafe uint CharVectorMaxSize(std.df* vector)
    {
        return 2147483647u;
    }

    /// <summary>
    /// Characters need no cleanup, so destroying a range does nothing.
    /// </summary>
    public static unsafe void CharVectorDestroy(std.df* vector, ushort* _First, ushort* _Last)
    {
    }

    /// <summary>
    /// Fills _Count characters with *_Val starting at _Ptr and returns _Ptr + _Count.
    /// </summary>
    public static unsafe ushort* CharVectorFill(std.df* vector, ushort* _Ptr, uint _Count, ushort* _Val)
    {
        CharUninitializedFill(_Ptr, _Count, _Val, (std.bl*)vector, default(std._Scalar_ptr_iterator_tag));
        return _Ptr + _Count;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe std.en* TextAllocatorConstruct(std.en* allocator, std.en* other)
    {
        return allocator;
    }

    public static unsafe uint TextAllocatorMaxSize(std.en* allocator)
    {
        return 1073741823u;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe std.df.iterator* CharIteratorConstruct(std.df.iterator* iterator, ushort* _Ptr)
    {
        *(ushort**)iterator = _Ptr;
        return iterator;
    }

    /// <summary>
    /// Moves by _Off characters, 2 bytes each.
    /// </summary>
    public static unsafe std.df.iterator* CharIteratorAdvance(std.df.iterator* iterator, int _Off)
    {
        *(ushort**)iterator += _Off;
        return iterator;
    }

    public static unsafe ushort* CharConstIteratorPointer(std.df.const_iterator* iterator)
    {
        return *(ushort**)iterator;
    }

    /// <summary>
    /// Compares raw positions only, so iterators from different vectors never compare equal unless
    /// they point at the same character.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe bool CharConstIteratorNotEqual(std.df.const_iterator* iterator, std.df.const_iterator* _Right)
    {
        return *(ushort**)iterator != *(ushort**)_Right;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe std.dj.iterator* TextIteratorConstruct(std.dj.iterator* iterator, ushort** _Ptr)
    {
        *(ushort***)iterator = _Ptr;
        return iterator;
    }

    public static unsafe std.dj.iterator* TextIteratorAdvance(std.dj.iterator* iterator, int _Off)
    {
        *(ushort***)iterator += _Off;
        return iterator;
    }

    public static unsafe ushort** TextConstIteratorPointer(std.dj.const_iterator* iterator)
    {
        return *(ushort***)iterator;
    }

    public static unsafe uint CharAllocatorMaxSize(std.bl* allocator)
    {
        return 2147483647u;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe std.df.const_iterator* CharConstIteratorConstruct(std.df.const_iterator* iterator, ushort* _Ptr)
    {
        *(ushort**)iterator = _Ptr;
        return iterator;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe bool CharConstIteratorEqual(std.df.const_iterator* iterator, std.df.const_iterator* _Right)
    {
        // Equal exactly when both iterators hold the same character address.
        return *(ushort**)iterator == *(ushort**)_Right;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe std.dj.const_iterator* TextConstIteratorConstruct(std.dj.const_iterator* iterator, ushort** _Ptr)
    {
        *(ushort***)iterator = _Ptr;
        return iterator;
    }

    /// <summary>
    /// Result in string-pointer slots; 12 bytes apart gives 3.
    /// </summary>
    public static unsafe int TextConstIteratorDifference(std.dj.const_iterator* iterator, std.dj.const_iterator* _Right)
    {
        return (int)(*(ushort***)iterator - *(ushort***)_Right);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe std.df* CharVectorConstruct(std.df* vector, int _First, int _Last)
    {
        // The int range is forwarded to aba together with the integer-iterator tag, which selects
        // an overload meant for integer arguments rather than pointers.
        aba(vector, _First, _Last, default(std._Int_iterator_tag));
        return vector;
    }

    public static unsafe ushort** TextVectorCopy(std.dj* vector, std.dj.iterator _First, std.dj.iterator _Last, ushort** _Ptr)
    {
        // Iterators are passed by value to the iterator form of TextUninitializedCopy, which uses
        // the non-scalar tag rather than memmove.
        return TextUninitializedCopy(_First, _Last, _Ptr, (std.en*)vector);
    }

    public static unsafe ushort* CharAllocate(uint _Count, ushort* hint)
    {
        // The hint is ignored; the size rule is the same as CharAllocatorAllocate.
        return (ushort*)@new(_Count << 1);
    }

    public static unsafe ushort* CharCopy(ushort* _First, ushort* _Last, ushort* _Dest)
    {
        // Forwards with the scalar tag to the memmove form.
        return CharCopy(_First, _Last, _Dest, default(std._Scalar_ptr_iterator_tag));
    }

    public static unsafe ushort* CharVectorMove(std.df* vector, ushort* _First, ushort* _Last, ushort* _Ptr)
    {
        // Characters are copied with memmove into fresh storage; the result is the slot after the
        // last character written.
        return CharUninitializedCopy(_First, _Last, _Ptr, (std.bl*)vector, default(std._Scalar_ptr_iterator_tag));
    }

    public static unsafe void CharFill(ushort* _First, ushort* _Last, ushort* _Val)
    {
        // Assigns *_Val to each character from _First up to, but not including, _Last; an empty
        // range writes nothing.
        for (; _First != _Last; _First++)
        {
            *_First = *_Val;
        }
    }

    public static unsafe ushort* CharCopyBackward(ushort* _First, ushort* _Last, ushort* _Dest)
    {
        // Forwards with the scalar tag to the backward memmove form.
        return CharCopyBackward(_First, _Last, _Dest, default(std._Scalar_ptr_iterator_tag));
    }

    public static unsafe void TextDestroyRange(ushort** _First, ushort** _Last, std.en* _Al)
    {
    }

    /// <summary>
    /// Forwards with the scalar tag, which selects the counting-loop overload.
    /// </summary>
    public static unsafe void TextUninitializedFill(ushort** _First, uint _Count, ushort** _Val, std.en* _Al)
    {
        TextUninitializedFill(_First, _Count, _Val, _Al, default(std._Scalar_ptr_iterator_tag));
    }

    /// <summary>
    /// The hint is ignored; the sizing is the same as TextAllocatorAllocate.
    /// </summary>
    public static unsafe ushort** TextAllocate(uint _Count, ushort** hint)
    {
        return (ushort**)@new(_Count << 2);
    }

    public static unsafe void CharDestroyRange(ushort* _First, ushort* _Last, std.bl* _Al)
    {
    }

    public static unsafe void CharUninitializedFill(ushort* _First, uint _Count, ushort* _Val, std.bl* _Al)
    {
        // Forwards with the scalar tag to the counting-loop overload.
        CharUninitializedFill(_First, _Count, _Val, _Al, default(std._Scalar_ptr_iterator_tag));
    }

    public static unsafe ushort** TextVectorMove(std.dj* vector, ushort** _First, ushort** _Last, ushort** _Ptr)
    {
        // Memmoves the string pointers into fresh storage and returns the slot after the last one
        // written.
        return TextUninitializedCopy(_First, _Last, _Ptr, (std.en*)vector, default(std._Scalar_ptr_iterator_tag));
    }

    public static unsafe void TextFill(ushort** _First, ushort** _Last, ushort** _Val)
    {
        // Stores the same string pointer in every slot of the range; the strings are shared, not
        // copied.
        for (; _First != _Last; _First++)
        {
            *_First = *_Val;
        }
    }

    public static unsafe ushort** TextCopyBackward(ushort** _First, ushort** _Last, ushort** _Dest)
    {
        // Forwards with the scalar tag to the backward memmove form.
        return TextCopyBackward(_First, _Last, _Dest, default(std._Scalar_ptr_iterator_tag));
    }

    public static unsafe std._Int_iterator_tag IntIteratorCategory(int* value)
    {
        // Always reports the integer-iterator tag, which sends int arguments to the range
        // constructor path used by CharVectorConstruct.
        return default(std._Int_iterator_tag);
    }

    public static unsafe ushort** TextUninitializedCopy(std.dj.iterator _First, std.dj.iterator _Last, ushort** _Dest, std.en* _Al)
    {
        // The non-scalar tag sends this iterator-based copy to abm instead of the memmove
        // overloads used for plain pointers.
        return abm(_First, _Last, _Dest, _Al, default(std._Nonscalar_ptr_iterator_tag));
    }

    public static unsafe ushort* CharCopy(ushort* _First, ushort* _Last, ushort* _Dest, std._Scalar_ptr_iterator_tag category)
    {
        // Two bytes per character; for example, 4 characters move 8 bytes, and the result is _Dest
        // + 4.
        uint byteCount = (uint)((_Last - _First) * 2);
        return (ushort*)((byte*)memmove(_Dest, _First, byteCount) + byteCount);
    }

    public static unsafe ushort* CharUninitializedCopy(ushort* _First, ushort* _Last, ushort* _Dest, std.bl* _Al)
    {
        // Forwards with the scalar tag to the memmove form.
        return CharUninitializedCopy(_First, _Last, _Dest, _Al, default(std._Scalar_ptr_iterator_tag));
    }

    public static unsafe ushort* CharCopyBackward(ushort* _First, ushort* _Last, ushort* _Dest, std._Scalar_ptr_iterator_tag category)
    {
        // _Dest is the end of the target; for 3 characters, 6 bytes land just before it, and
        // memmove copes with overlap during in-place shifts.
        uint byteCount = (uint)((_Last - _First) * 2);
        return (ushort*)memmove((byte*)_Dest - byteCount, _First, byteCount);
    }

    public static unsafe std._Scalar_ptr_iterator_tag TextPointerCategory(ushort** first, ushort** destination)
    {
        // Always reports the scalar-pointer tag for ushort** ranges.
        return default(std._Scalar_ptr_iterator_tag);
    }

    public static unsafe void TextDestroyRange(ushort** _First, ushort** _Last, std.en* _Al, std._Scalar_ptr_iterator_tag category)
    {
    }

    public static unsafe void TextUninitializedFill(ushort** _First, uint _Count, ushort** _Val, std.en* allocator, std._Scalar_ptr_iterator_tag category)
    {
        // Counts down from _Count, so a count of 0 leaves the range untouched.
        ushort** current = _First;
        for (uint remaining = _Count; remaining > 0u; remaining--)
        {
            *current = *_Val;
            current++;
        }
    }

    public static unsafe void CharDestroyRange(ushort* _First, ushort* _Last, std.bl* _Al, std._Scalar_ptr_iterator_tag category)
    {
    }

    public static unsafe void CharUninitializedFill(ushort* _First, uint _Count, ushort* _Val, std.bl* allocator, std._Scalar_ptr_iterator_tag category)
    {
        // Same counting loop for characters; a count of 0 writes nothing.
        ushort* current = _First;
        for (uint remaining = _Count; remaining > 0u; remaining--)
        {
            *current = *_Val;
            current++;
        }
    }

    public static unsafe ushort** TextUninitializedCopy(ushort** _First, ushort** _Last, ushort** _Dest, std.en* _Al)
    {
        // Forwards with the scalar tag to the memmove form.
        return TextUninitializedCopy(_First, _Last, _Dest, _Al, default(std._Scalar_ptr_iterator_tag));
    }

    public static unsafe ushort** TextCopyBackward(ushort** _First, ushort** _Last, ushort** _Dest, std._Scalar_ptr_iterator_tag category)
    {
        // Four bytes per string pointer; for 2 pointers, 8 bytes are written just before _Dest,
        // and the start of that range is returned.
        uint byteCount = (uint)((_Last - _First) * 4);
        return (ushort**)memmove((byte*)_Dest - byteCount, _First, byteCount);
    }

    public static unsafe std._Nonscalar_ptr_iterator_tag TextIteratorCategory(std.dj.iterator* first, ushort*** destination)
    {
        // Marks vector iterators as non-scalar, so copies starting from them go through abm
        // instead of memmove.
        return default(std._Nonscalar_ptr_iterator_tag);
    }

    public static unsafe ushort* CharUninitializedCopy(ushort* _First, ushort* _Last, ushort* _Dest, std.bl* allocator, std._Scalar_ptr_iterator_tag category)
    {
        // Byte count is twice the character count; the result points just past the copied
        // characters.
        uint byteCount = (uint)((_Last - _First) * 2);
        return (ushort*)((byte*)memmove(_Dest, _First, byteCount) + byteCount);
    }

    public static unsafe void TextFillCount(ushort** _First, uint _Count, ushort** _Val)
    {
        // Writes _Count copies and returns nothing; the caller's own _First is not moved.
        for (uint remaining = _Count; remaining > 0u; remaining--)
        {
            *_First = *_Val;
            _First++;
        }
    }

    public static unsafe void CharFillCount(ushort* _First, uint _Count, ushort* _Val)
    {
        // Same as TextFillCount but for characters.
        for (uint remaining = _Count; remaining > 0u; remaining--)
        {
            *_First = *_Val;
            _First++;
        }
    }

    public static unsafe ushort** TextUninitializedCopy(ushort** _First, ushort** _Last, ushort** _Dest, std.en* allocator, std._Scalar_ptr_iterator_tag category)
    {
        // For example, 3 string pointers copy 12 bytes, and the result is _Dest + 3.
        uint byteCount = (uint)((_Last - _First) * 4);
        return (ushort**)((byte*)memmove(_Dest, _First, byteCount) + byteCount);
    }

    public static unsafe void TextAllocatorConstructElement(std.en* allocator, ushort** _Ptr, ushort** _Val)
    {
        // A null slot address is skipped without writing; otherwise the pointer is copied into the
        // slot.
        if (_Ptr != null)
        {
            *_Ptr = *_Val;
        }
    }

    /// <summary>
    /// String-pointer elements need no cleanup, so this does nothing.
    /// </summary>
    public static unsafe void TextAllocatorDestroyElement(std.en* allocator, ushort** _Ptr)
    {
    }

    public static unsafe std.dj.iterator* TextIteratorIncrement(std.dj.iterator* iterator)
    {
        *(ushort***)iterator += 1;
        return iterator;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe bool TextConstIteratorNotEqual(std.dj.const_iterator* iterator, std.dj.const_iterator* _Right)
    {
        // Differs exactly when the two iterators hold different slot addresses.
        return *(ushort***)iterator != *(ushort***)_Right;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe bool TextConstIteratorEqual(std.dj.const_iterator* iterator, std.dj.const_iterator* _Right)
    {
        return *(ushort***)iterator == *(ushort***)_Right;
    }

    public static unsafe void TextConstruct(ushort** _Ptr, ushort** _Val)
    {
        // As with TextAllocatorConstructElement, a null slot address means nothing is written.
        if (_Ptr != null)
        {
            *_Ptr = *_Val;
        }
    }

    /// <summary>
    /// Does nothing, so the string the slot points to is not freed.
    /// </summary>
    public static unsafe void TextDestroy(ushort** _Ptr)
    {
    }
}
