/*
 * Declares shared enumerations: one tags device kinds and contact address parts, and one names
 * device activity events.
 */
using System;

namespace TalleMex.Devices
{
    public enum Tags
    {
        /// <summary>
        /// Values 0 to 9 tag device kinds; from 101 up they are address part ids, home parts at 101
        /// to 106 and work parts at 111 to 116, with the same last digit for the same part.
        /// </summary>
        Phone = 0,
        Default = 1,
        Drive = 2,
        PELRINOR = 3,
        Symbian = 4,
        S40 = 5,
        SymbianS60 = 6,
        WindowsMobile = 7,
        BREW = 8,
        BlackBerry = 9,
        // Ids of the address parts in the PELRINOR client's contact commands, in this order.
        KUidContactFieldAdrLocality = 101,
        KUidContactFieldAdrCountry = 102,
        KUidContactFieldAdrStreet = 103,
        KUidContactFieldAdrPobox = 104,
        KUidContactFieldAdrZipCode = 105,
        KUidContactFieldAdrRegion = 106,
        KUidContactFieldWorkAdrLocality = 111,
        KUidContactFieldWorkAdrCountry = 112,
        KUidContactFieldWorkAdrStreet = 113,
        KUidContactFieldWorkAdrPobox = 114,
        KUidContactFieldWorkAdrZipCode = 115,
        KUidContactFieldWorkAdrRegion = 116
    }


    /// <summary>
    /// With no explicit values, DeviceActive is 0 and DeviceInactive is 1.
    /// </summary>
    [FlagsAttribute]
    public enum DeviceEventType : int
    {
        DeviceActive,
        DeviceInactive
    }
 }
