/*
 * Bridges managed code to native routines: the extern declarations bind Win32, COM, C runtime, C++
 * exception and MAPI entry points, and the static helpers below work on native structures only
 * through raw pointers and fixed byte offsets. Many helpers come in construct/destroy or
 * attach/detach pairs that zero or move a pointer field, so each handle, buffer or BSTR has one
 * holder at a time. The byte-buffer helpers keep three pointers at offsets 4, 8 and 12 (start, end
 * of data, end of storage), allocating with @new and releasing with delete. The array and
 * window-module helpers release with free instead, so each block must go back through the routine
 * that matches how it was obtained. Managed strings are turned into unmanaged copies through
 * Marshal, and the loader pointer kb is set by CreateWabDllLoader and cleared by
 * ReleaseWabDllLoader.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module {
   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   public static extern unsafe int InterlockedExchange(int* Target, int Value);

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   public static extern uint GetACP();

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   public static extern unsafe int GetLocaleInfoA(uint locale, uint lcType, sbyte* data, int dataLength);

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   public static extern uint GetThreadLocale();

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   public static extern unsafe int GetVersionExW(_OSVERSIONINFOW* versionInfo);

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   public static extern unsafe void RaiseException(uint exceptionCode, uint exceptionFlags, uint argumentCount, uint* arguments);

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   public static extern unsafe void _CxxThrowException(void* exceptionObject, _s__ThrowInfo* throwInfo);

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   public static extern unsafe void InitializeCriticalSection(_RTL_CRITICAL_SECTION* criticalSection);

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   public static extern unsafe void DeleteCriticalSection(_RTL_CRITICAL_SECTION* criticalSection);

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   public static extern unsafe uint SysStringByteLen(ushort* bstr);

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   public static extern unsafe ushort* SysAllocStringByteLen(sbyte* psz, uint len);

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   public static extern unsafe int VariantCopy(tagVARIANT* pvarTarg, tagVARIANT* pvarSrc);

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   public static extern unsafe void free(void* memory);

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   public static extern unsafe int UnregisterClassW(ushort* className, HINSTANCE__* instance);

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   public static extern void NativeTerminate();

   /// <summary>
   /// Copy-constructs the native string at target from source and returns target; the overload
   /// further down takes a null-terminated char buffer instead.
   /// </summary>
   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SpecialName, SuppressUnmanagedCodeSecurityAttribute]
   public static extern unsafe std.bk* ConstructString(std.bk* target, std.bk* source);

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SpecialName, SuppressUnmanagedCodeSecurityAttribute]
   public static extern unsafe exception* ConstructException(exception* target);

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   public static extern unsafe void DestroyException(exception* target);

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   public static extern unsafe void DestroyString(std.bk* target);

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   public static extern unsafe sbyte* GetStringChars(std.bk* source);

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   public static extern unsafe void delete(void* memory);

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   public static extern unsafe void DeleteArray(void* memory);

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   [return: MarshalAs(UnmanagedType.U1)]
   public static extern unsafe bool InitializeMAPI(ushort* profile);

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   public static extern unsafe uint WaitForSingleObject(void* handle, uint milliseconds);

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   public static extern unsafe HINSTANCE__* GetModuleHandleW(ushort* moduleName);

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   public static extern unsafe HINSTANCE__* ShellExecuteW(HWND__* window, ushort* operation, ushort* file, ushort* parameters, ushort* directory, int showCommand);

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   [return: MarshalAs(UnmanagedType.U1)]
   public static extern bool InitializeSharedMAPIDll();

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   public static extern unsafe HINSTANCE__* LoadLibraryW(ushort* fileName);

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   public static extern uint GetLastError();

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   public static extern unsafe int Process32NextW(void* snapshot, tagPROCESSENTRY32W* entry);

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   public static extern unsafe void __CxxUnregisterExceptionObject(void* exceptionObject, int state);

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   public static extern unsafe int __CxxRegisterExceptionObject(void* exceptionInfo, void* storage);

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   public static extern unsafe int Process32FirstW(void* snapshot, tagPROCESSENTRY32W* entry);

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   public static extern unsafe void* CreateToolhelp32Snapshot(uint flags, uint processId);

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   public static extern int __CxxQueryExceptionSize();

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   public static extern unsafe int __CxxDetectRethrow(void* exceptionInfo);

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   public static extern unsafe int __CxxExceptionFilter(void* exceptionInfo, void* type, int adjectives, void* buffer);

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   public static extern unsafe int FreeLibrary(HINSTANCE__* module);

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   public static extern void UninitializeSharedMAPIDll();

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   public static extern void DoExitWorker();

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   public static extern unsafe void FreeBlob(tagBLOB* blob);

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   public static extern unsafe uint wcslen(ushort* str);

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   public static extern unsafe tagBLOB MAPIListFolders(ushort* entryId);

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   public static extern unsafe tagBLOB MAPIListItems(ushort* entryId);

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   public static extern unsafe void SkipDelimeter(byte** position);

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   public static extern unsafe tagBLOB MAPICreateItem(ushort* entryId);

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   [return: MarshalAs(UnmanagedType.U1)]
   public static extern unsafe bool MAPICompareEntryIDs(ushort* firstEntryId, ushort* secondEntryId);

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   [return: MarshalAs(UnmanagedType.U1)]
   public static extern unsafe bool MAPIExists(ushort* entryId);

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SpecialName, SuppressUnmanagedCodeSecurityAttribute]
   public static extern unsafe std.bk* ConstructString(std.bk* target, sbyte* source);

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SpecialName, SuppressUnmanagedCodeSecurityAttribute]
   public static extern unsafe exception* ConstructException(exception* target, exception* source);

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   public static extern unsafe void* @new(uint size);

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   public static extern unsafe void* memmove(void* destination, void* source, uint count);

   /// <summary>
   /// Tests one byte position; SkipDelimeter takes a pointer to the cursor, so it can move the
   /// caller's position forward.
   /// </summary>
   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   [return: MarshalAs(UnmanagedType.U1)]
   public static extern unsafe bool IsDelimeter(byte* position);

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   public static extern unsafe tagBLOB MAPILoadContact(ushort* folderEntryId, ushort* contactEntryId);

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   public static extern unsafe void* NewArray(uint size);

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   [return: MarshalAs(UnmanagedType.U1)]
   public static extern bool MAPISaveContact(tagBLOB contact);

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   public static extern void NativeStaticInitializer1();

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   public static extern unsafe ushort* wcschr(ushort* str, ushort character);

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   public static extern void NativeStaticInitializer2();

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   public static extern void NativeStaticInitializer3();

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   public static extern void NativeStaticInitializer4();

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   public static extern unsafe int memcmp(void* first, void* second, uint count);

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   public static extern unsafe int RegCloseKey(HKEY__* key);

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   public static extern unsafe int RegQueryValueExW(HKEY__* key, ushort* valueName, uint* reserved, uint* type, byte* data, uint* dataLength);

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   public static extern unsafe int RegOpenKeyExW(HKEY__* key, ushort* subKey, uint options, uint desired, HKEY__** result);

   [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurityAttribute]
   public static extern void NativeStaticInitializer5();

   /// <summary>
   /// Swaps a pointer-sized value atomically by casting both pointers to int and going through
   /// InterlockedExchange; the previous value comes back cast to a pointer.
   /// </summary>
   public static unsafe void* InterlockedExchangePointer(void** pp, void* pNew) {
       return (void*)Module.InterlockedExchange((int*)pp, (int)pNew);
    }

   /// <summary>
   /// Returns the constant 3 on every call; nothing is looked up.
   /// </summary>
   public static uint GetConversionACP() {
      return 3u;
   }

   /// <summary>
   /// Raises a native exception with the given code and flags and no argument array, so the
   /// argument count is 0 and the array pointer is null.
   /// </summary>
   public static unsafe void RaiseAtlException(uint dwExceptionCode, uint dwExceptionFlags) {
      RaiseException(dwExceptionCode, dwExceptionFlags, 0u, null);
   }

   [SpecialName]
   public static unsafe ATL.CAtlException* ConstructAtlException(ATL.CAtlException* h, int hr) {
      *(int*)h = hr;
      return h;
   }

   /// <summary>
   /// Returns 0 when InitializeCriticalSection succeeds. If it raises a native exception, the catch
   /// turns the exception code into a failure result instead of letting the exception propagate.
   /// </summary>
   public static unsafe int InitCriticalSection(ATL.CComCriticalSection* h) {
      int result = 0;
      try {
         InitializeCriticalSection((_RTL_CRITICAL_SECTION*)h);
      } catch {
         int hr;
         // Only exception code 0xC0000017 maps to 0x8007000E; every other exception code maps to
         // 0x80004005.
         if (unchecked((int)0xC0000017) != Marshal.GetExceptionCode()) {
            hr = unchecked((int)0x80004005);
         } else {
            hr = unchecked((int)0x8007000E);
         }
         result = hr;
      }
      return result;
   }

   /// <summary>
   /// Deletes the critical section that InitCriticalSection set up and always reports success with
   /// 0.
   /// </summary>
   public static unsafe int TermCriticalSection(ATL.CComCriticalSection* h) {
      DeleteCriticalSection((_RTL_CRITICAL_SECTION*)h);
      return 0;
   }

   public static unsafe HINSTANCE__* GetModuleInstance(ATL.CAtlBaseModule* h) {
      // The instance handle is the pointer-sized field at byte offset 4; offset 0 is not read.
      return *(HINSTANCE__**)((byte*)h + 4);
   }

   /// <summary>
   /// Builds a new BSTR in h that is an independent copy of src's string. SysStringByteLen and
   /// SysAllocStringByteLen copy by byte length, so embedded nulls and odd byte counts are kept. A
   /// null source gives a null copy and is not an error.
   /// </summary>
   [SpecialName]
   public static unsafe ATL.CComBSTR* ConstructComBstr(ATL.CComBSTR* h, ATL.CComBSTR* src) {
      ushort* source = *(ushort**)src;
      ushort* copy;
      if (source == null) {
         copy = null;
      } else {
         copy = SysAllocStringByteLen((sbyte*)source, SysStringByteLen(source));
      }
      *(ushort**)h = copy;
      // A failure is reported only when there was something to copy and the allocation came back
      // null; the error code is passed to kl.
      if (source != null && copy == null) {
         kl(unchecked((int)0x8007000E));
      }
      return h;
   }

   /// <summary>
   /// Returns a fresh copy of the held BSTR, or null if none is held; the caller owns the copy and
   /// h keeps its own string.
   /// </summary>
   public static unsafe ushort* CopyComBstr(ATL.CComBSTR* h) {
      ushort* source = *(ushort**)h;
      if (source == null) {
         return null;
      }
      return SysAllocStringByteLen((sbyte*)source, SysStringByteLen(source));
   }

   [return: MarshalAs(UnmanagedType.U1)]
   public static unsafe bool IsComBstrEmpty(ATL.CComBSTR* h) {
      // A null string pointer counts as empty. A non-null zero-length BSTR is not empty by this
      // test.
      return *(ushort**)h == null;
   }

   /// <summary>
   /// The type field (first short) is cleared before VariantCopy because VariantCopy clears the
   /// destination first. Without this, whatever bytes h held could be read as a typed value and
   /// released.
   /// </summary>
   [SpecialName]
   public static unsafe ATL.CComVariant* ConstructComVariant(ATL.CComVariant* h, ATL.CComVariant* varSrc) {
      *(short*)h = 0;
      int hr = VariantCopy((tagVARIANT*)h, (tagVARIANT*)varSrc);
      // When the copy fails, h is marked with type value 10 and the failing result is kept in the
      // data field at offset 8, so the failure stays visible in h.
      if (hr < 0) {
         *(short*)h = 10;
         *(int*)((byte*)h + 8) = hr;
      }
      return h;
   }

   /// <summary>
   /// Unlike ConstructComVariant, this does not clear the target first and does not record a
   /// failure in it; the result of VariantCopy is returned to the caller.
   /// </summary>
   public static unsafe int CopyComVariant(ATL.CComVariant* h, tagVARIANT* pSrc) {
      return VariantCopy((tagVARIANT*)h, pSrc);
   }

   /// <summary>
   /// Same copy as CopyComVariant, but on failure the error is written into h (type value 10,
   /// result at offset 8) and nothing is returned.
   /// </summary>
   public static unsafe void InternalCopyComVariant(ATL.CComVariant* h, tagVARIANT* pSrc) {
      int hr = VariantCopy((tagVARIANT*)h, pSrc);
      if (hr < 0) {
         *(short*)h = 10;
         *(int*)((byte*)h + 8) = hr;
      }
   }

   /// <summary>
   /// Move-constructs: the handle in h is moved to target and h is cleared, so only target owns it
   /// afterward. Nothing is opened or closed here.
   /// </summary>
   [SpecialName]
   public static unsafe ATL.CHandle* ConstructHandle(ATL.CHandle* target, ATL.CHandle* h) {
      *(void**)target = null;
      void* handle = *(void**)h;
      *(void**)h = null;
      *(void**)target = handle;
      return target;
   }

   /// <summary>
   /// Overwrites the stored handle without closing the old one, so the caller must first release or
   /// detach any handle already held.
   /// </summary>
   public static unsafe void AttachHandle(ATL.CHandle* target, void* h) {
      *(void**)target = h;
   }

   /// <summary>
   /// Hands ownership back to the caller: the stored handle is returned and the slot is set to
   /// null.
   /// </summary>
   public static unsafe void* DetachHandle(ATL.CHandle* h) {
      void* handle = *(void**)h;
      *(void**)h = null;
      return handle;
   }

   /// <summary>
   /// The class-atom array sits at byte offset 32. Its data pointer is freed with free, and the two
   /// ints after it at +36 and +40 are zeroed, leaving the array empty but reusable.
   /// </summary>
   public static unsafe void RemoveAllWindowClassAtoms(ATL._ATL_WIN_MODULE70* h) {
      byte* atoms = (byte*)h + 32;
      void* data = *(void**)atoms;
      if (data != null) {
         free(data);
         *(void**)atoms = null;
      }
      *(int*)(atoms + 4) = 0;
      *(int*)(atoms + 8) = 0;
   }

   /// <summary>
   /// Moves the key handle from key into h and nulls key, the same way ConstructHandle moves a
   /// handle.
   /// </summary>
   [SpecialName]
   public static unsafe ATL.CRegKey* ConstructRegKey(ATL.CRegKey* h, ATL.CRegKey* key) {
      *(HKEY__**)h = null;
      HKEY__* handle = *(HKEY__**)key;
      *(HKEY__**)key = null;
      *(HKEY__**)h = handle;
      return h;
   }

   /// <summary>
   /// Returns the held key and clears the slot; closing the key with RegCloseKey is then up to the
   /// caller.
   /// </summary>
   public static unsafe HKEY__* DetachRegKey(ATL.CRegKey* h) {
      HKEY__* handle = *(HKEY__**)h;
      *(HKEY__**)h = null;
      return handle;
   }

   /// <summary>
   /// Replaces the stored key without closing the previous one.
   /// </summary>
   public static unsafe void AttachRegKey(ATL.CRegKey* h, HKEY__* hKey) {
      *(HKEY__**)h = hKey;
   }

   /// <summary>
   /// Checks the argument before touching the module. A null pointer, or a first int that is not
   /// 44, returns 0x80070057 without writing anything.
   /// </summary>
   public static unsafe int InitWindowModule(ATL._ATL_WIN_MODULE70* pWinModule) {
      if (pWinModule == null) {
         return unchecked((int)0x80070057);
      }
      if (*(int*)pWinModule != 44) {
         return unchecked((int)0x80070057);
      }
      *(int*)((byte*)pWinModule + 28) = 0;
      return InitCriticalSection((ATL.CComCriticalSection*)((byte*)pWinModule + 4));
   }

   /// <summary>
   /// Zeroes the data pointer at offset 0 and the two ints at offsets 4 and 8 (element count and
   /// the int beside it), giving an empty array with no storage.
   /// </summary>
   [SpecialName]
   public static unsafe ATL.ak* ConstructSimpleArray(ATL.ak* h) {
      *(int*)h = 0;
      *(int*)((byte*)h + 4) = 0;
      *(int*)((byte*)h + 8) = 0;
      return h;
   }

   /// <summary>
   /// Releases the data block with free and resets both ints to 0. A second call finds a null
   /// pointer and only zeroes the ints again.
   /// </summary>
   public static unsafe void DestroySimpleArray(ATL.ak* h) {
      void* data = *(void**)h;
      if (data != null) {
         free(data);
         *(void**)h = null;
      }
      *(int*)((byte*)h + 4) = 0;
      *(int*)((byte*)h + 8) = 0;
   }

   /// <summary>
   /// The element count is the int at offset 4, as also checked by GetSimpleArrayItem.
   /// </summary>
   public static unsafe int GetSimpleArraySize(ATL.ak* h) {
      return *(int*)((byte*)h + 4);
   }

   /// <summary>
   /// Does the same reset as DestroySimpleArray. The array stays usable and empty afterward.
   /// </summary>
   public static unsafe void RemoveAllSimpleArray(ATL.ak* h) {
      void* data = *(void**)h;
      if (data != null) {
         free(data);
         *(void**)h = null;
      }
      *(int*)((byte*)h + 4) = 0;
      *(int*)((byte*)h + 8) = 0;
   }

   /// <summary>
   /// Returns the address of element nIndex, not its value. Elements are 2 bytes apart because the
   /// data pointer is read as ushort*; for example, index 3 lies 6 bytes past the start.
   /// </summary>
   public static unsafe ushort* GetSimpleArrayItem(ATL.ak* h, int nIndex) {
      if (nIndex >= 0 && nIndex < *(int*)((byte*)h + 4)) {
         return *(ushort**)h + nIndex;
      }
      // For a negative index or one at or beyond the count, a native exception with code
      // 0xC000008C and flags 1 is raised. The null return is reached only if that exception is
      // handled and execution continues.
      RaiseException(0xC000008Cu, 1u, 0u, null);
      return null;
   }

   /// <summary>
   /// Copies the managed string into a new unmanaged UTF-16 block with a null terminator; the
   /// caller owns it and must release it with Free.
   /// </summary>
   public static unsafe ushort* StringToWChar(string st) {
      IntPtr h = Marshal.StringToHGlobalUni(st);
      return (ushort*)h.ToPointer();
   }

   /// <summary>
   /// Releases a block from Marshal's global heap. It pairs with StringToWChar and, after a cast,
   /// with StringToChar.
   /// </summary>
   public static unsafe void Free(ushort* buf) {
      IntPtr h = new IntPtr((void*)buf);
      Marshal.FreeHGlobal(h);
   }

   /// <summary>
   /// Returns a default tag value so that pointer arguments are sent to the scalar overloads; the
   /// pointers themselves are not used.
   /// </summary>
   public static unsafe std._Scalar_ptr_iterator_tag GetPointerCategory(byte* first, byte* last) {
      return default(std._Scalar_ptr_iterator_tag);
   }

   public static unsafe sbyte* GetLogicErrorMessage(std.logic_error* h) {
      // The message is the native string stored at byte offset 12 of the error object. The
      // returned chars belong to that string and last only as long as it does.
      return GetStringChars((std.bk*)((byte*)h + 12));
   }

   /// <summary>
   /// Zeroes the three pointer fields at offsets 4, 8 and 12; offset 0 is left as it is.
   /// </summary>
   [SpecialName]
   public static unsafe CMemoryBuffer* ConstructMemoryBuffer(CMemoryBuffer* h) {
      *(int*)((byte*)h + 4) = 0;
      *(int*)((byte*)h + 8) = 0;
      *(int*)((byte*)h + 12) = 0;
      return h;
   }

   /// <summary>
   /// Releases the block at offset 4 with delete and then clears all three fields. A buffer that
   /// was never allocated (null) is only cleared.
   /// </summary>
   public static unsafe void DestroyMemoryBuffer(CMemoryBuffer* h) {
      void** data = (void**)((byte*)h + 4);
      if (*data != null) {
         delete(*data);
      }
      *data = null;
      *(int*)((byte*)h + 8) = 0;
      *(int*)((byte*)h + 12) = 0;
   }

   /// <summary>
   /// Returns h without reading or copying anything from source.
   /// </summary>
   [SpecialName]
   public static unsafe std.bh* ConstructFromCopy(std.bh* h, std.bh* source) {
      return h;
   }

   [SpecialName]
   public static unsafe std.bj* ConstructFromCopy(std.bj* h, std.bj* source) {
      return h;
   }

   /// <summary>
   /// Starts with no storage. All three pointers (first at 4, last at 8, end of storage at 12) are
   /// null, so ByteVectorSize and ByteVectorCapacity both return 0.
   /// </summary>
   [SpecialName]
   public static unsafe std.bl* ConstructByteVector(std.bl* h) {
      *(int*)((byte*)h + 4) = 0;
      *(int*)((byte*)h + 8) = 0;
      *(int*)((byte*)h + 12) = 0;
      return h;
   }

   public static unsafe void DestroyByteVector(std.bl* h) {
      void* data = *(void**)((byte*)h + 4);
      if (data != null) {
         delete(data);
      }
      *(int*)((byte*)h + 4) = 0;
      *(int*)((byte*)h + 8) = 0;
      *(int*)((byte*)h + 12) = 0;
   }

   /// <summary>
   /// The end iterator is the last-data pointer at offset 8, written into result, which is also
   /// returned.
   /// </summary>
   public static unsafe std.bl.iterator* ByteVectorEnd(std.bl* h, std.bl.iterator* result) {
      *(byte**)result = *(byte**)((byte*)h + 8);
      return result;
   }

   /// <summary>
   /// The size is last minus first, or 0 when no storage exists. For example, first at p and last
   /// at p+5 gives 5.
   /// </summary>
   public static unsafe uint ByteVectorSize(std.bl* h) {
      byte* first = *(byte**)((byte*)h + 4);
      if (first == null) {
         return 0u;
      }
      return (uint)(*(byte**)((byte*)h + 8) - first);
   }

   /// <summary>
   /// May return null when the buffer has never had storage.
   /// </summary>
   public static unsafe byte* ByteVectorData(std.bl* h) {
      return *(byte**)((byte*)h + 4);
   }

   /// <summary>
   /// The begin iterator is the first pointer at offset 4, written into result.
   /// </summary>
   public static unsafe std.bl.iterator* ByteVectorBegin(std.bl* h, std.bl.iterator* result) {
      *(byte**)result = *(byte**)((byte*)h + 4);
      return result;
   }

   [return: MarshalAs(UnmanagedType.U1)]
   public static unsafe bool ByteVectorBuy(std.bl* h, uint _Capacity) {
      *(int*)((byte*)h + 4) = 0;
      *(int*)((byte*)h + 8) = 0;
      *(int*)((byte*)h + 12) = 0;
      if (_Capacity == 0u) {
         return false;
      }
      // ByteVectorMaxSize returns uint.MaxValue, so for any uint capacity this test is false and
      // ne is not reached.
      if (ByteVectorMaxSize(h) < _Capacity) {
         ne(h);
      }
      // The new storage holds no data yet: first and last both point at the buffer and end of
      // storage lies _Capacity bytes later. For example, a capacity of 16 gives size 0 and
      // capacity 16.
      byte* buffer = (byte*)@new(_Capacity);
      *(byte**)((byte*)h + 4) = buffer;
      *(byte**)((byte*)h + 8) = buffer;
      *(byte**)((byte*)h + 12) = buffer + _Capacity;
      return true;
   }

   /// <summary>
   /// Releases storage and resets to the empty state, doing the same as DestroyByteVector.
   /// </summary>
   public static unsafe void ByteVectorTidy(std.bl* h) {
      void* data = *(void**)((byte*)h + 4);
      if (data != null) {
         delete(data);
      }
      *(int*)((byte*)h + 4) = 0;
      *(int*)((byte*)h + 8) = 0;
      *(int*)((byte*)h + 12) = 0;
   }

   /// <summary>
   /// Returns h without using the allocator argument.
   /// </summary>
   [SpecialName]
   public static unsafe std.cc* ConstructVectorValue(std.cc* h, std.cb* _Al) {
      return h;
   }

   [SpecialName]
   public static unsafe std.cb* ConstructAllocator(std.cb* h) {
      return h;
   }

   /// <summary>
   /// An iterator holds just one raw byte pointer at offset 0.
   /// </summary>
   [SpecialName]
   public static unsafe std.bl.iterator* ConstructIterator(std.bl.iterator* h, byte* _Ptr) {
      *(byte**)h = _Ptr;
      return h;
   }

   public static unsafe byte* GetIteratorPointer(std.bl.iterator* h) {
      return *(byte**)h;
   }

   /// <summary>
   /// The capacity is end of storage minus first, so it is 0 when first is null, whatever the other
   /// two fields hold.
   /// </summary>
   public static unsafe uint ByteVectorCapacity(std.bl* h) {
      byte* first = *(byte**)((byte*)h + 4);
      if (first == null) {
         return 0u;
      }
      return (uint)(*(byte**)((byte*)h + 12) - first);
   }

   /// <summary>
   /// Always uint.MaxValue, which is why the size check in ByteVectorBuy never fires for a uint
   /// request.
   /// </summary>
   public static unsafe uint ByteVectorMaxSize(std.bl* h) {
      return uint.MaxValue;
   }

   /// <summary>
   /// Bytes need no per-element teardown, so the range is left as it is.
   /// </summary>
   public static unsafe void ByteVectorDestroy(std.bl* h, byte* _First, byte* _Last) {
   }

   [SpecialName]
   public static unsafe std.cb* ConstructAllocator(std.cb* h, std.cb* source) {
      return h;
   }

   /// <summary>
   /// The element count is ignored; the block is released with delete, matching AllocatorAllocate.
   /// </summary>
   public static unsafe void AllocatorDeallocate(std.cb* h, byte* _Ptr, uint count) {
      delete((void*)_Ptr);
   }

   /// <summary>
   /// _Count is a byte count because each element is one byte.
   /// </summary>
   public static unsafe byte* AllocatorAllocate(std.cb* h, uint _Count) {
      return (byte*)@new(_Count);
   }

   [SpecialName]
   public static unsafe std.bl.const_iterator* ConstructIterator(std.bl.const_iterator* h, byte* _Ptr) {
      *(byte**)h = _Ptr;
      return h;
   }

   public static unsafe byte* GetIteratorPointer(std.bl.const_iterator* h) {
      return *(byte**)h;
   }

   public static unsafe uint AllocatorMaxSize(std.cb* h) {
      return uint.MaxValue;
   }

   /// <summary>
   /// Hands the insertion to nq together with a forward_iterator_tag value, which picks the
   /// overload that is called.
   /// </summary>
   public static unsafe void ByteVectorInsert(std.bl* h, std.bl.iterator _Where, byte* _First, byte* _Last) {
      std.forward_iterator_tag tag = default(std.forward_iterator_tag);
      nq(h, _Where, _First, _Last, tag);
   }

   /// <summary>
   /// Copies the bytes into raw storage through the scalar overload and returns the position just
   /// past the last byte written.
   /// </summary>
   public static unsafe byte* ByteVectorUninitializedCopy(std.bl* h, byte* _First, byte* _Last, byte* _Ptr) {
      std._Scalar_ptr_iterator_tag tag = default(std._Scalar_ptr_iterator_tag);
      return UninitializedCopy(_First, _Last, _Ptr, (std.cb*)h, tag);
   }

   /// <summary>
   /// Selects the scalar overload, which does the copy with a single memmove.
   /// </summary>
   public static unsafe byte* CopyBackward(byte* _First, byte* _Last, byte* _Dest) {
      std._Scalar_ptr_iterator_tag tag = default(std._Scalar_ptr_iterator_tag);
      return CopyBackward(_First, _Last, _Dest, tag);
   }

   public static unsafe void DestroyRange(byte* _First, byte* _Last, std.cb* _Al) {
   }

   public static unsafe byte* Allocate(uint _Count, byte* type) {
      return (byte*)@new(_Count);
   }

   /// <summary>
   /// Writes nothing into h and returns it, so only the tag type is used.
   /// </summary>
   public static unsafe std.random_access_iterator_tag* GetIteratorCategory(std.random_access_iterator_tag* h, byte** iterator) {
      return h;
   }

   /// <summary>
   /// Forwards to the scalar overload below.
   /// </summary>
   public static unsafe byte* UninitializedCopy(byte* _First, byte* _Last, byte* _Dest, std.cb* _Al) {
      std._Scalar_ptr_iterator_tag tag = default(std._Scalar_ptr_iterator_tag);
      return UninitializedCopy(_First, _Last, _Dest, _Al, tag);
   }

   /// <summary>
   /// Moves [_First, _Last) so that it ends at _Dest and returns where the moved block starts. For
   /// example, 5 bytes with _Dest at p+10 land at p+5..p+10 and p+5 is returned. memmove handles
   /// overlapping ranges.
   /// </summary>
   public static unsafe byte* CopyBackward(byte* _First, byte* _Last, byte* _Dest, std._Scalar_ptr_iterator_tag tag) {
      int count = (int)(_Last - _First);
      return (byte*)memmove((void*)(_Dest - count), (void*)_First, (uint)count);
   }

   /// <summary>
   /// Another empty overload; byte ranges have nothing to destroy.
   /// </summary>
   public static unsafe void DestroyRange(byte* _First, byte* _Last, std.cb* _Al, std._Scalar_ptr_iterator_tag tag) {
   }

   /// <summary>
   /// Returns the signed byte distance between the two iterators, negative when h comes before
   /// _Right.
   /// </summary>
   public static unsafe int IteratorDifference(std.bl.const_iterator* h, std.bl.const_iterator* _Right) {
      return (int)(*(byte**)h - *(byte**)_Right);
   }

   /// <summary>
   /// Adds to the value already in *_Off rather than replacing it, so the caller must start it at 0
   /// to get a plain distance.
   /// </summary>
   public static unsafe void Distance(byte* _First, byte* _Last, uint* _Off) {
      std.random_access_iterator_tag tag = default(std.random_access_iterator_tag);
      Distance(_First, _Last, _Off, tag);
   }

   public static unsafe void Advance(byte** _Where, int _Off) {
      std.random_access_iterator_tag tag = default(std.random_access_iterator_tag);
      Advance(_Where, _Off, tag);
   }

   public static unsafe byte* Copy(byte* _First, byte* _Last, byte* _Dest) {
      std._Scalar_ptr_iterator_tag tag = default(std._Scalar_ptr_iterator_tag);
      return Copy(_First, _Last, _Dest, tag);
   }

   /// <summary>
   /// memmove returns _Dest, so adding the count yields the end of the written range. For example,
   /// 4 bytes copied to d return d+4.
   /// </summary>
   public static unsafe byte* UninitializedCopy(byte* _First, byte* _Last, byte* _Dest, std.cb* _Al, std._Scalar_ptr_iterator_tag tag) {
      uint count = (uint)(_Last - _First);
      return (byte*)memmove((void*)_Dest, (void*)_First, count) + count;
   }

   /// <summary>
   /// Accumulates: with *_Off at 2 and a 3-byte range, *_Off becomes 5.
   /// </summary>
   public static unsafe void Distance(byte* _First, byte* _Last, uint* _Off, std.random_access_iterator_tag tag) {
      *_Off = (uint)(*_Off + (_Last - _First));
   }

   /// <summary>
   /// Moves the caller's pointer in place; a negative _Off moves it backward.
   /// </summary>
   public static unsafe void Advance(byte** _Where, int _Off, std.random_access_iterator_tag tag) {
      *_Where = *_Where + _Off;
   }

   /// <summary>
   /// Forward copy that returns the end of the written range, like UninitializedCopy.
   /// </summary>
   public static unsafe byte* Copy(byte* _First, byte* _Last, byte* _Dest, std._Scalar_ptr_iterator_tag tag) {
      int count = (int)(_Last - _First);
      return (byte*)memmove((void*)_Dest, (void*)_First, (uint)count) + count;
   }

   /// <summary>
   /// Scans an array of count property values, 16 bytes each, for the first whose tag (its first
   /// int) equals 0x3613001F. It returns a managed copy of the string that the pointer at offset 8
   /// of that entry points to. The result is null when count is 0 or nothing matches.
   /// </summary>
   public static unsafe string getFolderConainerClass(_SPropValue* props, uint count) {
      string containerClass = null;
      for (uint i = 0u; i < count; i++) {
         // The entry at index i starts 16 bytes times i in; for example, i = 2 is at byte 32.
         byte* prop = (byte*)props + i * 16u;
         if (*(int*)prop == 0x3613001F) {
            containerClass = new string(*(char**)(prop + 8));
            break;
         }
      }
      return containerClass;
   }

   /// <summary>
   /// Copies the string into a new unmanaged ANSI block with a null terminator; release it with
   /// Free after casting.
   /// </summary>
   public static unsafe sbyte* StringToChar(string st) {
      IntPtr h = Marshal.StringToHGlobalAnsi(st);
      return (sbyte*)h.ToPointer();
   }

   /// <summary>
   /// Returns the shared loader pointer, which is null before CreateWabDllLoader runs or after
   /// ReleaseWabDllLoader.
   /// </summary>
   public static unsafe CWabDllLoader* GetWabDllLoader() {
      return kb;
   }

   /// <summary>
   /// Allocates 8 bytes and runs ou on them. The constructed flag is only set after ou returns, so
   /// if ou throws, the finally block deletes the memory and kb is left unchanged.
   /// </summary>
   public static unsafe void CreateWabDllLoader() {
      CWabDllLoader* memory = (CWabDllLoader*)@new(8u);
      bool constructed = false;
      CWabDllLoader* loader;
      try {
         // If @new returned null, ou is skipped and kb ends up null.
         if (memory != null) {
            loader = ou(memory);
         } else {
            loader = null;
         }
         constructed = true;
      } finally {
         if (!constructed) {
            delete((void*)memory);
         }
      }
      kb = loader;
   }

   /// <summary>
   /// Closes the library handle held in the loader's first field, deletes the loader, and clears
   /// kb. Calling it again is harmless because kb is then null.
   /// </summary>
   public static unsafe void ReleaseWabDllLoader() {
      CWabDllLoader* loader = kb;
      if (kb != null) {
         FreeLibrary(*(HINSTANCE__**)kb);
         delete((void*)loader);
      }
      kb = null;
   }

   /// <summary>
   /// Always frees the library; the loader's own memory is deleted only when bit 0 of flags is set.
   /// The returned pointer is h either way, and after a delete the caller must not use it.
   /// </summary>
   public static unsafe void* DeleteWabDllLoader(CWabDllLoader* h, uint flags) {
      FreeLibrary(*(HINSTANCE__**)h);
      if ((flags & 1u) != 0u) {
         delete((void*)h);
      }
      return (void*)h;
   }

   /// <summary>
   /// Frees only the library handle; the loader's memory stays owned by the caller.
   /// </summary>
   public static unsafe void DestroyWabDllLoader(CWabDllLoader* h) {
      FreeLibrary(*(HINSTANCE__**)h);
   }
}
