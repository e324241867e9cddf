using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using SlingShotGUI;
using SlingShotGUI.Tools.Scale9;
using SlingShotMusicPlugIn;
using SlingShotMusicPlugIn.CheckBoxList;
using TalleMex.DeviceManager;
using TalleMex.Engine;
using TalleMex.Media;
using TalleMex.Media.MediaDBs;
using TalleMex.Engine.DeviceProfiles.Preferences;
using TalleMex.Util.CustomData;
using TalleMex.Util.Licensing;
using TreeContainer;
using Xunit;

namespace LorreRen.Tests
{
    // The program's windows as Program.Main joins them, licensed by reflection (the licence
    // service's stand-in refuses): the engine, a phone folder and a music folder made here.
    public class GuiSetup : IDisposable
    {
        public readonly string Root = Path.Combine(Path.GetTempPath(), "gui-" + Guid.NewGuid().ToString("N"));
        public readonly string Phone;

        static GuiSetup()
        {
            // The profiles are kept in the user's settings folder.
            if (Environment.GetEnvironmentVariable("XDG_CONFIG_HOME") == null)
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "gui-settings-" + Guid.NewGuid().ToString("N")));
        }

        public GuiSetup(FeatureFlag features)
        {
            typeof(LicensingManager).GetField("features", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, features);
            typeof(LicensingManager).GetField("deviceKinds", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, DeviceType.All);
            // The converters that the licence selects when the program starts, and no conversion
            // table yet (it is built from the converters of the first conversion, then kept).
            MediaManager.initializeConverters(true);
            typeof(MediaManager).GetField("ConversionTable", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            Phone = Path.Combine(Root, "phones", "symbian", "3543210");
            Directory.CreateDirectory(Path.Combine(Phone, "files"));
            File.WriteAllText(Path.Combine(Phone, "device.ini"), "name=Nokia N95\n");
            Directory.CreateDirectory(Path.Combine(Root, "music"));
            // Half a second of silent MP3 frames (MPEG-1 layer III, 128 kbit/s, 44.1 kHz).
            byte[] frame = new byte[417];
            frame[0] = 0xFF; frame[1] = 0xFB; frame[2] = 0x90; frame[3] = 0x64;
            using (FileStream song = File.Create(Path.Combine(Root, "music", "Song One.mp3")))
                for (int i = 0; i < 20; i++)
                    song.Write(frame, 0, frame.Length);
            Environment.SetEnvironmentVariable("LORREREN_PHONES", Path.Combine(Root, "phones"));
            Environment.SetEnvironmentVariable("XDG_MUSIC_DIR", Path.Combine(Root, "music"));
            // expand.exe, which unpacks the skin, is looked up in the working folder.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            // The program finds its files beside its entry assembly, which the test host lacks;
            // running the small expand.exe from this folder gives it one here.
            if (System.Reflection.Assembly.GetEntryAssembly() == null)
                AppDomain.CurrentDomain.ExecuteAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "expand.exe"));
            AppEngine.createInstance();
        }

        public virtual void Dispose()
        {
            AppEngine.closeInstance();
            Environment.SetEnvironmentVariable("LORREREN_PHONES", null);
            Environment.SetEnvironmentVariable("XDG_MUSIC_DIR", null);
            Directory.Delete(Root, true);
        }

        private static Form ui;

        // Runs act on the windows' thread: one thread with a message loop, as in the program.
        public static void OnUi(Action act)
        {
            Exception error = null;
            if (ui == null)
            {
                ManualResetEvent ready = new ManualResetEvent(false);
                Form form = null;
                // A window that cannot be made (no X connection) fails the test instead of leaving
                // it waiting.
                Thread thread = new Thread(() => { try { form = new Form(); form.Handle.ToString(); } catch (Exception e) { error = e; } ready.Set(); if (error == null) Application.Run(); });
                thread.SetApartmentState(ApartmentState.STA);
                thread.IsBackground = true;
                thread.Start();
                ready.WaitOne();
                if (error != null)
                    ExceptionDispatchInfo.Capture(error).Throw();
                ui = form;
            }
            IAsyncResult done = ui.BeginInvoke((MethodInvoker)delegate
            {
                try { act(); }
                catch (Exception e) { error = e; }
            });
            if (!done.AsyncWaitHandle.WaitOne(120000))
            {
                // A window that the test does not answer (a message box it did not expect) would
                // wait for ever; it is closed, so that the test fails and the next ones run.
                ui.BeginInvoke((MethodInvoker)delegate
                {
                    foreach (Form form in new System.Collections.ArrayList(Application.OpenForms))
                        if (form.Modal)
                            form.Close();
                });
                done.AsyncWaitHandle.WaitOne(10000);
                throw new TimeoutException("The windows were still busy after two minutes.");
            }
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        public static void WaitFor(Func<bool> done)
        {
            for (int i = 0; i < 600 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        // Runs act on the first shown form of type T, from the modal loop that shows it.
        public static void WhenShown<T>(Action<T> act) where T : Form
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                    if (form is T && form.Visible)
                    {
                        timer.Stop();
                        act((T)form);
                        return;
                    }
            };
            timer.Start();
        }
    }

    public class MainWindowSetup : GuiSetup
    {
        public DesktopWindowSkinned Window;
        private string musicProfile;

        public MainWindowSetup() : base(FeatureFlag.FULL_GUI | FeatureFlag.AUDIO | FeatureFlag.VIDEO | FeatureFlag.PICTURES | FeatureFlag.CONTACTS)
        {
            AppEngine.instance.requestProfilesN();
            AppEngine.instance.initializeComputerN();
            Exception error = null;
            AppEngine.instance.addProfile("Road", ref error, false);
            OnUi(() =>
            {
                Scale9Factory factory = new Scale9Factory();
                // The skin's path as Program.Main builds it.
                factory.LoadSkin(Path.GetDirectoryName(typeof(SlingShot.Program).Assembly.Location) + "\\DefaultSkin.cab");
                Window = (DesktopWindowSkinned)factory.MainForm;
                Window.Show();
                WaitFor(() => Buttons.AddProfileButton.Enabled && Devices.Count > 0);
            });
        }

        public override void Dispose()
        {
            OnUi(() => Window.Close());
            base.Dispose();
        }

        public Scale9ButtonListSection Buttons { get { return (Scale9ButtonListSection)Window.GetSection(Scale9Section.ScaleSection.TopLeft); } }
        public Scale9ProfileListSection Profiles { get { return (Scale9ProfileListSection)Window.GetSection(Scale9Section.ScaleSection.TopMid); } }
        public Scale9MediaDevicesSection Devices { get { return (Scale9MediaDevicesSection)Window.GetSection(Scale9Section.ScaleSection.MidLeft); } }

        // Adds a profile of the music folder through the Add button and the profile wizard, once.
        public string MusicProfile()
        {
            if (musicProfile == null)
            {
                WhenShown<ComputerProfileWizard>(wizard =>
                {
                    Gui.Wizard.Wizard pages = Field<Gui.Wizard.Wizard>(wizard, "wizard1");
                    Control types = wizard.PageStart.mediaGroupsCheckedListBoxEx;
                    // A click on the second row (Music) of the media type list.
                    typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(types,
                        new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, types.Height / 4 + 2, 0) });
                    pages.btnNext.PerformClick();
                    pages.btnNext.PerformClick();
                    // The summary page counts the profile's items on a thread of its own.
                    WaitFor(() => !Field<Thread>(wizard, "calculateSizes").IsAlive);
                    musicProfile = wizard.GetProfileName();
                    pages.btnFinish.PerformClick();
                });
                Click(Buttons.AddProfileButton);
            }
            return musicProfile;
        }
    }

    [Collection("Engine")]
    public class GuiTests : IClassFixture<MainWindowSetup>
    {
        private readonly MainWindowSetup setup;

        public GuiTests(MainWindowSetup setup)
        {
            this.setup = setup;
        }

        [Fact]
        public void MainWindowIsBuiltFromTheSkinAndListsTheProfilesAndThePhone()
        {
            GuiSetup.OnUi(() =>
            {
                bool road = false;
                for (int i = 0; i < setup.Profiles.Count; i++)
                    road |= setup.Profiles.GetProfile(i).ToString() == "Road";

                Assert.True(road);
                Assert.Equal(1, setup.Devices.Count);
                Assert.Equal("Nokia N95", setup.Devices.GetDevice(0).ToString());
                Assert.Equal(0, setup.Devices.ActiveIndex);
                Assert.True(setup.Profiles.CloseButton.Enabled);
            });
        }

        [Fact]
        public void ProfileWizardAddsAProfileOfTheMusicFolder()
        {
            GuiSetup.OnUi(() =>
            {
                string name = setup.MusicProfile();

                Assert.Equal(name, setup.Profiles.SelectedProfile.ToString());
                Exception error = null;
                MediaDBGeneric music = null;
                foreach (MediaDBGeneric db in AppEngine.instance.listComputerMediaDBs(ref error, false).MediaDBs)
                    if (db is MediaDBFileSystem && db.defaultForMediaTypes() == MediaTypeFlags.Audio)
                        music = db;
                MediaDBPref pref = (MediaDBPref)AppEngine.instance.requestActiveProfilePreferences(ref error, false).dbPrefs[music.ID];
                Assert.Equal(UserChoice.selectedToSync, pref.userChoice);
            });
        }

        [Fact]
        public void MainWindowLaysOutTheProfileContentsAsShownAndAfterAResize()
        {
            GuiSetup.OnUi(() =>
            {
                setup.MusicProfile();
                Control panel = GuiSetup.Field<Control>(setup.Window, "panelMusic");
                Control tree = GuiSetup.Field<Control>(setup.Window, "talvetraTreeGridMusic");
                Splitter splitter = GuiSetup.Field<Splitter>(setup.Window, "talvetraSplitterMusic");
                Control files = GuiSetup.Field<Control>(setup.Window, "fileManagerMusic");
                Action laidOut = () =>
                {
                    Assert.Equal(GuiSetup.Field<Control>(setup.Window, "profileContentsContainer").Size, panel.Size);
                    Assert.Equal(new Rectangle(0, 0, 258, panel.Height), tree.Bounds);
                    Assert.Equal(new Rectangle(258, 0, 10, panel.Height), splitter.Bounds);
                    Assert.Equal(new Rectangle(268, 0, panel.Width - 268, panel.Height), files.Bounds);
                };
                laidOut();

                // The splitter dragged, then the window made larger: the tree is put back to its width.
                splitter.SplitPosition = 300;
                setup.Window.Size = new Size(setup.Window.Width + 100, setup.Window.Height + 50);
                GuiSetup.WaitFor(() => files.Left == 268);
                laidOut();
            });
        }

        [Fact]
        public void SyncDialogCopiesTheProfileToThePhone()
        {
            GuiSetup.OnUi(() =>
            {
                setup.MusicProfile();
                Assert.True(setup.Profiles.SyncButton.Enabled);

                GuiSetup.WhenShown<SyncDialog>(dialog =>
                {
                    Control finish = GuiSetup.Field<Control>(dialog, "bitmapButtonFinish");
                    GuiSetup.WaitFor(() => finish.Visible);
                    GuiSetup.WhenShown<MessageBoxOK>(result => result.Close());
                    GuiSetup.Click(finish);
                });
                GuiSetup.Click(setup.Profiles.SyncButton);

                Assert.Single(Directory.GetFiles(Path.Combine(setup.Phone, "files"), "Song One.mp3", SearchOption.AllDirectories));
            });
        }

        [Fact]
        public void DeviceOptionsKeepTheFolderChosenForATickedMediaType()
        {
            GuiSetup.OnUi(() =>
            {
                setup.MusicProfile();
                setup.Devices.SelectDevice(0);
                VelraLor.DeviceOptions.DeviceOptions options = GuiSetup.Field<VelraLor.DeviceOptions.DeviceOptions>(setup.Window, "deviceOptions");
                DropDownList.TalvetraDropDownList music = GuiSetup.Field<DropDownList.TalvetraDropDownList>(options, "ddlMusic");
                DropDownList.TalvetraDropDownList photos = GuiSetup.Field<DropDownList.TalvetraDropDownList>(options, "ddlPhotos");
                GuiSetup.Field<CheckBoxBlue>(options, "chbMusic").Checked = true;
                int photo = photos.SelectedIndex;

                // Another folder chosen while music is ticked: the profile syncs music there.
                music.SelectedIndex = music.SelectedIndex == 0 ? 1 : 0;
                Exception error = null;
                ProfileCustomData data = (ProfileCustomData)AppEngine.instance.requestActiveProfileCustomData(ref error, false);
                Assert.Equal(0, ((MediaDBGeneric)music.SelectedItem).ID.CompareTo(data.TargetData.FindItemByMediaType(MediaTypeFlags.Audio).MediaDBId));

                // With the music list changed last, a folder browse cancelled in the photo list goes
                // back to the photo list's own choice.
                music.SelectedIndex = music.Items.Count - 2;
                System.Windows.Forms.Timer cancel = new System.Windows.Forms.Timer { Interval = 100 };
                cancel.Tick += delegate
                {
                    foreach (Form form in Application.OpenForms)
                        if (form.Modal)
                        {
                            cancel.Stop();
                            form.Close();
                            return;
                        }
                };
                cancel.Start();
                photos.SelectedIndex = photos.Items.Count - 1;
                Assert.Equal(photo, photos.SelectedIndex);
            });
        }

        [Fact]
        public void HelpButtonHandsTheHelpDocumentToTheDocumentOpener()
        {
            // xdg-open, which opens a document with the program registered for its type, is played
            // by a script that keeps a copy of what it is given.
            string opener = Path.Combine(setup.Root, "opener", "xdg-open");
            Directory.CreateDirectory(Path.GetDirectoryName(opener));
            File.WriteAllText(opener, "#!/bin/sh\ncp \"$1\" \"$0.opened\"\n");
            System.Diagnostics.Process.Start("chmod", "+x " + opener).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", Path.GetDirectoryName(opener) + ":" + path);
            // A message box (the help file not found) is closed, so that the test goes on.
            System.Windows.Forms.Timer dismiss = new System.Windows.Forms.Timer { Interval = 100 };
            dismiss.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                    if (form.GetType().Name == "MessageBoxForm")
                    {
                        form.Close();
                        return;
                    }
            };
            try
            {
                GuiSetup.OnUi(() =>
                {
                    dismiss.Start();
                    GuiSetup.Click(setup.Profiles.HelpButton);
                    GuiSetup.WaitFor(() => File.Exists(opener + ".opened"));
                    dismiss.Stop();
                });
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }

            Assert.True(File.Exists(opener + ".opened"));
            Assert.Equal("ITSF", System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(opener + ".opened"), 0, 4));
        }
    }

    [Collection("Engine")]
    public class MusicPlugInTests
    {
        // The plug-in as Program.Main opens it, taken past its welcome page to the choice of scan.
        private static MusicPlugInWizardEx Open()
        {
            MusicPlugInWizardEx plugIn = new MusicPlugInWizardEx();
            plugIn.Show();
            Control welcome = GuiSetup.Field<Control>(plugIn, "welcomeScreen");
            GuiSetup.WaitFor(() => welcome.Visible || GuiSetup.Field<Control>(plugIn, "firstScreen").Visible);
            GuiSetup.Click(GuiSetup.Field<Control>(welcome, "bitmapButtonOK"));
            return plugIn;
        }

        [Fact]
        public void MusicPlugInScansTheMusicFolderAndSyncsTheTickedSongToTheCard()
        {
            using (GuiSetup setup = new GuiSetup(FeatureFlag.AUDIO))
            {
                File.WriteAllText(Path.Combine(setup.Root, "music", "notes.txt"), "not a song");
                Directory.CreateDirectory(Path.Combine(setup.Root, "music", "Album"));
                File.Copy(Path.Combine(setup.Root, "music", "Song One.mp3"), Path.Combine(setup.Root, "music", "Album", "Song Two.mp3"));
                // A link to the folder above, as /proc and many homes hold, is passed over.
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("ln", "-s .. \"" + Path.Combine(setup.Root, "music", "Album", "Up") + "\"") { UseShellExecute = false }).WaitForExit();
                using (TagLib.File tags = TagLib.File.Create(Path.Combine(setup.Root, "music", "Song One.mp3")))
                {
                    tags.Tag.Title = "First Song";
                    tags.Tag.Performers = new[] { "The Band" };
                    tags.Tag.Album = "The Album";
                    tags.Save();
                }
                string card = Path.Combine(setup.Root, "phones", "flash", "CARD");
                Directory.CreateDirectory(card);
                GuiSetup.OnUi(() =>
                {
                    MusicPlugInWizardEx plugIn = Open();
                    Control scanning = GuiSetup.Field<Control>(plugIn, "scanningScreen");
                    Control selection = GuiSetup.Field<Control>(plugIn, "selectionScreen");

                    // The pointer crossing the title strip, no button pressed, leaves the window where it is.
                    Point at = plugIn.Location;
                    ControlsTests.Raise(GuiSetup.Field<Control>(plugIn, "panelUp"), "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 300, 10, 0));
                    Assert.Equal(at, plugIn.Location);

                    // The pages' texts are set on the windows' thread only, also while the scanner runs.
                    bool offThread = false;
                    EventHandler onText = delegate (object sender, EventArgs e) { offThread |= ((Control)sender).InvokeRequired; };
                    GuiSetup.Field<Control>(scanning, "labelScanFilesInfo").TextChanged += onText;
                    GuiSetup.Field<Control>(selection, "labelTotalInfo").TextChanged += onText;
                    GuiSetup.Click(GuiSetup.Field<Control>(GuiSetup.Field<Control>(plugIn, "firstScreen"), "bitmapButtonAutoScan"));
                    GuiSetup.WaitFor(() => selection.Visible);
                    Assert.False(offThread);
                    // The song page is drawn in the window, where the form places it.
                    Assert.Equal(plugIn.PointToScreen(selection.Location), selection.PointToScreen(Point.Empty));

                    TalvetraCheckBoxList songs = GuiSetup.Field<TalvetraCheckBoxList>(selection, "talvetraCheckBoxList");
                    Assert.Equal(2, songs.Count);
                    Assert.Equal(new[] { "First Song", "Song Two" }, new[] { songs[0].Name, songs[1].Name });
                    Assert.Equal(new[] { "The Band", "The Album" }, new[] { songs[0].Author, songs[0].Album });

                    // A click on the second song's box selects and ticks it.
                    MyDataGrid grid = songs.Controls.OfType<MyDataGrid>().Single();
                    Rectangle box = grid.GetCellBounds(1, 0);
                    Point middle = new Point(box.X + box.Width / 2, box.Y + box.Height / 2);
                    Cursor.Position = grid.PointToScreen(middle);
                    ControlsTests.Raise(grid, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, middle.X, middle.Y, 0));
                    ControlsTests.Raise(grid, "OnClick", EventArgs.Empty);
                    Assert.Same(songs[1], songs.SelectedItem);
                    Assert.True(songs.GetItemChecked(1));

                    // The card is the summary page's device; Sync copies the ticked song onto it.
                    Control summary = GuiSetup.Field<Control>(plugIn, "deviceOptionScreen");
                    GuiSetup.Click(GuiSetup.Field<Control>(selection, "bitmapButtonContinue"));
                    GuiSetup.Click(GuiSetup.Field<Control>(summary, "bitmapButtonSync"));
                    GuiSetup.WaitFor(() => GuiSetup.Field<Control>(plugIn, "completeScreen").Visible);
                    Assert.Equal(new[] { "Song Two.mp3" }, Directory.GetFiles(card, "*", SearchOption.AllDirectories).Select(Path.GetFileName));
                    MusicPlugInWizardEx.ConfirmExit = false;
                    plugIn.Close();
                });
            }
        }

        [Fact]
        public void MusicPlugInScansTheFolderTickedInItsTree()
        {
            using (GuiSetup setup = new GuiSetup(FeatureFlag.AUDIO))
            {
                // The tree's first folders are the drives and the desktop, here the music folder.
                Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", Path.Combine(setup.Root, "music"));
                GuiSetup.OnUi(() =>
                {
                    MusicPlugInWizardEx plugIn = Open();
                    Control browsing = GuiSetup.Field<Control>(plugIn, "browsingScreen");
                    Control selection = GuiSetup.Field<Control>(plugIn, "selectionScreen");
                    GuiSetup.Click(GuiSetup.Field<Control>(GuiSetup.Field<Control>(plugIn, "firstScreen"), "bitmapButtonManual"));

                    // A click on the desktop's name selects it; its box ticks it. The tree lies within its
                    // page, where its boxes can be reached.
                    TalvetraTreeGrid tree = GuiSetup.Field<TalvetraTreeGrid>(browsing, "_pathTree");
                    ShowedItem desktop = tree.Controls.OfType<ShowedItem>().Single(r => r.Visible && r.Controls.OfType<InnerPanel>().Single().Text == "music");
                    GuiSetup.Click(desktop.Controls.OfType<InnerPanel>().Single());
                    Assert.True(browsing.ClientRectangle.Contains(tree.Bounds));
                    desktop.Controls.OfType<CheckBox>().Single().Checked = true;
                    GuiSetup.Click(GuiSetup.Field<Control>(browsing, "bitmapButtonContinue"));
                    GuiSetup.WaitFor(() => selection.Visible);

                    TalvetraCheckBoxList songs = GuiSetup.Field<TalvetraCheckBoxList>(selection, "talvetraCheckBoxList");
                    Assert.Equal(1, songs.Count);
                    Assert.Equal("Song One", songs[0].Name);
                    MusicPlugInWizardEx.ConfirmExit = false;
                    plugIn.Close();
                });
                Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", null);
            }
        }
    }
}
