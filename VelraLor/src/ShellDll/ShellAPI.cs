/*
 * Gathers the P/Invoke entry points, structures and flag enums that the shell interfaces need.
 * SHGetDesktopFolder yields the root folder as a raw interface pointer, and SHGetFileInfo fills an
 * SHFILEINFO for an item. Every structure uses sequential layout so its fields keep the native
 * order and offsets.
 */
using System;
using System.Runtime.InteropServices;

namespace ShellDll
{
    /// <summary>
    /// Win32 shell declarations (shell32 functions, structures and flags) used by the shell
    /// interfaces of this folder and by the image previewer.
    /// </summary>
    public class ShellAPI
    {
        /// <summary>
        /// Holds the same GUID as the Guid attribute on IShellFolder. It is a static field, not
        /// readonly, because a readonly field cannot be passed by ref outside a constructor, and
        /// BindToObject takes riid by ref.
        /// </summary>
        public static Guid IID_IShellFolder = new Guid("000214E6-0000-0000-C000-000000000046");

        /// <summary>
        /// Returns an HRESULT. On success ppshf is a raw interface pointer that must be wrapped
        /// with Marshal.GetObjectForIUnknown and released when done.
        /// </summary>
        [DllImport("shell32.dll")]
        public static extern int SHGetDesktopFolder(out IntPtr ppshf);

        /// <summary>
        /// The first argument is an IntPtr so that, with SHGFI.PIDL set, it carries a PIDL instead
        /// of a path. cbFileInfo must be Marshal.SizeOf(typeof(SHFILEINFO)). CharSet.Auto matches
        /// SHFILEINFO's, so the function and the structure pick the same wide or narrow form.
        /// </summary>
        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SHGetFileInfo(IntPtr pidl, FILE_ATTRIBUTE dwFileAttributes,
            ref SHFILEINFO psfi, int cbFileInfo, SHGFI uFlags);

        [StructLayout(LayoutKind.Sequential)]
        public struct POINT
        {
            public int x;
            public int y;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct SIZE
        {
            public int cx;
            public int cy;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct FORMATETC
        {
            /// <summary>
            /// Clipboard format identifier, declared short to match the native 16-bit field.
            /// </summary>
            public short cfFormat;
            public IntPtr ptd;
            public int dwAspect;
            public int lindex;
            public int tymed;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct STGMEDIUM
        {
            public int tymed;
            /// <summary>
            /// A native union: it holds whichever handle or pointer kind tymed names, not only an
            /// HGLOBAL.
            /// </summary>
            public IntPtr hGlobal;
            public IntPtr pUnkForRelease;
        }

        /// <summary>
        /// Unicode CharSet makes pwcsName marshal as a wide string.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct STATSTG
        {
            public string pwcsName;
            public int type;
            public long cbSize;
            public System.Runtime.InteropServices.ComTypes.FILETIME mtime;
            public System.Runtime.InteropServices.ComTypes.FILETIME ctime;
            public System.Runtime.InteropServices.ComTypes.FILETIME atime;
            public int grfMode;
            public int grfLocksSupported;
            public Guid clsid;
            public int grfStateBits;
            public int reserved;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct CMINVOKECOMMANDINFOEX
        {
            /// <summary>
            /// Must be set to Marshal.SizeOf of this structure before the call.
            /// </summary>
            public int cbSize;
            public int fMask;
            public IntPtr hwnd;
            /// <summary>
            /// An IntPtr, not a string, because the verb may be either a string pointer or a
            /// command offset packed into the pointer value.
            /// </summary>
            public IntPtr lpVerb;
            [MarshalAs(UnmanagedType.LPStr)] public string lpParameters;
            [MarshalAs(UnmanagedType.LPStr)] public string lpDirectory;
            public int nShow;
            public int dwHotKey;
            public IntPtr hIcon;
            [MarshalAs(UnmanagedType.LPStr)] public string lpTitle;
            public IntPtr lpVerbW;
            [MarshalAs(UnmanagedType.LPWStr)] public string lpParametersW;
            [MarshalAs(UnmanagedType.LPWStr)] public string lpDirectoryW;
            [MarshalAs(UnmanagedType.LPWStr)] public string lpTitleW;
            public POINT ptInvoke;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct SHDRAGIMAGE
        {
            public SIZE sizeDragImage;
            public POINT ptOffset;
            public IntPtr hbmpDragImage;
            public int crColorKey;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;
            /// <summary>
            /// Fixed inline buffer of 260 characters; longer names are cut short by the marshaler.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)] public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)] public string szTypeName;
        }

        /// <summary>Mouse button and modifier key state (MK_ values).</summary>
        [Flags]
        public enum MK : int { }

        /// <summary>Advise flags of a data connection (ADVF_ values).</summary>
        [Flags]
        public enum ADVF : int { }

        /// <summary>Context menu flags (CMF_ values).</summary>
        [Flags]
        public enum CMF : uint { }

        /// <summary>Command string requests (GCS_ values).</summary>
        [Flags]
        public enum GCS : uint { }

        /// <summary>Info tip flags (QITIPF_ values).</summary>
        [Flags]
        public enum QITIPF : int { }

        [Flags]
        public enum SFGAO : uint
        {
            FOLDER = 0x20000000
        }

        [Flags]
        public enum SHCONTF : int
        {
            NONFOLDERS = 0x0040,
            INCLUDEHIDDEN = 0x0080
        }

        [Flags]
        public enum SHGFI : uint
        {
            /// <summary>
            /// Tells SHGetFileInfo that its first argument is a PIDL.
            /// </summary>
            PIDL = 0x000000008,
            DISPLAYNAME = 0x000000200
        }

        [Flags]
        public enum FILE_ATTRIBUTE : uint
        {
            NORMAL = 0x00000080
        }
    }
}
