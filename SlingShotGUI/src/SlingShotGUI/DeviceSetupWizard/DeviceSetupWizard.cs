/*
 * Runs a modal, borderless wizard that installs a device client. The caller hands in a device id,
 * and the wizard shows a start page, starts an upload through the shared application engine and
 * waits for its completion event. It then asks the user to confirm on the device, verifies the
 * client and shows the result. Each page is a user control created once in the constructor and
 * swapped in by switchPageTo, with each page's button events wired to handlers that advance the
 * flow. The device id, success flag and error are kept in fields and copied back to the caller
 * once the dialog closes.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using TalleMex.DeviceManager;
using TalleMex.Engine;
using TalleMex.Engine.EngineParts;
using TalleMex.Util.Localization;
using SlingShotGUI.DeviceSetupWizard;

namespace SlingShotGUI.DeviceSetupWizard
{
    public class DeviceSetupWizard : Form
    {
        /// <summary>
        /// The localized text is looked up again on every access rather than cached.
        /// </summary>
        private static string NewDeviceClickCancelMessageFormat
        {
            get
            {
                return Localizer.GetString("NewDeviceClickCancelMessageFormat");
            }
        }

        private static string WarningText
        {
            get
            {
                return Localizer.GetString("WarningText");
            }
        }

        /// <summary>
        /// This stays null here because no designer components are added, so Dispose skips it.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private UserControl currentPage = null;
        private PageNewDevice pageNewDevice;
        private PageInstallingDevice pageInstallingDevice;
        private PageConfirmOnDevice pageConfirmOnDevice;
        private PageDeviceInstalled pageDeviceInstalled;
        /// <summary>
        /// Set only after the post-upload check passes, so it stays false if the wizard is closed
        /// early or any step fails.
        /// </summary>
        private bool installSuccessfull = false;
        public bool InstallSuccessfull { get { return installSuccessfull; } }
        /// <summary>
        /// Holds the error from the upload or from the final check, and is null when none was
        /// reported.
        /// </summary>
        private Exception installError = null;
        public Exception InstallError { get { return installError; } }

        /// <summary>
        /// Starts as the caller's id and is replaced by the id reported when the upload completes.
        /// </summary>
        private DeviceIdGeneric deviceId = null;

        /// <summary>
        /// Returns false without showing anything when devId is null. Otherwise it blocks until the
        /// wizard closes, then writes the current id and any error back through the ref parameters
        /// and returns whether installation was confirmed.
        /// </summary>
        public static bool DoInstall(IWin32Window owner, ref DeviceIdGeneric devId, ref Exception error)
        {
            if (devId == null)
            {
                return false;
            }

            DeviceSetupWizard frmSetupWizard = new DeviceSetupWizard();
            frmSetupWizard.deviceId = devId;
            // The result page receives the id as passed in, before the dialog opens.
            frmSetupWizard.pageDeviceInstalled.DeviceID = devId;
            frmSetupWizard.ShowDialog(owner);
            devId = frmSetupWizard.deviceId;
            error = frmSetupWizard.InstallError;
            return frmSetupWizard.InstallSuccessfull;
        }

        public DeviceSetupWizard()
        {
            InitializeComponent();
            pageNewDevice = new PageNewDevice();
            pageNewDevice.ClickCancel += new EventHandler(pageNewDevice_ClickCancel);
            pageNewDevice.ClickInstall += new EventHandler(pageNewDevice_ClickInstall);

            pageInstallingDevice = new PageInstallingDevice();
            pageInstallingDevice.ClickCancel += new EventHandler(pageInstallingDevice_ClickCancel);

            pageConfirmOnDevice = new PageConfirmOnDevice();
            pageConfirmOnDevice.ClickContinue += new EventHandler(pageConfirmOnDevice_ClickContinue);

            pageDeviceInstalled = new PageDeviceInstalled();
            pageDeviceInstalled.ClickFinish += new EventHandler(pageDeviceInstalled_ClickFinish);

            // Scaling runs after all pages exist and before the first one is shown, so each page
            // is scaled once against this form's scale factor.
            Scale();

            switchPageTo(pageNewDevice);
        }

        private void Scale()
        {
            float scale = SlingShot.Program.GetScale(this);
            SlingShot.Program.ScaleChildControls(pageNewDevice, scale);
            SlingShot.Program.ScaleChildControls(pageInstallingDevice, scale);
            SlingShot.Program.ScaleChildControls(pageConfirmOnDevice, scale);
            SlingShot.Program.ScaleChildControls(pageDeviceInstalled, scale);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.AutoScale = false;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(423, 244);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeviceSetupWizard";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = Localizer.GetString("DeviceSetupWizard");
        }
        #endregion

        private delegate void SwitchPageToDelegate(UserControl newPage);
        /// <summary>
        /// When called off the UI thread this marshals over with a blocking Invoke, so the upload
        /// completion handler can change pages whichever thread raises it.
        /// </summary>
        private void switchPageTo(UserControl newPage)
        {
            if (InvokeRequired == true)
            {
                Object[] args = new Object[1] { newPage };
                Invoke(new SwitchPageToDelegate(switchPageToInternal), args);
            }
            else
            {
                switchPageToInternal(newPage);
            }
        }

        private void switchPageToInternal(UserControl newPage)
        {
            // Selecting the page that is already visible does nothing.
            if (currentPage == newPage)
            {
                return;
            }

            if (currentPage != null)
            {
                currentPage.Visible = false;
            }

            currentPage = newPage;

            if (currentPage != null)
            {
                currentPage.Parent = this;
                // A page is added to Controls only the first time it is shown. Later switches just
                // hide the old page and show, fill-dock and raise the new one.
                if (!Contains(currentPage))
                {
                    Controls.Add(currentPage);
                }
                currentPage.Dock = DockStyle.Fill;
                currentPage.Visible = true;
                currentPage.BringToFront();
            }

            if (currentPage != null)
            {
                currentPage.Invalidate();
            }
            else
            {
                Invalidate();
            }
        }

        /// <summary>
        /// The wizard closes only on a Yes answer to the warning prompt, and any other answer keeps
        /// it on the start page.
        /// </summary>
        private void pageNewDevice_ClickCancel(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show(this,
                NewDeviceClickCancelMessageFormat,
                WarningText, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            switch (result)
            {
                case DialogResult.Yes:
                    this.Close();
                    break;
                default:
                    break;
            }
        }

        private void pageNewDevice_ClickInstall(object sender, EventArgs e)
        {
            // The handler is subscribed before the upload starts so the completion event cannot be
            // missed, and it removes itself when it fires.
            AppEngine.instance.onUploadDeviceClientComplete += new EventsAndDelegates.onUploadDeviceClientCompleteDelegate(onUploadDeviceClientComplete);
            AppEngine.instance.uploadDeviceClientN(deviceId);
            switchPageTo(pageInstallingDevice);
            // The progress timer runs only while the upload is in flight and is stopped by the
            // completion handler.
            pageInstallingDevice.timerProgress.Enabled = true;
        }

        private void pageInstallingDevice_ClickCancel(object sender, EventArgs e)
        {
        }

        private void pageConfirmOnDevice_ClickContinue(object sender, EventArgs e)
        {
            Exception error = null;
            // Success needs both a true result from the check and no error. A true result with an
            // error set still counts as a failure and stores that error.
            if (AppEngine.instance.checkDeviceClient(deviceId, ref error, false) && error == null)
            {
                installSuccessfull = true;
                pageDeviceInstalled.setInstallationSuccess(true);
            }
            else
            {
                installError = error;
                pageDeviceInstalled.setInstallationSuccess(false);
            }

            switchPageTo(pageDeviceInstalled);
        }

        private void pageDeviceInstalled_ClickFinish(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// On error this skips the confirmation page and goes straight to the result page marked as
        /// failed. On success it adopts the id reported by the engine and asks the user to confirm
        /// on the device.
        /// </summary>
        private void onUploadDeviceClientComplete(Exception error, DeviceIdGeneric devId)
        {
            pageInstallingDevice.fenteVia.Value = 100;
            pageInstallingDevice.timerProgress.Enabled = false;
            // A new delegate for the same method and target compares equal, so this removes the
            // earlier subscription.
            AppEngine.instance.onUploadDeviceClientComplete -= new EventsAndDelegates.onUploadDeviceClientCompleteDelegate(onUploadDeviceClientComplete);
            if (error != null)
            {
                installError = error;
                pageDeviceInstalled.setInstallationSuccess(false);
                switchPageTo(pageDeviceInstalled);
                return;
            }
            deviceId = devId;
            switchPageTo(pageConfirmOnDevice);
        }
    }
}
