using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Threading;
using TalleMex.DeviceManager;
using TalleMex.Engine;
using TalleMex.Engine.DeviceProfiles;
using TalleMex.Media;
using TalleMex.Util.Licensing;
using Xunit;

namespace LorreRen.Tests
{
    // The engine as the program joins it: AppEngine, its engine thread, the device manager with
    // the phone stand-in, and the profiles kept in the user's settings folder.
    [Collection("Engine")]
    public class EngineTests : IDisposable
    {
        private static readonly string settings = Path.Combine(Path.GetTempPath(), "engine-" + Guid.NewGuid().ToString("N"));
        private readonly string phones = Path.Combine(settings, "phones-" + Guid.NewGuid().ToString("N"));

        static EngineTests()
        {
            // Before any engine class reads the licence or the settings folder.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(settings, "config"));
            SetLicence(FeatureFlag.FULL_GUI | FeatureFlag.AUDIO | FeatureFlag.VIDEO | FeatureFlag.PICTURES | FeatureFlag.CONTACTS, DeviceType.All);
        }

        public EngineTests()
        {
            Directory.CreateDirectory(phones);
            Environment.SetEnvironmentVariable("LORREREN_PHONES", phones);
            AppEngine.createInstance();
            AppEngine.instance.requestProfilesN();
            AppEngine.instance.initializeComputerN();
        }

        public void Dispose()
        {
            AppEngine.closeInstance();
            Environment.SetEnvironmentVariable("LORREREN_PHONES", null);
        }

        private static void SetLicence(FeatureFlag features, DeviceType deviceKinds)
        {
            typeof(LicensingManager).GetField("features", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, features);
            typeof(LicensingManager).GetField("deviceKinds", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, deviceKinds);
        }

        private static DeviceProfile FindProfile(string name)
        {
            Exception error = null;
            foreach (DeviceProfile profile in AppEngine.instance.requestProfiles(ref error, false).profiles)
                if (profile.displayName == name)
                    return profile;
            return null;
        }

        [Fact]
        public void ProfileIsCreatedRenamedSelectedDeletedAndKeptAcrossRestarts()
        {
            Exception error = null;
            DeviceProfile profile = AppEngine.instance.addProfile("New Profile", ref error, false);
            Assert.Null(error);
            profile.displayName = "Road " + profile.profileId;
            Assert.True(AppEngine.instance.renameProfile(profile, ref error, false));
            Assert.True(AppEngine.instance.setActiveProfile(profile, ref error, false));
            Assert.Equal(profile.profileId, AppEngine.instance.activeProfile.profileId);

            AppEngine.closeInstance();
            AppEngine.createInstance();
            DeviceProfile again = FindProfile(profile.displayName);
            Assert.NotNull(again);
            Assert.Equal(profile.profileId, again.profileId);

            Assert.True(AppEngine.instance.removeProfile(again, ref error, false));
            Assert.Null(FindProfile(profile.displayName));
        }
    }
}
