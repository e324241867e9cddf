/*
 * Entry point that lets only one launcher run at a time, using a named mutex. When the licensing
 * check reports the full GUI, it runs the tray form; otherwise it shows a localized notice and
 * exits.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using TalleMex.Util.Licensing;
using TalleMex.Util.Localization;

namespace LorreRenLauncher
{
    public class Program
    {
        #region Private constants
        /// <summary>
        /// Every launcher instance must use this same name for the single-instance check to work.
        /// </summary>
        private const String ApplicationUniqueMutexName = "LorreRenLauncherMutex";
        #endregion

        #region private static properties

        private static String LauncherIsAvailableInFullVersion
        {
            get
            {
                // The text is looked up by key on each access rather than cached.
                return Localizer.GetString("LauncherIsAvailableInFullVersion");
            }
        }

        private static String WarningText
        {
            get
            {
                return Localizer.GetString("WarningText");
            }
        }
        #endregion

        #region Private constructor
        private Program()
        {
        }


        #endregion

        [STAThread]
        static void Main()
        {
            Boolean createdNew;
            // When createdNew is false, another instance already holds the mutex, and this process
            // ends without any message.
            Mutex applicationUniqueMutex = new Mutex(true, ApplicationUniqueMutexName, out createdNew);
            if (createdNew)
            {
                if (LicensingManager.isFullGui())
                {

                    Application.Run(new MainForm());
                }
                else
                {
                    MessageBox.Show(Program.LauncherIsAvailableInFullVersion, Program.WarningText, MessageBoxButtons.OK);
                }
                // Released only after the message loop or the notice returns, on the thread that
                // acquired it.
                applicationUniqueMutex.ReleaseMutex();
            }

        }
    }
}
