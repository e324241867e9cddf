/*
 * Specialises the Symbian contact manager for S60 phones by routing listing, loading, saving and
 * contact creation to the device core's S60 calls. The base class's doCopy matches the path types
 * and calls the two Copy overrides here. Contacts pass through VirtualSpace keyed by the universal
 * path's FileID. Only contact creation holds a lock on deviceCore.
 */
using System.Collections;

using TalleMex.FileManagers;
using TalleMex.DeviceManager;
using TalleMex.Media;
using TalleMex.Media.ContactItems;
using TalleMex.Media.Pathes;
using TalleMex.Media.Exceptions;
using TalleMex;

using IxvaRex;

namespace TalleMex.FileManagers
{
    public class FileManagerContactsS60 : FileManagerContactsSymbian
    {
        public FileManagerContactsS60(CDeviceCoreSymbian deviceCore)
            : base(deviceCore)
        {
        }

        // Will return a list PathS60ContactItems corresponding to contacts on phone
        public override bool t_listFiles(PathGeneric nativePath, bool recursive, ArrayList list)
        {
            // The path must belong to this device and be the contacts root, and any other path
            // returns false.
            if (nativePath.deviceID != deviceID || nativePath is PathS60Contacts == false)
            {
                return false;
            }

            return deviceCore.getContactsS60(list);
        }

        /*
        Creates a copy object for universal use
        */
        protected override bool Copy(PathS60ContactItem from, PathUniversalContact to)
        {
            ContactItemS60 item = new ContactItemS60();
            
            // An empty source id skips the device load and stores an empty ContactItemS60, while a
            // failed load for a non-empty id returns false before anything is stored.
            if (from.ID.IsEmpty() == false && deviceCore.loadContactS60(from.ID, item) == false)
            {
                return false;
            }

            // Defensive copy, so that original data can't be tampered with.
            TalleMex.DeviceManager.VirtualSpace.SetAt(to.FileID, item);
            return (to.FileID != null);
        }

        // doc in super
        protected override bool Copy(PathUniversalContact from, PathS60ContactItem to)
        {
            // Retrieves the real object (should be an instance of ContactItemS60)
            ContactItemS60 item = TalleMex.DeviceManager.VirtualSpace.GetObject(from.FileID) as ContactItemS60;

            // Unlike the S40 version, the save runs without locking deviceCore, and item is null
            // if the stored object is not a ContactItemS60.
            return deviceCore.saveContactS60(to.ID, item);
        }

        // DOC in parent
        public override PathGeneric t_createUniqueFileName(PathGeneric nativePath)
        {
            if (nativePath is PathS60ContactItem == false || nativePath.deviceID != deviceID)
            {
                return null;
            }

            // contactId is handed to createContactS60 under the deviceCore lock and then becomes
            // the id of the new path.
            CSymbianContactId contactId = new CSymbianContactId();

            lock (deviceCore)
            {
                deviceCore.createContactS60(contactId);
            }
            PathS60ContactItem nativePath2 = new PathS60ContactItem(deviceID, contactId);

            return nativePath2;
        }
    }
}
