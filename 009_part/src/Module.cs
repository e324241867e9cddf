internal partial class Module
{
    /// <summary>
    /// Each extern below has no managed body. MethodImplOptions.Unmanaged binds it to native code.
    /// PreserveSig hands the native return value back unchanged, so failure codes come back as
    /// plain integers rather than as exceptions. SuppressUnmanagedCodeSecurity skips the runtime's
    /// security stack walk on every call. The helper methods further down call _com_issue_error
    /// whenever they must raise a failing COM result.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void _com_issue_error(int hr);

    /// <summary>
    /// Atomically stores value into *target and returns the value that was there before, so two
    /// threads can never both see the same old value.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int InterlockedExchange(int* target, int value);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern global::System.UInt32 GetACP();

    /// <summary>
    /// Writes at most bufferLength bytes of locale text into buffer. It returns the number of
    /// characters written, including the terminator, or 0 on failure.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int GetLocaleInfoA(global::System.UInt32 locale, global::System.UInt32 localeType, sbyte* buffer, int bufferLength);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern global::System.UInt32 GetThreadLocale();

    /// <summary>
    /// Returns null when it cannot allocate. BstrConstruct treats a null result as failure only
    /// when its input string was non-null.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern ushort* SysAllocString(ushort* text);

    /// <summary>
    /// Returns the byte length of the string, without the terminator.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern global::System.UInt32 SysStringByteLen(ushort* text);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern ushort* SysAllocStringByteLen(sbyte* text, global::System.UInt32 length);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int GetVersionExW(_OSVERSIONINFOW* versionInfo);

    /// <summary>
    /// BstrConstruct uses this for its 12-byte data block and checks the result for null before
    /// writing to it.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* @new(global::System.UInt32 size);

    /// <summary>
    /// BstrDataRelease uses this to free the secondary buffer whose pointer sits at offset 4 of a
    /// data block.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void DeleteArray(void* memory);

    /// <summary>
    /// Releases a string from SysAllocString. BstrDataRelease calls it only when the stored pointer
    /// is non-zero.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void SysFreeString(ushort* text);

    /// <summary>
    /// ThrowHResult uses this for every failing code other than the out-of-memory code.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void AfxThrowOleException(int hr);

    /// <summary>
    /// ThrowHResult and CriticalSectionLock call this. It throws, so control does not come back to
    /// the caller.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void AfxThrowMemoryException();

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern global::System.UInt32 SizeofResource(global::HINSTANCE__* module, global::HRSRC__* resource);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* LockResource(void* resourceData);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* LoadResource(global::HINSTANCE__* module, global::HRSRC__* resource);

    /// <summary>
    /// Name and type may be small integers passed as pointer values rather than real strings, as
    /// FindStringResourceImage does. The call returns null when no matching resource exists.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern global::HRSRC__* FindResourceW([global::System.Runtime.InteropServices.InAttribute] global::HINSTANCE__* module, [global::System.Runtime.InteropServices.InAttribute] ushort* name, [global::System.Runtime.InteropServices.InAttribute] ushort* type);

    /// <summary>
    /// Returns the count after decrementing it. BstrDataRelease frees the data block exactly when
    /// this result reaches 0.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int InterlockedDecrement(int* target);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int wcscmp([global::System.Runtime.InteropServices.InAttribute] ushort* first, [global::System.Runtime.InteropServices.InAttribute] ushort* second);

    /// <summary>
    /// Returns a COM result. VariantClearChecked turns a negative result into a thrown error.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int VariantClear(tagVARIANT* variant);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void delete(void* memory);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* LocalFree(void* memory);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void _com_issue_errorex(global::System.Int32 hr, global::IUnknown* source, _GUID* interfaceId);

    /// <summary>
    /// Counts bytes up to, but not including, the terminating zero. StringConstruct passes this
    /// count to kp.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern global::System.UInt32 strlen([global::System.Runtime.InteropServices.InAttribute] sbyte* text);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* memmove(void* destination, [global::System.Runtime.InteropServices.InAttribute] void* source, global::System.UInt32 count);

    /// <summary>
    /// SingleLockDestruct calls this so that a lock still held when the wrapper goes away is
    /// released.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int SingleLockUnlock(CSingleLock* singleLock);

    /// <summary>
    /// The CCriticalSection helpers below pass the structure that sits 8 bytes into the
    /// CCriticalSection object, never the object's own address.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void InitializeCriticalSection(_RTL_CRITICAL_SECTION* criticalSection);

    /// <summary>
    /// Constructor-style entry: it takes the object's storage as its first argument and returns a
    /// pointer of the same type, the same shape BstrConstruct and StringConstruct use below.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern CSyncObject* SyncObjectConstruct(CSyncObject* syncObject, ushort* name);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void SyncObjectDestruct(CSyncObject* syncObject);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void DeleteCriticalSection(_RTL_CRITICAL_SECTION* criticalSection);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void EnterCriticalSection(_RTL_CRITICAL_SECTION* criticalSection);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void LeaveCriticalSection(_RTL_CRITICAL_SECTION* criticalSection);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void PostQuitMessage(int exitCode);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern global::System.UInt32 wcslen([global::System.Runtime.InteropServices.InAttribute] ushort* text);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern global::HINSTANCE__* AfxFindStringResourceHandle(global::System.UInt32 id);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern global::ATL.IAtlStringMgr* AfxGetStringManager();

    /// <summary>
    /// Every device and transfer callback below signals its completion through this call, using the
    /// handle that jt returns.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int SetEvent([global::System.Runtime.InteropServices.InAttribute] void* eventHandle);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int WinThreadInitInstance(CWinThread* thread);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int OleRun(global::IUnknown* unknown);

    /// <summary>
    /// On success the requested interface pointer is written to *instance, and the caller must
    /// release it.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int CoCreateInstance([global::System.Runtime.InteropServices.InAttribute] _GUID* classId, [global::System.Runtime.InteropServices.InAttribute] global::IUnknown* outer, [global::System.Runtime.InteropServices.InAttribute] global::System.UInt32 context, [global::System.Runtime.InteropServices.InAttribute] _GUID* interfaceId, void** instance);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void StringBaseThrowLengthError(std._String_base* stringBase);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void __CxxUnregisterExceptionObject(void* exceptionObject, int state);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void _CxxThrowException(void* exceptionObject, [global::System.Runtime.InteropServices.InAttribute] _s__ThrowInfo* throwInfo);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int __CxxRegisterExceptionObject(void* exceptionPointers, void* storage);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern int __CxxQueryExceptionSize();

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int __CxxDetectRethrow([global::System.Runtime.InteropServices.InAttribute] void* exceptionPointers);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int __CxxExceptionFilter([global::System.Runtime.InteropServices.InAttribute] void* exceptionPointers, void* type, int adjectives, void* buildObject);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern global::IDispatch* CmdTargetGetIDispatch(CCmdTarget* target, int addRef);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int WinThreadRun(CWinThread* thread);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void StringBaseThrowRangeError(std._String_base* stringBase);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void ExceptionDestruct(exception* exceptionObject);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int SingleLockLock(CSingleLock* singleLock, global::System.UInt32 timeout);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern CSingleLock* SingleLockConstruct(CSingleLock* singleLock, CSyncObject* syncObject, int initialLock);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern exception* ExceptionConstruct(exception* exceptionObject, exception* source);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern exception* ExceptionConstruct(exception* exceptionObject);

    /// <summary>
    /// stopZalriRiaWatcher passes 0 for manualReset and initialState. That gives an auto-reset
    /// event that starts unsignaled, so its wait blocks until someone sets it.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* CreateEventW([global::System.Runtime.InteropServices.InAttribute] _SECURITY_ATTRIBUTES* attributes, int manualReset, int initialState, [global::System.Runtime.InteropServices.InAttribute] ushort* name);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int CloseHandle(void* handle);

    /// <summary>
    /// 4294967295 (all bits set) makes this wait with no time limit.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern global::System.UInt32 WaitForSingleObject(void* handle, global::System.UInt32 milliseconds);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern ushort* _itow(int value, ushort* buffer, int radix);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void WinThreadDelete(CWinThread* thread);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void CmdTargetDestruct(CCmdTarget* target);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern CWinThread* WinThreadConstruct(CWinThread* thread);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern global::System.UInt32 ResumeThread(void* threadHandle);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern global::System.UInt32 GetLastError();

    /// <summary>
    /// Only queues the message and returns at once: nonzero on success, 0 on failure, with details
    /// from GetLastError. It never waits for the target thread to handle the message.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int PostThreadMessageW([global::System.Runtime.InteropServices.InAttribute] global::System.UInt32 threadId, global::System.UInt32 message, global::System.UInt32 wParam, global::System.Int32 lParam);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int WinThreadCreate(CWinThread* thread, global::System.UInt32 createFlags, global::System.UInt32 stackSize, [global::System.Runtime.InteropServices.InAttribute] _SECURITY_ATTRIBUTES* attributes);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int InvokeNativeHelper([global::System.Runtime.InteropServices.InAttribute] void* first, global::System.UInt32 value, [global::System.Runtime.InteropServices.InAttribute] void* second);

    [global::System.Runtime.CompilerServices.SpecialName]
    public static unsafe _bstr_t* BstrConstruct(_bstr_t* p, [global::System.Runtime.InteropServices.InAttribute] ushort* s)
    {
        _bstr_t.Data_t* data = (_bstr_t.Data_t*)@new(12u);
        // Set only once the block is fully built. If _com_issue_error throws first, the finally
        // clause sees false and frees the half-built block.
        bool flag = false;
        _bstr_t.Data_t* result;
        try
        {
            if (data != null)
            {
                *(int*)((ulong)data + 4uL) = 0;
                *(int*)((ulong)data + 8uL) = 1;
                int num = (int)SysAllocString(s);
                *(int*)data = num;
                // A null result for a non-null input means the string copy failed. For input "ab"
                // a null result raises the error, but for a null input a null result is expected
                // and accepted.
                if (num == 0 && s != null)
                {
                    _com_issue_error(-2147024882);
                }
                result = data;
                flag = true;
            }
            else
            {
                result = null;
                flag = true;
            }
        }
        finally
        {
            // Reached after an exception from _com_issue_error. Deleting here stops the 12-byte
            // block from leaking when the string copy fails.
            if (!flag)
            {
                Module.delete(data);
            }
        }
        *(int*)p = (int)result;
        // Covers the case where @new itself returned null. p is written first, so it holds null
        // when the error is raised.
        if (result == null)
        {
            _com_issue_error(-2147024882);
        }
        return p;
    }
    /// <summary>
    /// Drops this holder's reference to its shared data block and zeroes the stored pointer. A
    /// second call on the same holder does nothing.
    /// </summary>
    public static unsafe void BstrRelease(_bstr_t* p)
    {
        global::System.UInt32 num = (global::System.UInt32)(*(int*)p);
        if (num != 0u)
        {
            BstrDataRelease((_bstr_t.Data_t*)num);
            *(int*)p = 0;
        }
    }
    /// <summary>
    /// Decrements the reference count at offset 8. When the count reaches 0 it frees the string at
    /// offset 0, the buffer at offset 4 and the block itself, and returns 0. Otherwise it returns
    /// the remaining count: a block created with count 1 and shared once (count 2) returns 1 on its
    /// first release and frees everything on its second.
    /// </summary>
    public static unsafe global::System.UInt32 BstrDataRelease(_bstr_t.Data_t* p)
    {
        _bstr_t.Data_t* ptr = (_bstr_t.Data_t*)((ulong)p + 8uL); 
        if (InterlockedDecrement((global::System.Int32*)ptr) == 0)
        {
            if (p != null)
            {
                // Either pointer may be zero, for example the string of a holder built from null.
                // Each is freed only when it is set.
                global::System.UInt32 num = (global::System.UInt32)(*(int*)p);
                if (num != 0u)
                {
                    SysFreeString((ushort*)num);
                }
                num = (global::System.UInt32)(*(int*)((ulong)p + 4uL));
                if (num != 0u)
                {
                    DeleteArray((void*)num);
                }
                Module.delete((void*)p);
            }
            return 0u;
        }
        return (global::System.UInt32)(*(int*)ptr);
    }
    /// <summary>
    /// Clears the variant and turns a negative result into an error through _com_issue_error. Zero
    /// and positive success results return quietly.
    /// </summary>
    public static unsafe void VariantClearChecked(_variant_t* p)
    {
        int num = VariantClear((tagVARIANT*)p);
        if (num < 0)
        {
            _com_issue_error(num);
        }
    }
    /// <summary>
    /// The message string is stored 12 bytes into the logic_error object, and StringCStr returns
    /// its character pointer.
    /// </summary>
    public static unsafe sbyte* LogicErrorWhat(std.logic_error* p)
    {
        return StringCStr((std.at*)((ulong)p + 12uL));
    }
    /// <summary>
    /// Always reports success and does nothing. count and previousCount are ignored, and
    /// previousCount is never written.
    /// </summary>
    public static unsafe int SyncObjectUnlock(CSyncObject* p, global::System.Int32 count, global::System.Int32* previousCount)
    {
        return 1;
    }
    /// <summary>
    /// Releases the lock through SingleLockUnlock and discards its result.
    /// </summary>
    public static unsafe void SingleLockDestruct(CSingleLock* p)
    {
        SingleLockUnlock(p);
    }
    /// <summary>
    /// Returns 1 when the critical section at offset 8 was initialized, and 0 when
    /// InitializeCriticalSection raised an exception. Callers must check the result before locking.
    /// </summary>
    public static unsafe int CriticalSectionInit(CCriticalSection* p)
    {
        int num;
        try
        {
            InitializeCriticalSection((_RTL_CRITICAL_SECTION*)((ulong)p + 8uL)); 
        }
        catch
        {
            num = 0;
            return num;
        }
        return 1;
    }
    /// <summary>
    /// Blocks until the critical section at offset 8 is owned. Any exception from
    /// EnterCriticalSection becomes an MFC memory exception, so a normal return always yields 1.
    /// </summary>
    public static unsafe int CriticalSectionLock(CCriticalSection* p)
    {
        try
        {
            EnterCriticalSection((_RTL_CRITICAL_SECTION*)((ulong)p + 8uL)); 
        }
        catch
        {
            AfxThrowMemoryException();
        }
        return 1;
    }
    /// <summary>
    /// dwTimeout is ignored: this overload waits without limit, exactly like the one-argument form.
    /// </summary>
    public static unsafe int CriticalSectionLock(CCriticalSection* p, global::System.UInt32 dwTimeout)
    {
        return CriticalSectionLock(p);
    }
    /// <summary>
    /// Must be paired with a successful CriticalSectionLock on the same thread. It always returns
    /// 1.
    /// </summary>
    public static unsafe int CriticalSectionUnlock(CCriticalSection* p)
    {
        LeaveCriticalSection((_RTL_CRITICAL_SECTION*)((ulong)p + 8uL)); 
        return 1;
    }
    /// <summary>
    /// Progress reports are ignored. *apCancel is left unchanged, so the caller's own cancel value
    /// stands.
    /// </summary>
    public static unsafe void OnTransferProgress(CSCEvents* p, global::System.Int32 aRequestId, [global::System.Runtime.InteropServices.InAttribute] ushort* aFrom, [global::System.Runtime.InteropServices.InAttribute] ushort* aTo, global::System.Int32 aPercentComplete, global::System.Int32* apCancel)
    {
    }
    /// <summary>
    /// Signals the event for aRequestId with a false flag from jt, so any thread waiting on that
    /// request wakes up. None of the error details are examined, and *apContinue is not written.
    /// </summary>
    public static unsafe void OnTransferError(CSCEvents* p, global::System.Int32 aRequestId, global::System.Int32 errorMessage, global::System.Int32 aErrorCode, global::System.Int16 aCanContinue, global::System.Int16* apContinue)
    {
        SetEvent(jt(p, aRequestId, false));
    }
    /// <summary>
    /// Answers every name clash by writing 2 to *apOverwriteFile. The dates, sizes and *apCancel
    /// are not consulted.
    /// </summary>
    public static unsafe void OnFileExists(CSCEvents* p, global::System.Int32 aRequestId, [global::System.Runtime.InteropServices.InAttribute] ushort* aFileName, global::System.Double aTargetFileDateTime, global::System.Int32 aTargetFileSizeBytes, global::System.Double aSourceFileDateTime, global::System.Int32 aSourceFileSizeBytes, global::System.Int32* apOverwriteFile, global::System.Int16* apCancel)
    {
        *apOverwriteFile = 2;
    }
    /// <summary>
    /// Wakes the thread waiting on RequestId. The flag passed to jt is false only for the single
    /// failing code -2147023673; every other CompletionCode, including other failures, passes true.
    /// </summary>
    public static unsafe void OnRequestComplete(CSCEvents* p, global::System.Int32 RequestId, global::System.Int32 CompletionCode)
    {
        CSCEvents* zalriRia = p;
        int id = RequestId;
        bool flag;
        if (CompletionCode == -2147023673)
        {
            flag = false;
        }
        else
        {
            flag = true;
        }
        SetEvent(jt(zalriRia, id, flag));
    }
    /// <summary>
    /// Stores wp at offset 64 of the events object, then posts a quit message for the calling
    /// thread, so that thread's message loop ends once it reaches the quit message.
    /// </summary>
    public static unsafe void OnWatcherStop(CSCEvents* p, global::System.UInt32 wp, global::System.Int32 lp)
    {
        *(int*)((ulong)p + 64uL) = (int)wp;
        PostQuitMessage(0);
    }
    /// <summary>
    /// Uses the event number itself as the id for jt. The flag is true only when Event is 13: event
    /// 13 passes true, event 12 passes false.
    /// </summary>
    public static unsafe void OnDeviceEvent(CSCEvents* p, global::System.Int32 Event, global::System.Int16* avbAbort)
    {
        SetEvent(jt(p, Event, Event == 13));
    }
    /// <summary>
    /// Returns the interface pointer held at offset 0 of p. A zero pointer raises a failing result
    /// through _com_issue_error instead of returning null.
    /// </summary>
    public static unsafe ISCDevice* GetDevice(af* p)
    {
        if (*(int*)p == 0)
        {
            _com_issue_error(-2147467261);
        }
        return (ISCDevice*)(*(int*)p);
    }
    /// <summary>
    /// Resets a narrow string to empty. The capacity at offset 24 must be read before it is
    /// overwritten: 16 or more means offset 4 holds a heap pointer, which is freed. Afterwards the
    /// capacity is 15, the size at offset 20 is 0, and the inline buffer starts with a zero.
    /// </summary>
    public static unsafe void StringTidy(std.at* p)
    {
        if (16u <= (global::System.UInt32)(*(int*)((ulong)p + 24uL)))
        {
            Module.delete(*(void**)((ulong)p + 4uL));
        }
        *(int*)((ulong)p + 24uL) = 15;
        *(int*)((ulong)p + 20uL) = 0;
        *(sbyte*)((ulong)p + 4uL) = 0;
    }
    /// <summary>
    /// Sets up the empty inline state first (capacity 15, size 0, terminator at offset 4), so that
    /// kp starts from a valid empty string. It then hands over the source and its strlen length,
    /// without the terminator: for "abc" kp receives 3.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    public unsafe static std.at* StringConstruct(std.at* p, [global::System.Runtime.InteropServices.InAttribute] sbyte* _Ptr)
    {
        *(int*)((ulong)p + 24uL) = 15;
        *(int*)((ulong)p + 20uL) = 0;
        *(sbyte*)((ulong)p + 4uL) = 0;
        global::System.UInt32 num = strlen(_Ptr);
        kp(p, _Ptr, num);
        return p;
    }
    /// <summary>
    /// Picks the character storage from the capacity at offset 24. With capacity 15 the text lives
    /// inline at p+4. With capacity 31 the pointer stored at p+4 is returned instead.
    /// </summary>
    public static unsafe sbyte* StringCStr(std.at* p)
    {
        sbyte* result;
        if (16u <= (global::System.UInt32)(*(int*)((ulong)p + 24uL)))
        {
            result = *(sbyte**)((ulong)p + 4uL);
        }
        else
        {
            result = (sbyte*)((ulong)p + 4uL);
        }
        return result;
    }
    /// <summary>
    /// Frees the subtree rooted at _Rootnode. A nonzero byte at offset 21 marks the end node and
    /// stops the walk. Each node's offset-8 child is freed by recursion, and the walk then moves to
    /// the offset-0 child in the loop, so recursion depth follows only one side of the tree.
    /// </summary>
    public static unsafe void EraseTree(std.bt* p, std.ce._Node* _Rootnode)
    {
        std.ce._Node* ptr = _Rootnode; 
        if (*(sbyte*)((ulong)_Rootnode + 21uL) == 0)
        {
            do
            {
                EraseTree(p, (std.ce._Node*)(*(int*)((ulong)ptr + 8uL)));
                // The next node is read before the current one is deleted, because the delete
                // would otherwise leave ptr reading freed memory.
                ptr = (std.ce._Node*)(*(int*)ptr);
                Module.delete((void*)_Rootnode);
                _Rootnode = ptr;
            }
            while (*(sbyte*)((ulong)ptr + 21uL) == 0);
        }
    }
    /// <summary>
    /// Same walk as the overload above, for the other node type. Offset 21 marks the end node,
    /// offset 8 is followed by recursion and offset 0 by the loop.
    /// </summary>
    public static unsafe void EraseTree(std.bw* p, std.ch._Node* _Rootnode)
    {
        std.ch._Node* ptr = _Rootnode;
        if (*(sbyte*)((ulong)_Rootnode + 21uL) == 0)
        {
            do
            {
                EraseTree(p, (std.ch._Node*)(*(int*)((ulong)ptr + 8uL)));
                ptr = (std.ch._Node*)(*(int*)ptr);
                Module.delete((void*)_Rootnode);
                _Rootnode = ptr;
            }
            while (*(sbyte*)((ulong)ptr + 21uL) == 0);
        }
    }
    /// <summary>
    /// Writes and reads nothing, whatever the archive's direction.
    /// </summary>
    public static unsafe void ObjectSerialize(CObject* p, CArchive* ar)
    {
    }
    /// <summary>
    /// Placement form: the memory was not allocated by the matching new, so there is nothing to
    /// free.
    /// </summary>
    public static unsafe void delete(void* memory, void* placement)
    {
    }
    /// <summary>
    /// Makes the string's buffer writable with room for at least nLength characters. The header is
    /// the 16 bytes just before the character pointer: length at +4, capacity at +8, reference
    /// count at +12. nLength is first raised to the current length so existing text is kept.
    /// </summary>
    public static unsafe void StringPrepareWrite(ATL.ca* p, global::System.Int32 nLength)
    {
        ATL.CStringData* ptr = (ATL.CStringData*)(*(int*)p - 16);
        int num = *(int*)((ulong)ptr + 4uL);
        if (num > nLength)
        {
            nLength = num;
        }
        // A count above 1 means the buffer is shared, so lv gets the request instead of growing
        // the shared buffer in place.
        if (*(int*)((ulong)ptr + 12uL) > 1)
        {
            lv(p, nLength);
        }
        else
        {
            int num2 = *(int*)((ulong)ptr + 8uL);
            if (num2 < nLength)
            {
                // Growth rule: capacities up to 1024 double, larger ones grow by 1024, and the
                // result is never below nLength. Capacity 100 needing 150 becomes 200. Capacity
                // 2000 needing 2100 becomes 3024. Capacity 10 needing 50 doubles to 20 and is then
                // raised to 50.
                int num3 = num2;
                if (num3 > 1024)
                {
                    num3 += 1024;
                }
                else
                {
                    num3 <<= 1;
                }
                if (num3 < nLength)
                {
                    num3 = nLength;
                }
                ly(p, num3);
            }
        }
    }
    public static void ThrowOutOfMemory()
    {
        // Passes the out-of-memory code, which ThrowHResult turns into an MFC memory exception.
        ThrowHResult(-2147024882);
    }
    public static global::System.UInt32 GetDefaultCode()
    {
        return 3u;
    }
    public static unsafe global::ATL.ATLSTRINGRESOURCEIMAGE* FindStringResourceImage(global::HINSTANCE__* hInstance, global::System.UInt32 id)
    {
        // Integer resource name and type: ids are grouped in blocks of 16, numbered from 1. For id
        // 37, 37 >> 4 is 2, so block 3 is searched. Type 6 is passed the same way, as an integer
        // rather than a string.
        global::HRSRC__* ptr = FindResourceW(hInstance, (ushort*)(ushort)((id >> 4) + 1u), (ushort*)6);
        // A missing block returns null instead of raising an error, so callers must check the
        // result.
        if (ptr == null)
        {
            return null;
        }
        return mk(hInstance, ptr, id);
    }
    /// <summary>
    /// Splits on one code: the out-of-memory code becomes a memory exception, and every other code
    /// becomes an OLE exception carrying hr. Since AfxThrowMemoryException throws, the OLE call is
    /// reached only for other codes.
    /// </summary>
    public static void ThrowHResult(int hr)
    {
        if (hr == -2147024882)
        {
            AfxThrowMemoryException();
        }
        AfxThrowOleException(hr);
    }
    public static unsafe void FreeMemory(void* p)
    {
        Module.delete(p);
    }
    /// <summary>
    /// Asks the watcher thread to stop and waits for it. The thread id is the 32-bit value at
    /// offset 44 of m_pEventsWatcher, and the new event's handle travels as wParam of message 1025.
    /// The call returns 0 after the event is signaled, the GetLastError code when posting fails,
    /// and its initial failure code when no watcher exists.
    /// </summary>
    public static unsafe int stopZalriRiaWatcher()
    {
        int num = -2147467259;
        if (m_pEventsWatcher != null)
        {
            void* events = CreateEventW(null, 0, 0, null);
            if (PostThreadMessageW((global::System.UInt32)(*(int*)((ulong)m_pEventsWatcher + 44uL)), 1025u, (global::System.UInt32)((int)events), 0) != 0)
            {
                num = 0;
                // Blocks with no time limit, so this returns only after whoever receives the
                // handle sets the event. m_pEventsWatcher is cleared only after that wait ends.
                WaitForSingleObject(events, 4294967295u);
                m_pEventsWatcher = null;
            }
            else
            {
                // On a failed post, m_pEventsWatcher is kept, so a later call can try again.
                num = (int)GetLastError();
            }
        }
        return num;
    }
    /// <summary>
    /// Queues pTask to the watcher thread as message 1026. It returns true only when a watcher
    /// exists and the post succeeded. The result does not say whether the copy ran or worked.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe bool copyFileToDevice(CopyTask* pTask)
    {
        bool result = false;
        if (m_pEventsWatcher != null)
        {
            int num;
            // The task pointer is sent as wParam. The call returns before the watcher reads it.
            if (PostThreadMessageW((global::System.UInt32)(*(int*)((ulong)m_pEventsWatcher + 44uL)), 1026u, (global::System.UInt32)((int)pTask), 0) == 0)
            {
                num = 0;
            }
            else
            {
                num = 1;
            }
            result = (num != 0);
        }
        return result;
    }
    /// <summary>
    /// Same as copyFileToDevice, but with message 1027, so the watcher can tell the direction apart
    /// by message id alone.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe bool copyFileFromDevice(CopyTask* pTask)
    {
        bool result = false;
        if (m_pEventsWatcher != null)
        {
            int num;
            if (PostThreadMessageW((global::System.UInt32)(*(int*)((ulong)m_pEventsWatcher + 44uL)), 1027u, (global::System.UInt32)((int)pTask), 0) == 0)
            {
                num = 0;
            }
            else
            {
                num = 1;
            }
            result = (num != 0);
        }
        return result;
    }
    /// <summary>
    /// Queues pTask as message 1028. As with the copy calls, the result reports only whether the
    /// message was queued to an existing watcher.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe bool installToDevice(InstallTask* pTask)
    {
        bool result = false;
        if (m_pEventsWatcher != null)
        {
            int num;
            if (PostThreadMessageW((global::System.UInt32)(*(int*)((ulong)m_pEventsWatcher + 44uL)), 1028u, (global::System.UInt32)((int)pTask), 0) == 0)
            {
                num = 0;
            }
            else
            {
                num = 1;
            }
            result = (num != 0);
        }
        return result;
    }
}
