/*
 * Exercises the IxvaRex device layer against phones that exist only as folders under a per-test
 * temporary directory. The constructor creates that directory and names it in the LORREREN_PHONES
 * environment variable before any test body runs. A test plugs or unplugs a phone by creating or
 * deleting a folder under a platform subfolder such as symbian, brew, winmobile or pelrinor. The
 * notification test polls a shared event list through WaitFor, while the other tests bind a core
 * object to a folder's id through CTalvetraMobile's Get*Core methods and drive it directly.
 * Dispose clears the variable and removes the whole tree.
 */
using System;
using System.Collections;
using System.IO;
using System.Threading;
using IxvaRex;
using TalleMex.Devices;
using TalleMex.Media.ContactItems;
using Xunit;

namespace LorreRen.Tests
{
    public class IxvaRexTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own Guid-named tree;
        /// the "N" format drops the hyphens.
        /// </summary>
        private readonly string phones = Path.Combine(Path.GetTempPath(), "ixvarex-" + Guid.NewGuid().ToString("N"));

        public IxvaRexTests()
        {
            Directory.CreateDirectory(phones);
            // Set before any test registers for notifications or asks for a core, since every test
            // below expects the device layer to find phones under this folder.
            Environment.SetEnvironmentVariable("LORREREN_PHONES", phones);
        }

        public void Dispose()
        {
            // Called unconditionally and before the tree is deleted, so it also runs for a test
            // that failed before registering anything.
            DeviceNotification.DeRegDeviceNotification();
            Environment.SetEnvironmentVariable("LORREREN_PHONES", null);
            // Recursive, because tests leave phone folders, device.ini files and copied-back PC
            // files inside.
            Directory.Delete(phones, true);
        }

        /// <summary>
        /// Polls up to 100 times at 50 ms, about five seconds, until the list holds count entries.
        /// On timeout it returns quietly and leaves the final Assert.Equal on the whole event list
        /// to show what is missing.
        /// </summary>
        private static void WaitFor(ArrayList events, int count)
        {
            for (int i = 0; i < 100 && events.Count < count; i++)
                Thread.Sleep(50);
        }

        [Fact]
        public void PluggedPhoneIsReportedListedAndUnpluggedIsReported()
        {
            // Synchronized because the notification delegates may add to it off the test thread
            // while WaitFor reads Count.
            ArrayList events = ArrayList.Synchronized(new ArrayList());
            // Each notification is recorded as "type id", e.g. "DeviceActive 3543210", which is
            // the form the last assertion compares. The delegate is set before registering so the
            // first arrival has somewhere to go.
            DeviceNotificationSymbian.symbianDelegate = (type, id) => events.Add(type + " " + id);
            DeviceNotificationSymbian.RegDeviceNotification();

            string phone = Path.Combine(phones, "symbian", "3543210");
            Directory.CreateDirectory(phone);
            // The ini supplies the display name and type that the core is expected to report;
            // SERIES40_DEVICE should come back as Tags.S40.
            File.WriteAllText(Path.Combine(phone, "device.ini"), "name=Nokia N95\ntype=SERIES40_DEVICE\n");
            // Waits for the first event, the arrival, before listing ids and asking for the core.
            WaitFor(events, 1);
            ArrayList ids = new ArrayList();
            CDeviceCoreSymbian core = new CDeviceCoreSymbian();
            // Both calls return true on success; the && skips the core lookup when the listing
            // already failed.
            Assert.True(CTalvetraMobile.GetSymbianIds(ids) && CTalvetraMobile.GetSymbianCore("3543210", core));
            // Deleting the folder unplugs the phone, and the second expected event is its
            // DeviceInactive.
            Directory.Delete(phone, true);
            WaitFor(events, 2);

            // A BREW phone is found by the poll of the port list, and so is its leaving.
            DeviceNotificationBREW.brewDelegate = (type, id) => events.Add(type + " " + id);
            // Registered only after its delegate is set, as with the symbian registration.
            DeviceNotificationBREW.RegDeviceNotification();
            // No device.ini is written: the bare folder is expected to be enough for a brew
            // arrival.
            Directory.CreateDirectory(Path.Combine(phones, "brew", "5550101"));
            WaitFor(events, 3);
            // A non-recursive delete works here because the folder was left empty.
            Directory.Delete(Path.Combine(phones, "brew", "5550101"));
            WaitFor(events, 4);
            DeviceNotificationBREW.DeRegDeviceNotification();

            // Compared in order, so the symbian arrival and leaving must come before the brew
            // pair; the WaitFor counts 1 to 4 keep each step behind the previous event.
            Assert.Equal(new object[] { "DeviceActive 3543210", "DeviceInactive 3543210", "DeviceActive 5550101", "DeviceInactive 5550101" }, events.ToArray());
            Assert.Equal(new object[] { "3543210" }, ids.ToArray());
            Assert.Equal("3543210", core.getSerialNumber());
            Assert.Equal("Nokia N95", core.getDisplayName());
            Assert.Equal(Tags.S40, core.getOperatingSystemVersion());
        }

