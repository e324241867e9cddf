/*
 * Queries the Windows version through kernel32's GetVersionEx with the extended version structure
 * and classifies the result. isSupported accepts version 5.1, or any major version 6 workstation
 * edition. isWindowsVista accepts any major version 6.
 */
using System.Runtime.InteropServices;

namespace TalleMex.Util
{
    // see: http://msdn.microsoft.com/library/default.asp?url=/library/en-us/sysinfo/base/osversioninfoex_str.asp
    public class WindowsVersionUtil
    {
        /// <summary>
        /// Sequential layout keeps the native field order, so GetVersionEx fills each field in
        /// place.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct OSVERSIONINFOEX
        {
            public int dwOSVersionInfoSize;
            public int dwMajorVersion;
            public int dwMinorVersion;
            public int dwBuildNumber;
            public int dwPlatformId;
            /// <summary>
            /// Marshalled as a fixed 128-character inline buffer, matching the native array.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string szCSDVersion;
            public ushort wServicePackMajor;
            public ushort wServicePackMinor;
            public ushort wSuiteMask;
            public byte wProductType;
            public byte wReserved;
        }

        private enum ProductType : byte
        {
            VER_NT_WORKSTATION = 1,
            VER_NT_DOMAIN_CONTROLLER = 2,
            VER_NT_SERVER = 3
        }
        
        [DllImport("kernel32.Dll")]
        private static extern short GetVersionEx(ref OSVERSIONINFOEX o);

        public static bool isSupported()
        {
            // Get the os version and store it to Osinfo variable 
            OSVERSIONINFOEX osinfo = new OSVERSIONINFOEX();
            // GetVersionEx reads the size field to tell which structure it was given, so it is set
            // before the call; if the call fails, the zeroed fields make the checks below return
            // false.
            osinfo.dwOSVersionInfoSize = Marshal.SizeOf(typeof(OSVERSIONINFOEX));
            GetVersionEx(ref osinfo);

            // Major 5 minor 1 returns true, and major 6 with product type 1 (workstation) returns
            // true; major 6 with product type 3 (server), or major 5 minor 0, returns false.
            if ((osinfo.dwMajorVersion == 5)&&(osinfo.dwMinorVersion == 1))
            {
                return true;
            }
            else 
            if ((osinfo.dwMajorVersion == 6)&&(osinfo.wProductType == (int)ProductType.VER_NT_WORKSTATION))
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        public static bool isWindowsVista()
        {
            // Get the os version and store it to Osinfo variable 
            OSVERSIONINFOEX osinfo = new OSVERSIONINFOEX();
            osinfo.dwOSVersionInfoSize = Marshal.SizeOf(typeof(OSVERSIONINFOEX));
            GetVersionEx(ref osinfo);

            
            // Any 6.x version counts, whatever its minor version or product type.
            if (osinfo.dwMajorVersion == 6)
            {
                return true;
            }
            else
            {
                return false;
            }

        }
    }
}
