/*
 * Checks helper calls against what the runtime itself reports: known folders against the special
 * folder paths, a drive's free space against DriveInfo for the root, an ini reader's lookups, and
 * a control's scale against the DPI its graphics report.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TalleMex.Util;
using TalleMex.Util.VolumeManagement;
using Xunit;

namespace LorreRen.Tests
{
    public partial class Win32Tests
    {
        [Fact]
        public void TheKnownFoldersAreTheUsersFolders()
        {
            Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.MyMusic), PathGenerator.GetMyMusic());
            Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.MyPictures), PathGenerator.GetMyPictures());
            Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.MyVideos), PathGenerator.GetMyVideos());
        }

        [Fact]
        public void TheFreeSpaceOfAFolderIsThatOfItsDrive()
        {
            // A path's first character is taken as its drive: on this machine, the root.
            ulong free = VolumeInfo.GetVolumeFreeSpaceSize(Path.GetTempPath()[0]);
            long expected = new System.IO.DriveInfo("/").AvailableFreeSpace;
            // Free space can change between the two reads, so 64L << 20 (67,108,864 bytes) is
            // allowed either way.
            Assert.InRange((long)free, expected - (64L << 20), expected + (64L << 20));
        }

        [Fact]
        public void AnIniFileIsReadByItsSectionsAndKeys()
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".ini");
            // The Other section also has a Port, so a lookup must keep to the section it names.
            File.WriteAllText(file, "[Other]\nPort=1\n[Options]\nLibrary = \"/music/library\"\nPort=8080\n");
            try
            {
                IniFile ini = new IniFile(file);
                // Section and key match whatever their case, and the spaces and quotes around the
                // value are dropped.
                Assert.Equal("/music/library", ini.GetString("options", "LIBRARY"));
                // The 7 is a fallback, used only when the key is missing.
                Assert.Equal(8080u, ini.GetUInt32("Options", "Port", 7));
                Assert.Equal("none", ini.GetString("Options", "Missing", "none"));
                Assert.Equal(7u, ini.GetUInt32("Options", "Missing", 7));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void TheScaleOfAControlIsTheScreensDpiOver96()
        {
            GuiSetup.OnUi(() =>
            {
                // At 120 DPI, for example, the expected scale is 120 / 96 = 1.25.
                using (Control control = new Control())
                using (Graphics graphics = control.CreateGraphics())
                    Assert.Equal(graphics.DpiX / 96, SlingShot.Program.GetScale(control));
            });
        }
    }
}