        [Fact]
        public void FileCopiedToPhoneLandsInItsStorageAndReadsBack()
        {
            string id = Guid.NewGuid().ToString();
            // The files folder holds the phone's storage: files/Storage Card on disk is the device
            // path \Storage Card, as the File.Exists check at the end expects.
            Directory.CreateDirectory(Path.Combine(phones, "winmobile", id, "files", "Storage Card"));
            string pcFile = Path.Combine(phones, "song.mp3");
            File.WriteAllText(pcFile, "music");
            CDeviceCoreWinMobile core = null;
            Assert.True(CTalvetraMobile.GetWinMobileCore(id, ref core));
            // Read before the copy so the last assertion can check the drop: "music" is 5 bytes,
            // so free space should fall from free to free - 5.
            ulong free = core.getDiskAvailableSpace("\\Storage Card");

            // The Music folder does not exist yet, so the copy is expected to create it as well as
            // the file.
            Assert.True(core.copyPCFileToDevice(pcFile, "\\Storage Card\\Music\\song.mp3"));
            ArrayList storages = new ArrayList();
            ArrayList files = new ArrayList();
            core.enumStorages(storages);
            core.getFileList("\\Storage Card", files, true, true, false);
            Assert.True(core.copyDeviceFileToPC("\\Storage Card\\Music\\song.mp3", pcFile + ".back"));

            Assert.True(File.Exists(Path.Combine(phones, "winmobile", id, "files", "Storage Card", "Music", "song.mp3")));
            // enumStorages is expected to report the root "\" and the card, in that order.
            Assert.Equal(new object[] { "\\", "\\Storage Card" }, storages.ToArray());
            // Only the song's full device path is expected, not the Music folder it sits in.
            Assert.Equal(new object[] { "\\Storage Card\\Music\\song.mp3" }, files.ToArray());
            Assert.Equal("music", File.ReadAllText(pcFile + ".back"));
            Assert.Equal(free - 5, core.getDiskAvailableSpace("\\Storage Card"));
        }

