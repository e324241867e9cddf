/*
 * Drives the media layer through the application engine, using real audio and video files made by
 * ffmpeg and checked with ffprobe. Each test instance licenses every feature and device kind by
 * writing LicensingManager's private static fields, starts the engine, lists the computer and
 * registers computer and universal-contact file managers for it. Dispose reverses these steps and
 * restores the saved licence values. Phones are folders under the instance's phones directory,
 * named in LORREREN_PHONES: PlugWinMobilePhone creates one, has the engine list, initialise and
 * return it, and tests move items between computer and phone paths through MediaManager and
 * UniversalLocation check-out and check-in.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using TalleMex.DeviceManager;
using TalleMex.Engine;
using TalleMex.FileManagers;
using TalleMex.Media.ApiManagers;
using TalleMex.Media;
using TalleMex.Media.ContactItems;
using TalleMex.Media.Exceptions;
using TalleMex.Media.Formats.Codecs;
using TalleMex.Media.Formats.MediaFormats;
using TalleMex.Media.MediaDBs;
using TalleMex.Media.MediaListManagers;
using TalleMex.Media.MediaLocations;
using TalleMex.Media.MediaProps;
using TalleMex.Media.Pathes;
using TalleMex.Util.Licensing;
using Xunit;

namespace LorreRen.Tests
{
    // The media layer as the engine joins it: the engine thread runs the file managers' commands,
    // the computer and a phone (the phone stand-in) hold the files.
    [Collection("Engine")]
    public class MediaTests : IDisposable
    {
        /// <summary>
        /// One folder per instance, because xUnit builds a new instance for each test; it holds
        /// made media files, playlists and the phones directory.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "media-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Set in the constructor from the engine's computer device and used as the device for
        /// every PC-side path.
        /// </summary>
        private readonly DeviceIdGeneric pc;
        /// <summary>
        /// Shared by every call in a test and passed by ref; it starts null.
        /// </summary>
        private ExceptionList errors = null;

        /// <summary>
        /// Runs once, before the first instance is built, and only when the test host has no entry
        /// assembly, so it does not run expand.exe when one exists.
        /// </summary>
        static MediaTests()
        {
            // The engine finds devcfg.xml beside its entry assembly, which the test host lacks;
            // running the small expand.exe from the output folder gives it one there.
            if (Assembly.GetEntryAssembly() == null)
                AppDomain.CurrentDomain.ExecuteAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "expand.exe"));
        }

        private static readonly FieldInfo features = typeof(LicensingManager).GetField("features", BindingFlags.NonPublic | BindingFlags.Static);
        private static readonly FieldInfo deviceKinds = typeof(LicensingManager).GetField("deviceKinds", BindingFlags.NonPublic | BindingFlags.Static);
        /// <summary>
        /// Field initialisers run before the constructor body, so these are the licence values from
        /// before this test overwrites them, kept for Dispose to put back.
        /// </summary>
        private readonly object[] licence = new object[] { features.GetValue(null), deviceKinds.GetValue(null) };

        public MediaTests()
        {
            Directory.CreateDirectory(Path.Combine(folder, "phones"));
            // Set before the engine is created and before any phone folder exists, so every device
            // listing in the test looks here.
            Environment.SetEnvironmentVariable("LORREREN_PHONES", Path.Combine(folder, "phones"));
            features.SetValue(null, FeatureFlag.FULL_GUI | FeatureFlag.AUDIO | FeatureFlag.VIDEO | FeatureFlag.PICTURES | FeatureFlag.CONTACTS);
            deviceKinds.SetValue(null, DeviceType.All);
            MediaManager.initializeConverters(true);
            AppEngine.createInstance();
            Exception error = null;
            // Lists only computer devices, and does so before DeviceManager.Instance.Computer is
            // read on the next line.
            AppEngine.instance.listDevices(ref error, false, DeviceType.Computer);
            pc = TalleMex.DeviceManager.DeviceManager.Instance.Computer.ID;
            FileManagersPool.Instance.addFileManager(new FileManagerComputer((DeviceIdComputer)pc));
            FileManagersPool.Instance.addFileManager(new FileManagerUniversalContacts(pc));
        }

        public void Dispose()
        {
            Exception error = null;
            // The phone folders are removed first, so the WinMobile and BlackBerry listing that
            // follows runs with no phone folders present.
            Directory.Delete(Path.Combine(folder, "phones"), true);
            AppEngine.instance.listDevices(ref error, false, DeviceType.WinMobile | DeviceType.BlackBerry);
            FileManagersPool.Instance.removeFileManagers(pc);
            // Closed after the pc file managers are removed; the next test's constructor creates a
            // fresh instance.
            AppEngine.closeInstance();
            // Restores the values captured in licence, undoing the constructor's full licence.
            features.SetValue(null, licence[0]);
            deviceKinds.SetValue(null, licence[1]);
            Environment.SetEnvironmentVariable("LORREREN_PHONES", null);
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// ffmpegInput goes unquoted after "-f lavfi -i", so it can carry output options after the
        /// filter. For example, "sine=duration=2 -ab 96k -ar 22050" gives a 2 s tone at 96 kb/s and
        /// 22050 Hz. The name may contain subfolders, which are created first; "-y" overwrites and
        /// "-v quiet" silences ffmpeg.
        /// </summary>
        private string Make(string name, string ffmpegInput)
        {
            string path = Path.Combine(folder, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            Process ffmpeg = Process.Start(new ProcessStartInfo("ffmpeg", "-v quiet -f lavfi -i " + ffmpegInput + " -y \"" + path + "\"") { UseShellExecute = false });
            ffmpeg.WaitForExit();
            return path;
        }

        /// <summary>
        /// Only the location is set; format and properties are filled later by MediaManager or by
        /// the caller.
        /// </summary>
        private MediaCollectionItem Item(DeviceIdGeneric device, string path)
        {
            MediaCollectionItem item = new MediaCollectionItem();
            item.location = new UniversalLocation(new PathFileSystem(device, path));
            return item;
        }

        private static string Probe(string file)
        {
            // Writes one line per stream with values only, joined by "|" in the order codec_name,
            // sample_rate, channels, bit_rate; for the converted tone this is
            // "mp3|48000|2|192000".
            ProcessStartInfo psi = new ProcessStartInfo("ffprobe", "-v error -show_entries stream=codec_name,sample_rate,channels,bit_rate -of compact=p=0:nk=1 \"" + file + "\"");
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            Process ffprobe = Process.Start(psi);
            string text = ffprobe.StandardOutput.ReadToEnd().Trim();
            ffprobe.WaitForExit();
            return text;
        }

        /// <summary>
        /// Every call uses a fresh Guid as its id. The 240x320 screen in device.ini is what the
        /// video test's target size rests on, and the engine must list, initialise and then get the
        /// device, in that order.
        /// </summary>
        private DeviceGeneric PlugWinMobilePhone()
        {
            string id = Guid.NewGuid().ToString();
            Directory.CreateDirectory(Path.Combine(folder, "phones", "winmobile", id, "files"));
            Directory.CreateDirectory(Path.Combine(folder, "phones", "winmobile", id, "contacts"));
            File.WriteAllText(Path.Combine(folder, "phones", "winmobile", id, "device.ini"), "name=Phone\nscreen=240x320\n");
            Exception error = null;
            AppEngine.instance.listDevices(ref error, false, DeviceType.WinMobile);
            DeviceIdWinMobile phone = new DeviceIdWinMobile(id);
            AppEngine.instance.initializeDevice(phone, ref error, false);
            return AppEngine.instance.getDevice(phone, ref error, false);
        }

        /// <summary>
        /// Returns the first database whose supported types equal kind exactly, or null; a database
        /// covering several kinds at once does not match.
        /// </summary>
        internal static MediaDBGeneric PhoneLibrary(DeviceGeneric phone, MediaTypeFlags kind)
        {
            foreach (MediaDBGeneric db in phone.getMediaDBs().MediaDBs)
                if (db.getSupportedMediaTypes() == kind)
                    return db;
            return null;
        }

        private string PhoneFile(DeviceGeneric phone, string path)
        {
            // Maps a path on the phone to its file on disk under the phone's files folder; callers
            // pass forward slashes for subfolders.
            return Path.Combine(folder, "phones", "winmobile", ((DeviceIdWinMobile)phone.ID).ID.ToString(), "files", path);
        }

        [Fact]
        public void FolderLibraryListsItsFoldersAndFiles()
        {
            Make("Music/one.mp3", "sine=duration=1");
            Make("Music/Rock/two.mp3", "sine=duration=1");
            ArrayList locations = new ArrayList();
            locations.Add(new UniversalLocation(new PathFileSystem(pc, Path.Combine(folder, "Music"))));
            // A computer-side library over the one Music folder, limited to audio.
            MediaDBFileSystem library = new MediaDBFileSystem("Music", pc, MediaTypeFlags.Audio, MediaDBEnvironment.computer, locations);

            Assert.True(library.loadMediaLists(ref errors));

            SortedDictionary<string, string> lists = new SortedDictionary<string, string>();
            // Each folder becomes its own list named after it, so Music/one.mp3 lands in "Music"
            // and Music/Rock/two.mp3 in "Rock". An item's display name drops the extension, and "
            // (audio)" is added when the item's properties are MediaPropsAudio.
            foreach (MediaCollection list in library.mediaLists.Values)
            {
                List<string> items = new List<string>();
                foreach (MediaCollectionItem item in list.mediaCollectionItems.Values)
                    items.Add(item.displayName + (item.MediaProps is MediaPropsAudio ? " (audio)" : ""));
                items.Sort();
                lists[list.displayName] = string.Join(", ", items.ToArray());
            }
            Assert.Equal(new SortedDictionary<string, string> { { "Music", "one (audio)" }, { "Rock", "two (audio)" } }, lists);
        }

        [Fact]
        public void PlaylistOfEachKindReadsAndWritesBack()
        {
            string one = Make("one.mp3", "sine=duration=1"), two = Make("two.mp3", "sine=duration=1");
            // Each playlist mixes a relative entry, one.mp3, with an absolute one, two's full
            // path; both are expected back as full paths next to the list.
            File.WriteAllText(Path.Combine(folder, "list.m3u"), "#EXTM3U\none.mp3\n" + two + "\n");
            File.WriteAllText(Path.Combine(folder, "list.wpl"), "<?wpl version=\"1.0\"?><smil><head><title>list</title></head><body><seq><media src=\"one.mp3\"/><media src=\"" + two + "\"/></seq></body></smil>");
            File.WriteAllText(Path.Combine(folder, "list.asx"), "<asx version=\"3.0\"><entry><title>Rock &amp; Roll</title><ref href=\"" + one + "\"/></entry><entry><ref href=\"" + two + "\"/></entry></asx>");
            foreach (MediaListManagerGeneric manager in new MediaListManagerGeneric[] { new MediaListManagerM3UAnsi(), new MediaListManagerWPL(), new MediaListManagerASX() })
            {
                // The M3U manager is tested by its base type, so any M3U variant maps to the m3u
                // extension.
                string extension = manager is MediaListManagerM3U ? "m3u" : manager is MediaListManagerWPL ? "wpl" : "asx";
                MediaCollection read = new MediaCollection(null);
                // Each format goes through load, save to copy.*, and load of the copy, so the
                // check below covers what the manager itself wrote.
                Assert.True(manager.tryLoad(new UniversalLocation(new PathFileSystem(pc, Path.Combine(folder, "list." + extension))), read, ref errors, false));
                Assert.True(manager.save(new UniversalLocation(new PathFileSystem(pc, Path.Combine(folder, "copy." + extension))), read, ref errors));
                MediaCollection again = new MediaCollection(null);
                Assert.True(manager.load(new UniversalLocation(new PathFileSystem(pc, Path.Combine(folder, "copy." + extension))), again, ref errors));

                List<string> files = new List<string>();
                foreach (MediaCollectionItem item in again.mediaCollectionItems.Values)
                    files.Add(((PathFileSystem)item.location.nativePath).devicePath);
                // Sorted because the item collection's order is not what is being checked.
                files.Sort();
                Assert.Equal(new List<string> { one, two }, files);
            }

            // A list asked for in little-endian UTF-16 is written so.
            MediaCollection list = new MediaCollection(null);
            Assert.True(new MediaListManagerM3UAnsi().tryLoad(new UniversalLocation(new PathFileSystem(pc, Path.Combine(folder, "list.m3u"))), list, ref errors, false));
            Assert.True(new MediaListManagerM3UUtf16LE().trySave(new UniversalLocation(new PathFileSystem(pc, Path.Combine(folder, "wide.m3u"))), list, MediaListFormat.m3uU16LE, ref errors));
            // FF FE is the UTF-16 little-endian byte order mark, so only the file's first two
            // bytes are compared.
            Assert.Equal(new byte[] { 0xFF, 0xFE }, File.ReadAllBytes(Path.Combine(folder, "wide.m3u")).Take(2).ToArray());

            // A song whose #EXTINF line gives no length is read all the same.
            File.WriteAllText(Path.Combine(folder, "untimed.m3u"), "#EXTM3U\n#EXTINF:,One\none.mp3\n");
            MediaCollection untimed = new MediaCollection(null);
            Assert.True(new MediaListManagerM3UAnsi().tryLoad(new UniversalLocation(new PathFileSystem(pc, Path.Combine(folder, "untimed.m3u"))), untimed, ref errors, false));
            // The untimed entry still yields exactly one item.
            Assert.Single(untimed.mediaCollectionItems.Values);
        }

        [Fact]
        public void FormatAndCodecAreRecognisedFromTheFile()
        {
            // Mono by default from the sine source, so the expected properties are 96000 b/s,
            // 22050 Hz and 1 channel.
            MediaCollectionItem item = Item(pc, Make("tone.mp3", "sine=duration=2 -ab 96k -ar 22050"));

            // The format must be loaded before the properties; the && skips loadProps if format
            // detection fails.
            Assert.True(MediaManager.loadMediaFormat(item) && MediaManager.loadProps(item));

            MediaPropsAudio props = Assert.IsType<MediaPropsAudio>(item.MediaProps);
            Assert.IsType<FormatAudio_MP3>(props.MediaFormat);
            Assert.IsType<CodecAudio_MP3>(((IFormatAudio)props.MediaFormat).CodecAudio);
            Assert.Equal(new uint[] { 96000, 22050, 1 }, new uint[] { props.BitRate, props.SampleRate, props.Channels });
            // The range around 2,000,000 for the 2 s tone leaves slack either side of the exact
            // length.
            Assert.InRange(props.Duration, 1900000UL, 2200000UL);
            // The file has no title tag: its title is empty, which the song lists read.
            Assert.Equal("", props.Title);
        }

        [Fact]
        public void SongOnAPhoneIsRecognisedFromItsTemporaryCopy()
        {
            DeviceGeneric phone = PlugWinMobilePhone();
            // Made on the PC, then moved into the phone's files folder, so on the phone it is
            // "\tone.mp3" at the root.
            File.Move(Make("tone.mp3", "sine=duration=1"), PhoneFile(phone, "tone.mp3"));
            MediaCollectionItem onPhone = Item(phone.ID, @"\tone.mp3");

            Assert.True(MediaManager.loadMediaFormat(onPhone) && MediaManager.loadProps(onPhone));
            // The 1 s tone is expected at about 1,000,000, within the same tolerance as the
            // computer-side check.
            Assert.InRange(((MediaPropsAudio)onPhone.MediaProps).Duration, 900000UL, 1100000UL);
        }

        [Fact]
        public void AudioIsConvertedToWhatThePhoneCanPlay()
        {
            DeviceGeneric phone = PlugWinMobilePhone();
            // A 96 kHz stereo WAV. The phone library's target properties turn it into 48 kHz
            // stereo MP3 at 192 kb/s, as the Probe result confirms.
            MediaCollectionItem wav = Item(pc, Make("tone.wav", "sine=duration=1:sample_rate=96000 -ac 2"));
            Assert.True(MediaManager.loadMediaFormat(wav));

            MediaCollectionItem onPhone = Item(phone.ID, @"\My Documents\My Music\tone.mp3");
            // The target properties come from the phone's audio library for this source, and
            // MediaManager.convert works towards them.
            onPhone.MediaProps = PhoneLibrary(phone, MediaTypeFlags.Audio).calculateTargetMediaProps(wav);
            Assert.True(MediaManager.convert(wav, onPhone, ref errors));
            // The converted file is checked on the phone's disk folder after this flush.
            Assert.True(onPhone.location.flush(ref errors));

            Assert.Equal("mp3|48000|2|192000", Probe(PhoneFile(phone, "My Documents/My Music/tone.mp3")));
        }

        [Fact]
        public void WideVideoIsCutToThePhoneScreenShapeAndScaledDown()
        {
            DeviceGeneric phone = PlugWinMobilePhone();
            // A 16:9 640x360 clip. To reach the 4:3 shape of the phone's 240x320 screen at height
            // 360, the width must be 480, so 160 pixels are cut, 80 on each side, and 480x360 then
            // scales down to 320x240.
            MediaCollectionItem video = Item(pc, Make("clip.avi", "testsrc=duration=1:size=640x360:rate=30"));
            Assert.True(MediaManager.loadMediaFormat(video));

            MediaPropsVideo target = (MediaPropsVideo)PhoneLibrary(phone, MediaTypeFlags.Video).calculateTargetMediaProps(video);

            Assert.Equal("320x240 cut 80+80", target.PictureDimensions + " cut " + target.CroppingAmount.left + "+" + target.CroppingAmount.right);
        }

        private static MediaCollectionItem Contact(PathGeneric path, IFormatGeneric format)
        {
            MediaCollectionItem item = new MediaCollectionItem();
            // A fresh, unique name is made from the given path, so several items built from the
            // same path do not collide.
            item.location = new UniversalLocation(FileManagersPool.Instance.createUniqueFileName(path));
            // Empty contact properties; only the format matters to the conversions below.
            item.MediaProps = new MediaPropsContact("", "", "");
            item.MediaProps.MediaFormat = format;
            return item;
        }

        [Fact]
        public void ContactGoesFromTheAddressBookToAPhoneAndBack()
        {
            string book = Path.Combine(folder, "Ann.wab");
            // An empty address book file, which the Initialize call on the next line is expected
            // to accept.
            File.WriteAllText(book, "");
            Assert.True(WABManager.Wab.Initialize(book));
            FileManagersPool.Instance.addFileManager(new FileManagerWAB(pc));
            MediaCollectionItem desktop = Contact(new PathWABItem(pc, "", "Ann Lee"), new FormatContact_WAB());
            PathGeneric copy = new PathUniversalContact(pc);
            // Fills copy with a universal contact whose FileID names an object in VirtualSpace;
            // the test edits that object in place before checking it back in.
            Assert.True(desktop.location.checkOutForWrite(ref copy, false, false, int.MaxValue, ref errors));
            ContactItemMBOX ann = (ContactItemMBOX)VirtualSpace.GetObject(((PathUniversalContact)copy).FileID);
            ann.setField((int)ContactItemMBOX.FieldTypes.FIRST_NAME, "Ann");
            ann.setField((int)ContactItemMBOX.FieldTypes.LAST_NAME, "Lee");
            ann.setField((int)ContactItemMBOX.FieldTypes.CELLULAR_TELEPHONE_NUMBER, "555 0101");
            ann.setField((int)ContactItemMBOX.FieldTypes.DISPLAY_NAME, "Lee, Ann");
            // Check-in followed by flush writes the edited contact back to the address book under
            // "Ann Lee".
            Assert.True(desktop.location.checkIn() && desktop.location.flush(ref errors));
            // A new name for a contact leaves the contact under the given name as it is.
            PathGeneric fresh = new UniversalLocation(copy).createUniqueFileName();
            Assert.Same(ann, VirtualSpace.GetObject(((PathUniversalContact)copy).FileID));
            Assert.NotNull(VirtualSpace.GetObject(((PathUniversalContact)fresh).FileID));

            DeviceGeneric phone = PlugWinMobilePhone();
            // A BlackBerry beside it, made as the README says: its address book has no contacts yet.
            Directory.CreateDirectory(Path.Combine(folder, "phones", "blackberry", "BB1"));
            File.WriteAllText(Path.Combine(folder, "phones", "blackberry", "BB1", "device.ini"), "name=BlackBerry Curve\n");
            Exception error = null;
            AppEngine.instance.listDevices(ref error, false, DeviceType.BlackBerry);
            AppEngine.instance.initializeDevice(new DeviceIdBlackBerry("BB1"), ref error, false);
            DeviceGeneric blackBerry = AppEngine.instance.getDevice(new DeviceIdBlackBerry("BB1"), ref error, false);
            // The new BlackBerry must already offer a contacts library, even with no contacts in
            // it.
            Assert.NotNull(PhoneLibrary(blackBerry, MediaTypeFlags.Contacts));

            // The same desktop contact is copied to each phone and back, once through a WinMobile
            // contact path and once through a BlackBerry one.
            foreach (MediaCollectionItem onPhone in new MediaCollectionItem[] {
                Contact(new PathWinMobileContactItem(phone.ID, -1), new FormatContact_WinMobileContacts()),
                Contact(new PathBlackberryContactsItem(blackBerry.ID, 0), new FormatContact_BlackberryContacts()) })
            {
                Assert.True(MediaManager.convert(desktop, onPhone, ref errors));
                // Built fresh each round, with a unique name made from "Ann Lee", so the round
                // trip writes a new entry.
                MediaCollectionItem back = Contact(new PathWABItem(pc, "", "Ann Lee"), new FormatContact_WAB());
                Assert.True(MediaManager.convert(onPhone, back, ref errors));

                copy = new PathUniversalContact(pc);
                Assert.True(back.location.checkOutForRead(ref copy, false, int.MaxValue, ref errors));
                ContactItemMBOX again = (ContactItemMBOX)VirtualSpace.GetObject(((PathUniversalContact)copy).FileID);
                // Checked in straight after the object is read, so the read check-out is released
                // before the asserts.
                back.location.checkIn();
                // All four fields set on the desktop contact must survive both conversions, for
                // each phone.
                Assert.Equal(new object[] { "Ann", "Lee", "555 0101", "Lee, Ann" }, new object[] {
                    again.getField((int)ContactItemMBOX.FieldTypes.FIRST_NAME), again.getField((int)ContactItemMBOX.FieldTypes.LAST_NAME),
                    again.getField((int)ContactItemMBOX.FieldTypes.CELLULAR_TELEPHONE_NUMBER), again.getField((int)ContactItemMBOX.FieldTypes.DISPLAY_NAME) });
            }
        }

        [Fact]
        public void FileIsCheckedOutWrittenAndCheckedInWhileOthersWait()
        {
            DeviceGeneric phone = PlugWinMobilePhone();
            UniversalLocation note = new UniversalLocation(new PathFileSystem(phone.ID, @"\My Documents\note.txt"));
            PathGeneric copy = new PathFileSystem(pc, Path.Combine(folder, "note.txt"));
            // Takes the phone's note out for writing into a local file, which the test then writes
            // on the PC.
            Assert.True(note.checkOutForWrite(ref copy, true, false, int.MaxValue, ref errors));
            File.WriteAllText(((PathFileSystem)copy).devicePath, "written on the PC");

            PathGeneric other = new PathFileSystem(pc, Path.Combine(folder, "other.txt"));
            // While the note is checked out for writing, a second writer is refused: the try
            // variant returns false.
            Assert.False(note.tryCheckOutForWrite(ref other, true, false, ref errors));
            Assert.True(note.checkIn());
            Assert.True(note.flush(ref errors));
            // After check-in and flush, a read check-out of the same note succeeds again.
            Assert.True(note.tryCheckOutForRead(ref other, true, ref errors));
            Assert.True(note.checkIn());

            // The text written to the local copy must now be in the phone's folder on disk.
            Assert.Equal("written on the PC", File.ReadAllText(PhoneFile(phone, "My Documents/note.txt")));
        }
    }
}
