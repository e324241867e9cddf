/*
 * Moves contacts between a device, reached through its device core, and the in-memory
 * VirtualSpace, where PathUniversalContact paths address them by FileID. Copying a device item to
 * a universal path loads the contact from the core and stores it in VirtualSpace. Copying the
 * other way reads that object back and saves it on the device, which may write a new ID into the
 * item path. Moves are refused and deletes report false. _getDataString chains checkOutForRead, a
 * VirtualSpace lookup and checkIn to produce a contact's text.
 */
using System;
using System.Collections;
using IxvaRex;
using TalleMex.DeviceManager;
using TalleMex.Util;
using TalleMex.Media;
using TalleMex.Media.Exceptions;
using TalleMex.Media.Pathes;
using TalleMex.Media.ContactItems;

namespace TalleMex.FileManagers
{
    public class FileManagerContactsBREW : FileManagerGeneric
    {
        /// <summary>
        /// The device connection for every contact call, also used as the lock around contact
        /// creation. It stays null when the protected constructor is used.
        /// </summary>
        protected CDeviceCoreBREW deviceCore;

        protected FileManagerContactsBREW(DeviceIdGeneric _DeviceId) : base(_DeviceId) { }
        /// <summary>
        /// The core's numeric device ID is turned into a string to build the device ID that path
        /// checks compare against.
        /// </summary>
        public FileManagerContactsBREW(CDeviceCoreBREW deviceCore)
        {
            this.deviceCore = deviceCore;
            int DeviceId = this.deviceCore.GetDeviceID();
            m_DeviceId = new DeviceIdBREW(DeviceId.ToString());
        }

        public override bool t_listFiles(PathGeneric nativePath, bool recursive, ArrayList list)
        {
            // The path only selects the device. The recursive flag and any location within the
            // device are ignored, and the core fills the list with its contacts.
            if (nativePath.deviceID != this.deviceID)
            {
                return false;
            }
            else
            {
                return deviceCore.getContacts(list);
            }
        }

        public override bool t_isValidCopyOperation(PathGeneric from, PathGeneric to)
        {
            // Only cross pairs are valid. Two device items, or two universal contacts, give false.
            bool bValid = false;
            //from Device to TalvetraCore
            bValid |= from is PathBREWContactsItem && to is PathUniversalContact;
            //from TalvetraCore to Device
            bValid |= from is PathUniversalContact && to is PathBREWContactsItem;
            return bValid;
        }

        public override bool t_isValidMoveOperation(PathGeneric from, PathGeneric to)
        {
            return false;//warnning : from will be destroyed if success
        }

        public override bool t_isValidDeleteOperation(PathGeneric path)
        {
            return (path is PathBREWContactsItem);
        }

        public override FileProperties t_getFileInfo(PathGeneric nativePath)
        {
            return null;
        }

        protected override bool doDelete(PathGeneric path, ref ExceptionList errorList)
        {
            return false;
        }

        protected override bool doCopy(PathGeneric fromG, PathGeneric toG, ref ExceptionList errorList)
        {
            // The device-to-universal direction is tried first, then the reverse. Any other
            // pairing leaves false.
            bool bSuccess = false;
            PathBREWContactsItem from = fromG as PathBREWContactsItem;
            PathUniversalContact to = toG as PathUniversalContact;
            if (from != null && to != null)
            {//from Device to TalvetraCore
                bSuccess = Copy(from, to);
            }
            else
            {
                PathUniversalContact from2 = fromG as PathUniversalContact;
                PathBREWContactsItem to2 = toG as PathBREWContactsItem;
                if (from2 != null && to2 != null)
                {//from TalvetraCore to Device
                    bSuccess = Copy(from2, to2);
                }
            }
            return bSuccess;
        }

        protected bool Copy(PathBREWContactsItem from, PathUniversalContact to)
        {
            // A fresh contact object is filled by the core from the contact ID and its address
            // book ID. Only a successful load is stored in VirtualSpace.
            ContactItemBREW contact = new ContactItemBREW();
            if (!deviceCore.loadContact(from.ID, from.AddressBookPath.ID, contact))
            {
                return false;
            }
            VirtualSpace.SetAt(to.FileID, contact);
            // Success is judged by the target having a FileID, not by the store call.
            return to.FileID != null;
        }

        protected bool Copy(PathUniversalContact from, PathBREWContactsItem to)
        {
            // The as cast gives null when the stored object is not this device's contact type, and
            // that null is what saveContact receives.
            ContactItemBREW contact = VirtualSpace.GetObject(from.FileID) as ContactItemBREW;
            // The ID is boxed so saveContact can assign it through ref. Unboxing it back into the
            // path requires the core to leave an int in iID.
            object iID = to.ID;
            bool bSuccess = deviceCore.saveContact(ref iID, to.AddressBookPath.ID, contact);
            to.ID = (int)iID;
            return bSuccess;
        }

        public override PathGeneric t_createUniqueFileName(PathGeneric nativePath)
        {
            if (!(nativePath is PathBREWContactsItem) || nativePath.deviceID != deviceID)
            {
                return null;
            }

            int addrBookID = 0;
            int contactID = 0;

            // The lock keeps concurrent creations on this connection from interleaving. The boxed
            // ints carry the new contact and address book IDs out of createContact.
            lock (deviceCore)
            {
                object iiAddrBookID = (int)addrBookID;
                object iiContactID = (int)contactID;
                deviceCore.createContact(ref iiContactID, ref iiAddrBookID);
                addrBookID = (int)iiAddrBookID;
                contactID = (int)iiContactID;
            }
            // The returned item path is built from the new contact ID.
            PathBREWContactsItem rv = new PathBREWContactsItem(deviceID, contactID);
            return rv;
        }

        public override bool t_Exists(PathGeneric nativePath)
        {
            // Any contacts-root or contacts-item path counts as existing. The device is not
            // queried and device IDs are not compared.
            if (nativePath is PathBREWContacts)
            {
                return true;
            }
            PathBREWContactsItem atPath = nativePath as PathBREWContactsItem;
            if (atPath != null)
            {
                return true;
            }
            return false;
        }

        protected override bool touch(PathGeneric nativePath, ref ExceptionList errorList)
        {
            // Prepares a universal-contact target by storing an empty contact under its FileID.
            // Returns false for another path type or device.
            PathUniversalContact atPath = nativePath as PathUniversalContact;
            if (atPath == null || nativePath.deviceID.CompareTo(deviceID) != 0)
            {
                return false;
            }

            ContactItemBREW contact = new ContactItemBREW();
            VirtualSpace.SetAt(atPath.FileID, contact);
            return atPath.FileID != null;
        }

        protected override string _getDataString(PathGeneric nativePath)
        {
            string sDataString = null;
            PathBREWContactsItem atPath = nativePath as PathBREWContactsItem;
            if (atPath != null)
            {
                // The item is checked out into a temporary universal-contact path, and its
                // VirtualSpace object is rendered with ToString. checkIn runs only after a
                // successful checkout; otherwise null is returned.
                ExceptionList errorList = null;
                PathGeneric imitationPath = new PathUniversalContact(atPath.deviceID);
                if (checkOutForRead(atPath, ref imitationPath, false, 0, ref errorList))
                {
                    object virtualFile = VirtualSpace.GetObject(((PathUniversalContact)imitationPath).FileID);
                    sDataString = virtualFile.ToString();
                    checkIn(atPath);
                }
            }
            return sDataString;
        }
    }
}
