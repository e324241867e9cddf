/*
 * Integration tests that drive the AppEngine singleton through profiles, device listing, media
 * libraries and synchronization to phone folders and a memory card. The static constructor builds
 * one temporary settings folder per process, holding twelve one-second MP3 tones and one WAV made
 * with ffmpeg, which every test shares. Each test instance grants the licence, makes its own
 * phones folder, points LORREREN_PHONES at it and creates a fresh engine; Dispose removes the
 * active profile, deletes that folder, lists devices again and closes the engine. Sync tests wait
 * on engine events with timeouts, so a run that never ends fails the test instead of blocking it.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using TalleMex.DeviceManager;
using TalleMex.Engine;
using TalleMex.Engine.DeviceProfiles;
using TalleMex.Engine.MediaItems;
using TalleMex.Engine.MediaGroups;
using TalleMex.Engine.Notifications;
using TalleMex.Media;
using TalleMex.Media.IDS;
using TalleMex.Media.MediaDBs;
using TalleMex.Util.CustomData;
using TalleMex.Util.Licensing;
using Xunit;

namespace LorreRen.Tests
{
    // The engine as the program joins it: AppEngine and its engine thread, the device manager with
    // the phone stand-in (phones are folders under LORREREN_PHONES), the profiles in the settings
    // folder. The licence service refuses, so these tests set the licensed state themselves.
    [CollectionDefinition("Engine", DisableParallelization = true)]
    public class EngineCollection { }

    /// <summary>
    /// Joined to the Engine collection, which disables parallel runs; the GUI test classes join it
    /// too, because the engine instance, the licence fields and the environment variables are
    /// shared by the whole process.
    /// </summary>
    [Collection("Engine")]
    public class EngineTests : IDisposable
    {
        /// <summary>
        /// Static, so one settings folder serves the whole run; its config subfolder holds the
        /// profiles, and the music and wave folders below it are made once.
        /// </summary>
        private static readonly string settings = Path.Combine(Path.GetTempPath(), "engine-" + Guid.NewGuid().ToString("N"));
        private static readonly string music = Path.Combine(settings, "music");
        private static readonly string wave = Path.Combine(settings, "wave");
        /// <summary>
        /// An instance field, and xUnit makes a new instance for each test, so each test sees only
        /// the phones and cards it creates itself.
        /// </summary>
        private readonly string phones = Path.Combine(settings, "phones-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The full licence, granted before every test and restored by the test that withdraws it.
        /// </summary>
        private const FeatureFlag Licensed = FeatureFlag.FULL_GUI | FeatureFlag.AUDIO | FeatureFlag.VIDEO | FeatureFlag.PICTURES | FeatureFlag.CONTACTS;
        /// <summary>
        /// The phone kinds; the computer and flash drives are added to this mask only where a test
        /// lists them.
        /// </summary>
        private const DeviceType PhoneKinds = DeviceType.WinMobile | DeviceType.Symbian | DeviceType.PELRINOR | DeviceType.BREW | DeviceType.BlackBerry;

        static EngineTests()
        {
            // The engine keeps its profiles under XDG_CONFIG_HOME, so the restart test finds its
            // profile again here after closeInstance and createInstance.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(settings, "config"));
            // The engine finds devcfg.xml beside its entry assembly, which the test host lacks;
            // running a small program of the output folder (a converter's stand-in, which only
            // reports that it has no input) gives it one there.
            if (Assembly.GetEntryAssembly() == null)
                AppDomain.CurrentDomain.ExecuteAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WM8EUTIL.EXE"));
            Directory.CreateDirectory(music);
            // Twelve tones, song0 to song11, at 300 + i * 50 Hz (song3 at 450 Hz), so no two files
            // are alike; WaitForExit makes every file exist before the first test runs.
            for (int i = 0; i < 12; i++)
                Process.Start(new ProcessStartInfo("ffmpeg", "-loglevel error -y -f lavfi -i sine=frequency=" + (300 + i * 50) + ":duration=1 -b:a 64k song" + i + ".mp3") { WorkingDirectory = music, UseShellExecute = false }).WaitForExit();
            Directory.CreateDirectory(wave);
            // The one WAV; the conversion test syncs this folder and expects it to arrive on the
            // phone as wave.mp3.
            Process.Start(new ProcessStartInfo("ffmpeg", "-loglevel error -y -f lavfi -i sine=duration=1 wave.wav") { WorkingDirectory = wave, UseShellExecute = false }).WaitForExit();
        }

        public EngineTests()
        {
            // Set before the engine is created, and again for each test, because
            // UnlicensedEngineListsNoPhone lowers the licence.
            SetLicence(Licensed, DeviceType.All);
            // The folder and variable are in place before createInstance, so the new engine is
            // built with this test's phones folder already set.
            Directory.CreateDirectory(phones);
            Environment.SetEnvironmentVariable("LORREREN_PHONES", phones);
            // Order kept for every test: engine created, profiles requested, computer initialized,
            // and only then the test body.
            AppEngine.createInstance();
            AppEngine.instance.requestProfilesN();
            AppEngine.instance.initializeComputerN();
        }

        public void Dispose()
        {
            // Only the active profile is removed; one that was active earlier and then replaced,
            // as in the conversion test, stays in the settings folder.
            Exception error = null;
            if (AppEngine.instance.activeProfile != null)
            {
                // A copy is taken before deactivation, and it is the copy that is passed to
                // removeProfile.
                DeviceProfile active = new DeviceProfile(AppEngine.instance.activeProfile);
                AppEngine.instance.setActiveProfile(null, ref error, false);
                AppEngine.instance.removeProfile(active, ref error, false);
            }
            Directory.Delete(phones, true);
            // Listing again once the folder is gone scans phones and flash drives with none
            // present, before the engine closes.
            AppEngine.instance.listDevices(ref error, false, PhoneKinds | DeviceType.FlashDrive);
            AppEngine.closeInstance();
            Environment.SetEnvironmentVariable("LORREREN_PHONES", null);
        }

        /// <summary>
        /// Writes the private static fields of LicensingManager that hold the granted features and
        /// device kinds; tests use it both to grant and to withdraw.
        /// </summary>
        private static void SetLicence(FeatureFlag features, DeviceType deviceKinds)
        {
            typeof(LicensingManager).GetField("features", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, features);
            typeof(LicensingManager).GetField("deviceKinds", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, deviceKinds);
        }

        private DeviceIdWinMobile PlugPhone()
        {
            // A fresh GUID makes each phone's folder and ID unique, so a second phone in the same
            // test is a distinct device.
            string id = Guid.NewGuid().ToString();
            Directory.CreateDirectory(Path.Combine(phones, "winmobile", id, "files"));
            // The device.ini gives the listed name, "Phone " plus the ID, which the listing test
            // checks, along with the screen size and the total memory.
            File.WriteAllText(Path.Combine(phones, "winmobile", id, "device.ini"), "name=Phone " + id + "\nscreen=240x320\ntotalMB=64\n");
            return new DeviceIdWinMobile(id);
        }

        /// <summary>
        /// Returns the first profile with that display name, or null when none matches, which the
        /// deletion test asserts.
        /// </summary>
        private static DeviceProfile FindProfile(string name)
        {
            Exception error = null;
            foreach (DeviceProfile profile in AppEngine.instance.requestProfiles(ref error, false).profiles)
                if (profile.displayName == name)
                    return profile;
            return null;
        }

        private static DeviceProfile ActivateNewProfile()
        {
            Exception error = null;
            // Each call adds another profile named "New Profile"; the assertion fails the test at
            // once if it cannot be made active.
            DeviceProfile profile = AppEngine.instance.addProfile("New Profile", ref error, false);
            Assert.True(AppEngine.instance.setActiveProfile(profile, ref error, false));
            return profile;
        }

        // The music folder (or another) as a library of the active profile, everything in it
        // ticked, synced by a media group to the phone's music library.
        private static void PlanSyncOfMusicTo(DeviceIdGeneric phone, string folder = null)
        {
            Exception error = null;
            ArrayList folders = new ArrayList();
            folders.Add(folder ?? music);
            // The library covers audio only; its collections are loaded before the phone's media
            // DBs are looked up.
            MediaDBGeneric library = AppEngine.instance.createMediaDBFileSystemCustom(ref error, false, MediaTypeFlags.Audio, folders);
            AppEngine.instance.loadMediaCollections(ref error, false, library.ID, true);
            AppEngine.instance.initializeDevice(phone, ref error, false);
            // The phone is initialized first; its first audio media DB becomes the sync target.
            MediaDBDisplay target = (MediaDBDisplay)AppEngine.instance.requestMediaDBs(ref error, false, phone, MediaTypeFlags.Audio).MediaDBs[0];

            // The group links the library's ID to the target's ID and is saved with
            // updateMediaGroup before the ticked choices are written.
            MediaGroup group = AppEngine.instance.createMediaGroup(ref error, false);
            group.sourceDBId = library.ID;
            group.targetDBId = target.mediaDBId;
            group.mediaTypeFlags = MediaTypeFlags.Audio;
            AppEngine.instance.updateMediaGroup(group, ref error, false);
            ArrayList collections = AppEngine.instance.requestMediaDBMediaCollections(ref error, false, new MediaDBDisplay(library));
            foreach (MediaCollectionDisplay collection in collections)
            {
                // Both each collection and each of its items are ticked, so every file in the
                // folder is planned for sync.
                collection.userChoice = UserChoice.selectedToSync;
                foreach (MediaCollectionItemDisplay item in collection.items)
                    item.userChoice = UserChoice.selectedToSync;
            }
            // The ticked choices are saved into the profile before calculateForActiveProfile plans
            // the run.
            AppEngine.instance.updateActiveProfilePrefs(ref error, false, collections);
            AppEngine.instance.calculateForActiveProfile(ref error, false);
            // The shared error is checked only once, after every step.
            Assert.Null(error);
        }

        private string[] PhoneMusic(DeviceIdWinMobile phone)
        {
            // The phone's music lands in files/My Documents/My Music; the folder is missing until
            // a copy starts, so an empty array is returned, as in an abort before the first copy.
            string folder = Path.Combine(phones, "winmobile", phone.ID.ToString(), "files", "My Documents", "My Music");
            return Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0];
        }

        [Fact]
        public void ProfileIsCreatedRenamedSelectedAndDeletedAndKeepsItsDataAcrossRestarts()
        {
            Exception error = null;
            DeviceProfile profile = ActivateNewProfile();
            // Including the profile ID keeps the name unique among profiles left in the shared
            // settings folder by earlier tests.
            profile.displayName = "Road " + profile.profileId;
            Assert.True(AppEngine.instance.renameProfile(profile, ref error, false));
            ProfileCustomData customData = new ProfileCustomData();
            customData.TargetData.Items.Add(new ProfileCustomDataCollectionItem("MusicDevice2PC", null, MediaTypeFlags.Audio));
            Assert.True(AppEngine.instance.saveActiveProfileCustomData(customData, ref error, false));
            // Deactivated before the engine closes, so the profile is found again after the
            // restart by name alone.
            Assert.True(AppEngine.instance.setActiveProfile(null, ref error, false));

            AppEngine.closeInstance();
            AppEngine.createInstance();
            // Found by its new name with the same ID, which shows both the rename and the ID were
            // kept.
            DeviceProfile again = FindProfile(profile.displayName);
            Assert.Equal(profile.profileId, again.profileId);
            Assert.True(AppEngine.instance.setActiveProfile(again, ref error, false));
            ProfileCustomData readBack = (ProfileCustomData)AppEngine.instance.requestActiveProfileCustomData(ref error, false);
            Assert.Equal("MusicDevice2PC", ((ProfileCustomDataCollectionItem)readBack.TargetData.Items[0]).DisplayName);
            Assert.True(AppEngine.instance.setActiveProfile(null, ref error, false));
            Assert.True(AppEngine.instance.removeProfile(again, ref error, false));
            Assert.Null(FindProfile(profile.displayName));
        }

        [Fact]
        public void ComputerPhoneAndMemoryCardAreListedAndAPhonePluggedInWhileRunningIsReported()
        {
            Exception error = null;
            DeviceIdWinMobile phone = PlugPhone();
            Directory.CreateDirectory(Path.Combine(phones, "flash", "card"));
            // The computer, flash drives and phones are listed together; the results come back
            // keyed by device ID, with display names as values.
            AppEngine.instance.listDevices(ref error, false, DeviceType.Computer | DeviceType.FlashDrive | PhoneKinds);
            SortedList devices = AppEngine.instance.getActiveDevices(DeviceType.All, ref error, false);
            // "PC" is the computer's listed name, read under the device manager's own computer ID.
            Assert.Equal("PC", devices[DeviceManager.Instance.Computer.ID]);
            Assert.Equal("Phone " + phone.ID, devices[phone]);
            Assert.Single(AppEngine.instance.getActiveDevices(DeviceType.FlashDrive, ref error, false));

            // Wrapped because the handler may add from another thread while the test thread reads
            // Count.
            ArrayList connected = ArrayList.Synchronized(new ArrayList());
            AppEngine.instance.onDeviceConnectedOrDisconnected += delegate(Exception e, DeviceType type, ArrayList plugged, ArrayList unplugged) { connected.AddRange(plugged); };
            AppEngine.instance.registerDeviceEvents(ref error, false);
            try
            {
                DeviceIdWinMobile second = PlugPhone();
                // Polls at most 100 times every 100 ms, about ten seconds, and stops at the first
                // report.
                for (int i = 0; i < 100 && connected.Count == 0; i++)
                    Thread.Sleep(100);
                // Exactly one device is reported, the phone plugged after registration; the first
                // phone was already listed.
                Assert.Equal(second, ((DeviceGeneric)Assert.Single(connected)).ID);
            }
            finally
            {
                // Deregistered in finally, so notifications stop for the following tests even when
                // an assertion fails.
                IxvaRex.DeviceNotification.DeRegDeviceNotification();
                IxvaRex.DeviceNotificationBREW.DeRegDeviceNotification();
            }
        }

        [Fact]
        public void FolderLibraryAndIndividualFilesAreAddedToAProfile()
        {
            Exception error = null;
            ActivateNewProfile();
            ArrayList folders = new ArrayList();
            folders.Add(music);
            MediaDBGeneric library = AppEngine.instance.createMediaDBFileSystemCustom(ref error, false, MediaTypeFlags.Audio, folders);
            // The new library is found among the computer's media DBs by comparing IDs.
            Assert.Contains(AppEngine.instance.listComputerMediaDBs(ref error, false).MediaDBs.ToArray(), db => ((MediaDBGeneric)db).ID.CompareTo(library.ID) == 0);
            // The same folder chosen for pictures is a library of pictures, not the music one.
            Assert.Equal(MediaTypeFlags.Pictures, AppEngine.instance.createMediaDBFileSystemCustom(ref error, false, MediaTypeFlags.Pictures, folders).getSupportedMediaTypes());

            // A single file added alone goes into a separate individual media DB, not into the
            // folder library.
            Assert.NotNull(AppEngine.instance.addIndividualItem(ref error, false, Path.Combine(music, "song0.mp3")));
            MediaDBDisplay individual = null;
            // If several individual DBs support exactly Audio, the last one listed is used.
            foreach (MediaDBDisplay db in AppEngine.instance.requestIndividualMediaDBs(ref error, false).MediaDBs)
                if (db.supportedMediaTypes == MediaTypeFlags.Audio)
                    individual = db;
            ArrayList items = new ArrayList();
            foreach (MediaCollectionDisplay collection in AppEngine.instance.requestMediaDBMediaCollections(ref error, false, individual))
                foreach (MediaCollectionItemDisplay item in collection.items)
                    items.Add(item.displayName);
            // The item's display name is the file's full path, and it is the only item.
            Assert.Equal(new object[] { Path.Combine(music, "song0.mp3") }, items.ToArray());
        }

        [Fact]
        public void TheTargetsOfTwoLibrariesOnOneDeviceAreTwoIds()
        {
            // Named as the sync names a target library that has no list or item yet.
            DeviceIdComputer computer = new DeviceIdComputer("engine-pc");
            CompleteMediaItemId music = new CompleteMediaItemId(new MediaDBId(computer), null, null);
            // Two IDs built from the same computer with null list and item still compare as
            // unequal, so each target library gets an ID of its own.
            Assert.NotEqual(0, music.CompareTo(new CompleteMediaItemId(new MediaDBId(computer), null, null)));
        }

        // Runs the planned sync of the music folder and finds every song among the target's files.
        private static void SyncMusicAndFindItIn(DeviceIdGeneric target, Func<string[]> files)
        {
            ActivateNewProfile();
            PlanSyncOfMusicTo(target);
            // Subscribed before the start so an early end is not missed; the wait gives up after
            // 60 seconds.
            ManualResetEvent ended = new ManualResetEvent(false);
            AppEngine.instance.onEndSynchronization += delegate(DeviceProfile profile, Exception e) { ended.Set(); };

            AppEngine.instance.startSynchronizationForActiveProfileN();

            Assert.True(ended.WaitOne(60000));
            Assert.Equal(12, files().Length);
            // Bytes compared for song3 show the song was copied whole, not only named.
            Assert.Equal(File.ReadAllBytes(Path.Combine(music, "song3.mp3")), File.ReadAllBytes(Array.Find(files(), f => f.EndsWith("song3.mp3"))));
        }

        [Fact]
        public void SyncCopiesTheFolderLibraryToAPhone()
        {
            Exception error = null;
            DeviceIdWinMobile phone = PlugPhone();
            // Listed before the profile is planned so the engine knows the phone when
            // initializeDevice runs.
            AppEngine.instance.listDevices(ref error, false, DeviceType.WinMobile);
            SyncMusicAndFindItIn(phone, () => PhoneMusic(phone));
        }

        [Fact]
        public void SyncCopiesTheFolderLibraryToAMemoryCard()
        {
            Exception error = null;
            string card = Path.Combine(phones, "flash", "card");
            Directory.CreateDirectory(card);
            AppEngine.instance.listDevices(ref error, false, DeviceType.FlashDrive);
            // The first FlashDrive key is the card, as this test's phones folder holds a single
            // card.
            DeviceIdGeneric cardId = (DeviceIdGeneric)AppEngine.instance.getActiveDevices(DeviceType.FlashDrive, ref error, false).GetKey(0);
            SyncMusicAndFindItIn(cardId, () => Directory.GetFiles(Path.Combine(card, "My Music")));
        }

        [Fact]
        public void AbortedSyncEndsBeforeCopyingEverything()
        {
            Exception error = null;
            DeviceIdWinMobile phone = PlugPhone();
            AppEngine.instance.listDevices(ref error, false, DeviceType.WinMobile);
            ActivateNewProfile();
            PlanSyncOfMusicTo(phone);
            ManualResetEvent aborted = new ManualResetEvent(false);
            AppEngine.instance.onAbortSynchronization += delegate(DeviceProfile profile) { aborted.Set(); };

            AppEngine.instance.startSynchronizationForActiveProfileN();
            // Suspended first and then aborted; both calls wait on the engine, and the abort event
            // must follow within ten seconds.
            AppEngine.instance.suspendSynchronizingAndWaitForActiveProfile();
            AppEngine.instance.abortSynchronizingAndWaitForActiveProfile();

            Assert.True(aborted.WaitOne(10000));
            // Fewer than twelve songs shows the run stopped before copying them all.
            Assert.True(PhoneMusic(phone).Length < 12);
        }

        [Fact]
        public void ARunAfterOneAbortedAfterAConversionPutsTheConvertedSongOnItsOwnPhone()
        {
            Exception error = null;
            DeviceIdWinMobile first = PlugPhone(), second = PlugPhone();
            AppEngine.instance.listDevices(ref error, false, DeviceType.WinMobile);
            ActivateNewProfile();
            // Both runs sync the wave folder, so each has one file to convert.
            PlanSyncOfMusicTo(first, wave);
            ManualResetEvent aborted = new ManualResetEvent(false), ended = new ManualResetEvent(false);
            AppEngine.instance.onAbortSynchronization += delegate(DeviceProfile profile) { aborted.Set(); };
            AppEngine.instance.onEndSynchronization += delegate(DeviceProfile profile, Exception e) { ended.Set(); };
            // Cancel as soon as the WAV is made into an MP3, on the engine's thread while the
            // converting task waits for the notice, so the run cannot reach its end first.
            AppEngine.instance.onProgress += delegate(DeviceProfile profile, NotificationGeneric notification)
            {
                // WaitOne(0) only tests the event, so only the first conversion notice aborts; the
                // handler stays subscribed but does nothing in the second run.
                if (notification is NotificationItemConversionCompleted && !aborted.WaitOne(0))
                    AppEngine.instance.abortSynchronizingAndWaitForActiveProfile();
            };
            AppEngine.instance.startSynchronizationForActiveProfileN();
            Assert.True(aborted.WaitOne(30000));

            // A second profile, made active in place of the first, plans a sync to the second
            // phone only.
            ActivateNewProfile();
            PlanSyncOfMusicTo(second, wave);
            // Cleared here so the wait below can be satisfied only by the second run's end event.
            ended.Reset();
            AppEngine.instance.startSynchronizationForActiveProfileN();

            Assert.True(ended.WaitOne(60000));
            // Exactly one file on the second phone, the converted wave.mp3.
            Assert.Equal("wave.mp3", Path.GetFileName(Assert.Single(PhoneMusic(second))));
        }

        [Fact]
        public void UnlicensedEngineListsNoPhone()
        {
            Exception error = null;
            PlugPhone();
            // Zero features and no device kinds; the phone folder exists, so an empty list shows
            // the licence alone hid it.
            SetLicence(0, DeviceType.none);
            try
            {
                AppEngine.instance.listDevices(ref error, false, PhoneKinds);
                Assert.Empty(AppEngine.instance.getActiveDevices(PhoneKinds, ref error, false));
            }
            finally
            {
                // Restored in finally so the full licence returns even when an assertion fails.
                SetLicence(Licensed, DeviceType.All);
            }
        }

        [Fact]
        public void AbortInsideANonAbortSectionTakesEffectWhenTheSectionEndsAndTheEndHandlerRuns()
        {
            ThreadDispatcher dispatcher = ThreadDispatcher.getInstance();
            ManualResetEvent inSection = new ManualResetEvent(false);
            bool sectionDone = false, afterSection = false, abortHandled = false, endHandled = false;
            // The task signals once inside the non-abort section, sleeps 300 ms, and marks the
            // points just before and just after the section ends.
            Task task = new Task(delegate
            {
                dispatcher.StartNonAbortSection();
                inSection.Set();
                Thread.Sleep(300);
                sectionDone = true;
                dispatcher.EndNonAbortSection();
                afterSection = true;
            }, delegate { abortHandled = true; }, delegate { endHandled = true; });
            task.onError += delegate(Exception e) { };

            TaskId id = dispatcher.start(task);
            // The test waits for the signal so that the abort arrives while the section is
            // running.
            inSection.WaitOne();
            // Wait blocks until the task has finished, abort and end handlers included.
            dispatcher.Abort(id);
            dispatcher.Wait(id);

            // The section ran to its end, then the abort took effect, and both the abort handler
            // and the end handler ran.
            Assert.True(sectionDone && abortHandled && endHandled);
            // Nothing after EndNonAbortSection ran, so the abort took effect as the section
            // closed.
            Assert.False(afterSection);
        }
    }
}
