using System;

namespace TalleMex.Devices
{
    /// <summary>
    /// Numeric values are explicit, so they stay fixed if members are reordered.
    /// </summary>
    public enum Tags
    {
        Phone = 0,
        Default = 1,
        Drive = 2,
        PELRINOR = 3,
        Symbian = 4,
        S40 = 5,
        SymbianS60 = 6,
        WindowsMobile = 7,
        BREW = 8,
        BlackBerry = 9
    }


    /// <summary>
    /// Marked as flags, but the members are 0 and 1, so DeviceActive is the zero value and cannot
    /// be tested as a bit.
    /// </summary>
    [FlagsAttribute]
    public enum DeviceEventType : int
    {
        DeviceActive,
        DeviceInactive
    }
 }
