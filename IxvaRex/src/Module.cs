/*
 * Connects managed code to native device-access code. It declares imports from native libraries
 * and the Windows API, and supplies static helpers that read and write native objects directly
 * through raw pointers and fixed byte offsets. Several callbacks turn native connect and
 * disconnect events into DeviceConnected or DeviceDisconnected notifications on the managed
 * notifier objects: OnDeviceStatusChanged, the DccManSink handlers, OnPelrinorConnectionEvent and
 * DeviceWindowProc. Most other helpers construct, destroy or access native strings,
 * reference-counted BSTR blocks, COM pointer holders, growable pointer arrays, two tree-linked
 * maps keyed by CRequestID, and uint vectors, always at the offsets each helper names. Field-id
 * mapping, bounded wide-string copying, file-stream open and close, and a shared static
 * initialized flag complete the class.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using TalleMex.Devices;
using TalleMex.Media.ContactItems;
using IxvaRex;

internal partial class Module 
{
    /// <summary>
    /// The imports down to Device_GetType bind by an explicit EntryPoint with the Cdecl convention.
    /// The managed name is free, but the EntryPoint string must match the native export exactly; a
    /// mismatch surfaces only as EntryPointNotFoundException at the first call.
    /// </summary>
    [DllImport("BBAccess.dll", EntryPoint="Device_GetVersion", 
        CallingConvention=CallingConvention.Cdecl)]
    public static unsafe extern int Device_GetVersion(IntPtr p, ushort** type);

    [DllImport("BBAccess.dll", EntryPoint="Device_GetId", 
        CallingConvention=CallingConvention.Cdecl)]
    public static unsafe extern int Device_GetId(IntPtr p, ushort** id);

    [DllImport("BBAccess.dll", EntryPoint="Device_GetName", 
        CallingConvention=CallingConvention.Cdecl)]
    public static unsafe extern int Device_GetName(IntPtr p, ushort** name);

    /// <summary>
    /// These entries take the native object as a raw IntPtr, so the runtime tracks no ownership.
    /// Pairing each acquisition with its matching Free or Terminate call is left entirely to the
    /// caller.
    /// </summary>
    [DllImport("BBAccess.dll", EntryPoint="FreeDevice", 
        CallingConvention=CallingConvention.Cdecl)]
    public static extern int FreeDevice(IntPtr p);

    [DllImport("BBAccess.dll", EntryPoint="FreeDevices", 
        CallingConvention=CallingConvention.Cdecl)]
    public static extern int FreeDevices(IntPtr p);

    [DllImport("BBAccess.dll", EntryPoint="FreeMobileFileSystem", 
        CallingConvention=CallingConvention.Cdecl)]
    public static extern int FreeMobileFileSystem(IntPtr p);

    [DllImport("BBAccess.dll", EntryPoint="MobileFileSystem_Terminate", 
        CallingConvention=CallingConvention.Cdecl)]
    public static extern int MobileFileSystem_Terminate(IntPtr p);

    [DllImport("BBAccess.dll", EntryPoint="MobileFileSystem_init", 
        CallingConvention=CallingConvention.Cdecl)]
    public static extern int MobileFileSystem_init(IntPtr p);

    [DllImport("BBAccess.dll", EntryPoint="GetFileSystem", 
        CallingConvention=CallingConvention.Cdecl)]
    public static extern int GetFileSystem(IntPtr p);

    /// <summary>
    /// nbdevices is a uint* so the native side can write a count back into caller memory. That
    /// memory must stay fixed, for example on the stack or pinned, for the whole call.
    /// </summary>
    [DllImport("BBAccess.dll", EntryPoint="MobileFileSystem_GetDevices", 
        CallingConvention=CallingConvention.Cdecl)]
    public static unsafe extern int MobileFileSystem_GetDevices(IntPtr p, 
        IntPtr device, uint* nbdevices);

    /// <summary>
    /// Takes ushort**, the same shape as the out-parameters of Device_GetVersion, Device_GetId,
    /// Device_GetName and Device_GetType declared around it.
    /// </summary>
    [DllImport("BBAccess.dll", EntryPoint="FreeString", 
        CallingConvention=CallingConvention.Cdecl)]
    public static unsafe extern int FreeString(ushort** str);

    [DllImport("BBAccess.dll", EntryPoint="Device_GetType", 
        CallingConvention=CallingConvention.Cdecl)]
    public static unsafe extern int Device_GetType(IntPtr p, ushort** type);

    /// <summary>
    /// Status 1 raises DeviceConnected and status 5 raises DeviceDisconnected on
    /// DeviceNotificationWinMobile.devEvents; every other status is ignored. deviceID is never
    /// read, so each notification carries a freshly generated Guid. Listeners therefore cannot pair
    /// a connect with its later disconnect through the Guid. The return value is 0 in every case.
    /// </summary>
    public static unsafe uint OnDeviceStatusChanged(int status, sbyte* deviceID)
    {
        if (status == 1)
        {
            Guid newID = Guid.NewGuid();
            DeviceNotificationWinMobile.devEvents.WinMobileNotify(DeviceEventType.DeviceConnected, newID);
        }
        else if (status == 5)
        {
            Guid guid1 = Guid.NewGuid();
            DeviceNotificationWinMobile.devEvents.WinMobileNotify(DeviceEventType.DeviceDisconnected, guid1);
        }
        return 0;
    }

    /// <summary>
    /// AsDccManSink and AsUnknown return their argument unchanged. They only retype the pointer for
    /// the caller and touch no memory.
    /// </summary>
    [SpecialName()]
    public static unsafe IDccManSink* AsDccManSink(IDccManSink* a)
    {
        return a;
    }

    [SpecialName()]
    public static unsafe IUnknown* AsUnknown(IUnknown* a)
    {
        return a;
    }

    /// <summary>
    /// Atomically increments the 32-bit reference count stored at byte offset 8 of the sink and
    /// returns the new count. InterlockedIncrement keeps the count consistent when callbacks arrive
    /// on several threads.
    /// </summary>
    public static unsafe uint DccManSinkAddRef(CDccManSink* a)
    {
        uint num = (uint) InterlockedIncrement((int*) ((byte*) a + 8));
        return num;
    }

    /// <summary>
    /// Atomically decrements the same count at offset 8. When the count reaches 0 and a is not
    /// null, a is passed to afp with 1u. Example: a count of 1 becomes 0, afp is called, and 0 is
    /// returned; a count of 3 just returns 2.
    /// </summary>
    public static unsafe uint DccManSinkRelease(CDccManSink* a)
    {
        uint num = (uint) InterlockedDecrement((int*) ((byte*) a + 8));
        if ((num == 0) && (a != null))
        {
            afp(a, 1u);
        }
        return num;
    }

    /// <summary>
    /// A log-active callback raises DeviceConnected with a new Guid, the same way
    /// OnDeviceStatusChanged does for status 1.
    /// </summary>
    public static unsafe int DccManSinkOnLogActive(CDccManSink* a)
    {
        Guid newID = Guid.NewGuid();
        DeviceNotificationWinMobile.devEvents.WinMobileNotify(DeviceEventType.DeviceConnected, newID);
        return 0;
    }

    /// <summary>
    /// Terminated, inactive, answered, IP-address, listen and error callbacks all return 0 without
    /// notifying. Only OnLogActive and OnLogDisconnection produce device events.
    /// </summary>
    public static unsafe int DccManSinkOnLogTerminated(CDccManSink* a)
    {
        return 0;
    }

    /// <summary>
    /// Raises DeviceDisconnected with a fresh Guid, so it cannot be matched to the Guid sent by the
    /// earlier OnLogActive.
    /// </summary>
    public static unsafe int DccManSinkOnLogDisconnection(CDccManSink* a)
    {
        Guid newID = Guid.NewGuid();
        DeviceNotificationWinMobile.devEvents.WinMobileNotify(DeviceEventType.DeviceDisconnected, newID);
        return 0;
    }

    public static unsafe int DccManSinkOnLogInactive(CDccManSink* a)
    {
        return 0;
    }

    public static unsafe int DccManSinkOnLogAnswered(CDccManSink* a)
    {
        return 0;
    }

    public static unsafe int DccManSinkOnLogIpAddr(CDccManSink* a, uint dwIpAddr)
    {
        return 0;
    }

    public static unsafe int DccManSinkOnLogListen(CDccManSink* a)
    {
        return 0;
    }

    public static unsafe int DccManSinkOnLogError(CDccManSink* a)
    {
        return 0;
    }

    /// <summary>
    /// Delegates to IsEqualGUID and returns its 1 or 0 result as an int rather than a bool.
    /// </summary>
    public static unsafe int GuidEquals(_GUID* guidOne, _GUID* guidOther)
    {
        return IsEqualGUID(guidOne, guidOther);
    }

    /// <summary>
    /// Compares the two GUIDs as 16 raw bytes with memcmp. Two GUIDs are equal only when every byte
    /// matches; the result is 1 for equal and 0 otherwise.
    /// </summary>
    public static unsafe int IsEqualGUID(_GUID* rguid1, _GUID* rguid2)
    {
        return (0 == memcmp(rguid1, rguid2, 16)) ? 1 : 0;
    }

    public static unsafe void CharAssign(sbyte* _Left, sbyte* _Right)
    {
        *_Left = *_Right;
    }

    /// <summary>
    /// Uses memmove, so _Count bytes are copied correctly even when the source and destination
    /// ranges overlap. Returns the destination pointer that memmove gives back.
    /// </summary>
    public static unsafe sbyte* CharMove(sbyte* _First1, sbyte* _First2, uint _Count)
    {
        sbyte* sbytePtr = (sbyte*) memmove(_First1, _First2, _Count);
        return sbytePtr;
    }

    /// <summary>
    /// Ignores the second argument and copies nothing; the result is a itself.
    /// </summary>
    [SpecialName()]
    public static unsafe std.i* EmptyTagCopy(std.i* a, std.i* __unnamed000)
    {
        return a;
    }

    /// <summary>
    /// Copies the first 32-bit word from _Right into a, then zeroes it in _Right, so only a holds
    /// that value afterwards.
    /// </summary>
    [SpecialName()]
    public static unsafe std._Timevec* TimevecMoveConstruct(std._Timevec* a, std._Timevec* _Right)
    {
        *((int*) a) = *((int*) _Right);
        *((int*) _Right) = 0;
        return a;
    }

    /// <summary>
    /// Same transfer as TimevecMoveConstruct. Whatever a held before is overwritten without any
    /// release.
    /// </summary>
    public static unsafe std._Timevec* TimevecMoveAssign(std._Timevec* a, std._Timevec* _Right)
    {
        *((int*) a) = *((int*) _Right);
        *((int*) _Right) = 0;
        return a;
    }

    /// <summary>
    /// Copies the first 32-bit word from _Right into a, then passes that same value to agh. The
    /// copy is stored before agh runs, so a already holds it during that call.
    /// </summary>
    [SpecialName()]
    public static unsafe std.locale* LocaleCopyConstruct(std.locale* a, std.locale* _Right)
    {
        int num = *((int*) _Right);
        *((int*) a) = num;
        agh(num);
        return a;
    }

    /// <summary>
    /// Puts a into the empty state these helpers use before calling agl. The capacity word at
    /// offset 24 is set to 15, the length at offset 20 to 0, and the first inline byte at offset 4
    /// to 0. agl then receives a, _Right, 0 and 4294967295 (uint.MaxValue). The initialization must
    /// come first because agl works on a as its target.
    /// </summary>
    [SpecialName()]
    public static unsafe std.j* StringConstruct(std.j* a, std.j* _Right)
    {
        *((int*) ((byte*) a + 24)) = 15;
        *((int*) ((byte*) a + 20)) = 0;
        *((sbyte*) a + 4) = 0;
        agl(a, _Right, 0, 4294967295);
        return a;
    }

    /// <summary>
    /// Returns the 32-bit length word stored at offset 20.
    /// </summary>
    public static unsafe uint StringSize(std.j* a)
    {
        return (uint) *((int*) ((byte*) a + 20));
    }

    /// <summary>
    /// Chooses where the characters live from the capacity word at offset 24. At 16 or more, offset
    /// 4 holds a pointer to a separate buffer; below 16, the characters sit inline starting at
    /// offset 4. Example: a freshly constructed object has capacity 15, so the address a + 4 itself
    /// is returned.
    /// </summary>
    public static unsafe sbyte* StringCStr(std.j* a)
    {
        sbyte* _First;
        if (16 <= (uint) *((int*) ((byte*) a + 24)))
        {
            _First = (sbyte*) *((int*) ((byte*) a + 4));
        }
        else
        {
            _First = (sbyte*) a + 4;
        }
        return _First;
    }

    /// <summary>
    /// This allocator construct and the one below keep no state and simply return a.
    /// </summary>
    [SpecialName()]
    public static unsafe std.ab* CharAllocatorBaseConstruct(std.ab* a, std.v* _Al)
    {
        return a;
    }

    [SpecialName()]
    public static unsafe std.v* CharAllocatorConstruct(std.v* a, std.v* __unnamed000)
    {
        return a;
    }

    /// <summary>
    /// Uses the same inline-or-pointer rule as StringCStr, keyed on the capacity word at offset 24
    /// being at least 16.
    /// </summary>
    public static unsafe sbyte* StringData(std.j* a)
    {
        sbyte* _First;
        if (16 <= (uint) *((int*) ((byte*) a + 24)))
        {
            _First = (sbyte*) *((int*) ((byte*) a + 4));
        }
        else
        {
            _First = (sbyte*) a + 4;
        }
        return _First;
    }

    public static unsafe void CharDeallocate(std.v* a, sbyte* _Ptr, uint __unnamed001)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Always returns 4294967294, one below the 4294967295 that CharAllocatorMaxSize reports.
    /// </summary>
    public static unsafe uint StringMaxSize(std.j* a)
    {
        return 4294967294;
    }

    public static unsafe sbyte* CharAllocate(std.v* a, uint _Count)
    {
        sbyte* sbytePtr = (sbyte*) @new(_Count);
        return sbytePtr;
    }

    public static unsafe uint CharAllocatorMaxSize(std.v* a)
    {
        return 4294967295;
    }

    /// <summary>
    /// Same as CharAllocate; the second argument is only an overload selector and is ignored.
    /// </summary>
    public static unsafe sbyte* CharAllocateRaw(uint _Count, sbyte* __unnamed001)
    {
        sbyte* sbytePtr = (sbyte*) @new(_Count);
        return sbytePtr;
    }

    /// <summary>
    /// Builds a pointer swap from the 32-bit InterlockedExchange by casting the pointer to int.
    /// This is correct only where pointers are 4 bytes wide. Returns the value that was in *pp
    /// before the swap.
    /// </summary>
    public static unsafe void* InterlockedExchangePointer(void** pp, void* pNew)
    {
        void* pvoid = (void*) InterlockedExchange((int*) pp, (int) pNew);
        return pvoid;
    }

    /// <summary>
    /// Always returns the constant 3. WideBufferInit takes its code page as a parameter and passes
    /// that value on to MultiByteToWideChar.
    /// </summary>
    public static uint GetConversionCodePage()
    {
        return 3;
    }

    /// <summary>
    /// Raises the given code and flags with zero arguments and a null argument array.
    /// </summary>
    public static unsafe void RaiseExceptionSimple(uint dwExceptionCode, uint dwExceptionFlags)
    {
        RaiseException(dwExceptionCode, dwExceptionFlags, 0, null);
    }

    /// <summary>
    /// Stores hr in the first 32-bit word of the exception object and returns it.
    /// </summary>
    [SpecialName()]
    public static unsafe ATL.CAtlException* AtlExceptionConstruct(ATL.CAtlException* a, int hr)
    {
        *((int*) a) = hr;
        return a;
    }

    /// <summary>
    /// Returns 0 on success. Any exception thrown by InitializeCriticalSection is caught and turned
    /// into a return value instead of propagating. Exception code -1073741801 maps to -2147024882;
    /// any other code maps to -2147467259.
    /// </summary>
    public static unsafe int CriticalSectionInit(ATL.CComCriticalSection* a)
    {
        int num = 0;
        try
        {
            InitializeCriticalSection((_RTL_CRITICAL_SECTION*) a);
        }
        catch
        {
            num = (-1073741801 != Marshal.GetExceptionCode()) ? -2147467259 : -2147024882;
        }
        return num;
    }

    /// <summary>
    /// Deletes the critical section and always reports 0.
    /// </summary>
    public static unsafe int CriticalSectionTerm(ATL.CComCriticalSection* a)
    {
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*) a);
        return 0;
    }

    /// <summary>
    /// Returns the instance handle stored as a 32-bit word at offset 4 of the module.
    /// </summary>
    public static unsafe HINSTANCE__* GetResourceInstance(ATL.CAtlBaseModule* a)
    {
        return (HINSTANCE__*) *((int*) ((byte*) a + 4));
    }

    /// <summary>
    /// Deep-copies the source string. A zero source pointer gives a zero copy. Otherwise
    /// SysAllocStringByteLen duplicates exactly SysStringByteLen bytes, so embedded nulls and odd
    /// byte lengths survive. The copy is stored in a before the check, and ahe(-2147024882) is
    /// called only when the source was nonzero but the copy came back zero.
    /// </summary>
    [SpecialName()]
    public static unsafe ATL.CComBSTR* ComBstrCopyConstruct(ATL.CComBSTR* a, ATL.CComBSTR* src)
    {
        int num;
        uint num1 = (uint) *((int*) src);
        if (0 == num1)
        {
            num = 0;
        }
        else
        {
            num = (int) SysAllocStringByteLen((sbyte*) num1, SysStringByteLen((ushort*) num1));
        }
        *((int*) a) = num;
        if ((0 != *((int*) src)) && (0 == num))
        {
            ahe(-2147024882);
        }
        return a;
    }

    /// <summary>
    /// Returns a new, independent copy of the held string, or null when a holds no string. The
    /// returned allocation is separate from the string a keeps.
    /// </summary>
    public static unsafe ushort* ComBstrCopy(ATL.CComBSTR* a)
    {
        uint num = (uint) *((int*) a);
        if (0 == num)
        {
            return null;
        }
        return SysAllocStringByteLen((sbyte*) num, SysStringByteLen((ushort*) num));
    }

    /// <summary>
    /// Tests only for a zero pointer. A held string of length zero still counts as not empty.
    /// </summary>
    public static unsafe bool ComBstrIsEmpty(ATL.CComBSTR* a)
    {
        return (0 == *((int*) a));
    }

    /// <summary>
    /// Zeroes the 16-bit type word first, so VariantCopy sees an empty destination and releases
    /// nothing stale. On a negative result, a is given type 10 with the failing code stored at
    /// offset 8. The failure is thus recorded inside the value instead of being thrown.
    /// </summary>
    [SpecialName()]
    public static unsafe ATL.CComVariant* ComVariantCopyConstruct(ATL.CComVariant* a, ATL.CComVariant* varSrc)
    {
        *((short*) a) = 0;
        int num = VariantCopy((tagVARIANT*) a, (tagVARIANT*) varSrc);
        if (0 > num)
        {
            *((short*) a) = 10;
            *((int*) ((byte*) a + 8)) = num;
        }
        return a;
    }

    /// <summary>
    /// Calls VariantCopy without resetting a's type word, so a must already hold a valid variant.
    /// Returns VariantCopy's result unchanged.
    /// </summary>
    public static unsafe int ComVariantInternalCopy(ATL.CComVariant* a, tagVARIANT* pSrc)
    {
        int num = VariantCopy((tagVARIANT*) a, pSrc);
        return num;
    }

    /// <summary>
    /// Same as ComVariantInternalCopy, but a negative result is recorded in a as type 10 with the
    /// code at offset 8 instead of being returned.
    /// </summary>
    public static unsafe void ComVariantCopyOrError(ATL.CComVariant* a, tagVARIANT* pSrc)
    {
        int num = VariantCopy((tagVARIANT*) a, pSrc);
        if (0 > num)
        {
            *((short*) a) = 10;
            *((int*) ((byte*) a + 8)) = num;
        }
    }

    /// <summary>
    /// Takes the handle from h and zeroes h, so exactly one holder owns the handle afterwards. a is
    /// zeroed first, so it never briefly shows a stale value.
    /// </summary>
    [SpecialName()]
    public static unsafe ATL.CHandle* HandleMoveConstruct(ATL.CHandle* a, ATL.CHandle* h)
    {
        *((int*) a) = 0;
        void* pvoid = (void*) *((int*) h);
        *((int*) h) = 0;
        *((int*) a) = (int) pvoid;
        return a;
    }

    /// <summary>
    /// Overwrites the stored handle. Any handle a held before is not closed.
    /// </summary>
    public static unsafe void HandleAttach(ATL.CHandle* a, void* h)
    {
        *((int*) a) = (int) h;
    }

    /// <summary>
    /// Returns the stored handle and zeroes the slot, handing ownership to the caller.
    /// </summary>
    public static unsafe void* HandleDetach(ATL.CHandle* a)
    {
        int num = *((int*) a);
        *((int*) a) = 0;
        return (void*) num;
    }

    /// <summary>
    /// At offset 32 of the module there is a pointer followed by two 32-bit words. The pointer is
    /// freed with free and zeroed only when it is nonzero, while the two following words are always
    /// zeroed. All three fields therefore end in the empty state even if the block was already
    /// empty.
    /// </summary>
    public static unsafe void WinModuleClearCreateData(ATL._ATL_WIN_MODULE70* a)
    {
        int* module700 = (int*) ((byte*) a + 32);
        uint num = (uint) *module700;
        if (0 != num)
        {
            free((void*) num);
            *module700 = 0;
        }
        *(module700 + 1) = 0;
        *(module700 + 2) = 0;
    }

    /// <summary>
    /// Same transfer pattern as HandleMoveConstruct, applied to a registry key handle: key is
    /// cleared and a takes the value.
    /// </summary>
    [SpecialName()]
    public static unsafe ATL.CRegKey* RegKeyMoveConstruct(ATL.CRegKey* a, ATL.CRegKey* key)
    {
        *((int*) a) = 0;
        HKEY__* ptr = (HKEY__*) *((int*) key);
        *((int*) key) = 0;
        *((int*) a) = (int) ptr;
        return a;
    }

    /// <summary>
    /// Returns the key handle and zeroes the slot; the key is not closed here.
    /// </summary>
    public static unsafe HKEY__* RegKeyDetach(ATL.CRegKey* a)
    {
        int num = *((int*) a);
        *((int*) a) = 0;
        return (HKEY__*) num;
    }

    /// <summary>
    /// Overwrites the stored key without closing the previous one.
    /// </summary>
    public static unsafe void RegKeyAttach(ATL.CRegKey* a, HKEY__* hKey)
    {
        *((int*) a) = (int) hKey;
    }

    /// <summary>
    /// Rejects a null module, or one whose first 32-bit word is not 0x2c, with -2147024809 before
    /// writing anything. Otherwise it zeroes the word at offset 28 and initializes the critical
    /// section that starts at offset 4. The result is whatever CriticalSectionInit returns.
    /// Example: a block whose first word is 40 fails untouched.
    /// </summary>
    public static unsafe int WinModuleInit(ATL._ATL_WIN_MODULE70* pWinModule)
    {
        if (null == pWinModule)
        {
            return -2147024809;
        }
        if (0x2c != *((int*) pWinModule))
        {
            return -2147024809;
        }
        *((int*) ((byte*) pWinModule + 28)) = 0;
        return CriticalSectionInit((ATL.CComCriticalSection*) ((byte*) pWinModule + 4));
    }

    /// <summary>
    /// Stores Id as a 16-bit value at offset 0 and abType as 32 bits at offset 4. Bytes 2 and 3 are
    /// left as they were. BrewContactIdGetId and BrewContactIdGetType read these two slots back.
    /// </summary>
    [SpecialName()]
    public static unsafe CBREWContactID* BrewContactIdConstruct(CBREWContactID* a, ushort Id, int abType)
    {
        *((ushort*) a) = Id;
        *((int*) ((byte*) a + 4)) = abType;
        return a;
    }

    public static unsafe ushort BrewContactIdGetId(CBREWContactID* a)
    {
        return *((ushort*) a);
    }

    public static unsafe int BrewContactIdGetType(CBREWContactID* a)
    {
        return *((int*) ((byte*) a + 4));
    }

    /// <summary>
    /// Zeroes the data pointer at offset 0, the count at offset 4 (which SimpleArrayGetSize reads)
    /// and the word at offset 8.
    /// </summary>
    [SpecialName()]
    public static unsafe ATL.cq* SimpleArrayConstruct(ATL.cq* a)
    {
        *((int*) a) = 0;
        *((int*) ((byte*) a + 4)) = 0;
        *((int*) ((byte*) a + 8)) = 0;
        return a;
    }

    /// <summary>
    /// Frees the data block with free when it is present and zeroes the pointer, then always zeroes
    /// the words at offsets 4 and 8. A second call finds a zero pointer and frees nothing.
    /// </summary>
    public static unsafe void SimpleArrayRemoveAll(ATL.cq* a)
    {
        uint num = (uint) *((int*) a);
        if (0 != num)
        {
            free((void*) num);
            *((int*) a) = 0;
        }
        *((int*) ((byte*) a + 4)) = 0;
        *((int*) ((byte*) a + 8)) = 0;
    }

    public static unsafe int SimpleArrayGetSize(ATL.cq* a)
    {
        return *((int*) ((byte*) a + 4));
    }

    /// <summary>
    /// Same body as SimpleArrayRemoveAll, so destroying an array that was already emptied frees
    /// nothing twice.
    /// </summary>
    public static unsafe void SimpleArrayDestruct(ATL.cq* a)
    {
        uint num = (uint) *((int*) a);
        if (0 != num)
        {
            free((void*) num);
            *((int*) a) = 0;
        }
        *((int*) ((byte*) a + 4)) = 0;
        *((int*) ((byte*) a + 8)) = 0;
    }

    /// <summary>
    /// Returns the address of element nIndex, at two bytes per element, after checking 0 &lt;=
    /// nIndex &lt; count. An out-of-range index calls RaiseException with code 3221225612 and flag
    /// 1; the null return after it runs only if that call returns. Example: count 3 and nIndex 2
    /// gives data + 4, while nIndex 3 or -1 raises.
    /// </summary>
    public static unsafe ushort* SimpleArrayGetAt(ATL.cq* a, int nIndex)
    {
        if ((nIndex >= 0) && (nIndex < *((int*) ((byte*) a + 4))))
        {
            return (ushort*) ((nIndex * 2) + *((int*) a));
        }
        RaiseException(3221225612, 1, 0, null);
        return null;
    }

    public static unsafe void FreeNativeString(ushort* buf)
    {
        IntPtr ptr1 = new IntPtr((void*) buf);
        Marshal.FreeHGlobal(ptr1);
    }

    /// <summary>
    /// Copies st into a new unmanaged UTF-16 buffer with a terminating null. The caller owns the
    /// buffer and releases it with FreeNativeString.
    /// </summary>
    public static unsafe ushort* ToNativeWideString(string st)
    {
        IntPtr ptr1 = Marshal.StringToHGlobalUni(st);
        return (ushort*) ptr1.ToPointer();
    }

    /// <summary>
    /// ANSI counterpart of the wide FreeNativeString. It has the same rule: release only HGlobal
    /// memory, such as the result of ToNativeAnsiString.
    /// </summary>
    public static unsafe void FreeNativeString(sbyte* buf)
    {
        IntPtr ptr1 = new IntPtr((void*) buf);
        Marshal.FreeHGlobal(ptr1);
    }

    /// <summary>
    /// Converts st with the system ANSI code page into a new HGlobal buffer. Characters outside
    /// that code page may not survive the round trip.
    /// </summary>
    public static unsafe sbyte* ToNativeAnsiString(string st)
    {
        IntPtr ptr1 = Marshal.StringToHGlobalAnsi(st);
        return (sbyte*) ptr1.ToPointer();
    }

    /// <summary>
    /// Passes only negative values to _com_issue_error. Zero and positive success codes return
    /// without effect.
    /// </summary>
    public static void CheckResult(int hr)
    {
        if (0 > hr)
        {
            _com_issue_error(hr);
        }
    }

    /// <summary>
    /// Shares the source's data block instead of copying the string. It copies the block pointer
    /// and atomically increments the reference count at offset 8 of that block, so the block lives
    /// until BstrDataRelease drops the last reference. A zero source pointer gives a zero holder
    /// with no count change.
    /// </summary>
    [SpecialName()]
    public static unsafe _bstr_t* BstrConstruct(_bstr_t* a, _bstr_t* s)
    {
        int num = *((int*) s);
        *((int*) a) = num;
        if (0 != num)
        {
            InterlockedIncrement((int*) (num + 8));
        }
        return a;
    }

    /// <summary>
    /// Allocates a 12-byte block laid out as: string pointer at 0, a second buffer pointer at 4,
    /// and reference count at 8. The count starts at 1 and the buffer pointer at 0.
    /// _com_issue_error is called when SysAllocString returns null for a non-null s. The finally
    /// deletes the block only if the try never reached flag = true, so an error inside the try does
    /// not leave the 12 bytes allocated.
    /// </summary>
    [SpecialName()]
    public static unsafe _bstr_t* BstrConstruct(_bstr_t* a, ushort* s)
    {
        _bstr_t.Data_t* data_tPtr = (_bstr_t.Data_t*) @new(12);
        bool flag = false;
        _bstr_t.Data_t* data_tPtr1;
        try
        {
            if (null != data_tPtr)
            {
                *((int*) ((byte*) data_tPtr + 4)) = 0;
                *((int*) ((byte*) data_tPtr + 8)) = 1;
                int num = (int) SysAllocString(s);
                *((int*) data_tPtr) = num;
                if ((null != s) && (0 == num))
                {
                    _com_issue_error(-2147024882);
                }
                data_tPtr1 = data_tPtr;
            }
            else
            {
                data_tPtr1 = null;
            }
            // Reached only when nothing above raised. The finally block reads this flag to decide
            // whether the new block still needs deleting.
            flag = true;
        }
        finally
        {
            if (!flag)
            {
                delete(data_tPtr);
            }
        }
        *((int*) a) = (int) data_tPtr1;
        // a receives the block pointer before this check, so a already holds the null when
        // -2147024882 is raised.
        if (null == data_tPtr1)
        {
            _com_issue_error(-2147024882);
        }
        return a;
    }

    /// <summary>
    /// Same block setup as the other BstrConstruct overload. When fCopy is true and bstr is
    /// non-null, the string is duplicated by byte length. Otherwise the block stores bstr itself,
    /// which hands ownership of the caller's string to the block: BstrDataRelease frees offset 0
    /// with SysFreeString when the count reaches 0.
    /// </summary>
    [SpecialName()]
    public static unsafe _bstr_t* BstrConstruct(_bstr_t* a, ushort* bstr, bool fCopy)
    {
        _bstr_t.Data_t* data_tPtr = (_bstr_t.Data_t*) @new(12);
        bool flag = false;
        _bstr_t.Data_t* data_tPtr1;
        try
        {
            if (null != data_tPtr)
            {
                *((int*) ((byte*) data_tPtr + 4)) = 0;
                *((int*) ((byte*) data_tPtr + 8)) = 1;
                if ((fCopy) && (null != bstr))
                {
                    int num1 = (int) SysAllocStringByteLen((sbyte*) bstr, SysStringByteLen(bstr));
                    *((int*) data_tPtr) = num1;
                    if (0 == num1)
                    {
                        _com_issue_error(-2147024882);
                    }
                }
                else
                {
                    *((int*) data_tPtr) = (int) bstr;
                }
                data_tPtr1 = data_tPtr;
            }
            else
            {
                data_tPtr1 = null;
            }
            flag = true;
        }
        finally
        {
            if (!flag)
            {
                delete(data_tPtr);
            }
        }
        *((int*) a) = (int) data_tPtr1;
        if (null == data_tPtr1)
        {
            _com_issue_error(-2147024882);
        }
        return a;
    }

    /// <summary>
    /// Drops this holder's reference through BstrDataRelease and zeroes the pointer, so a repeated
    /// call does nothing. BstrFree below has the same body.
    /// </summary>
    public static unsafe void BstrDestruct(_bstr_t* a)
    {
        uint num = (uint) *((int*) a);
        if (0 != num)
        {
            BstrDataRelease((_bstr_t.Data_t*) num);
            *((int*) a) = 0;
        }
    }

    /// <summary>
    /// Adds a reference to the shared block, if one is held, with an atomic increment at offset 8
    /// of that block.
    /// </summary>
    public static unsafe void BstrAddRef(_bstr_t* a)
    {
        uint num = (uint) *((int*) a);
        if (0 != num)
        {
            InterlockedIncrement((int*) (num + 8));
        }
    }

    public static unsafe void BstrFree(_bstr_t* a)
    {
        uint num = (uint) *((int*) a);
        if (0 != num)
        {
            BstrDataRelease((_bstr_t.Data_t*) num);
            *((int*) a) = 0;
        }
    }

    /// <summary>
    /// Performs the block setup from BstrConstruct in place, on memory the caller supplies. The
    /// count starts at 1, the buffer at offset 4 at 0, and offset 0 holds the new copy of s.
    /// </summary>
    [SpecialName()]
    public static unsafe _bstr_t.Data_t* BstrDataConstruct(_bstr_t.Data_t* a, ushort* s)
    {
        *((int*) ((byte*) a + 4)) = 0;
        *((int*) ((byte*) a + 8)) = 1;
        int num = (int) SysAllocString(s);
        *((int*) a) = num;
        if ((null != s) && (0 == num))
        {
            _com_issue_error(-2147024882);
        }
        return a;
    }

    /// <summary>
    /// In-place version of the fCopy block setup. When no copy is made, the block takes over bstr
    /// directly.
    /// </summary>
    [SpecialName()]
    public static unsafe _bstr_t.Data_t* BstrDataConstruct(_bstr_t.Data_t* a, ushort* bstr, bool fCopy)
    {
        *((int*) ((byte*) a + 4)) = 0;
        *((int*) ((byte*) a + 8)) = 1;
        if ((fCopy) && (null != bstr))
        {
            int num = (int) SysAllocStringByteLen((sbyte*) bstr, SysStringByteLen(bstr));
            *((int*) a) = num;
            if (0 == num)
            {
                _com_issue_error(-2147024882);
            }
        }
        else
        {
            *((int*) a) = (int) bstr;
        }
        return a;
    }

    /// <summary>
    /// Returns the count read back from offset 8 after the atomic increment.
    /// </summary>
    public static unsafe uint BstrDataAddRef(_bstr_t.Data_t* a)
    {
        int* data_tPtr = (int*) ((byte*) a + 8);
        InterlockedIncrement(data_tPtr);
        return (uint) *data_tPtr;
    }

    /// <summary>
    /// Decrements the count at offset 8. When it reaches 0, the string at offset 0 is freed with
    /// SysFreeString, the buffer at offset 4 is deleted if set, the block itself is deleted, and 0
    /// is returned. Otherwise the remaining count is read back and returned. Example: two holders
    /// share a block with count 2; the first release returns 1 and frees nothing, and the second
    /// frees all three allocations.
    /// </summary>
    public static unsafe uint BstrDataRelease(_bstr_t.Data_t* a)
    {
        int* data_tPtr = (int*) ((byte*) a + 8);
        if (0 == InterlockedDecrement(data_tPtr))
        {
            if (null != a)
            {
                uint num2 = (uint) *((int*) a);
                if (0 != num2)
                {
                    SysFreeString((ushort*) num2);
                }
                uint num1 = (uint) *((int*) ((byte*) a + 4));
                if (0 != num1)
                {
                    delete((void*) num1);
                }
                delete(a);
            }
            return 0;
        }
        return (uint) *data_tPtr;
    }

    /// <summary>
    /// Returns the address of the string-pointer slot at offset 0, so a caller can write a new
    /// string pointer into the block directly.
    /// </summary>
    public static unsafe ushort** BstrDataGetAddress(_bstr_t.Data_t* a)
    {
        return (ushort**) a;
    }

    public static unsafe void* BstrDataAllocate(uint sz)
    {
        void* pvoid = @new(sz);
        return pvoid;
    }

    /// <summary>
    /// Frees the string and the offset-4 buffer but leaves both pointers set and does not delete
    /// the block. BstrDataFreeStrings below has the identical body.
    /// </summary>
    public static unsafe void BstrDataDestruct(_bstr_t.Data_t* a)
    {
        uint num = (uint) *((int*) a);
        if (0 != num)
        {
            SysFreeString((ushort*) num);
        }
        uint num1 = (uint) *((int*) ((byte*) a + 4));
        if (0 != num1)
        {
            delete((void*) num1);
        }
    }

    public static unsafe void BstrDataFreeStrings(_bstr_t.Data_t* a)
    {
        uint num = (uint) *((int*) a);
        if (0 != num)
        {
            SysFreeString((ushort*) num);
        }
        uint num1 = (uint) *((int*) ((byte*) a + 4));
        if (0 != num1)
        {
            delete((void*) num1);
        }
    }

    /// <summary>
    /// VariantInit must run first so VariantCopy finds a valid empty destination. A negative copy
    /// result goes to _com_issue_error.
    /// </summary>
    [SpecialName()]
    public static unsafe _variant_t* VariantConstruct(_variant_t* a, _variant_t* varSrc)
    {
        VariantInit((tagVARIANT*) a);
        int num = VariantCopy((tagVARIANT*) a, (tagVARIANT*) varSrc);
        if (0 > num)
        {
            _com_issue_error(num);
        }
        return a;
    }

    /// <summary>
    /// Accepts only vtSrc 3, 10 or 11; any other value calls _com_issue_error with -2147024809.
    /// Types 10 and 3 store lSrc as a 32-bit value at offset 8. Type 11 stores a 16-bit -1 for any
    /// nonzero lSrc and 0 for zero. Example: lSrc 5 with vtSrc 11 stores -1; lSrc 5 with vtSrc 3
    /// stores 5.
    /// </summary>
    [SpecialName()]
    public static unsafe _variant_t* VariantConstruct(_variant_t* a, int lSrc, ushort vtSrc)
    {
        if (vtSrc != 3 && vtSrc != 10 && vtSrc != 11)
        {
            _com_issue_error(-2147024809);
        }
        else if (10 == vtSrc)
        {
            *((short*) a) = 10;
            *((int*) ((byte*) a + 8)) = lSrc;
        }
        else if (11 == vtSrc)
        {
            *((short*) a) = 11;
            *((short*) ((byte*) a + 8)) = (short) ((0 != lSrc) ? -1 : 0);
        }
        else
        {
            *((short*) a) = 3;
            *((int*) ((byte*) a + 8)) = lSrc;
        }
        return a;
    }

    /// <summary>
    /// Clears the variant through VariantClear and passes a negative result to _com_issue_error.
    /// </summary>
    public static unsafe void VariantDestruct(_variant_t* a)
    {
        int num = VariantClear((tagVARIANT*) a);
        if (0 > num)
        {
            _com_issue_error(num);
        }
    }

    /// <summary>
    /// Frees the string at offset 0 and the buffer at offset 4. The block itself is deleted only
    /// when bit 0 of e is set, and a is returned either way. Example: e = 1 also frees the block,
    /// while e = 0 leaves it for the caller to reuse or free.
    /// </summary>
    public static unsafe void* BstrDataDeletingDestruct(_bstr_t.Data_t* a, uint e)
    {
        uint num2 = (uint) *((int*) a);
        if (0 != num2)
        {
            SysFreeString((ushort*) num2);
        }
        uint num1 = (uint) *((int*) ((byte*) a + 4));
        if (0 != num1)
        {
            delete((void*) num1);
        }
        if (0 != (e & 1))
        {
            delete(a);
        }
        return (void*) a;
    }

    /// <summary>
    /// Reads the parameter id at offset 8, the slot that ParameterSetId and AddStringParameter
    /// write.
    /// </summary>
    public static unsafe int ParameterGetId(CParameter* a)
    {
        return *((int*) ((byte*) a + 8));
    }

    /// <summary>
    /// Looks up the address list in field 24 of the contact. If the field is null, or is not an
    /// ArrayList, a new empty ArrayList is created and stored there. The method returns the first
    /// PostalAddress whose type matches; entries of other classes are skipped. When nothing
    /// matches, a new PostalAddress of that type is appended and returned. Repeated calls for the
    /// same type therefore yield the same object, unless the list is changed elsewhere.
    /// </summary>
    public static PostalAddress GetOrAddPostalAddress(ContactItemPELRINOR aContact, PostalAddress.PostalAddressType AddrType)
    {
        ArrayList addresses = ((UniversalContactItem) aContact).getField(24) as ArrayList;
        if (addresses == null)
        {
            addresses = new ArrayList();
            ((UniversalContactItem) aContact).setField(24, addresses);
        }
        for (int index = 0; index < addresses.Count; index++)
        {
            PostalAddress existing = addresses[index] as PostalAddress;
            if (existing != null && existing.AddressType == AddrType)
            {
                return existing;
            }
        }
        PostalAddress address = new PostalAddress();
        address.AddressType = AddrType;
        addresses.Add(address);
        return address;
    }

    /// <summary>
    /// Starts the holder with a zero interface pointer.
    /// </summary>
    [SpecialName()]
    public static unsafe fe* ComPtrDirectoryConstruct(fe* a)
    {
        *((int*) a) = 0;
        return a;
    }

    [SpecialName()]
    public static unsafe fe* ComPtrDirectoryConstruct(fe* a, int @null)
    {
        *((int*) a) = 0;
        if (0 != @null)
        {
            _com_issue_error(-2147467261);
        }
        return a;
    }

    /// <summary>
    /// Returns the stored interface pointer, calling _com_issue_error(-2147467261) first when it is
    /// zero. The other ComPtr*Get helpers below apply the same check to their own holder.
    /// </summary>
    public static unsafe ISCDeviceStorageDirectory* ComPtrDirectoryGet(fe* a)
    {
        if (0 == *((int*) a))
        {
            _com_issue_error(-2147467261);
        }
        return (ISCDeviceStorageDirectory*) *((int*) a);
    }

    /// <summary>
    /// True when a nonzero interface pointer is stored. Unlike ComPtrDirectoryGet, it does not
    /// raise on zero.
    /// </summary>
    public static unsafe bool ComPtrDirectoryIsValid(fe* a)
    {
        return (0 != *((int*) a));
    }

    [SpecialName()]
    public static unsafe ff* ComPtrFileConstruct(ff* a)
    {
        *((int*) a) = 0;
        return a;
    }

    /// <summary>
    /// Same zero check and error code as ComPtrDirectoryGet, for the file holder.
    /// </summary>
    public static unsafe ISCDeviceStorageFile* ComPtrFileGet(ff* a)
    {
        if (0 == *((int*) a))
        {
            _com_issue_error(-2147467261);
        }
        return (ISCDeviceStorageFile*) *((int*) a);
    }

    [SpecialName()]
    public static unsafe fg* ComPtrStorageConstruct(fg* a, int @null)
    {
        *((int*) a) = 0;
        if (0 != @null)
        {
            _com_issue_error(-2147467261);
        }
        return a;
    }

    [SpecialName()]
    public static unsafe bool ComPtrStorageNotEqualsNull(fg* a, int @null)
    {
        if (0 != @null)
        {
            _com_issue_error(-2147467261);
        }
        return (0 != *((int*) a));
    }

    public static unsafe ISCDeviceStorageDirectoryCollection* ComPtrDirectoryCollectionGet(fh* a)
    {
        if (0 == *((int*) a))
        {
            _com_issue_error(-2147467261);
        }
        return (ISCDeviceStorageDirectoryCollection*) *((int*) a);
    }

    public static unsafe ISCDeviceStorageFileCollection* ComPtrFileCollectionGet(fi* a)
    {
        if (0 == *((int*) a))
        {
            _com_issue_error(-2147467261);
        }
        return (ISCDeviceStorageFileCollection*) *((int*) a);
    }

    public static unsafe ISCDeviceStorageDrive2* ComPtrDrive2Get(fj* a)
    {
        if (0 == *((int*) a))
        {
            _com_issue_error(-2147467261);
        }
        return (ISCDeviceStorageDrive2*) *((int*) a);
    }

    public static unsafe ISCDeviceStorageDrive* ComPtrDriveGet(fl* a)
    {
        if (0 == *((int*) a))
        {
            _com_issue_error(-2147467261);
        }
        return (ISCDeviceStorageDrive*) *((int*) a);
    }

    public static unsafe ISCDeviceStorageDriveCollection* ComPtrDriveCollectionGet(fm* a)
    {
        if (0 == *((int*) a))
        {
            _com_issue_error(-2147467261);
        }
        return (ISCDeviceStorageDriveCollection*) *((int*) a);
    }

    /// <summary>
    /// Device interface accessor with the same zero-pointer check before returning the stored
    /// pointer.
    /// </summary>
    public static unsafe ISCDevice* ComPtrDeviceGet(fr* a)
    {
        if (0 == *((int*) a))
        {
            _com_issue_error(-2147467261);
        }
        return (ISCDevice*) *((int*) a);
    }

    public static unsafe ISCDeviceCollection* ComPtrDeviceCollectionGet(fy* a)
    {
        if (0 == *((int*) a))
        {
            _com_issue_error(-2147467261);
        }
        return (ISCDeviceCollection*) *((int*) a);
    }

    [SpecialName()]
    public static unsafe gd* ComPtrApplicationConstruct(gd* a)
    {
        *((int*) a) = 0;
        return a;
    }

    /// <summary>
    /// Application interface accessor. A zero pointer calls _com_issue_error(-2147467261) before
    /// the pointer is returned.
    /// </summary>
    public static unsafe ISCApplication* ComPtrApplicationGet(gd* a)
    {
        if (0 == *((int*) a))
        {
            _com_issue_error(-2147467261);
        }
        return (ISCApplication*) *((int*) a);
    }

    [SpecialName()]
    public static unsafe bool ComPtrStorageEqualsNull(fg* a, int @null)
    {
        if (0 != @null)
        {
            _com_issue_error(-2147467261);
        }
        return (0 == *((int*) a));
    }

    /// <summary>
    /// Storage accessor with the same zero check as the other ComPtr*Get helpers.
    /// </summary>
    public static unsafe ISCDeviceStorage* ComPtrStorageGet(fg* a)
    {
        if (0 == *((int*) a))
        {
            _com_issue_error(-2147467261);
        }
        return (ISCDeviceStorage*) *((int*) a);
    }

    [SpecialName()]
    public static unsafe bool ComPtrDriveNotEqualsNull(fl* a, int @null)
    {
        if (0 != @null)
        {
            _com_issue_error(-2147467261);
        }
        return (0 != *((int*) a));
    }

    [SpecialName()]
    public static unsafe bool ComPtrDriveEqualsNull(fl* a, int @null)
    {
        if (0 != @null)
        {
            _com_issue_error(-2147467261);
        }
        return (0 == *((int*) a));
    }

    /// <summary>
    /// Rejects cchDest above 2147483647 with -2147024809 before touching the buffers. Otherwise
    /// StringCopyWorkerW does the copy.
    /// </summary>
    public static unsafe int StringCchCopyW(ushort* pszDest, uint cchDest, ushort* pszSrc)
    {
        int num;
        if (cchDest > 2147483647u)
        {
            num = -2147024809;
        }
        else
        {
            num = StringCopyWorkerW(pszDest, cchDest, pszSrc);
        }
        return num;
    }

    /// <summary>
    /// Copies characters until the source null, or until cchDest characters have been written. A
    /// cchDest of 0 returns -2147024809 without writing anything. When room runs out, it steps back
    /// one slot and writes the null there, returning -2147024774, so the destination ends truncated
    /// but null-terminated. Example: cchDest 4 with source "hello" gives "hel" and -2147024774;
    /// source "hi" gives "hi" and 0.
    /// </summary>
    public static unsafe int StringCopyWorkerW(ushort* pszDest, uint cchDest, ushort* pszSrc)
    {
        int num = 0;
        if (0 == cchDest)
        {
            num = -2147024809;
        }
        else
        {
            while (0 != cchDest && 0 != *pszSrc)
            {
                *pszDest = *pszSrc;
                pszDest++;
                pszSrc++;
                cchDest--;
            }
            if (0 == cchDest)
            {
                pszDest--;
                num = -2147024774;
            }
            *pszDest = 0;
        }
        return num;
    }

    /// <summary>
    /// Counts characters up to the first null within cchMax. If no null appears within cchMax
    /// characters, it returns -2147024809 and leaves *pcch untouched; otherwise it writes the count
    /// when pcch is not null. Example: "abc" with cchMax 10 stops with 7 left, so *pcch = 3. With
    /// cchMax 3 the same string fails, and cchMax 0 always fails.
    /// </summary>
    public static unsafe int StringLengthWorkerW(ushort* psz, uint cchMax, uint* pcch)
    {
        int num = 0;
        uint num1 = cchMax;
        while (0 != cchMax && 0 != *psz)
        {
            psz++;
            cchMax--;
        }
        if (0 == cchMax)
        {
            num = -2147024809;
        }
        else if (null != pcch)
        {
            *pcch = num1 - cchMax;
        }
        return num;
    }

    /// <summary>
    /// Zeroes 50 consecutive 32-bit pointer slots, one for each property index 0 to 49.
    /// ContactClear, ContactGetProperty and ContactSetProperty address these slots as propname * 4.
    /// </summary>
    [SpecialName()]
    public static unsafe contact* ContactConstruct(contact* a)
    {
        int num = 0;
        do
        {
            *((int*) ((byte*) a + (num * 4))) = 0;
            num++;
        } while (num < 50);
        return a;
    }

    /// <summary>
    /// Destruction is just ContactClear, so every stored property buffer is deleted.
    /// </summary>
    public static unsafe void ContactDestruct(contact* a)
    {
        ContactClear(a);
    }

    /// <summary>
    /// Deletes each nonzero slot and then zeroes it. Clearing twice, or reusing the contact after
    /// clearing, deletes nothing twice.
    /// </summary>
    public static unsafe void ContactClear(contact* a)
    {
        int num = 0;
        do
        {
            uint num1 = (uint) *((int*) ((byte*) a + (num * 4)));
            if (0 != num1)
            {
                delete((void*) num1);
            }
            *((int*) ((byte*) a + (num * 4))) = 0;
            num++;
        } while (num < 50);
    }

    /// <summary>
    /// Returns the slot's pointer directly, with no range check. propname must stay within 0 to 49,
    /// and an unset property gives null.
    /// </summary>
    public static unsafe ushort* ContactGetProperty(contact* a, int propname)
    {
        return (ushort*) *((int*) ((byte*) a + (propname * 4)));
    }

    /// <summary>
    /// Deletes any old value and zeroes the slot. It then stores a new copy of value in (length *
    /// 2) + 2 bytes: UTF-16 characters plus the terminator. An empty value leaves the slot null, so
    /// ContactGetProperty later returns null rather than an empty string. Example: "Ann" has length
    /// 3 and gets an 8-byte buffer.
    /// </summary>
    public static unsafe void ContactSetProperty(contact* a, int propname, ushort* value)
    {
        uint num = (uint) *((int*) ((byte*) a + (propname * 4)));
        if (0 != num)
        {
            delete((void*) num);
        }
        *((int*) ((byte*) a + (propname * 4))) = 0;
        int num1 = (int) wcslen(value);
        if (0 != num1)
        {
            int num2 = (int) @new((uint) ((num1 * 2) + 2));
            *((int*) ((byte*) a + (propname * 4))) = num2;
            wcscpy((ushort*) num2, value);
        }
    }

    /// <summary>
    /// Message 537 forwards wParam and lParam to DeviceNotificationFlash.OnDeviceChange, and
    /// message 2 posts a quit with exit code 0. Every message, handled or not, is then passed to
    /// DefWindowProcW, and its result is returned.
    /// </summary>
    public static unsafe int DeviceWindowProc(HWND__* hWnd, uint message, uint wParam, int lParam)
    {
        uint num = message;
        if (2 != num)
        {
            if (537 == num)
            {
                DeviceNotificationFlash.OnDeviceChange(wParam, lParam);
            }
        }
        else
        {
            PostQuitMessage(0);
        }
        return DefWindowProcW(hWnd, message, wParam, lParam);
    }

    /// <summary>
    /// eventID 0 raises DeviceConnected and 1 raises DeviceDisconnected; any other id is ignored.
    /// Both carry a managed copy of the null-terminated UTF-16 id at lpStrID. Because the native id
    /// is passed through, unlike the Guid-based callbacks, a connect and its disconnect can be
    /// matched.
    /// </summary>
    public static unsafe void OnPelrinorConnectionEvent(int eventID, ushort* lpStrID)
    {
        int num = eventID;
        if (0 != num)
        {
            if (1 == num)
            {
                string str2 = new string((char*) lpStrID);
                DeviceNotificationPELRINOR.devEvents.PELRINORNotify(DeviceEventType.DeviceDisconnected, str2);
            }
        }
        else
        {
            string str1 = new string((char*) lpStrID);
            DeviceNotificationPELRINOR.devEvents.PELRINORNotify(DeviceEventType.DeviceConnected, str1);
        }
    }

    /// <summary>
    /// Reads the stream pointer at offset 4. StreamItemSetStream and StreamItemAttachStream
    /// overwrite that same slot without releasing the old stream.
    /// </summary>
    public static unsafe CBaseStream* StreamItemGetStream(CStreamItem* a)
    {
        return (CBaseStream*) *((int*) ((byte*) a + 4));
    }

    public static unsafe void StreamItemDestruct(CStreamItem* a)
    {
    }

    /// <summary>
    /// Stores the command id at offset 24, which CommandGetId reads and RequestIsValid compares.
    /// </summary>
    public static unsafe void CommandSetId(CBaseCommand* a, int Id)
    {
        *((int*) ((byte*) a + 24)) = Id;
    }

    /// <summary>
    /// Reads the 32-bit command type at offset 16.
    /// </summary>
    public static unsafe int CommandGetType(CBaseCommand* a)
    {
        return *((int*) ((byte*) a + 16));
    }

    /// <summary>
    /// Passes the member that starts at offset 8 of the command to ape together with param. Returns
    /// true when ape's result is nonzero.
    /// </summary>
    public static unsafe bool CommandAddParameter(CBaseCommand* a, CParameter* param)
    {
        cz* czPtr = (cz*) ((byte*) a + 8);
        return (0 != (int) ape(czPtr, param));
    }

    /// <summary>
    /// The pointer array keeps its data pointer at offset 4, its size at offset 8 and its capacity
    /// at offset 12. This returns the size.
    /// </summary>
    public static unsafe uint PointerArrayGetSize(cz* a)
    {
        return (uint) *((int*) ((byte*) a + 8));
    }

    /// <summary>
    /// Grows the capacity only when the new size exceeds the capacity at offset 12, and asks for 16
    /// slots beyond the new size. If that fails, the size stays as it was and 0 is returned.
    /// Shrinking never reallocates. A requested size of 0 also returns 0. Example: size 5 and
    /// capacity 8 with a = 10 sets capacity to 26 and size to 10.
    /// </summary>
    public static unsafe uint PointerArraySetSize(cz* e, uint a)
    {
        if (a > (uint) *((int*) ((byte*) e + 12)) && 0 == PointerArraySetCapacity(e, a + 16))
        {
            return 0;
        }
        *((int*) ((byte*) e + 8)) = (int) a;
        return a;
    }

    /// <summary>
    /// Never goes below the current size: a smaller request is raised to the size. When the
    /// capacity changes, an existing block is resized with realloc to a * 4 bytes, and a missing
    /// block is allocated with AllocateBlock. If realloc returns null, the data pointer, size and
    /// capacity are all zeroed and 0 is returned. Example: size 3 with a request of 2 keeps
    /// capacity 3.
    /// </summary>
    public static unsafe uint PointerArraySetCapacity(cz* e, uint a)
    {
        uint size = (uint) *((int*) ((byte*) e + 8));
        if (a < size)
        {
            a = size;
        }
        if ((int) a != *((int*) ((byte*) e + 12)))
        {
            uint num = (uint) *((int*) ((byte*) e + 4));
            if (0 != num)
            {
                int num1 = (int) realloc((void*) num, a << 2);
                *((int*) ((byte*) e + 4)) = num1;
                if (0 == num1)
                {
                    *((int*) ((byte*) e + 8)) = 0;
                    *((int*) ((byte*) e + 12)) = 0;
                    return 0;
                }
            }
            else
            {
                *((int*) ((byte*) e + 4)) = (int) AllocateBlock(a << 2);
            }
        }
        *((int*) ((byte*) e + 12)) = (int) a;
        return a;
    }

    /// <summary>
    /// Returns the capacity word at offset 12 that PointerArraySetCapacity maintains.
    /// </summary>
    public static unsafe uint PointerArrayGetCapacity(cz* a)
    {
        return (uint) *((int*) ((byte*) a + 12));
    }

    /// <summary>
    /// Overwrites the stream pointer at offset 4 without releasing the previous stream.
    /// </summary>
    public static unsafe void StreamItemSetStream(CStreamItem* a, CBaseStream* Stream)
    {
        *((int*) ((byte*) a + 4)) = (int) Stream;
    }

    public static unsafe int CommandGetId(CBaseCommand* a)
    {
        return *((int*) ((byte*) a + 24));
    }

    /// <summary>
    /// The completion flag is the single byte at offset 28; any nonzero value counts as complete.
    /// </summary>
    public static unsafe bool RequestIsComplete(CBaseRequest* a)
    {
        return (0 != *((byte*) a + 28));
    }

    /// <summary>
    /// Reads the id at offset 24 and then calls aoz on the request. Returns true only when aoz
    /// succeeds and the id at offset 24 still equals the value read before the call.
    /// </summary>
    public static unsafe bool RequestIsValid(CBaseRequest* a)
    {
        bool flag = false;
        int num = *((int*) ((byte*) a + 24));
        if (aoz((CBaseCommand*) a) && num == *((int*) ((byte*) a + 24)))
        {
            flag = true;
        }
        return flag;
    }

    /// <summary>
    /// Always false; nothing is read from the command.
    /// </summary>
    public static unsafe bool CommandCheckFlag(CCommand* a)
    {
        return false;
    }

    /// <summary>
    /// Returns the 32-bit size stored at offset 16 of the parameter.
    /// </summary>
    public static unsafe int ParameterGetSize(CParameter* a)
    {
        return *((int*) ((byte*) a + 16));
    }

    /// <summary>
    /// The base stream operations here do nothing. Open and IsEnd report false, read and write
    /// report 0 bytes, and destruct and close have no effect.
    /// </summary>
    public static unsafe void BaseStreamDestruct(CBaseStream* a)
    {
    }

    public static unsafe bool BaseStreamOpen(CBaseStream* a, bool __unnamed000, ushort* FileName)
    {
        return false;
    }

    public static unsafe int BaseStreamRead(CBaseStream* a, void* __unnamed000, int __unnamed001)
    {
        return 0;
    }

    public static unsafe int BaseStreamWrite(CBaseStream* a, void* __unnamed000, int __unnamed001)
    {
        return 0;
    }

    public static unsafe void BaseStreamClose(CBaseStream* a)
    {
    }

    public static unsafe bool BaseStreamIsEnd(CBaseStream* a)
    {
        return false;
    }

    public static unsafe void StreamItemAttachStream(CStreamItem* a, CBaseStream* Stream)
    {
        *((int*) ((byte*) a + 4)) = (int) Stream;
    }

    /// <summary>
    /// Lays out the request key: device id at offset 0, extension id at offset 4, and a 16-bit
    /// transaction id at offset 8. RequestIdLess compares the fields in that order.
    /// </summary>
    [SpecialName()]
    public static unsafe CRequestID* RequestIdConstruct(CRequestID* a, uint deviceID, uint extensionID, ushort transactionID)
    {
        *((int*) a) = (int) deviceID;
        *((int*) ((byte*) a + 4)) = (int) extensionID;
        *((ushort*) ((byte*) a + 8)) = transactionID;
        return a;
    }

    public static unsafe void RequestIdDestruct(CRequestID* a)
    {
    }

    /// <summary>
    /// Returns the buffer at offset 4 through ReleaseBuffer and zeroes it when present, then always
    /// zeroes the word at offset 8.
    /// </summary>
    public static unsafe void RequestResponseDestruct(CRequestResponse* a)
    {
        uint num = (uint) *((int*) ((byte*) a + 4));
        if (0 != num)
        {
            ReleaseBuffer((void*) num);
            *((int*) ((byte*) a + 4)) = 0;
        }
        *((int*) ((byte*) a + 8)) = 0;
    }

    /// <summary>
    /// IsInitialized and SetInitialized read and write the one static flag ach, with no locking.
    /// </summary>
    public static bool IsInitialized()
    {
        return ach;
    }

    public static void SetInitialized(bool bIsInitialized)
    {
        ach = bIsInitialized;
    }

    /// <summary>
    /// When the 16-bit value at offset 8 is nonzero, calls TxnLayerSend with: the interface at
    /// offset 4, the words at offsets 16 and 12, that 16-bit value, a null data pointer and length
    /// 0. It then frees the block at offset 20 with free when present.
    /// </summary>
    public static unsafe void TxnDestruct(CTxn* a)
    {
        ushort num = *((ushort*) ((byte*) a + 8));
        if (0 != num)
        {
            TxnLayerSend((TXNLAYER_Interface*) *((int*) ((byte*) a + 4)), (uint) *((int*) ((byte*) a + 16)), (uint) *((int*) ((byte*) a + 12)), num, null, 0);
        }
        uint num1 = (uint) *((int*) ((byte*) a + 20));
        if (0 != num1)
        {
            free((void*) num1);
        }
    }

    /// <summary>
    /// A null pResponse does nothing. Otherwise it performs the same buffer cleanup as
    /// RequestResponseDestruct, then deletes the response object itself.
    /// </summary>
    public static unsafe void DeleteRequestResponse(CRequestResponse* pResponse)
    {
        if (null != pResponse)
        {
            uint num = (uint) *((int*) ((byte*) pResponse + 4));
            if (0 != num)
            {
                ReleaseBuffer((void*) num);
                *((int*) ((byte*) pResponse + 4)) = 0;
            }
            *((int*) ((byte*) pResponse + 8)) = 0;
            delete(pResponse);
        }
    }

    /// <summary>
    /// Same cleanup as RequestResponseDestruct. The object itself is deleted only when bit 0 of e
    /// is set.
    /// </summary>
    public static unsafe void* RequestResponseDeletingDestruct(CRequestResponse* a, uint e)
    {
        uint num = (uint) *((int*) ((byte*) a + 4));
        if (0 != num)
        {
            ReleaseBuffer((void*) num);
            *((int*) ((byte*) a + 4)) = 0;
        }
        *((int*) ((byte*) a + 8)) = 0;
        if (0 != (e & 1))
        {
            delete(a);
        }
        return (void*) a;
    }

    /// <summary>
    /// Same send-and-free steps as TxnDestruct. The transaction object itself is deleted only when
    /// bit 0 of e is set.
    /// </summary>
    public static unsafe void* TxnDeletingDestruct(CTxn* a, uint e)
    {
        ushort num = *((ushort*) ((byte*) a + 8));
        if (0 != num)
        {
            TxnLayerSend((TXNLAYER_Interface*) *((int*) ((byte*) a + 4)), (uint) *((int*) ((byte*) a + 16)), (uint) *((int*) ((byte*) a + 12)), num, null, 0);
        }
        uint num1 = (uint) *((int*) ((byte*) a + 20));
        if (0 != num1)
        {
            free((void*) num1);
        }
        if (0 != (e & 1))
        {
            delete(a);
        }
        return (void*) a;
    }

    /// <summary>
    /// Bytes written live at offset 8 of the stream and bytes read at offset 4; the matching
    /// setters are further down.
    /// </summary>
    public static unsafe int BaseStreamGetBytesWritten(CBaseStream* a)
    {
        return *((int*) ((byte*) a + 8));
    }

    /// <summary>
    /// Byte length of a null-terminated narrow string, without the terminator.
    /// </summary>
    public static unsafe uint CharLength(sbyte* _First)
    {
        uint num = strlen(_First);
        return num;
    }

    /// <summary>
    /// Returns an empty tag value. Its type only selects the scalar overloads, such as
    /// UIntUninitializedFillTagged.
    /// </summary>
    public static unsafe std._Scalar_ptr_iterator_tag GetIteratorTag(uint* __unnamed000, uint* __unnamed001)
    {
        return default(std._Scalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Placement form: allocates nothing and returns _Where. The matching two-argument delete below
    /// also does nothing.
    /// </summary>
    public static unsafe void* @new(uint __unnamed000, void* _Where)
    {
        return _Where;
    }

    public static unsafe void delete(void* __unnamed000, void* __unnamed001)
    {
    }

    /// <summary>
    /// Returns the character data of the member at offset 12 of the error object, found with
    /// StringCStr's inline-or-pointer rule.
    /// </summary>
    public static unsafe sbyte* LogicErrorWhat(std.logic_error* a)
    {
        sbyte* sbytePtr = StringCStr((std.j*) ((byte*) a + 12));
        return sbytePtr;
    }

    /// <summary>
    /// Orders keys by the unsigned device id at offset 0, then the unsigned 32-bit value at offset
    /// 4, then the 16-bit transaction id at offset 8. Example: (1, 9, 0) is less than (2, 0, 0) on
    /// the first field, while (1, 2, 5) against (1, 2, 7) falls through to the third field and is
    /// less.
    /// </summary>
    public static unsafe bool RequestIdLess(CRequestID* a, CRequestID* rhs)
    {
        uint num1 = (uint) *((int*) a);
        uint num3 = (uint) *((int*) rhs);
        bool flag = num1 < num3;
        if ((!flag) && (num1 == num3))
        {
            uint num2 = (uint) *((int*) ((byte*) a + 4));
            uint num = (uint) *((int*) ((byte*) rhs + 4));
            flag = num2 < num;
            if ((!flag) && (num2 == num))
            {
                flag = *((ushort*) ((byte*) a + 8)) < *((ushort*) ((byte*) rhs + 8));
            }
        }
        return flag;
    }

    /// <summary>
    /// Returns the device id from offset 0 of the key.
    /// </summary>
    public static unsafe uint RequestIdGetDeviceId(CRequestID* a)
    {
        return (uint) *((int*) a);
    }

    public static unsafe ushort RequestIdGetTransactionId(CRequestID* a)
    {
        return *((ushort*) ((byte*) a + 8));
    }

    /// <summary>
    /// Zeroes the first word and the buffer pointer at offset 4 and the word at offset 8. This is
    /// the state RequestResponseDestruct and DeleteRequestResponse expect.
    /// </summary>
    [SpecialName()]
    public static unsafe CRequestResponse* RequestResponseConstruct(CRequestResponse* a)
    {
        *((int*) ((byte*) a + 4)) = 0;
        *((int*) ((byte*) a + 8)) = 0;
        *((int*) a) = 0;
        return a;
    }

    public static unsafe void RequestMapValueDestruct(std.hn* a)
    {
    }

    public static unsafe void ResponseMapValueDestruct(std.hq* a)
    {
    }

    /// <summary>
    /// Deletes the separate buffer only when the capacity at offset 24 is 16 or more. It then
    /// restores the empty inline state: capacity 15, length 0 and first inline byte 0. This is the
    /// same state StringConstruct starts from.
    /// </summary>
    public static unsafe void StringTidy(std.j* a)
    {
        if (16 <= (uint) *((int*) ((byte*) a + 24)))
        {
            delete((void*) *((int*) ((byte*) a + 4)));
        }
        *((int*) ((byte*) a + 24)) = 15;
        *((int*) ((byte*) a + 20)) = 0;
        *((sbyte*) a + 4) = 0;
    }

    /// <summary>
    /// The end iterator is the head node, whose pointer sits at offset 4 of the map. The head's own
    /// links hold the leftmost node (offset 0), the root (offset 4) and the rightmost node (offset
    /// 8).
    /// </summary>
    public static unsafe std.hm.iterator* RequestMapEnd(std.hm* a, std.hm.iterator* e)
    {
        *((int*) e) = *((int*) ((byte*) a + 4));
        return e;
    }

    /// <summary>
    /// Same end-iterator rule as RequestMapEnd, for the response map.
    /// </summary>
    public static unsafe std.hp.iterator* ResponseMapEnd(std.hp* a, std.hp.iterator* e)
    {
        *((int*) e) = *((int*) ((byte*) a + 4));
        return e;
    }

    /// <summary>
    /// The uint vector keeps its first pointer at offset 4, its last at 8 and its end-of-storage at
    /// 12; all three start at zero.
    /// </summary>
    [SpecialName()]
    public static unsafe std.ia* UIntVectorConstruct(std.ia* a)
    {
        *((int*) ((byte*) a + 4)) = 0;
        *((int*) ((byte*) a + 8)) = 0;
        *((int*) ((byte*) a + 12)) = 0;
        return a;
    }

    /// <summary>
    /// Deletes the storage when present and zeroes all three pointers, leaving the vector empty and
    /// reusable.
    /// </summary>
    public static unsafe void UIntVectorDestruct(std.ia* a)
    {
        uint first = (uint) *((int*) ((byte*) a + 4));
        if (0 != first)
        {
            delete((void*) first);
        }
        *((int*) ((byte*) a + 4)) = 0;
        *((int*) ((byte*) a + 8)) = 0;
        *((int*) ((byte*) a + 12)) = 0;
    }

    /// <summary>
    /// Element count is (last - first) / 4, and 0 when first is null. Example: first 0x1000 and
    /// last 0x100C give 3.
    /// </summary>
    public static unsafe uint UIntVectorSize(std.ia* a)
    {
        uint first = (uint) *((int*) ((byte*) a + 4));
        int size;
        if (0 == first)
        {
            size = 0;
        }
        else
        {
            size = (*((int*) ((byte*) a + 8)) - (int) first) >> 2;
        }
        return (uint) size;
    }

    /// <summary>
    /// Same release as UIntVectorDestruct.
    /// </summary>
    public static unsafe void UIntVectorTidy(std.ia* a)
    {
        uint first = (uint) *((int*) ((byte*) a + 4));
        if (0 != first)
        {
            delete((void*) first);
        }
        *((int*) ((byte*) a + 4)) = 0;
        *((int*) ((byte*) a + 8)) = 0;
        *((int*) ((byte*) a + 12)) = 0;
    }

    /// <summary>
    /// The value starts 12 bytes into a node, after the left, parent and right links at offsets 0,
    /// 4 and 8.
    /// </summary>
    public static unsafe std.hn* RequestMapIteratorArrow(std.hm.iterator* a)
    {
        return (std.hn*) (*((int*) a) + 12);
    }

    /// <summary>
    /// Iterators are equal exactly when they point at the same node.
    /// </summary>
    public static unsafe bool RequestMapIteratorNotEquals(std.hm.const_iterator* a, std.hm.const_iterator* _Right)
    {
        return *((int*) a) != *((int*) _Right);
    }

    public static unsafe std.hq* ResponseMapIteratorArrow(std.hp.iterator* a)
    {
        return (std.hq*) (*((int*) a) + 12);
    }

    public static unsafe bool ResponseMapIteratorNotEquals(std.hp.const_iterator* a, std.hp.const_iterator* _Right)
    {
        return *((int*) a) != *((int*) _Right);
    }

    /// <summary>
    /// Sets the empty inline state first, then hands strlen(_Ptr) characters to agl. The terminator
    /// is not counted.
    /// </summary>
    [SpecialName()]
    public static unsafe std.j* StringConstruct(std.j* a, sbyte* _Ptr)
    {
        *((int*) ((byte*) a + 24)) = 15;
        *((int*) ((byte*) a + 20)) = 0;
        *((sbyte*) a + 4) = 0;
        uint length = strlen(_Ptr);
        agl(a, _Ptr, length);
        return a;
    }

    /// <summary>
    /// In a 32-byte node, the color byte is at offset 28 and the nil marker at offset 29; the key
    /// starts at 12.
    /// </summary>
    public static unsafe sbyte* RequestNodeColor(std.hv._Node* _Pnode)
    {
        return (sbyte*) ((byte*) _Pnode + 28);
    }

    public static unsafe sbyte* RequestNodeIsNil(std.hv._Node* _Pnode)
    {
        return (sbyte*) ((byte*) _Pnode + 29);
    }

    public static unsafe CRequestID* RequestNodeKey(std.hv._Node* _Pnode)
    {
        return (CRequestID*) ((byte*) _Pnode + 12);
    }

    public static unsafe std.hv._Node** RequestNodeLeft(std.hv._Node* _Pnode)
    {
        return (std.hv._Node**) _Pnode;
    }

    public static unsafe std.hv._Node** RequestNodeParent(std.hv._Node* _Pnode)
    {
        return (std.hv._Node**) ((byte*) _Pnode + 4);
    }

    public static unsafe std.hv._Node** RequestNodeRight(std.hv._Node* _Pnode)
    {
        return (std.hv._Node**) ((byte*) _Pnode + 8);
    }

    /// <summary>
    /// Stores the node pointer returned by aww into the iterator e and returns e.
    /// </summary>
    public static unsafe std.hm.iterator* RequestMapLowerBound(std.hm* a, std.hm.iterator* e, CRequestID* _Keyval)
    {
        *((int*) e) = (int) aww(a, _Keyval);
        return e;
    }

    /// <summary>
    /// These return addresses of the head node's slots, not copies. Leftmost is head + 0, root head
    /// + 4 and rightmost head + 8, so writing through the result relinks the tree.
    /// </summary>
    public static unsafe std.hv._Node** RequestMapLeftmost(std.hm* a)
    {
        return (std.hv._Node**) *((int*) ((byte*) a + 4));
    }

    public static unsafe std.hv._Node** RequestMapRightmost(std.hm* a)
    {
        return (std.hv._Node**) (*((int*) ((byte*) a + 4)) + 8);
    }

    public static unsafe std.hv._Node** RequestMapRoot(std.hm* a)
    {
        return (std.hv._Node**) (*((int*) ((byte*) a + 4)) + 4);
    }

    /// <summary>
    /// The key occupies the start of the stored value, so the value pointer itself serves as the
    /// key pointer.
    /// </summary>
    public static unsafe CRequestID* RequestMapValueKey(std.hn* _Val)
    {
        return (CRequestID*) _Val;
    }

    [SpecialName()]
    public static unsafe std.ht* RequestMapAllocatorConstruct(std.ht* a)
    {
        return a;
    }

    /// <summary>
    /// The allocator-like first argument is ignored; the order comes entirely from RequestIdLess.
    /// </summary>
    public static unsafe bool RequestIdCompare(std.hu* a, CRequestID* _Left, CRequestID* _Right)
    {
        return RequestIdLess(_Left, _Right);
    }

    public static unsafe void RequestNodeDeallocate(std.ib* a, std.hv._Node* _Ptr, uint __unnamed001)
    {
        delete(_Ptr);
    }

    public static unsafe void RequestNodeAllocatorDestroy(std.ib* a, std.hv._Node* _Ptr)
    {
    }

    /// <summary>
    /// Response nodes use the same 32-byte layout as request nodes: links at 0, 4 and 8, value at
    /// 12, color at 28 and nil marker at 29.
    /// </summary>
    public static unsafe sbyte* ResponseNodeColor(std.hy._Node* _Pnode)
    {
        return (sbyte*) ((byte*) _Pnode + 28);
    }

    public static unsafe sbyte* ResponseNodeIsNil(std.hy._Node* _Pnode)
    {
        return (sbyte*) ((byte*) _Pnode + 29);
    }

    public static unsafe CRequestID* ResponseNodeKey(std.hy._Node* _Pnode)
    {
        return (CRequestID*) ((byte*) _Pnode + 12);
    }

    public static unsafe std.hy._Node** ResponseNodeLeft(std.hy._Node* _Pnode)
    {
        return (std.hy._Node**) _Pnode;
    }

    public static unsafe std.hy._Node** ResponseNodeParent(std.hy._Node* _Pnode)
    {
        return (std.hy._Node**) ((byte*) _Pnode + 4);
    }

    public static unsafe std.hy._Node** ResponseNodeRight(std.hy._Node* _Pnode)
    {
        return (std.hy._Node**) ((byte*) _Pnode + 8);
    }

    /// <summary>
    /// Same lower-bound wiring as the request map, using axd to find the node.
    /// </summary>
    public static unsafe std.hp.iterator* ResponseMapLowerBound(std.hp* a, std.hp.iterator* e, CRequestID* _Keyval)
    {
        *((int*) e) = (int) axd(a, _Keyval);
        return e;
    }

    /// <summary>
    /// Same head-slot addressing as the request map: leftmost head + 0, rightmost head + 8, root
    /// head + 4.
    /// </summary>
    public static unsafe std.hy._Node** ResponseMapLeftmost(std.hp* a)
    {
        return (std.hy._Node**) *((int*) ((byte*) a + 4));
    }

    public static unsafe std.hy._Node** ResponseMapRightmost(std.hp* a)
    {
        return (std.hy._Node**) (*((int*) ((byte*) a + 4)) + 8);
    }

    public static unsafe std.hy._Node** ResponseMapRoot(std.hp* a)
    {
        return (std.hy._Node**) (*((int*) ((byte*) a + 4)) + 4);
    }

    public static unsafe CRequestID* ResponseMapValueKey(std.hq* _Val)
    {
        return (CRequestID*) _Val;
    }

    [SpecialName()]
    public static unsafe std.hx* ResponseMapAllocatorConstruct(std.hx* a)
    {
        return a;
    }

    public static unsafe void ResponseNodeDeallocate(std.ic* a, std.hy._Node* _Ptr, uint __unnamed001)
    {
        delete(_Ptr);
    }

    public static unsafe void ResponseNodeAllocatorDestroy(std.ic* a, std.hy._Node* _Ptr)
    {
    }

    /// <summary>
    /// Capacity is (end - first) / 4 and 0 when first is null. Example: first 0x1000 and end 0x1010
    /// give 4.
    /// </summary>
    public static unsafe uint UIntVectorCapacity(std.ia* a)
    {
        uint first = (uint) *((int*) ((byte*) a + 4));
        int capacity;
        if (0 == first)
        {
            capacity = 0;
        }
        else
        {
            capacity = (*((int*) ((byte*) a + 12)) - (int) first) >> 2;
        }
        return (uint) capacity;
    }

    /// <summary>
    /// Begin copies the first pointer and End the last pointer into the caller's iterator e.
    /// </summary>
    public static unsafe std.ia.iterator* UIntVectorBegin(std.ia* a, std.ia.iterator* e)
    {
        *((int*) e) = *((int*) ((byte*) a + 4));
        return e;
    }

    public static unsafe std.ia.iterator* UIntVectorEnd(std.ia* a, std.ia.iterator* e)
    {
        *((int*) e) = *((int*) ((byte*) a + 8));
        return e;
    }

    /// <summary>
    /// Clears all three pointers first, so a capacity of 0 leaves the vector empty and returns
    /// false. Capacities above 1073741823 call axk before allocating, because _Capacity * 4 would
    /// overflow 32 bits beyond that limit. On success, first and last point at the new block and
    /// end at first + _Capacity * 4. Example: _Capacity 3 allocates 12 bytes, giving size 0 and
    /// capacity 3.
    /// </summary>
    public static unsafe bool UIntVectorBuy(std.ia* a, uint _Capacity)
    {
        *((int*) ((byte*) a + 4)) = 0;
        *((int*) ((byte*) a + 8)) = 0;
        *((int*) ((byte*) a + 12)) = 0;
        if (0 == _Capacity)
        {
            return false;
        }
        if (1073741823u < _Capacity)
        {
            axk(a);
        }
        uint size = _Capacity * 4;
        int memory = (int) @new(size);
        *((int*) ((byte*) a + 4)) = memory;
        *((int*) ((byte*) a + 8)) = memory;
        *((int*) ((byte*) a + 12)) = (int) size + memory;
        return true;
    }

    /// <summary>
    /// Same release as UIntVectorDestruct: delete the storage if present and zero all three
    /// pointers.
    /// </summary>
    public static unsafe void UIntVectorRelease(std.ia* a)
    {
        uint first = (uint) *((int*) ((byte*) a + 4));
        if (0 != first)
        {
            delete((void*) first);
        }
        *((int*) ((byte*) a + 4)) = 0;
        *((int*) ((byte*) a + 8)) = 0;
        *((int*) ((byte*) a + 12)) = 0;
    }

    /// <summary>
    /// Writes _Count copies of *_Val starting at _Ptr and returns the address just past them.
    /// Example: _Count 2 returns _Ptr + 2.
    /// </summary>
    public static unsafe uint* UIntVectorFill(std.ia* a, uint* _Ptr, uint _Count, uint* _Val)
    {
        UIntUninitializedFillTagged(_Ptr, _Count, _Val, (std.hz*) a, default(std._Scalar_ptr_iterator_tag));
        return (uint*) ((byte*) _Ptr + (int) (_Count * 4));
    }

    [SpecialName()]
    public static unsafe std.ie* UIntVectorValConstruct(std.ie* a, std.hz* _Al)
    {
        return a;
    }

    [SpecialName()]
    public static unsafe std.hz* UIntAllocatorConstruct(std.hz* a)
    {
        return a;
    }

    /// <summary>
    /// An iterator is just the node pointer stored in its first word.
    /// </summary>
    [SpecialName()]
    public static unsafe std.hm.iterator* RequestMapIteratorConstruct(std.hm.iterator* a, std.hv._Node* _Pnode)
    {
        *((int*) a) = (int) _Pnode;
        return a;
    }

    public static unsafe std.hn* RequestMapIteratorDeref(std.hm.iterator* a)
    {
        return (std.hn*) (*((int*) a) + 12);
    }

    /// <summary>
    /// Stepping forward delegates to ayj and stepping back to ayi; both modify the iterator in
    /// place, and a is returned.
    /// </summary>
    public static unsafe std.hm.iterator* RequestMapIteratorIncrement(std.hm.iterator* a)
    {
        ayj((std.hm.const_iterator*) a);
        return a;
    }

    public static unsafe std.hm.iterator* RequestMapIteratorDecrement(std.hm.iterator* a)
    {
        ayi((std.hm.const_iterator*) a);
        return a;
    }

    public static unsafe bool RequestMapIteratorEquals(std.hm.const_iterator* a, std.hm.const_iterator* _Right)
    {
        return *((int*) a) == *((int*) _Right);
    }

    public static unsafe std.hv._Node* RequestMapIteratorNode(std.hm.const_iterator* a)
    {
        return (std.hv._Node*) *((int*) a);
    }

    [SpecialName()]
    public static unsafe std.hp.iterator* ResponseMapIteratorConstruct(std.hp.iterator* a, std.hy._Node* _Pnode)
    {
        *((int*) a) = (int) _Pnode;
        return a;
    }

    public static unsafe std.hq* ResponseMapIteratorDeref(std.hp.iterator* a)
    {
        return (std.hq*) (*((int*) a) + 12);
    }

    /// <summary>
    /// Response iterators step forward through ayl and back through ayk.
    /// </summary>
    public static unsafe std.hp.iterator* ResponseMapIteratorIncrement(std.hp.iterator* a)
    {
        ayl((std.hp.const_iterator*) a);
        return a;
    }

    public static unsafe std.hp.iterator* ResponseMapIteratorDecrement(std.hp.iterator* a)
    {
        ayk((std.hp.const_iterator*) a);
        return a;
    }

    public static unsafe bool ResponseMapIteratorEquals(std.hp.const_iterator* a, std.hp.const_iterator* _Right)
    {
        return *((int*) a) == *((int*) _Right);
    }

    public static unsafe std.hy._Node* ResponseMapIteratorNode(std.hp.const_iterator* a)
    {
        return (std.hy._Node*) *((int*) a);
    }

    /// <summary>
    /// Returns the element address the iterator holds.
    /// </summary>
    public static unsafe uint* UIntVectorIteratorDeref(std.ia.iterator* a)
    {
        return (uint*) *((int*) a);
    }

    /// <summary>
    /// Replaces the contents with strlen(_Ptr) characters through agl and returns agl's result.
    /// </summary>
    public static unsafe std.j* StringAssign(std.j* a, sbyte* _Ptr)
    {
        uint length = strlen(_Ptr);
        return agl(a, _Ptr, length);
    }

    [SpecialName()]
    public static unsafe std.v* CharAllocatorConstruct(std.v* a)
    {
        return a;
    }

    public static unsafe std.hn* RequestNodeValue(std.hv._Node* _Pnode)
    {
        return (std.hn*) ((byte*) _Pnode + 12);
    }

    /// <summary>
    /// A fixed limit of 268435455 nodes, the same value RequestAllocatorMaxSize reports.
    /// </summary>
    public static unsafe uint RequestMapMaxSize(std.hm* a)
    {
        return 268435455u;
    }

    [SpecialName()]
    public static unsafe std.ig* RequestTreeValConstruct(std.ig* a, std.hu* _Parg, std.ht* _Al)
    {
        return a;
    }

    [SpecialName()]
    public static unsafe std.ht* RequestMapAllocatorConstruct(std.ht* a, std.ht* __unnamed000)
    {
        return a;
    }

    public static unsafe void RequestNodePtrAllocatorDestroy(std.ih* a, std.hv._Node** _Ptr)
    {
    }

    public static unsafe std.hq* ResponseNodeValue(std.hy._Node* _Pnode)
    {
        return (std.hq*) ((byte*) _Pnode + 12);
    }

    public static unsafe uint ResponseMapMaxSize(std.hp* a)
    {
        return 268435455u;
    }

    [SpecialName()]
    public static unsafe std.ii* ResponseTreeValConstruct(std.ii* a, std.hu* _Parg, std.hx* _Al)
    {
        return a;
    }

    [SpecialName()]
    public static unsafe std.hx* ResponseMapAllocatorConstruct(std.hx* a, std.hx* __unnamed000)
    {
        return a;
    }

    public static unsafe void ResponseNodePtrAllocatorDestroy(std.ij* a, std.hy._Node** _Ptr)
    {
    }

    /// <summary>
    /// The same 1073741823 limit that UIntVectorBuy checks before multiplying by 4.
    /// </summary>
    public static unsafe uint UIntVectorMaxSize(std.ia* a)
    {
        return 1073741823u;
    }

    public static unsafe void UIntVectorDestroyRange(std.ia* a, uint* _First, uint* _Last)
    {
    }

    [SpecialName()]
    public static unsafe std.hz* UIntAllocatorConstruct(std.hz* a, std.hz* __unnamed000)
    {
        return a;
    }

    public static unsafe void UIntDeallocate(std.hz* a, uint* _Ptr, uint __unnamed001)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Allocates _Count * 4 bytes. The shift wraps for counts above 1073741823, so callers must
    /// keep within UIntAllocatorMaxSize.
    /// </summary>
    public static unsafe uint* UIntAllocate(std.hz* a, uint _Count)
    {
        return (uint*) @new(_Count << 2);
    }

    [SpecialName()]
    public static unsafe std.hm.const_iterator* RequestMapConstIteratorConstruct(std.hm.const_iterator* a, std.hv._Node* _Pnode)
    {
        *((int*) a) = (int) _Pnode;
        return a;
    }

    public static unsafe std.hn* RequestMapConstIteratorDeref(std.hm.const_iterator* a)
    {
        return (std.hn*) (*((int*) a) + 12);
    }

    public static unsafe std.hm.const_iterator* RequestMapConstIteratorIncrement(std.hm.const_iterator* a)
    {
        ayj(a);
        return a;
    }

    public static unsafe std.hm.const_iterator* RequestMapConstIteratorDecrement(std.hm.const_iterator* a)
    {
        ayi(a);
        return a;
    }

    [SpecialName()]
    public static unsafe std.hp.const_iterator* ResponseMapConstIteratorConstruct(std.hp.const_iterator* a, std.hy._Node* _Pnode)
    {
        *((int*) a) = (int) _Pnode;
        return a;
    }

    public static unsafe std.hq* ResponseMapConstIteratorDeref(std.hp.const_iterator* a)
    {
        return (std.hq*) (*((int*) a) + 12);
    }

    public static unsafe std.hp.const_iterator* ResponseMapConstIteratorIncrement(std.hp.const_iterator* a)
    {
        ayl(a);
        return a;
    }

    public static unsafe std.hp.const_iterator* ResponseMapConstIteratorDecrement(std.hp.const_iterator* a)
    {
        ayk(a);
        return a;
    }

    [SpecialName()]
    public static unsafe std.ia.iterator* UIntVectorIteratorConstruct(std.ia.iterator* a, uint* _Ptr)
    {
        *((int*) a) = (int) _Ptr;
        return a;
    }

    /// <summary>
    /// Advances by _Off elements, that is _Off * 4 bytes; a negative _Off moves back. Example: _Off
    /// -2 moves back 8 bytes.
    /// </summary>
    public static unsafe std.ia.iterator* UIntVectorIteratorAdd(std.ia.iterator* a, int _Off)
    {
        *((int*) a) = *((int*) a) + (_Off << 2);
        return a;
    }

    public static unsafe uint* UIntVectorConstIteratorDeref(std.ia.const_iterator* a)
    {
        return (uint*) *((int*) a);
    }

    public static unsafe std.hv._Node** RequestMapRootRef(std.hm* a)
    {
        return (std.hv._Node**) (*((int*) ((byte*) a + 4)) + 4);
    }

    [SpecialName()]
    public static unsafe std.ik* RequestTreeNodConstruct(std.ik* a, std.hu* _Parg, std.ht* _Al)
    {
        return a;
    }

    public static unsafe uint RequestAllocatorMaxSize(std.ht* a)
    {
        return 268435455u;
    }

    /// <summary>
    /// Each node takes 32 bytes, matching the offsets used by the node accessors above.
    /// </summary>
    public static unsafe std.hv._Node* RequestNodeAllocate(std.ib* a, uint _Count)
    {
        return (std.hv._Node*) @new(_Count * 32);
    }

    public static unsafe std.hy._Node** ResponseMapRootRef(std.hp* a)
    {
        return (std.hy._Node**) (*((int*) ((byte*) a + 4)) + 4);
    }

    [SpecialName()]
    public static unsafe std.il* ResponseTreeNodConstruct(std.il* a, std.hu* _Parg, std.hx* _Al)
    {
        return a;
    }

    public static unsafe uint ResponseAllocatorMaxSize(std.hx* a)
    {
        return 268435455u;
    }

    public static unsafe std.hy._Node* ResponseNodeAllocate(std.ic* a, uint _Count)
    {
        return (std.hy._Node*) @new(_Count * 32);
    }

    public static unsafe uint UIntAllocatorMaxSize(std.hz* a)
    {
        return 1073741823u;
    }

    [SpecialName()]
    public static unsafe std.ia.const_iterator* UIntVectorConstIteratorConstruct(std.ia.const_iterator* a, uint* _Ptr)
    {
        *((int*) a) = (int) _Ptr;
        return a;
    }

    /// <summary>
    /// Byte distance divided by 4 with an arithmetic shift, so negative distances stay negative.
    /// Example: 0x1010 minus 0x1000 gives 4.
    /// </summary>
    public static unsafe int UIntVectorConstIteratorDifference(std.ia.const_iterator* a, std.ia.const_iterator* _Right)
    {
        return (*((int*) a) - *((int*) _Right)) >> 2;
    }

    /// <summary>
    /// True when _Ptr lies within the current characters: from the data start up to, but not
    /// including, data plus the length at offset 20. This lets a caller see whether a source
    /// pointer overlaps the object's own characters.
    /// </summary>
    public static unsafe bool StringInside(std.j* a, sbyte* _Ptr)
    {
        sbyte* data;
        if (16 <= (uint) *((int*) ((byte*) a + 24)))
        {
            data = (sbyte*) *((int*) ((byte*) a + 4));
        }
        else
        {
            data = (sbyte*) a + 4;
        }
        if (_Ptr < data)
        {
            return false;
        }
        return _Ptr < data + *((int*) ((byte*) a + 20));
    }

    /// <summary>
    /// For each node, recursively erases its right subtree, then moves to its left child and
    /// deletes the node. It loops until reaching a node whose nil byte at offset 29 is nonzero, so
    /// the nil sentinel itself is never deleted. The left link is read before delete because the
    /// node's memory is gone afterwards.
    /// </summary>
    public static unsafe void RequestMapErase(std.hm* a, std.hv._Node* _Rootnode)
    {
        std.hv._Node* node = _Rootnode;
        while (0 == *((sbyte*) node + 29))
        {
            RequestMapErase(a, (std.hv._Node*) *((int*) ((byte*) node + 8)));
            node = (std.hv._Node*) *((int*) node);
            delete(_Rootnode);
            _Rootnode = node;
        }
    }

    [SpecialName()]
    public static unsafe std.hv* RequestTreePtrConstruct(std.hv* a, std.hu* _Parg, std.ht* _Al)
    {
        return a;
    }

    /// <summary>
    /// Copies the node pointer into *_Ptr only when _Ptr is not null.
    /// </summary>
    public static unsafe void RequestNodePtrAllocatorConstructAt(std.ih* a, std.hv._Node** _Ptr, std.hv._Node** _Val)
    {
        if (null != _Ptr)
        {
            *((int*) _Ptr) = *((int*) _Val);
        }
    }

    /// <summary>
    /// Same right-recursive, left-iterative erase as RequestMapErase, applied to response nodes.
    /// </summary>
    public static unsafe void ResponseMapErase(std.hp* a, std.hy._Node* _Rootnode)
    {
        std.hy._Node* node = _Rootnode;
        while (0 == *((sbyte*) node + 29))
        {
            ResponseMapErase(a, (std.hy._Node*) *((int*) ((byte*) node + 8)));
            node = (std.hy._Node*) *((int*) node);
            delete(_Rootnode);
            _Rootnode = node;
        }
    }

    [SpecialName()]
    public static unsafe std.hy* ResponseTreePtrConstruct(std.hy* a, std.hu* _Parg, std.hx* _Al)
    {
        return a;
    }

    public static unsafe void ResponseNodePtrAllocatorConstructAt(std.ij* a, std.hy._Node** _Ptr, std.hy._Node** _Val)
    {
        if (null != _Ptr)
        {
            *((int*) _Ptr) = *((int*) _Val);
        }
    }

    [SpecialName()]
    public static unsafe std.im* RequestTreeTraitsConstruct(std.im* a, std.hu _Parg)
    {
        return a;
    }

    [SpecialName()]
    public static unsafe std.io* ResponseTreeTraitsConstruct(std.io* a, std.hu _Parg)
    {
        return a;
    }

    /// <summary>
    /// Exchanges the two bytes through a temporary.
    /// </summary>
    public static unsafe void CharSwap(sbyte* _Left, sbyte* _Right)
    {
        sbyte temp = *_Left;
        *_Left = *_Right;
        *_Right = temp;
    }

    public static unsafe void RequestNodeDestroy(std.hv._Node* _Ptr)
    {
    }

    public static unsafe void ResponseNodeDestroy(std.hy._Node* _Ptr)
    {
    }

    /// <summary>
    /// Forwards to the tagged fill, supplying a default scalar tag to select it.
    /// </summary>
    public static unsafe void UIntUninitializedFill(uint* _First, uint _Count, uint* _Val, std.hz* _Al)
    {
        UIntUninitializedFillTagged(_First, _Count, _Val, _Al, default(std._Scalar_ptr_iterator_tag));
    }

    public static unsafe void RequestNodePtrDestroy(std.hv._Node** _Ptr)
    {
    }

    public static unsafe void ResponseNodePtrDestroy(std.hy._Node** _Ptr)
    {
    }

    public static unsafe void UIntDestroyRange(uint* _First, uint* _Last, std.hz* _Al)
    {
    }

    /// <summary>
    /// Copies [_First, _Last) to _Ptr and returns the address just past the copied range.
    /// </summary>
    public static unsafe uint* UIntVectorUninitializedCopy(std.ia* a, uint* _First, uint* _Last, uint* _Ptr)
    {
        return UIntUninitializedCopyTagged(_First, _Last, _Ptr, (std.hz*) a, default(std._Scalar_ptr_iterator_tag));
    }

    /// <summary>
    /// Assigns *_Val to every element from _First up to, but not including, _Last; an empty range
    /// writes nothing.
    /// </summary>
    public static unsafe void UIntFill(uint* _First, uint* _Last, uint* _Val)
    {
        while (_First != _Last)
        {
            *_First = *_Val;
            _First++;
        }
    }

    /// <summary>
    /// Forwards to the tagged backward copy with a default scalar tag.
    /// </summary>
    public static unsafe uint* UIntCopyBackward(uint* _First, uint* _Last, uint* _Dest)
    {
        return UIntCopyBackwardTagged(_First, _Last, _Dest, default(std._Scalar_ptr_iterator_tag));
    }

    public static unsafe uint* UIntAllocateRaw(uint _Count, uint* __unnamed001)
    {
        return (uint*) @new(_Count << 2);
    }

    [SpecialName()]
    public static unsafe std.ih* RequestNodePtrAllocatorConstruct(std.ih* a, std.ht* __unnamed000)
    {
        return a;
    }

    public static unsafe std.hv._Node* RequestNodeAllocateRaw(uint _Count, std.hv._Node* __unnamed001)
    {
        return (std.hv._Node*) @new(_Count * 32);
    }

    [SpecialName()]
    public static unsafe std.ij* ResponseNodePtrAllocatorConstruct(std.ij* a, std.hx* __unnamed000)
    {
        return a;
    }

    public static unsafe std.hy._Node* ResponseNodeAllocateRaw(uint _Count, std.hy._Node* __unnamed001)
    {
        return (std.hy._Node*) @new(_Count * 32);
    }

    [SpecialName()]
    public static unsafe std.ib* RequestNodeAllocatorConstruct(std.ib* a, std.ht* __unnamed000)
    {
        return a;
    }

    public static unsafe void RequestNodePtrConstruct(std.hv._Node** _Ptr, std.hv._Node** _Val)
    {
        if (null != _Ptr)
        {
            *((int*) _Ptr) = *((int*) _Val);
        }
    }

    [SpecialName()]
    public static unsafe std.ic* ResponseNodeAllocatorConstruct(std.ic* a, std.hx* __unnamed000)
    {
        return a;
    }

    public static unsafe void ResponseNodePtrConstruct(std.hy._Node** _Ptr, std.hy._Node** _Val)
    {
        if (null != _Ptr)
        {
            *((int*) _Ptr) = *((int*) _Val);
        }
    }

    /// <summary>
    /// Deletes the node only when bit 0 of e is set; there is nothing else to release.
    /// </summary>
    public static unsafe void* RequestNodeDeletingDestruct(std.hv._Node* a, uint e)
    {
        if (0 != (e & 1))
        {
            delete(a);
        }
        return (void*) a;
    }

    public static unsafe void* ResponseNodeDeletingDestruct(std.hy._Node* a, uint e)
    {
        if (0 != (e & 1))
        {
            delete(a);
        }
        return (void*) a;
    }

    public static unsafe void RequestNodeDestruct(std.hv._Node* a)
    {
    }

    public static unsafe void ResponseNodeDestruct(std.hy._Node* a)
    {
    }

    /// <summary>
    /// Writes _Count copies of *_Val from _First onward; a _Count of 0 writes nothing.
    /// </summary>
    public static unsafe void UIntUninitializedFillTagged(uint* _First, uint _Count, uint* _Val, std.hz* __unnamed003, std._Scalar_ptr_iterator_tag __unnamed004)
    {
        uint* current = _First;
        for (uint remaining = _Count; remaining > 0; remaining--)
        {
            *current = *_Val;
            current++;
        }
    }

    public static unsafe void UIntDestroyRange(uint* _First, uint* _Last, std.hz* _Al, std._Scalar_ptr_iterator_tag __unnamed003)
    {
    }

    public static unsafe uint* UIntUninitializedCopy(uint* _First, uint* _Last, uint* _Dest, std.hz* _Al)
    {
        return UIntUninitializedCopyTagged(_First, _Last, _Dest, _Al, default(std._Scalar_ptr_iterator_tag));
    }

    /// <summary>
    /// Copies [_First, _Last) so that it ends just before _Dest, and returns the new start. memmove
    /// keeps this correct when the ranges overlap, as when elements shift right within one vector.
    /// Example: 3 elements with _Dest = p + 5 land at p + 2 through p + 4, and p + 2 is returned.
    /// </summary>
    public static unsafe uint* UIntCopyBackwardTagged(uint* _First, uint* _Last, uint* _Dest, std._Scalar_ptr_iterator_tag __unnamed003)
    {
        uint byteCount = (uint) ((_Last - _First) * 4);
        return (uint*) memmove((byte*) _Dest - byteCount, _First, byteCount);
    }

    /// <summary>
    /// Same as UIntUninitializedFillTagged without the allocator and tag arguments.
    /// </summary>
    public static unsafe void UIntFillN(uint* _First, uint _Count, uint* _Val)
    {
        for (uint remaining = _Count; remaining > 0; remaining--)
        {
            *_First = *_Val;
            _First++;
        }
    }

    /// <summary>
    /// Copies the elements to _Dest with memmove and returns _Dest advanced past them. Example:
    /// copying 3 elements to q returns q + 3.
    /// </summary>
    public static unsafe uint* UIntUninitializedCopyTagged(uint* _First, uint* _Last, uint* _Dest, std.hz* __unnamed003, std._Scalar_ptr_iterator_tag __unnamed004)
    {
        uint byteCount = (uint) ((_Last - _First) * 4);
        return (uint*) ((byte*) memmove(_Dest, _First, byteCount) + byteCount);
    }

    /// <summary>
    /// Always true; nothing in the answer is inspected.
    /// </summary>
    public static unsafe bool AnswerIsValid(CBaseAnswer* a)
    {
        return true;
    }

    /// <summary>
    /// Deletes the data block at offset 28 and zeroes it when present, so a second call does
    /// nothing.
    /// </summary>
    public static unsafe void AnswerFreeData(CBaseAnswer* a)
    {
        uint data = (uint) *((int*) ((byte*) a + 28));
        if (0 != data)
        {
            delete((void*) data);
            *((int*) ((byte*) a + 28)) = 0;
        }
    }

    /// <summary>
    /// Copies both the 16-bit id and the 32-bit type. The equality helpers below compare exactly
    /// these two fields, and ignore bytes 2 and 3.
    /// </summary>
    public static unsafe void BrewContactIdAssign(CBREWContactID* a, CBREWContactID* rhs)
    {
        *((ushort*) a) = *((ushort*) rhs);
        *((int*) ((byte*) a + 4)) = *((int*) ((byte*) rhs + 4));
    }

    [SpecialName()]
    public static unsafe bool BrewContactIdEquals(CBREWContactID* a, CBREWContactID* rhs)
    {
        return *((ushort*) a) == *((ushort*) rhs) && *((int*) ((byte*) a + 4)) == *((int*) ((byte*) rhs + 4));
    }

    [SpecialName()]
    public static unsafe bool BrewContactIdNotEquals(CBREWContactID* a, CBREWContactID* rhs)
    {
        return !(*((ushort*) a) == *((ushort*) rhs) && *((int*) ((byte*) a + 4)) == *((int*) ((byte*) rhs + 4)));
    }

    /// <summary>
    /// Turns GetLastError into an HRESULT and passes it to ahe. A value that is 0 or negative as an
    /// int is passed unchanged. A positive code keeps its low 16 bits and is ORed with 2147942400
    /// (0x80070000). Example: error 5 becomes 0x80070005.
    /// </summary>
    public static void ThrowLastError()
    {
        uint error = GetLastError();
        uint hr;
        if ((int) error <= 0)
        {
            hr = error;
        }
        else
        {
            hr = (error & 65535u) | 2147942400u;
        }
        ahe((int) hr);
    }

    /// <summary>
    /// Opens szName with CreateFileW using the flags shown, and stores the handle in *port even
    /// when opening fails. Returns false when the handle equals -1.
    /// </summary>
    public static unsafe bool OpenCOM(ushort* szName, void** port)
    {
        void* handle = CreateFileW(szName, 3221225472u, 1u, null, 3u, 128u, null);
        *port = handle;
        return (int) handle != -1;
    }

    /// <summary>
    /// Clears *port only when CloseHandle succeeds. On failure, *port keeps the handle and false is
    /// returned.
    /// </summary>
    public static unsafe bool CloseCOM(void** port)
    {
        bool closed = false;
        if (CloseHandle(*port) != 0)
        {
            *port = null;
            closed = true;
        }
        return closed;
    }

    /// <summary>
    /// Ids 17 to 25 give 6, id 26 gives 3, and every other id, including 0, gives 4. Example: 20
    /// gives 6.
    /// </summary>
    public static uint GetFieldTypeByID(ushort id)
    {
        if (id >= 17 && id <= 25)
        {
            return 6;
        }
        if (id == 26)
        {
            return 3;
        }
        return 4;
    }

    /// <summary>
    /// Unlisted ids give 0: 0 itself, 13, 16, 20, 21, 24, 25, 27 to 39, and anything above 41.
    /// FieldIdToBrewField holds the same 22 pairs reversed, so each listed id round-trips. Example:
    /// 5 maps to 37 and back to 5.
    /// </summary>
    public static int BrewFieldToFieldId(ushort aeeFieldID)
    {
        switch (aeeFieldID)
        {
            case 1: return 2;
            case 2: return 3;
            case 3: return 4;
            case 4: return 5;
            case 5: return 37;
            case 6: return 6;
            case 7: return 16;
            case 8: return 26;
            case 9: return 28;
            case 10: return 34;
            case 11: return 30;
            case 12: return 32;
            case 14: return 13;
            case 15: return 7;
            case 17: return 18;
            case 18: return 19;
            case 19: return 21;
            case 22: return 17;
            case 23: return 22;
            case 26: return 10;
            case 40: return 24;
            case 41: return 36;
            default: return 0;
        }
    }

    /// <summary>
    /// Exact inverse of BrewFieldToFieldId over its 22 pairs; any other id, including 0, gives 0.
    /// </summary>
    public static ushort FieldIdToBrewField(int ssFieldID)
    {
        switch (ssFieldID)
        {
            case 2: return 1;
            case 3: return 2;
            case 4: return 3;
            case 5: return 4;
            case 6: return 6;
            case 7: return 15;
            case 10: return 26;
            case 13: return 14;
            case 16: return 7;
            case 17: return 22;
            case 18: return 17;
            case 19: return 18;
            case 21: return 19;
            case 22: return 23;
            case 24: return 40;
            case 26: return 8;
            case 28: return 9;
            case 30: return 11;
            case 32: return 12;
            case 34: return 10;
            case 36: return 41;
            case 37: return 5;
            default: return 0;
        }
    }

    /// <summary>
    /// Frees the pointer at offset 0 only when it differs from the inline storage that starts at
    /// offset 4.
    /// </summary>
    public static unsafe void WideBufferDestruct(ATL.iv* a)
    {
        uint buffer = (uint) *((int*) a);
        if ((int) buffer != (int) ((byte*) a + 4))
        {
            free((void*) buffer);
        }
    }

    /// <summary>
    /// A null psz stores a zero pointer. Otherwise the length is counted including the terminator.
    /// More than 128 characters gets a malloc block of twice that many bytes, one UTF-16 unit per
    /// character, with ahe(-2147024882) on failure; shorter input is converted into whatever buffer
    /// offset 0 already addresses. A zero return from MultiByteToWideChar goes to ThrowLastError.
    /// Example: 200 bytes of text need 201 units, so 402 bytes.
    /// </summary>
    public static unsafe void WideBufferInit(ATL.iv* a, sbyte* psz, uint nCodePage)
    {
        if (null == psz)
        {
            *((int*) a) = 0;
        }
        else
        {
            int length = lstrlenA(psz) + 1;
            if (length > 128)
            {
                int buffer = (int) malloc((uint) (length << 1));
                *((int*) a) = buffer;
                if (0 == buffer)
                {
                    ahe(-2147024882);
                }
            }
            if (0 == MultiByteToWideChar(nCodePage, 0, psz, length, (ushort*) *((int*) a), length))
            {
                ThrowLastError();
            }
        }
    }

    /// <summary>
    /// Bytes read are kept at offset 4; the setter below writes the same slot.
    /// </summary>
    public static unsafe int BaseStreamGetBytesRead(CBaseStream* a)
    {
        return *((int*) ((byte*) a + 4));
    }

    public static unsafe void BaseStreamSetBytesRead(CBaseStream* a, int bytesRead)
    {
        *((int*) ((byte*) a + 4)) = bytesRead;
    }

    public static unsafe void BaseStreamSetBytesWritten(CBaseStream* a, int bytesWritten)
    {
        *((int*) ((byte*) a + 8)) = bytesWritten;
    }

    /// <summary>
    /// When a buffer is held at offset 12, returns it through ReleaseBuffer and zeroes both it and
    /// the word at offset 16. A second call does nothing.
    /// </summary>
    public static unsafe void BrewStreamFreeBuffer(CStreamBREW* a)
    {
        uint buffer = (uint) *((int*) ((byte*) a + 12));
        if (0 != buffer)
        {
            ReleaseBuffer((void*) buffer);
            *((int*) ((byte*) a + 12)) = 0;
            *((int*) ((byte*) a + 16)) = 0;
        }
    }

    /// <summary>
    /// Returns the raw buffer pointer at offset 12, which is null after BrewStreamFreeBuffer.
    /// </summary>
    public static unsafe sbyte* BrewStreamGetBuffer(CStreamBREW* a)
    {
        return (sbyte*) *((int*) ((byte*) a + 12));
    }

    /// <summary>
    /// Writes the id slot at offset 8 that ParameterGetId reads.
    /// </summary>
    public static unsafe void ParameterSetId(CParameter* a, int Id)
    {
        *((int*) ((byte*) a + 8)) = Id;
    }

    /// <summary>
    /// Leaves every byte of the id as it was.
    /// </summary>
    [SpecialName()]
    public static unsafe CBREWContactID* BrewContactIdDefaultConstruct(CBREWContactID* a)
    {
        return a;
    }

    /// <summary>
    /// Reads the single byte at offset 28 as a flag; any nonzero value is true.
    /// </summary>
    public static unsafe bool SaveContactRequestGetFlag(CRequestSaveContact* a)
    {
        return (0 != *((byte*) a + 28));
    }

    /// <summary>
    /// Null or empty values add nothing and report true, so only non-empty text creates a
    /// parameter. Otherwise aqc constructs a 20-byte block using the word at offset 4 of cmd, and
    /// the block's id at offset 8 is set to FieldId. aqi then receives the text as UTF-16 with a
    /// byte length of Length * 2, terminator not counted. Example: "Ann" passes 6 bytes.
    /// </summary>
    public static unsafe bool AddStringParameter(CCommand* cmd, int FieldId, string val)
    {
        if (val == null)
        {
            return true;
        }
        if (val.Length == 0)
        {
            return true;
        }
        CParameter* param;
        CParameter* memory = (CParameter*) @new(20);
        bool constructed = false;
        try
        {
            if (null != memory)
            {
                param = aqc(memory, *((int*) ((byte*) cmd + 4)));
            }
            else
            {
                param = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(memory);
            }
        }
        *((int*) ((byte*) param + 8)) = FieldId;
        IntPtr text = Marshal.StringToHGlobalUni(val);
        ushort* textPtr = (ushort*) text.ToPointer();
        aqi(param, textPtr, val.Length << 1);
        // The temporary HGlobal copy is freed right after aqi returns, so aqi must not keep that
        // pointer.
        Marshal.FreeHGlobal(new IntPtr((void*) textPtr));
        return CommandAddParameter((CBaseCommand*) cmd, param);
    }

    public static unsafe void FileStreamDestruct(CSSFileStream* a)
    {
    }

    /// <summary>
    /// Returns false at once when the handle at offset 12 is not -1, so a stream is never opened
    /// twice. Otherwise it retries CreateFileW every 100 ms until it succeeds, using one set of
    /// access and creation arguments for a command file and another otherwise; the call blocks for
    /// as long as the file cannot be opened. It then records IsCmdFile at offset 16 and returns
    /// true.
    /// </summary>
    public static unsafe bool FileStreamOpen(CSSFileStream* a, bool IsCmdFile, ushort* FileName)
    {
        if (*((int*) ((byte*) a + 12)) != -1)
        {
            return false;
        }
        bool opened;
        if (IsCmdFile)
        {
            while (true)
            {
                void* handle = CreateFileW(FileName, 1073741824u, 0u, null, 2u, 128u, null);
                *((int*) ((byte*) a + 12)) = (int) handle;
                opened = (int) handle != -1;
                if (opened)
                {
                    break;
                }
                Sleep(100);
            }
        }
        else
        {
            while (true)
            {
                void* handle = CreateFileW(FileName, 2147483648u, 0u, null, 3u, 128u, null);
                *((int*) ((byte*) a + 12)) = (int) handle;
                opened = (int) handle != -1;
                if (opened)
                {
                    break;
                }
                Sleep(100);
            }
        }
        *((bool*) ((byte*) a + 16)) = IsCmdFile;
        return opened;
    }

    /// <summary>
    /// Resetting the handle to -1 lets FileStreamOpen accept the stream again and makes
    /// FileStreamIsEnd report true.
    /// </summary>
    public static unsafe void FileStreamClose(CSSFileStream* a)
    {
        CloseHandle((void*) *((int*) ((byte*) a + 12)));
        *((int*) ((byte*) a + 12)) = -1;
    }

    /// <summary>
    /// A closed stream, with handle -1, counts as at the end. Otherwise the result compares what
    /// SetFilePointer returns for a zero move with method 1 against GetFileSize. Both are 32-bit
    /// values, because the high parts are passed as null.
    /// </summary>
    public static unsafe bool FileStreamIsEnd(CSSFileStream* a)
    {
        bool atEnd = true;
        uint handle = (uint) *((int*) ((byte*) a + 12));
        if (handle != uint.MaxValue)
        {
            atEnd = SetFilePointer((void*) handle, 0, null, 1u) == GetFileSize((void*) *((int*) ((byte*) a + 12)), null);
        }
        return atEnd;
    }

    /// <summary>
    /// The declarations from here on bind native functions through MethodImplOptions.Unmanaged with
    /// PreserveSig, so native results come back as plain values rather than exceptions.
    /// SuppressUnmanagedCodeSecurity skips the per-call security stack walk.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern void CoUninitialize();

    /// <summary>
    /// Used for the reference counts at offset 8 in DccManSinkAddRef, BstrConstruct, BstrAddRef and
    /// BstrDataAddRef.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern int InterlockedIncrement(int* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern int memcmp(void* p0, void* p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern void delete(void* p0);

    /// <summary>
    /// Decrements the reference counts in DccManSinkRelease and BstrDataRelease, whose zero result
    /// triggers the cleanup there.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern int InterlockedDecrement(int* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern int CoCreateInstance(_GUID* p0, IUnknown* p1, uint p2, _GUID* p3, void** p4);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern int CoInitialize(void* p0);

    /// <summary>
    /// Backs CharMove and both uint copy helpers, so overlapping ranges are copied correctly.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern void* memmove(void* p0, void* p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern void LockitDestroy(std._Lockit* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SpecialName()]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern std._Lockit* LockitCreate(std._Lockit* p0, int p1);

    /// <summary>
    /// Native allocation used by the character, uint, node and BSTR-block helpers; its blocks are
    /// released with delete.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern void* @new(uint p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern void StringBaseXlen(std._String_base* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern void __CxxUnregisterExceptionObject(void* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern int __CxxRegisterExceptionObject(void* p0, void* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern int __CxxQueryExceptionSize();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern int __CxxDetectRethrow(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern void StringBaseXran(std._String_base* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern int InterlockedExchange(int* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern uint GetACP();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern int GetLocaleInfoA(uint p0, uint p1, sbyte* p2, int p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern uint GetThreadLocale();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern int GetVersionExW(_OSVERSIONINFOW* p0);

    /// <summary>
    /// RaiseExceptionSimple and SimpleArrayGetAt raise through this import.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern void RaiseException(uint p0, uint p1, uint p2, uint* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern void InitializeCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern uint SysStringByteLen(ushort* p0);

    /// <summary>
    /// Paired with SysStringByteLen above to duplicate a string by byte length rather than by
    /// character count.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern ushort* SysAllocStringByteLen(sbyte* p0, uint p1);

    /// <summary>
    /// VariantCopy failures are either recorded in the variant (ComVariant helpers) or passed to
    /// _com_issue_error (VariantConstruct).
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern int VariantCopy(tagVARIANT* p0, tagVARIANT* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern ushort NativeImport01(uint p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern ushort NativeImport02(sbyte* p0, uint* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern ushort NativeImport03(uint p0, sbyte* p1, sbyte* p2, bool p3, uint p4, uint p5);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern ushort NativeImport04(uint p0, sbyte* p1, sbyte* p2, bool p3, uint p4, uint p5);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern int DeleteFileW(ushort* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern int _wrename(ushort* p0, ushort* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern ushort* wcscat(ushort* p0, ushort* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern uint GetTempPathW(uint p0, ushort* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern ushort* wcsncpy(ushort* p0, ushort* p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern ushort* wcscpy(ushort* p0, ushort* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern ushort* wcsrchr(ushort* p0, ushort p1);

    /// <summary>
    /// ContactSetProperty sizes each property buffer from this length.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern uint wcslen(ushort* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern ushort NativeImport05(uint p0, sbyte* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern ushort NativeImport06(uint p0, sbyte* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern ushort FileGetAttributes(uint p0, sbyte* p1, FILE_GetFileAttribsRspStruct_t* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern ushort NativeImport07(uint p0, sbyte* p1, bool* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern ushort NativeImport08(uint p0, sbyte* p1, bool* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern ushort SystemGetDeviceInfo(uint p0, SYSTEM_GetDeviceInfoRspStruct* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern void FILE_ReleaseDirectoryEntries(FILE_GetDirectoryEntriesRspStructC_t** p0, ushort p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern ushort FILE_GetDirectoryEntries(uint p0, sbyte* p1, byte p2, ushort p3, ushort* p4, FILE_GetDirectoryEntriesRspStructC_t** p5);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern ushort NativeImport09(uint p0, sbyte* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern ushort SystemGetTime(uint p0, tm* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern ushort NativeImport10(uint p0, uint* p1, uint* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern ushort SystemGetVersion(uint p0, SYSTEM_GetVersionRspStruct* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern ushort NativeImport11(uint p0, sbyte* p1, bool* p2);

    /// <summary>
    /// Releases the blocks handled in WinModuleClearCreateData, SimpleArrayRemoveAll, TxnDestruct
    /// and WideBufferDestruct.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern void free(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern int UnregisterClassW(ushort* p0, HINSTANCE__* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern void Sleep(uint p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern ushort NativeImport12(uint p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern void NativeImport13();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern uint WaitForSingleObject(void* p0, uint p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern void* CreateMutexW(_SECURITY_ATTRIBUTES* p0, int p1, ushort* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern int ReleaseMutex(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern uint CONAOpenFS(ushort* p0, uint* p1, void** p2, uint* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern uint CONACloseFS(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern uint CONAFreeFileInfoStructure(CONAPI_FILE_INFO* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern uint CONAFreeString(ushort* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern uint CONAWriteFile(void* p0, CONAPI_FILE_INFO* p1, byte* p2, ushort* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern ushort* CONAAllocString(ushort* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern uint CONAInstallApplication(void* p0, uint p1, void* p2, uint p3, ushort* p4, ushort* p5);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern uint CONAGetFileInfo(void* p0, ushort* p1, CONAPI_FILE_INFO* p2, ushort* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern uint CONAFindNextFile(void* p0, CONAPI_FILE_INFO* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern uint CONAFreeFolderInfoStructure(CONAPI_FOLDER_INFO* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern uint CONAFindNextFolder(void* p0, CONAPI_FOLDER_INFO* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern uint CONACopyFile(void* p0, uint p1, ushort* p2, ushort* p3, ushort* p4);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern uint CONADeleteFile(void* p0, ushort* p1, ushort* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern int FileTimeToSystemTime(_FILETIME* p0, _SYSTEMTIME* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern uint DAOpenCA(ushort* p0, uint* p1, uint p2, void** p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern uint CONAOpenDM(void** p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern uint DACloseCA(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern uint CONACloseDM(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern uint CAFreeFolderInfoStructure(CA_FOLDER_INFO* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern uint CAFreeIdListStructure(CA_ID_LIST* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern uint CAEndOperation(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern uint CAFreeItemData(void* p0, uint p1, void* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern uint CAReadItem(void* p0, CA_ITEM_ID* p1, uint p2, uint p3, void* p4);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern uint CABeginOperation(void* p0, uint p1, void** p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern uint CAGetIDList(void* p0, uint p1, uint p2, CA_ID_LIST* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern uint CAGetFolderInfo(void* p0, CA_FOLDER_INFO* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern void* CoTaskMemAlloc(uint p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern void* CONAAllocMemory(uint p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern uint CONAFreeFolderContentStructure(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern int wcsicmp(ushort* p0, ushort* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern uint CONAGetMemoryTypes(void* p0, ushort** p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern uint CONAGetMemoryValues(void* p0, ushort* p1, long* p2, long* p3, long* p4);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern uint CONACreateFolder(void* p0, ushort* p1, ushort* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern uint CONAFreeFileDataMemory(byte* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern uint CONAReadFile(void* p0, CONAPI_FILE_INFO* p1, byte** p2, uint p3, ushort* p4);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern uint CONAFreeDeviceInfoStructure(uint p0, void* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern uint CONAGetDeviceInfo(void* p0, ushort* p1, uint p2, void** p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern uint CONAFindEnd(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern uint CONAFindBegin(void* p0, uint p1, void** p2, ushort* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern uint CACommitOperations(void* p0, CA_ID_LIST* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern uint CAWriteItem(void* p0, CA_ITEM_ID* p1, uint p2, uint p3, void* p4);

    /// <summary>
    /// The error paths above call this and then carry on as if it can return. For example,
    /// ComPtrDirectoryGet still returns the zero pointer afterwards.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern void _com_issue_error(int p0);

    /// <summary>
    /// BstrConstruct and BstrDataConstruct treat a null result for a non-null input as an
    /// allocation failure.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern ushort* SysAllocString(ushort* p0);

    /// <summary>
    /// Frees the string at offset 0 of a BSTR data block in the release and destruct helpers.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern void SysFreeString(ushort* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern void VariantInit(tagVARIANT* p0);

    /// <summary>
    /// VariantDestruct passes a negative result from this call to _com_issue_error.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern int VariantClear(tagVARIANT* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern void* LocalFree(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern void _com_issue_errorex(int p0, IUnknown* p1, _GUID* p2);

    /// <summary>
    /// CloseCOM and FileStreamClose close handles through this import; only CloseCOM checks the
    /// result.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern int CloseHandle(void* p0);

    /// <summary>
    /// The return is marshaled as a one-byte value (UnmanagedType.U1) to match a native one-byte
    /// bool. The two other task imports below use the same marshaling.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe extern bool copyFileFromDevice(CopyTask* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern void* CreateEventW(_SECURITY_ATTRIBUTES* p0, int p1, int p2, ushort* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe extern bool installToDevice(InstallTask* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern int OleRun(IUnknown* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe extern bool copyFileToDevice(CopyTask* p0);

    /// <summary>
    /// PointerArraySetCapacity grows an existing pointer block with this. A null result makes it
    /// zero the array and return 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern void* realloc(void* p0, uint p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern void NativeImport14();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern void* LocalAlloc(uint p0, uint p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern int ReadFile(void* p0, void* p1, uint p2, uint* p3, _OVERLAPPED* p4);

    /// <summary>
    /// OpenCOM and FileStreamOpen compare the returned handle with -1 to detect failure.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern void* CreateFileW(ushort* p0, uint p1, uint p2, _SECURITY_ATTRIBUTES* p3, uint p4, uint p5, void* p6);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern uint CeGetFileAttributes(ushort* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern int FindClose(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern void* FindFirstFileW(ushort* p0, _WIN32_FIND_DATAW* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern int WriteFile(void* p0, void* p1, uint p2, uint* p3, _OVERLAPPED* p4);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern uint CeGetDeviceId();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern int lstrlenW(ushort* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern void NativeImport15();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern int ShowWindow(HWND__* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern HWND__* CreateWindowExW(uint p0, ushort* p1, ushort* p2, uint p3, int p4, int p5, int p6, int p7, HWND__* p8, HMENU__* p9, HINSTANCE__* p10, void* p11);

    /// <summary>
    /// DeviceWindowProc posts a quit with code 0 through this when it receives message 2.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern void PostQuitMessage(int p0);

    /// <summary>
    /// DeviceWindowProc hands every message here after its own handling and returns the result.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern int DefWindowProcW(HWND__* p0, uint p1, uint p2, int p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern ushort RegisterClassExW(tagWNDCLASSEXW* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern void* RegisterDeviceNotificationW(void* p0, void* p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern uint DMAPI_Terminate(uint* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern uint CONAGetDeviceCount(void* p0, uint* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern uint DMAPI_Initialize(uint p0, uint* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern uint CAAPI_Initialize(uint p0, uint* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern void NativeImport16();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern int _DllMainCRTStartup(void* p0, uint p1, void* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern uint GetCurrentThreadId();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern uint CFAPI_GetAPIVersion();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern uint CFAPI_Initialize(uint p0, uint* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern uint FSAPI_GetAPIVersion();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern uint FSAPI_Initialize(uint p0, uint* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern uint DMAPI_GetAPIVersion();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern uint CAGetAPIVersion();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern uint FSAPI_Terminate(uint* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern uint CAAPI_Terminate(uint* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern uint CONAGetDevices(void* p0, uint* p1, CONAPI_DEVICE* p2);

    /// <summary>
    /// PointerArraySetCapacity allocates the first pointer block with this, sized at 4 bytes per
    /// slot.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern void* AllocateBlock(uint p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern int GetVolumeInformationW(ushort* p0, ushort* p1, uint p2, uint* p3, uint* p4, uint* p5, ushort* p6, uint p7);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern uint GetDriveTypeW(ushort* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern uint _getdrives();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern ushort NativeImport17();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern ushort NativeImport18();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern ushort NativeImport19();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern int stopPELRINORConnectionWatcher();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern void NativeImport20();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern void NativeImport21();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern void NativeImport22();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern void NativeImport23();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern ushort* wcschr(ushort* p0, ushort p1);

    /// <summary>
    /// Returns the buffers held by request responses and by BrewStreamFreeBuffer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern void ReleaseBuffer(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern void NativeImport24();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern void NativeImport25();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern void NativeImport26();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern void NativeImport27();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern void NativeImport28();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern void NativeImport29();

    /// <summary>
    /// TxnDestruct and TxnDeletingDestruct call this with a null payload pointer and a length of 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern ushort TxnLayerSend(TXNLAYER_Interface* p0, uint p1, uint p2, ushort p3, byte* p4, ushort p5);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern void TxnLayerDestroy(TXNLAYER_Interface* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern void LeaveCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern void EnterCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern int SetEvent(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern ushort TxnLayerSendRequest(TXNLAYER_Interface* p0, uint p1, uint p2, ushort p3, bool p4, byte* p5, ushort p6);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern ushort TxnLayerSendData(TXNLAYER_Interface* p0, uint p1, uint p2, ushort p3, byte* p4, uint p5);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SpecialName()]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern TXNLAYER_Interface* TxnLayerCreate(TXNLAYER_Interface* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern void NativeImport30();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern void NativeImport31();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern void NativeImport32();

    /// <summary>
    /// Supplies the lengths for CharLength, StringConstruct and StringAssign.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern uint strlen(sbyte* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern void ExceptionDestroy(exception* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SpecialName()]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern exception* ExceptionCreate(exception* p0, exception* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SpecialName()]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern exception* ExceptionCreate(exception* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern void NativeImport33();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern void NativeImport34();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern void NativeImport35();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern void NativeImport36();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern void NativeImport37();

    /// <summary>
    /// ThrowLastError reads this and converts it into an HRESULT.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern uint GetLastError();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern int RegQueryValueExW(HKEY__* p0, ushort* p1, uint* p2, uint* p3, byte* p4, uint* p5);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern HKEY__* SetupDiOpenDevRegKey(void* p0, _SP_DEVINFO_DATA* p1, uint p2, uint p3, uint p4, uint p5);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern int SetupDiEnumDeviceInfo(void* p0, uint p1, _SP_DEVINFO_DATA* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern int SetupDiDestroyDeviceInfoList(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern void* SetupDiGetClassDevsW(_GUID* p0, ushort* p1, HWND__* p2, uint p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern int mktime(tm* p0);

    /// <summary>
    /// WideBufferInit converts narrow text with this, passing the same count as both the source
    /// length and the destination size.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern int MultiByteToWideChar(uint p0, uint p1, sbyte* p2, int p3, ushort* p4, int p5);

    /// <summary>
    /// WideBufferInit uses this for conversions longer than 128 characters; WideBufferDestruct
    /// frees the block with free.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern void* malloc(uint p0);

    /// <summary>
    /// WideBufferInit adds 1 to this length so the terminator is converted too.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern int lstrlenA(sbyte* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern ushort NativeImport38(sbyte* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern void NativeImport39();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern void NativeImport40();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern void NativeImport41();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern void NativeImport42();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern void NativeImport43();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern void NativeImport44();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern void NativeImport45();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern void NativeImport46();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern void NativeImport47();

    /// <summary>
    /// FileStreamIsEnd compares this size with the result of SetFilePointer below.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern uint GetFileSize(void* p0, uint* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static unsafe extern uint SetFilePointer(void* p0, int p1, int* p2, uint p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern void NativeImport48();
}
