/*
 * Specialises the Symbian contact manager for S40 phones by routing listing, loading, saving and
 * contact creation to the device core's S40 calls. The base class's doCopy matches the path types
 * and calls the two Copy overrides here. Contacts pass through VirtualSpace under the universal
 * path's FileID. Saving and creation hold a lock on deviceCore, while listing and loading do not.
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
    public class FileManagerContactsS40 : FileManagerContactsSymbian
    {
        public FileManagerContactsS40(CDeviceCoreSymbian deviceCore)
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

            return deviceCore.getContactsS40(list);
        }

        /*
        Creates a copy object for universal use
        */
        protected override bool Copy(PathS60ContactItem from, PathUniversalContact to)
        {
            ContactItemS60 item = new ContactItemS60();

            // An empty source id skips the device load, so an empty ContactItemS60 is stored; a
            // failed load for a non-empty id returns false before anything is stored.
            if (from.ID.IsEmpty() == false && deviceCore.loadContactS40(from.ID, item) == false)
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
            
            bool res = false;
            // The lock is on the same deviceCore object that is locked during contact creation
            // below.
            lock (deviceCore)
            {
                res = deviceCore.saveContactS40(to.ID, item);
            }
            return res;
        }

        // DOC in parent
        public override PathGeneric t_createUniqueFileName(PathGeneric nativePath)
        {
            if (nativePath is PathS60ContactItem == false || nativePath.deviceID != deviceID)
            {
                return null;
            }

            // contactId is handed to createContactS40 under the deviceCore lock and then becomes
            // the id of the new path.
            CSymbianContactId contactId = new CSymbianContactId();
            lock (deviceCore)
            {
                deviceCore.createContactS40(contactId);
            }
            PathS60ContactItem nativePath2 = new PathS60ContactItem(deviceID, contactId);;

            return nativePath2;
        }
    }
}
