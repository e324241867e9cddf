/*
 * Runs TalleMex's links to outside programs end to end against files in a fresh temporary folder.
 * Each program's store is pointed there through an environment variable, a registry value or a
 * database file written with SQL. Most tests then register the matching file managers in the
 * shared pool, load lists or items through a media database, manager or utility class, and write
 * something back before checking it. The constructor creates the folder and the engine instance;
 * Dispose tears both down, removes pc's managers and clears the store variables. Tests that use
 * the listed computer instead of pc remove its managers in their own finally blocks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Microsoft.Win32;
using Mono.Data.Sqlite;
using TalleMex.DeviceManager;
using TalleMex.Engine;
using TalleMex.FileManagers;
using TalleMex.Media;
using TalleMex.Media.ApiManagers;
using TalleMex.Media.ContactItems;
using TalleMex.Media.Exceptions;
using TalleMex.Media.Formats.MediaFormats;
using TalleMex.Media.MediaConverters;
using TalleMex.Media.MediaDBs;
using TalleMex.Media.MediaListManagers;
using TalleMex.Media.MediaLocations;
using TalleMex.Media.MediaProps;
using TalleMex.Media.Pathes;
using TalleMex.Util;
using TalleMex.Util.Licensing;
using Xunit;

namespace LorreRen.Tests
{
    // The outside programs' stand-ins as TalleMex's own classes use them, with the engine thread
    // that runs the file managers' commands.
    [Collection("Engine")]
    public class OutsideTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own folder, named with
        /// 32 hex digits and no dashes.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "outside-" + Guid.NewGuid().ToString("N"));
        private readonly DeviceIdComputer pc = new DeviceIdComputer("outside-pc");
        /// <summary>
        /// Passed by ref to the load, save, convert and flush calls, which may fill it; it starts
        /// empty for every test.
        /// </summary>
        private ExceptionList errors = null;

        public OutsideTests()
        {
            Directory.CreateDirectory(folder);
            // The engine must exist before any file manager runs its commands on the engine
            // thread.
            AppEngine.createInstance();
        }

        public void Dispose()
        {
            // Only managers registered for pc are removed here; tests that register managers for
            // another computer id remove them themselves.
            FileManagersPool.Instance.removeFileManagers(pc);
            AppEngine.closeInstance();
            // Environment variables are process-wide, so a store folder left set would point later
            // tests at a deleted folder; setting null removes the variable.
            foreach (string store in new string[] { "ITUNES_LIBRARY_DIR", "WMP_LIBRARY_DIR", "WINDOWS_CONTACTS_DIR", "MAPI_STORE_DIR" })
                Environment.SetEnvironmentVariable(store, null);
            // Recursive delete also removes the subfolders and database files that the tests
            // create.
            Directory.Delete(folder, true);
        }

        private string Write(string name, string text)
        {
            string path = Path.Combine(folder, name);
            File.WriteAllText(path, text);
            return path;
        }

        private static void Sql(string database, string sql)
        {
            // SQLite creates the database file when it does not exist, so the first call on a path
            // also makes the file.
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + database))
            {
                connection.Open();
                // The statement text may hold several statements separated by semicolons, as the
                // schema scripts in the tests do.
                new SqliteCommand(sql, connection).ExecuteNonQuery();
            }
        }

        /// <summary>The listed computer, which only a licensed one is; temporary copies and the
        /// player's lists are made on it.</summary>
        private static DeviceIdComputer Computer()
        {
            // The private static field decides which device kinds count as licensed. It is widened
            // to computers only while the device list is built, then put back so other tests see
            // the original setting.
            FieldInfo deviceKinds = typeof(LicensingManager).GetField("deviceKinds", BindingFlags.NonPublic | BindingFlags.Static);
            object licensed = deviceKinds.GetValue(null);
            deviceKinds.SetValue(null, DeviceType.Computer);
            TalleMex.DeviceManager.DeviceManager.Instance.ListComputerDevice();
            deviceKinds.SetValue(null, licensed);
            // The computer registered by ListComputerDevice is read back; its id differs from pc,
            // so its managers are removed separately.
            return (DeviceIdComputer)TalleMex.DeviceManager.DeviceManager.Instance.Computer.ID;
        }

        private static List<string> Names(MediaDBGeneric db)
        {
            List<string> names = new List<string>();
            // The list follows the order of mediaLists.Values, which the photo test compares
            // exactly.
            foreach (MediaCollection list in db.mediaLists.Values)
                names.Add(list.displayName);
            return names;
        }

        [Fact]
        public void MediaPlayerLibraryListsItsPlaylistsAndTakesANewTrack()
        {
            // The library is read from this folder; Library.m3u lists the song and both playlist
            // files by full path.
            Environment.SetEnvironmentVariable("WMP_LIBRARY_DIR", folder);
            string song = Write("song.mp3", "x");
            string road = Write("Road.wpl", "<smil><body><seq><media src=\"song.mp3\"/></seq></body></smil>");
            string home = Write("Home.wpl", "<smil><body><seq><media src=\"song.mp3\"/></seq></body></smil>");
            Write("Library.m3u", song + "\n" + road + "\n" + home + "\n");
            FileManagersPool.Instance.addFileManager(new FileManagerWMPLibrary(pc));
            MediaDBWMPLibrary db = new MediaDBWMPLibrary(pc);

            // The loaded lists are named after the playlist files without extension, which the
            // next two asserts expect.
            Assert.True(db.loadMediaCollections(ref errors));
            Assert.Contains("Road", Names(db));
            Assert.Contains("Home", Names(db));

            string added = Write("added.mp3", "y");
            MediaCollection tracks = new MediaCollection(db);
            MediaCollectionItem item = new MediaCollectionItem();
            item.location = new UniversalLocation(new PathFileSystem(pc, added));
            tracks.AddItem(item);
            // The collection holds one new track; saving it to the "audio" list goes through the
            // list manager, not the database.
            Assert.True(new MediaListManagerWMPLibrary().save(new UniversalLocation(new PathWMPLibrary(pc, "audio")), tracks, ref errors));
            PathWMPLibrary audio = new PathWMPLibrary(pc, "audio");
            // A fresh path object reads the saved list again, so the check sees what was stored
            // rather than the in-memory collection; the new track is expected at index 1.
            Assert.Equal(added, audio.playlist[1].sourceURL);
        }

        [Fact]
        public void iTunesLibraryListsItsPlaylistsAndTakesANewTrack()
        {
            // The player counts as installed by its uninstall entry, as its set-up (or the stand-in host) leaves it.
            const string entry = @"Software\Microsoft\Windows\CurrentVersion\Uninstall\iTunes";
            // The key is created under the local machine hive and removed in finally whatever the
            // test's outcome.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(entry))
                key.SetValue("DisplayName", "iTunes");
            DeviceIdComputer computer = Computer();
            try
            {
                Environment.SetEnvironmentVariable("ITUNES_LIBRARY_DIR", folder);
                string song = Write("song.mp3", "x");
                // The library file names the song by full path, while the two playlists name it
                // relative to the folder.
                Write("Library.m3u", song + "\n");
                Write("Road.m3u", "song.mp3\n");
                Write("Home.m3u", "song.mp3\n");
                FileManagersPool.Instance.addFileManager(new FileManageriTunesPlaylist(computer));
                FileManagersPool.Instance.addFileManager(new FileManagerComputer(computer));
                MediaDBiTunes db = new MediaDBiTunes(computer);

                Assert.True(db.loadMediaLists(ref errors));
                Assert.Contains("Road", Names(db));
                Assert.Contains("Home", Names(db));

                string added = Write("Added.mp3", "y");
                MediaCollectionItem item = new MediaCollectionItem();
                item.location = new UniversalLocation(new PathFileSystem(computer, added));
                // Marking the item for storing makes the save add its file to the library as well
                // as to the list.
                item.action = MediaAction.store;
                foreach (MediaCollection list in db.mediaLists.Values)
                    if (list.displayName == "Road")
                        list.AddItem(item);
                Assert.True(db.saveMediaLists(ref errors));
                // The save is expected to append the new track to the library file after the
                // existing song, in that order.
                Assert.Equal(new string[] { song, added }, File.ReadAllLines(Path.Combine(folder, "Library.m3u")));
            }
            finally
            {
                // Passing false lets the cleanup succeed when the key is already gone.
                Registry.LocalMachine.DeleteSubKeyTree(entry, false);
                FileManagersPool.Instance.removeFileManagers(computer);
            }
        }

        [Fact]
        public void PlayerDatabaseListsItsPlaylistsAndTakesANewSong()
        {
            string database = Path.Combine(folder, "MediaMonkey.mdb");
            // Three playlists are made, but the one with query data is expected to be left out
            // when playlists are read.
            Sql(database, "CREATE TABLE Playlists (IDPlaylist INTEGER PRIMARY KEY, PlaylistName TEXT, QueryData TEXT);" +
                "CREATE TABLE Songs (ID INTEGER PRIMARY KEY, SongTitle TEXT, SongPath TEXT, IDMedia INT);" +
                "CREATE TABLE Medias (IDMedia INTEGER PRIMARY KEY, SerialNumber INT, DriveType INT, Label TEXT, ShowLabel TEXT, DriveLetter SMALLINT);" +
                "CREATE TABLE PlaylistSongs (IDPlaylist INT, IDSong INT);" +
                "INSERT INTO Playlists VALUES (10, 'Road', NULL), (11, 'Home', NULL), (12, 'Smart', 'Rating > 50');" +
                "INSERT INTO Medias VALUES (1, 7, 3, 'Disk', 'Disk', 2);");
            MediaMonkeyUtils player = MediaMonkeyUtils.Instance;
            // The utility is a shared instance, so its connection is closed in finally to leave no
            // open database for later tests.
            player.OpenConnection(database);
            try
            {
                ArrayList ids = new ArrayList(), names = new ArrayList(), paths = new ArrayList();
                Assert.True(player.ReadPlaylists(ref ids, ref names));
                // Only the two plain playlists come back, in id order 10 then 11; playlist 12 has
                // query data.
                Assert.Equal(new object[] { "Road", "Home" }, names.ToArray());

                // The song is saved into playlist 10 and then read back as that playlist's only
                // path.
                Assert.True(player.SaveSong(10, "Two", @"C:\Music\two.mp3"));
                Assert.True(player.ReadPlaylist(10, ref paths));
                Assert.Equal(new object[] { @"C:\Music\two.mp3" }, paths.ToArray());
            }
            finally
            {
                player.CloseConnection();
            }
        }

        [Fact]
        public void PhotoDatabaseListsItsAlbums()
        {
            // The old value is kept so finally can restore it; a null original removes the
            // variable again.
            string config = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(folder, "config"));
            try
            {
                // The program names the database with backslashes, which are folders here as on Windows.
                Directory.CreateDirectory(Path.Combine(folder, "config", "Shutterfly", "Studio"));
                string database = Path.Combine(folder, "config", "Shutterfly", "Studio", "mm_1_1.odb");
                Sql(database, "CREATE TABLE keywords (id INTEGER PRIMARY KEY, keyword TEXT);" +
                    "CREATE TABLE keyword_images (keyword_id INT, path TEXT);" +
                    "INSERT INTO keywords VALUES (1, 'Holidays'), (2, 'Family');");
                FileManagersPool.Instance.addFileManager(new FileManagerShutterFlyPlaylist(pc));
                MediaDBShutterFly db = new MediaDBShutterFly(pc);

                // Each keyword row becomes one album named by its keyword text.
                Assert.True(db.loadMediaCollections(ref errors));
                Assert.Equal(new List<string> { "Holidays", "Family" }, Names(db));

                // With every album gone, a new album takes the first id.
                Sql(database, "DELETE FROM keywords;");
                // A new database object reads the now empty keyword table; with no rows, the first
                // id handed out is 1.
                MediaCollection album = new MediaDBShutterFly(pc).createNewMediaCollection(new MediaCollection(null), null, ref errors);
                Assert.Equal(1, ((PathShutterFlyPlayList)album.location.nativePath).shutterFlyPlayListID);
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
            }
        }

        /// <summary>Writes a new contact into the store through its file manager, as a sync does.</summary>
        private void SaveContact(FileManagerGeneric store, PathGeneric newItem)
        {
            // The universal contacts manager supplies the working copy that the store manager
            // writes from.
            FileManagersPool.Instance.addFileManager(new FileManagerUniversalContacts(pc));
            FileManagersPool.Instance.addFileManager(store);
            // The pool turns the template path into a name not yet used in the store.
            UniversalLocation item = new UniversalLocation(FileManagersPool.Instance.createUniqueFileName(newItem));
            PathGeneric copy = new PathUniversalContact(pc);
            // Checking out fills copy with a universal contact path whose FileID keys the contact
            // object held in VirtualSpace.
            Assert.True(item.checkOutForWrite(ref copy, false, false, int.MaxValue, ref errors));
            ContactItemMBOX contact = (ContactItemMBOX)VirtualSpace.GetObject(((PathUniversalContact)copy).FileID);
            // Fields must be set between check-out and check-in, since checkIn takes back the
            // edited copy.
            contact.setField((int)ContactItemMBOX.FieldTypes.DISPLAY_NAME, "Ann Lee");
            contact.setField((int)ContactItemMBOX.FieldTypes.EMAIL_ADDRESS, "ann@example.org");
            Assert.True(item.checkIn());
            // Flush after checkIn writes the contact through the store's file manager; without it
            // nothing reaches the store.
            Assert.True(item.flush(ref errors));
        }

        [Fact]
        public void ContactSavedToEachDesktopStoreReadsBack()
        {
            Environment.SetEnvironmentVariable("WINDOWS_CONTACTS_DIR", Path.Combine(folder, "Contacts"));
            SaveContact(new FileManagerWindowsContacts(pc), new PathWindowsContactItem(pc));
            ArrayList found = new ArrayList();
            // The contacts folder is listed from the path the manager reports, so the check reads
            // the store, not the saved object.
            Assert.True(FileManagersPool.Instance.listFiles(new PathWindowsContacts(pc, WindowsContactsManager.Manager.getContactsPath()), false, found));
            WindowsContactsDotNet._WindowsContactInfo windowsContact = (WindowsContactsDotNet._WindowsContactInfo)found[0];
            Assert.Equal("Ann Lee", windowsContact.itemName);
            Assert.Equal("ann@example.org", WindowsContactsManager.Manager.LoadContact(windowsContact).getField((int)ContactItemMBOX.FieldTypes.EMAIL_ADDRESS));

            // The pool is cleared so the next store's managers, including a newly added universal
            // contacts manager, are the only ones for pc.
            FileManagersPool.Instance.removeFileManagers(pc);
            string book = Write("Ann.wab", "");
            // The address book is created as an empty file and must be initialized before its
            // manager can write into it.
            Assert.True(WABManager.Wab.Initialize(book));
            SaveContact(new FileManagerWAB(pc), new PathWABItem(pc, "", "Ann Lee"));
            found.Clear();
            Assert.True(FileManagersPool.Instance.listFiles(new PathWAB(pc, "Ann.wab"), false, found));
            Assert.Equal("Ann Lee", ((MapiDotNet._WabItemInfo)found[0]).itemName);

            FileManagersPool.Instance.removeFileManagers(pc);
            // The store folder must be set before MapiInitialized is read, since that starts the
            // store.
            Environment.SetEnvironmentVariable("MAPI_STORE_DIR", Path.Combine(folder, "Outlook"));
            Assert.True(MAPIManager.MapiInitialized);
            found.Clear();
            Assert.True(MAPIManager.Mapi.ListFolders("IPF.Contact", found));
            // The first contact folder found becomes the parent of the new item and is listed
            // afterwards.
            PathMAPIFolder contacts = new PathMAPIFolder(pc, (MapiDotNet._MapiFolderInfo)found[0]);
            SaveContact(new FileManagerOutlook(pc), new PathMAPIItem(pc, contacts, "", "Ann Lee"));
            found.Clear();
            Assert.True(FileManagersPool.Instance.listFiles(contacts, false, found));
            Assert.Equal("Ann Lee", ((MapiDotNet._MapiItemInfo)found[0]).itemName);
        }

        /// <summary>Writes one second of 16-bit PCM silence at 44.1 kHz, stereo.</summary>
        private string WriteWav(string name)
        {
            string path = Path.Combine(folder, name);
            using (BinaryWriter wav = new BinaryWriter(File.Create(path)))
            {
                // Two channels of two bytes each give 4 bytes per frame, so one second is 44100 ×
                // 4 = 176400 data bytes.
                int data = 44100 * 4;
                // The RIFF size counts everything after its own field: 4 bytes of "WAVE", 24 of
                // the fmt chunk, 8 of the data header, then the data, so 36 plus data.
                wav.Write("RIFF".ToCharArray()); wav.Write(36 + data); wav.Write("WAVEfmt ".ToCharArray());
                // The fmt chunk is 16 bytes: format 1 for PCM, 2 channels, 44100 samples per
                // second, 176400 bytes per second, 4 bytes per frame and 16 bits per sample.
                wav.Write(16); wav.Write((short)1); wav.Write((short)2); wav.Write(44100); wav.Write(44100 * 4); wav.Write((short)4); wav.Write((short)16);
                wav.Write("data".ToCharArray()); wav.Write(data); wav.Write(new byte[data]);
            }
            return path;
        }

        /// <summary>
        /// The props describe the file as the item stands: for a source, what the file holds; for a
        /// target, what the converter is asked to produce.
        /// </summary>
        private static MediaCollectionItem Item(DeviceIdComputer computer, string path, IFormatGeneric format, uint bitRate, uint sampleRate, uint channels)
        {
            MediaCollectionItem item = new MediaCollectionItem();
            item.location = new UniversalLocation(new PathFileSystem(computer, path));
            MediaPropsAudio props = new MediaPropsAudio();
            props.MediaFormat = format;
            props.BitRate = bitRate;
            props.SampleRate = sampleRate;
            props.Channels = channels;
            item.MediaProps = props;
            return item;
        }

        private static string Probe(string file)
        {
            // Compact output without keys prints the stream line as codec|rate|channels and then
            // the container name, one per line.
            ProcessStartInfo psi = new ProcessStartInfo("ffprobe", "-v error -show_entries format=format_name:stream=codec_name,sample_rate,channels -of compact=p=0:nk=1 \"" + file + "\"");
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            Process ffprobe = Process.Start(psi);
            // Output is read to the end before waiting for exit, so a full pipe cannot block the
            // child; the lines are joined with a space into one string.
            string text = ffprobe.StandardOutput.ReadToEnd().Trim().Replace("\n", " ");
            ffprobe.WaitForExit();
            return text;
        }

        [Fact]
        public void FileConvertedThroughEachConverterPlaysBackInTheAskedFormat()
        {
            DeviceIdComputer computer = Computer();
            FileManagersPool.Instance.addFileManager(new FileManagerComputer(computer));
            object installed = null;
            try
            {
                // The bit rate matches the written file: 44100 × 16 bits × 2 channels = 1411200.
                MediaCollectionItem wav = Item(computer, WriteWav("in.wav"), new FormatAudio_WAV(), 1411200, 44100, 2);
                MediaCollectionItem mp3 = Item(computer, Path.Combine(folder, "out.mp3"), new FormatAudio_MP3(), 64000, 22050, 1);
                Assert.True(new MediaConverterFFMPEGAudio().convert(wav, mp3, ref errors));
                // The converted file only reaches its target path once the location is flushed.
                Assert.True(mp3.location.flush(ref errors));
                // A mono file at 22050 Hz in an mp3 stream is expected, matching the target props.
                Assert.Equal("mp3|22050|1 mp3", Probe(Path.Combine(folder, "out.mp3")));

                // Installed beside the tests, as the stand-in host installs it.
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\WMV8EncUtil"))
                {
                    // The prior value is saved so finally can put it back; null means there was
                    // none and the whole key is deleted.
                    installed = key.GetValue("InstallDir");
                    key.SetValue("InstallDir", AppDomain.CurrentDomain.BaseDirectory);
                }
                MediaCollectionItem wma = Item(computer, Path.Combine(folder, "out.wma"), new FormatAudio_WMA(), 64000, 22050, 2);
                Assert.True(new MediaConverterWM8Audio().convert(wav, wma, ref errors));
                Assert.True(wma.location.flush(ref errors));
                // The audio is expected as a wmav2 stream in an asf container at the asked rate
                // and channels.
                Assert.Equal("wmav2|22050|2 asf", Probe(Path.Combine(folder, "out.wma")));
                // A sample rate that the bit rate allows is kept as asked.
                MediaCollectionItem asked = Item(computer, Path.Combine(folder, "asked.wma"), new FormatAudio_WMA(), 128000, 44100, 2);
                // Only the target properties are filled in here; no file is converted.
                Assert.True(new MediaConverterWM8Audio().fillTargetItemProperties(wav, asked, ref errors));
                Assert.Equal(44100u, ((MediaPropsAudio)asked.MediaProps).SampleRate);
            }
            finally
            {
                if (installed == null)
                    Registry.CurrentUser.DeleteSubKeyTree(@"Software\Microsoft\WMV8EncUtil", false);
                else
                    using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\WMV8EncUtil"))
                        key.SetValue("InstallDir", installed);
                // The listed computer's managers are not removed by Dispose, so they are removed
                // here.
                FileManagersPool.Instance.removeFileManagers(computer);
            }
        }
    }
}
