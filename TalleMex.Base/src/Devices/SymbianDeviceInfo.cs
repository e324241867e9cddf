/*
 * Holds descriptive values for a Symbian device as plain public fields, with no behavior of its
 * own.
 */
using System;

namespace TalleMex.Devices
{
    public class SymbianDeviceInfo
    {
        public String TypeName;
        public String SWVersion;
        public String Language;
        public UInt32 SystemType;
        public UInt32 SyncSupport;
        public UInt32 FileSystemSupport;
    }

}
