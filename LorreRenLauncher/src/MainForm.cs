/*
 * Runs as a hidden tray form that starts the sibling application executable on request or when a
 * device becomes active. Menu clicks, the tray double-click and every device callback all lead to
 * startLorreRen, which resolves the executable next to the launcher's own entry assembly. Load
 * initializes IxvaRex.CTalvetraMobile, hooks one delegate per device family and reads the
 * launch-on-startup state from the current user's Run key. Closing unhooks the devices and
 * uninitializes. The Detect Devices check mark is read on each device event, so toggling it takes
 * effect at once without re-registering anything.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using Microsoft.Win32;
using TalleMex.Devices;
using TalleMex.Util.Licensing;
using TalleMex.Util.Localization;

namespace LorreRenLauncher
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Per-user Run key under HKEY_CURRENT_USER; Windows starts the program named by each value
        /// here at logon.
        /// </summary>
        private const String CURRENT_USER_RUN_KEY = "Software\\Microsoft\\Windows\\CurrentVersion\\Run";
        /// <summary>
        /// Name of the Run value that holds the launcher path; the read, delete and write code all
        /// use this same name.
        /// </summary>
        private const String LORREREN_RUN_KEY_VALUE = "LorreRen";
        private const String LORREREN_APPLICATION_NAME = "LorreRen.exe";

        /// <summary>
        /// Composite format whose {0} receives the full executable path that failed to start.
        /// </summary>
        private const String CANNOT_START_APPLICATION_MESSAGE_FORMAT = "Cannot start TalvetraMobile MEDIA application ({0})!";

        public MainForm()
        {
            InitializeComponent();         
        }

        #region UI events handlers

        private void menuItemExit_Click(object sender, EventArgs e)
        {
            // Closing the form raises MainForm_Closing, which tears down device notifications
            // before the message loop ends.
            Close();
        }

        private void menuItemStart_Click(object sender, EventArgs e)
        {
            startLorreRen();            
        }

        private void menuItemDetectDevices_Click(object sender, EventArgs e)
        {
            // Only flips the check mark, since deviceDetected reads it on every event. The value
            // is not saved, so each run starts with the designer's checked state.
            menuItemDetectDevices.Checked = !menuItemDetectDevices.Checked;
        }

        private void menuItemLaunchOnStartup_Click(object sender, EventArgs e)
        {
            // The menu state is flipped first and then written to the registry, so the Run value
            // follows what the user now sees checked.
            menuItemLaunchOnStartup.Checked = !menuItemLaunchOnStartup.Checked;
            setLaunchOnStartupEnabled(menuItemLaunchOnStartup.Checked);
        }

        #endregion

        #region Main form events handlers

        /// <summary>
        /// CTalvetraMobile is initialized before any device notification is registered.
        /// MainForm_Closing undoes these steps in reverse order, so keep the two methods in step.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            IxvaRex.CTalvetraMobile.Initialize();
            registerDeviceEvents();
            // Reading the state also deletes a Run value that points at a different path, so the
            // item is checked only when the entry would start this launcher.
            menuItemLaunchOnStartup.Checked = this.isLaunchOnStartupEnabled();
        }

        private void MainForm_Closing(object sender, CancelEventArgs e)
        {
            // Devices are unhooked before IxvaRex.CTalvetraMobile is uninitialized, the reverse of
            // the load order.
            unRegisterDeviceEvents();
            IxvaRex.CTalvetraMobile.Uninitialize();
        }

        #endregion

        #region notify icon events handlers
        private void notifyIcon_DoubleClick(object sender, EventArgs e)
        {
            startLorreRen();            
        }
        #endregion

        #region device events handlers

        private void deviceDetected(DeviceEventType eventType)
        {
            // Only activation starts the application; other event types, and any event while
            // Detect Devices is unchecked, are ignored.
            if ((eventType == DeviceEventType.DeviceActive) && menuItemDetectDevices.Checked)
            {
                startLorreRen();
            }
        }
        
        /// <summary>
        /// Each device family has its own delegate signature with a string or Guid id; the id is
        /// dropped and only the event type is forwarded.
        /// </summary>
        private void devEvents_onDeviceEventFlash(DeviceEventType eventType, string deviceID)
        {
            deviceDetected(eventType);
        }

        private void devEvents_onDeviceEventWinMobile(DeviceEventType eventType, Guid deviceID)
        {
            deviceDetected(eventType);
        }

        private void devEvents_onDeviceEventSymbian(DeviceEventType eventType, String deviceID)
        {
            deviceDetected(eventType);
        }

        private void devEvents_onDeviceEventPELRINOR(DeviceEventType eventType, String deviceID)
        {
            deviceDetected(eventType);
        }

        private void devEvents_onDeviceEventBREW(DeviceEventType eventType, string deviceID)
        {
            deviceDetected(eventType);
        }
        #endregion

        #region Utility routines
        private void registerDeviceEvents()
        {
            // For each family the delegate is assigned first and RegDeviceNotification is called
            // after it, in the same order for all five families.
            IxvaRex.DeviceNotificationFlash.flashDelegate = new TalleMex.Devices.DeviceEvents.onDeviceEventFlashDelegate(this.devEvents_onDeviceEventFlash);
            IxvaRex.DeviceNotificationFlash.RegDeviceNotification();

            IxvaRex.DeviceNotificationWinMobile.winMobileDelegate = new TalleMex.Devices.DeviceEvents.onDeviceEventWinMobileDelegate(this.devEvents_onDeviceEventWinMobile);
            IxvaRex.DeviceNotificationWinMobile.RegDeviceNotification();

            IxvaRex.DeviceNotificationSymbian.symbianDelegate = new TalleMex.Devices.DeviceEvents.onDeviceEventSymbianDelegate(this.devEvents_onDeviceEventSymbian);
            IxvaRex.DeviceNotificationSymbian.RegDeviceNotification();

            IxvaRex.DeviceNotificationPELRINOR.pelrinorDelegate = new TalleMex.Devices.DeviceEvents.onDeviceEventPELRINORDelegate(this.devEvents_onDeviceEventPELRINOR);
            IxvaRex.DeviceNotificationPELRINOR.RegDeviceNotification();

            IxvaRex.DeviceNotificationBREW.brewDelegate = new TalleMex.Devices.DeviceEvents.onDeviceEventBREWDelegate(this.devEvents_onDeviceEventBREW);
            IxvaRex.DeviceNotificationBREW.RegDeviceNotification();
        }

        private void unRegisterDeviceEvents()
        {
            IxvaRex.DeviceNotification.DeRegDeviceNotification();
            IxvaRex.DeviceNotification.DeRegDeviceNotification();
            IxvaRex.DeviceNotification.DeRegDeviceNotification();
            IxvaRex.DeviceNotification.DeRegDeviceNotification();
            IxvaRex.DeviceNotificationBREW.DeRegDeviceNotification();
        }

        private String getLorreRenLauncherDirectory()
        {
            // The directory comes from the entry assembly's location, not the working directory,
            // so a shortcut with another working folder still finds the application.
            return Path.GetDirectoryName(this.getLorreRenLauncherPath());        
        }

        /// <summary>
        /// The application must sit beside the launcher. A launcher at dir\Launcher.exe starts
        /// dir\LorreRen.exe.
        /// </summary>
        private String getLorreRenPath()
        {
            return Path.Combine(this.getLorreRenLauncherDirectory(), LorreRenLauncher.MainForm.LORREREN_APPLICATION_NAME);
        }

        private void startLorreRen()
        {
            String path = this.getLorreRenPath();
            try
            {
                // Each call starts a new process; nothing checks whether the application is
                // already running. Any exception, for example a missing file, is caught below.
                Process.Start(path);
            }
            catch (Exception)
            {
                // The dialog is owned by this hidden form and shows the full path, so the user can
                // see where the launcher looked.
                MessageBox.Show(this,
                                String.Format(LorreRenLauncher.MainForm.CANNOT_START_APPLICATION_MESSAGE_FORMAT, path),
                                "Error!",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }            
        }

        private String getLorreRenLauncherPath()
        {
            // Full path of the launcher's own executable; this same string is written to the Run
            // value and compared against it.
            return Assembly.GetEntryAssembly().Location;
        }

        private Boolean isLaunchOnStartupEnabled()
        {
            Boolean retValue = false;
            // Opened writable because a stale value may be deleted below. If the key is missing,
            // the method reports disabled.
            RegistryKey runKey = Registry.CurrentUser.OpenSubKey(LorreRenLauncher.MainForm.CURRENT_USER_RUN_KEY, true);
            if (runKey != null)
            {
                Object value = runKey.GetValue(LorreRenLauncher.MainForm.LORREREN_RUN_KEY_VALUE);
                if (value != null)
                {
                    // Case-insensitive comparison, so C:\App\Launcher.exe matches
                    // c:\app\launcher.exe.
                    retValue = (String.Compare(value.ToString(), this.getLorreRenLauncherPath(), true) == 0);
                    if (!retValue)
                    {
                        // A value left by a launcher at another location is removed, so after the
                        // launcher moves the user must enable the option again.
                        runKey.DeleteValue(LorreRenLauncher.MainForm.LORREREN_RUN_KEY_VALUE, false);
                    }
                }
            }
            return retValue;
        }

        private void setLaunchOnStartupEnabled(Boolean enabled)
        {
            // If the Run key cannot be opened, nothing is written, but the menu check mark stays
            // as toggled.
            RegistryKey runKey = Registry.CurrentUser.OpenSubKey(LorreRenLauncher.MainForm.CURRENT_USER_RUN_KEY, true);
            if (runKey != null)
            {
                if (enabled)
                {
                    runKey.SetValue(LorreRenLauncher.MainForm.LORREREN_RUN_KEY_VALUE, this.getLorreRenLauncherPath());
                }
                else
                {
                    // Passing false means no exception is thrown when the value is already absent,
                    // so disabling twice is harmless.
                    runKey.DeleteValue(LorreRenLauncher.MainForm.LORREREN_RUN_KEY_VALUE, false);                    
                }
            }
        }
        #endregion
    }
}
