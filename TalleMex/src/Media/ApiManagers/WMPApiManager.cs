/*
 * Tracks whether Windows Media Player is present and holds one shared player COM object. The
 * static constructor sets the installed flag from the presence of a registry key. Initialize must
 * be called before GetWMPApp returns anything but null, and WMPInitialized records whether
 * creating the player succeeded.
 */
using System;
using WMPLib;
using Microsoft.Win32;
using System.Windows.Forms;
using TalleMex.Util;

namespace TalleMex.Media.ApiManagers
{
    public class WMPApiManager
    {
        const string WMP_REG_PATH = @"Software\Microsoft\Multimedia\WMPlayer";

        private static WindowsMediaPlayerClass m_WMP = null;

        public static WindowsMediaPlayerClass GetWMPApp()
        {
            return m_WMP;
        }

        static WMPApiManager()
        {
            SetWMPInstalled();
        }

        private static Boolean m_bInstalled = false;
        public static Boolean isWMPInstalled
        {
            get
            {
                return m_bInstalled;
            }
        }

        private static void SetWMPInstalled()
        {
            RegistryKey WMPKey = Registry.LocalMachine.OpenSubKey(WMP_REG_PATH);
            // Only the key's existence is checked; none of its values are read.
            m_bInstalled = (WMPKey != null);
        }

        private static Boolean m_WMPInitialized = false;
        public static Boolean WMPInitialized
        {
            get
            {
                return m_WMPInitialized;
            }
            set
            {
                m_WMPInitialized = value;
            }
        }

        public static void Initialize()
        {
            try
            {
                if (m_WMP == null)
                {
                    m_WMP = new WindowsMediaPlayerClass();
                    m_WMPInitialized = true;
                }
            }
            catch (Exception ex)
            {
                // A failed COM creation is logged and leaves m_WMP null, so a later call to
                // Initialize tries again.
                Logger.VerboseWrite(ex);
                m_WMPInitialized = false;
            }
        }
    }
}
