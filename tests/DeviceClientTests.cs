/*
 * Checks, for each phone kind, that the device set-up wizard puts the matching client package into
 * a faked phone folder and that the engine then reports the phone as set up. Each case makes a
 * folder under the setup's phones root from its kind and id, writes its device.ini, and has the
 * engine list devices so that the new phone can be picked by id. On the windows' thread, a
 * timer-driven handler is queued before DoInstall shows the wizard, and it clicks through the
 * pages from the wizard's own modal loop. Results are gathered first and asserted only after the
 * folder is removed and the list refreshed.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using SlingShotGUI.DeviceSetupWizard;
using TalleMex.DeviceManager;
using TalleMex.Engine;
using TalleMex.Util.Licensing;
using Xunit;

namespace LorreRen.Tests
{
    // The phones' clients, which the device set-up wizard installs from beside the program.
    [Collection("Engine")]
    public class DeviceClientTests
    {
        /// <summary>
        /// Each row gives the phone kind's folder, the phone's id, the device.ini text and the
        /// package file expected in the phone's apps folder; the last two rows write a device.ini
        /// that holds only a line break.
        /// </summary>
        [Theory]
        [InlineData("winmobile", "0a1b2c3d-4e5f-6071-8293-a4b5c6d7e8f9", "name=HTC Touch\nos=5.2", "LorreRen.CAB")]
        [InlineData("symbian", "3500040", "type=SERIES40_DEVICE", "LorreRen.jad")]
        [InlineData("symbian", "3500060", "type=SERIES60_3ED_DEVICE", "LorreRen.sis")]
        [InlineData("pelrinor", "358001", "", "LorreRenPELRINOR.sis")]
        [InlineData("brew", "5550100", "", "addressbookext.mod")]
        public void SetupWizardInstallsTheClientAndThePhoneIsSetUp(string kind, string id, string ini, string package)
        {
            using (GuiSetup setup = new GuiSetup(FeatureFlag.FULL_GUI | FeatureFlag.AUDIO | FeatureFlag.CONTACTS))
            {
                string phone = Path.Combine(setup.Root, "phones", kind, id);
                Directory.CreateDirectory(Path.Combine(phone, "files"));
                File.WriteAllText(Path.Combine(phone, "device.ini"), ini + "\n");
                Exception error = null;
                AppEngine.instance.listDevices(ref error, false, DeviceType.All);
                DeviceIdGeneric device = null;
                // device stays null if no listed key prints as the id, and the last match wins.
                foreach (DictionaryEntry entry in AppEngine.instance.getActiveDevices(DeviceType.All, ref error, false))
                    if (entry.Key.ToString() == id)
                        device = (DeviceIdGeneric)entry.Key;
                bool setUp = false;

                GuiSetup.OnUi(() =>
                {
                    // Registered before DoInstall, because DoInstall blocks in the wizard's modal
                    // loop, and this handler's timer ticks inside that loop.
                    GuiSetup.WhenShown<DeviceSetupWizard>(wizard =>
                    {
                        Control confirm = GuiSetup.Field<Control>(wizard, "pageConfirmOnDevice");
                        Control installed = GuiSetup.Field<Control>(wizard, "pageDeviceInstalled");
                        GuiSetup.Click(GuiSetup.Field<Control>(GuiSetup.Field<Control>(wizard, "pageNewDevice"), "buttonInstall"));
                        // A page joins the wizard when it is first shown.
                        GuiSetup.WaitFor(() => confirm.Parent != null || installed.Parent != null);
                        // The confirmation page is passed only when the wizard showed it.
                        if (confirm.Parent != null)
                            GuiSetup.Click(GuiSetup.Field<Control>(confirm, "buttonContinue"));
                        GuiSetup.Click(GuiSetup.Field<Control>(installed, "buttonFinish"));
                    });
                    setUp = DeviceSetupWizard.DoInstall(null, ref device, ref error);
                });

                // Read before the folder is deleted below.
                bool installed = File.Exists(Path.Combine(phone, "apps", package));
                bool reported = AppEngine.instance.checkDeviceClient(device, ref error, false);
                // Set up, the phone is shown: its libraries, contacts among them, are made (here,
                // not on the engine's thread, where a failure waits on a message box).
                DeviceGeneric shown = AppEngine.instance.getDevice(device, ref error, false);
                shown.initializeDevice();
                TalleMex.Media.MediaDBs.MediaDBGeneric contacts = MediaTests.PhoneLibrary(shown, TalleMex.Media.MediaTypeFlags.Contacts);
                // Unplugged, the phone leaves the device list, which outlives the engine.
                Directory.Delete(phone, true);
                AppEngine.instance.listDevices(ref error, false, DeviceType.All);

                Assert.True(setUp);
                Assert.True(installed);
                Assert.True(reported);
                Assert.NotNull(contacts);
            }
        }
    }
}