        [Fact]
        public void ContactWrittenThroughContactsHandlerReadsBackWithItsFields()
        {
            Directory.CreateDirectory(Path.Combine(phones, "pelrinor", "P900"));
            // Set on the class before the core is built, pointing at the test's own folder so
            // Dispose removes whatever lands there.
            CDeviceCorePELRINOR.SetTmpPath(phones);
            CDeviceCorePELRINOR core = new CDeviceCorePELRINOR();
            Assert.True(CTalvetraMobile.GetPELRINORCore("P900", core));
            PostalAddress home = new PostalAddress();
            home.AddressType = PostalAddress.PostalAddressType.HomeAddress;
            home.City = "Lyon";
            // The tab inside the street value must survive the saved form, since CompareTo below
            // expects the address back unchanged.
            home.StreetAddress = "1 Rue\tHaute";
            PostalAddress work = new PostalAddress();
            work.AddressType = PostalAddress.PostalAddressType.BusinessAddress;
            work.PostalCode = "69001";
            EmailAddress mail = new EmailAddress();
            mail.Address = "ann@example.org";
            ContactItemPELRINOR contact = new ContactItemPELRINOR();
            // Two given names go in; only the first, "Ann", is expected back.
            contact.setField((int)ContactItemPELRINOR.FieldTypes.GivenName, new ArrayList(new object[] { "Ann", "Anna" }));
            contact.setField((int)ContactItemPELRINOR.FieldTypes.Email, new ArrayList(new object[] { mail }));
            contact.setField((int)ContactItemPELRINOR.FieldTypes.PostalAddress, new ArrayList(new object[] { home, work }));

            // Starts empty and is passed by ref; saveContact is expected to fill in the new
            // contact's id, which getContacts must then list as its only entry.
            string id = "";
            Assert.True(core.saveContact(ref id, contact));
            ArrayList ids = new ArrayList();
            ContactItemPELRINOR read = new ContactItemPELRINOR();
            Assert.True(core.getContacts(ids) && core.loadContact(id, read));

            Assert.Equal(new object[] { id }, ids.ToArray());
            Assert.Equal(1, core.GetSavedContactsCount());
            Assert.Equal(new object[] { "Ann" }, ((ArrayList)read.getField((int)ContactItemPELRINOR.FieldTypes.GivenName)).ToArray());
            Assert.Equal("ann@example.org", ((EmailAddress)((ArrayList)read.getField((int)ContactItemPELRINOR.FieldTypes.Email))[0]).Address);
            ArrayList addresses = (ArrayList)read.getField((int)ContactItemPELRINOR.FieldTypes.PostalAddress);
            Assert.Equal(2, addresses.Count);
            // CompareTo returning 0 means the read address matches the written one. The two
            // addresses must also keep their order, home before work, along with their
            // AddressType.
            Assert.Equal(0, home.CompareTo(addresses[0]));
            Assert.Equal(PostalAddress.PostalAddressType.HomeAddress, ((PostalAddress)addresses[0]).AddressType);
            Assert.Equal(0, work.CompareTo(addresses[1]));
            Assert.Equal(PostalAddress.PostalAddressType.BusinessAddress, ((PostalAddress)addresses[1]).AddressType);
        }

        [Fact]
        public void SymbianContactReadsBackWithItsAddressType()
        {
            // A bare folder, without device.ini, is enough for GetSymbianCore to bind the core to
            // id "S1".
            Directory.CreateDirectory(Path.Combine(phones, "symbian", "S1"));
            CDeviceCoreSymbian core = new CDeviceCoreSymbian();
            Assert.True(CTalvetraMobile.GetSymbianCore("S1", core));
            PostalAddress work = new PostalAddress();
            work.AddressType = PostalAddress.PostalAddressType.BusinessAddress;
            work.City = "Espoo";
            ContactItemS60 contact = new ContactItemS60();
            contact.setField((int)ContactItemS60.FieldTypes.FN, "Ann");
            contact.setField((int)ContactItemS60.FieldTypes.POSTAL_LIST, new ArrayList(new object[] { work }));

            CSymbianContactId id = new CSymbianContactId();
            // createContactS60 fills in the id that saveContactS60 then writes to and
            // loadContactS60 reads back.
            Assert.True(core.createContactS60(id) && core.saveContactS60(id, contact));
            ContactItemS60 read = new ContactItemS60();
            Assert.True(core.loadContactS60(id, read));

            Assert.Equal("Ann", read.getField((int)ContactItemS60.FieldTypes.FN));
            PostalAddress readWork = (PostalAddress)((ArrayList)read.getField((int)ContactItemS60.FieldTypes.POSTAL_LIST))[0];
            Assert.Equal("Espoo", readWork.City);
            // The BusinessAddress type, not only the city, is expected to survive the symbian
            // contact round trip.
            Assert.Equal(PostalAddress.PostalAddressType.BusinessAddress, readWork.AddressType);
        }
    }
}
