/*
 * Writes environment details to the log in one shared dark-blue bold style: product version,
 * machine, OS, CLR, user and start folder, then registry probes for ActiveSync and Nokia PC Suite.
 * Each probe catches and logs its own errors, so a failed probe does not stop the rest. Separate
 * methods log Symbian API versions that callers have detected, in the same style.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace TalleMex.Util
{
	//
	// a place to gather system info for logging or tech supporting purpose
	//
	public class SystemInfo
	{
		/// <summary>
		/// Public and writable, so changing it restyles every later system-info line.
		/// </summary>
		public static Logger.LogStyle Style = Logger.LogStyle.DarkBlue | Logger.LogStyle.Bold;

		public SystemInfo()
		{
		}

		/// <summary>
		/// Read from the Windows Forms Application class, so it reports the running application's
		/// product version.
		/// </summary>
		public static string SlingShotBuild
		{
			get 
			{   
				return Application.ProductVersion;
			}
		}

        /// <summary>
        /// An exception in any of the first six lines skips the lines after it and is logged.
        /// </summary>
        public static void WriteSystemInfo()
        {
            try
            {
                Logger.Write("Product Version: {0}", Style, SlingShotBuild);
                Logger.Write("Machine name: {0}", Style, Environment.MachineName);
                Logger.Write("OS version: {0}", Style, Environment.OSVersion);
                Logger.Write("CLR version: {0}", Style, Environment.Version);
                Logger.Write("Current user: {0}", Style, Environment.UserName);
                Logger.Write("Running from {0}", Style, Application.StartupPath);
                WriteActiveSyncVersion();
                WriteNokiaPCSuiteVersion();

            }
            catch (Exception e)
            {
                Logger.Write(e);
            }
            catch
            {
            }
        }

        private static void WriteActiveSyncVersion()
        {
            try
            {
                // Opens the key read-only; a null result means the key is absent and is reported
                // as not detected, and missing version values format as empty text.
                RegistryKey applicationKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows CE Services");
                if (applicationKey != null)
                {
                    Logger.Write("Microsoft ActiveSync is detected. Version {0}.{1}", Style, applicationKey.GetValue("MajorVersion"), applicationKey.GetValue("MinorVersion"));
                }
                else
                {
                    Logger.Write("Microsoft ActiveSync is not detected.", Style);
                }
            }
            catch (Exception e)
            {
                Logger.Write(e);
            }
            catch
            {
            }
        }

        private static void WriteNokiaPCSuiteVersion()
        {
            try
            {
                RegistryKey nokiaKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Nokia");
                if (nokiaKey != null)
                {
                    // A value that is not a string makes the cast throw, which is caught and
                    // logged below; nothing is logged when the key or value is absent.
                    string keyvalueString = (string)nokiaKey.GetValue("PCSuiteBuildNumber");
                    if (keyvalueString != null)
                    {
                        Logger.Write("Nokia PC Suite is detected. Version {0}", Style, keyvalueString);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Write(e);
            }
            catch
            {
            }
        }

        /// <summary>
        /// These four methods only log a version string supplied by the caller; they do no
        /// detection themselves.
        /// </summary>
        public static void WriteSymbianContentAccessAPIversion(string version)
        {
            Logger.Write("Symbian Content Access API version {0} detected.", Style, version);
        }

        public static void WriteSymbianDeviceManagementAPIversion(string version)
        {
            Logger.Write("Symbian Device Management API version {0} detected.", Style, version);
        }

        public static void WriteSymbianFileSystemAPIversion(string version)
        {
            Logger.Write("Symbian File System API version {0} detected.", Style, version);
        }

        public static void WriteSymbianCommonFunctionsAPIversion(string version)
        {
            Logger.Write("Symbian Common Functions API version {0} detected.", Style, version);
        }
	}
}
