/*
 * Part of a static manager for the iTunes COM application. It detects installation from the
 * registry, looks up playlists by ID, reacts to iTunes events and can minimize the iTunes window
 * from a background thread. The static constructor sets the installed flag once. m_iTunes and the
 * initialized and COM-enabled flags are shared state that the event handlers change, and a quit
 * clears the app reference. Minimizing first uses FindWindow to check that iTunes is open, then
 * EnumWindows with EnumWindowsProc to find and minimize the matching visible window.
 */
using System;
using System.Text;
using iTunesLib;
using Microsoft.Win32;
using System.Windows.Forms;
using TalleMex.Util;
using System.Threading;
using System.Runtime.InteropServices;

namespace TalleMex.Media.ApiManagers
{
    public partial class iTunesApiManager
    {
        const string ITUNES_UNINSTALL_REG_PATH = @"Software\Microsoft\Windows\CurrentVersion\Uninstall";
        const string ITUNES_UNINSTALL_REG_KEYNAME = "DisplayName";
        const string ITUNES_APPLICATION_NAME = "iTunes";

        /// <summary>
        /// Starts true and is flipped by the COM enabled and disabled event handlers.
        /// </summary>
        private static Boolean comCallsEnabled = true;

        #region Interop with Windows API

        [DllImport("user32.dll")]
        private static extern int ShowWindow(IntPtr hWnd, int nCmdShow);
        [DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
        [DllImport("user32.dll")]
        private static extern int EnumWindows(EnumWindowsProcDelegate lpEnumFunc, int lParam);
        private delegate int EnumWindowsProcDelegate(IntPtr hWnd, int lParam);
        [DllImport("User32.Dll")]
        private static extern void GetWindowText(IntPtr h, StringBuilder s, int nMaxCount);
        [DllImport("User32.Dll")]
        private static extern int GetClassName(IntPtr hWnd, StringBuilder lpClassName, int nMaxCount);
        [DllImport("user32")]
        private static extern int IsWindowVisible(IntPtr hwnd);
        #endregion
        private static iTunesApp m_iTunes = null;

        public static Boolean COMCallsEnabled
        {
            get
            {
                // Initialize runs on every read, before the flag is returned.
                Initialize();
                return comCallsEnabled;
            }
        }

        public static iTunesApp GetiTunesApp()
        {
            return m_iTunes;
        }

        static iTunesApiManager()
        {
            SetiTunesInstalled();
        }

        private static Boolean m_bInstalled = false;
        public static Boolean isiTunesInstalled
        {
            get
            {
                return m_bInstalled;
            }
        }

        private static void SetiTunesInstalled()
        {
            // Cleared first so that any early return below leaves iTunes reported as not
            // installed.
            m_bInstalled = false;

            RegistryKey iTunesKey = Registry.LocalMachine.OpenSubKey(ITUNES_UNINSTALL_REG_PATH);
            if (iTunesKey == null)
                return;

            String[] keys = iTunesKey.GetSubKeyNames();
            // Walks every subkey of the Uninstall key, looking for a DisplayName value exactly
            // equal to 'iTunes'. The first match sets the flag and stops the search.
            for (int i = 0; i <= keys.GetUpperBound(0); i++)
            {
                iTunesKey = Registry.LocalMachine.OpenSubKey(ITUNES_UNINSTALL_REG_PATH + @"\" + keys[i]);
                // If a subkey cannot be opened, the whole search ends here with the flag still
                // false.
                if (iTunesKey == null)
                    return;

                String[] values = iTunesKey.GetValueNames();
                for (int j = 0; j <= values.GetUpperBound(0); j++)
                {
                    if (values[j] == ITUNES_UNINSTALL_REG_KEYNAME)
                    {
                        String value = iTunesKey.GetValue(values[j]).ToString();
                        if (value == ITUNES_APPLICATION_NAME)
                        {
                            m_bInstalled = true;
                            return;
                        }
                    }
                }
            }
        }
        private static Boolean m_iTunesInitialized = false;
        public static Boolean iTunesInitialized
        {
            get
            {
                return m_iTunesInitialized;
            }
            set
            {
                m_iTunesInitialized = value;
            }
        }

        #region iTunes window manipulators
        private static int EnumWindowsProc(IntPtr hWnd, int lParam)
        {
            // Only visible windows whose title and class name are both 'iTunes' are minimized. The
            // StringBuilder is reused for the class name once the title matches.
            if (IsWindowVisible(hWnd) != 0)
            {
                StringBuilder WindowText = new StringBuilder(1024);
                GetWindowText(hWnd, WindowText, WindowText.Capacity);
                if (WindowText.ToString() == ITUNES_APPLICATION_NAME)
                {
                    GetClassName(hWnd, WindowText, WindowText.Capacity);
                    if (WindowText.ToString() == ITUNES_APPLICATION_NAME)
                    {
                        // 6 is the Win32 SW_MINIMIZE command. Returning 0 stops EnumWindows after
                        // the first match, and every other window returns 1 so enumeration
                        // continues.
                        ShowWindow(hWnd, 6);
                        return 0;
                    }
                }
            }
            return 1;
        }
        private static Boolean isItunesStarted()
        {
            // Looks for a top-level window whose class and title are both 'iTunes'.
            IntPtr hWnd = FindWindow(ITUNES_APPLICATION_NAME, ITUNES_APPLICATION_NAME);
            return (hWnd != IntPtr.Zero);
        }
        private static Boolean minimizeItunesWindow()
        {
            IntPtr hWnd = FindWindow(ITUNES_APPLICATION_NAME, ITUNES_APPLICATION_NAME);
            if (hWnd != IntPtr.Zero)
            {
                // FindWindow only confirms that the window exists; the minimizing happens in
                // EnumWindowsProc. True is returned whether or not a visible window matched.
                EnumWindows(new EnumWindowsProcDelegate(EnumWindowsProc), 0);
                return true;
            }
            return false;
        }
        private static void MinimizeItunesWindowProc()
        {

            int nAttempt = 0;
            // Polls up to 100 times, 10 seconds apart, so it waits roughly 1000 seconds for the
            // iTunes window to appear. It then waits 10 seconds more and minimizes once more,
            // whether or not an earlier attempt succeeded.
            while (nAttempt < 100 && !minimizeItunesWindow())
            {
                nAttempt++;
                Thread.Sleep(10000);
            }

            Thread.Sleep(10000);
            minimizeItunesWindow();
        }
        private static void MinimizeItunesThreadStart()
        {
            Thread hThread = new Thread(new ThreadStart(MinimizeItunesWindowProc));
            hThread.Name = "Minimizing Itunes Window Thread";
            // A background thread does not keep the process alive, so exiting the application ends
            // the polling.
            hThread.IsBackground = true;
            hThread.Start();
        }

        #endregion
        public static IITPlaylist getiTunesPlayList(int playListID)
        {
            IITObject itObj = null;
            try
            {
                // Looks the ID up in the library source's track database. If m_iTunes is null or
                // the lookup throws, the exception is logged and null is returned.
                itObj = m_iTunes.GetITObjectByID(0, playListID, 0, m_iTunes.LibrarySource.TrackDatabaseID);
            }
            catch (Exception ex)
            {
                Logger.VerboseWrite(ex);
            }

            if (itObj != null)
            {
                // The cast throws InvalidCastException if the ID names an object that is not a
                // playlist.
                return (IITPlaylist)itObj;
            }
            return null;
        }

        private static void iTunes_OnPlayerQuit()
        {
            // After iTunes quits, the flag and the reference are cleared, so later calls see
            // iTunes as not initialized.
            iTunesInitialized = false;
            m_iTunes = null;
        }
        private static void iTunes_OnPlayerQuitNotify()
        {
            Logger.Write("iTunes has ben closed. SlingShot can only work with iTunes items if iTunes itself is running");
            MessageBox.Show(
                   "Warning: You must have iTunes running in order for Mobile Media to have access to your songs and playlists",
                   "Warning",
                   MessageBoxButtons.OK,
                   MessageBoxIcon.Warning);
        }
        private static void iTunes_OnPlayerUIEnabled()
        {
            Logger.Write("iTunes UI has been ENABLED");
        }
        private static void iTunes_OnCOMCallsEnabled()
        {
            Logger.Write("iTunes COM components have been ENABLED");
            comCallsEnabled = true;
        }
        private static void iTunes_OnCOMCallsDisabled(ITCOMDisabledReason Reason)
        {
            Logger.Write("iTunes COM components have been DISABLED: {0}", Logger.LogStyle.none, Reason);
            // COMCallsEnabled reports false from here until the enabled event arrives.
            comCallsEnabled = false;
        }
    }
}
