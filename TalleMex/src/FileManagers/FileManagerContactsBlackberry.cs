/*
 * Exchanges contacts between a handheld device, reached through its device core, and the in-memory
 * VirtualSpace, where PathUniversalContact paths address them by FileID. Listing hands the whole
 * task to the core. Copying from a device item loads the contact and stores it in VirtualSpace,
 * while copying to a device item saves the stored object through the core and writes back the ID
 * the core returns. Moves are refused and deletes report false. New device items get IDs from the
 * core, and _getDataString renders a device contact by checking it out to a temporary universal
 * path.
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
    public class FileManagerContactsBlackberry : FileManagerGeneric
    {
        /// <summary>
        /// Every contact call goes through this connection, and contact creation locks on it. It
        /// remains null when the protected constructor is chosen.
        /// </summary>
        protected CDeviceCoreBlackBerry deviceCore;

        protected FileManagerContactsBlackberry(DeviceIdGeneric _DeviceId) : base(_DeviceId) { }
        public FileManagerContactsBlackberry(CDeviceCoreBlackBerry deviceCore)
        {
            this.deviceCore = deviceCore;
            string DeviceId = this.deviceCore.getDeviceId();
            // The core's device ID string becomes the device ID that path checks compare against.
            m_DeviceId = new DeviceIdBlackBerry(DeviceId.ToString());
        }

        public override bool t_listFiles(PathGeneric nativePath, bool recursive, ArrayList list)
        {
            // Only the device ID of the path matters. recursive is ignored, and the core appends
            // its contacts to the caller's list.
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
            bool bValid = false;
            // Valid only for a device item to universal contact, or the reverse. For example, two
            // device items give false.
            bValid |= from is PathBlackberryContactsItem && to is PathUniversalContact;
            bValid |= from is PathUniversalContact && to is PathBlackberryContactsItem;
            return bValid;
        }

        public override bool t_isValidMoveOperation(PathGeneric from, PathGeneric to)
        {
            return false;//warnning : from will be destroyed if success
        }

        public override bool t_isValidDeleteOperation(PathGeneric path)
        {
            return (path is PathBlackberryContactsItem);
        }

        public override FileProperties t_getFileInfo(PathGeneric nativePath)
        {
            return null;
        }

        /// <summary>
        /// Returns false for every path, so no contact is removed here.
        /// </summary>
        protected override bool doDelete(PathGeneric path, ref ExceptionList errorList)
        {
            return false;
        }

        protected override bool doCopy(PathGeneric fromG, PathGeneric toG, ref ExceptionList errorList)
        {
            // Tries device-to-universal first, then universal-to-device. Any other combination
            // returns false.
            bool bSuccess = false;
            PathBlackberryContactsItem from = fromG as PathBlackberryContactsItem;
            PathUniversalContact to = toG as PathUniversalContact;
            if (from != null && to != null)
            {//from Device to TalvetraCore
                bSuccess = Copy(from, to);
            }
            else
            {
                PathUniversalContact from2 = fromG as PathUniversalContact;
                PathBlackberryContactsItem to2 = toG as PathBlackberryContactsItem;
                if (from2 != null && to2 != null)
                {//from TalvetraCore to Device
                    bSuccess = Copy(from2, to2);
                }
            }
            return bSuccess;
        }

        protected bool Copy(PathBlackberryContactsItem from, PathUniversalContact to)
        {
            // The contact is filled by the core from the item ID and its address book ID. A failed
            // load returns false before VirtualSpace is touched.
            ContactItemBlackberry contact = new ContactItemBlackberry();
            if (!deviceCore.loadContact(from.ID, from.AddressBookPath.ID, contact))
            {
                return false;
            }
            VirtualSpace.SetAt(to.FileID, contact);
            // Reports success from the target's FileID being set.
            return to.FileID != null;
        }

        protected bool Copy(PathUniversalContact from, PathBlackberryContactsItem to)
        {
            // A stored object of another type becomes null through the as cast and is passed on to
            // saveContact as null.
            ContactItemBlackberry contact = VirtualSpace.GetObject(from.FileID) as ContactItemBlackberry;
            // The item ID travels boxed by ref so the core can replace it. The cast back to int
            // expects the core to leave an int there.
            object iID = to.ID;
            bool bSuccess = deviceCore.saveContact(ref iID, to.AddressBookPath.ID, contact);
            to.ID = (int)iID;
            return bSuccess;
        }

        public override PathGeneric t_createUniqueFileName(PathGeneric nativePath)
        {
            if (!(nativePath is PathBlackberryContactsItem) || nativePath.deviceID != deviceID)
            {
                return null;
            }

            int addrBookID = 0;
            int contactID = 0;

            // Serialises contact creation on this connection. createContact returns both the new
            // contact ID and its address book ID through the boxed ints.
            lock (deviceCore)
            {
                object iiAddrBookID = (int)addrBookID;
                object iiContactID = (int)contactID;
                deviceCore.createContact(ref iiContactID, ref iiAddrBookID);
                addrBookID = (int)iiAddrBookID;
                contactID = (int)iiContactID;
            }
            PathBlackberryContactsItem rv = new PathBlackberryContactsItem(deviceID, contactID);
            // The address book ID from the core is copied onto the new path, so later loads and
            // saves address the right book.
            rv.AddressBookPath.ID = addrBookID;
            return rv;
        }

        public override bool t_Exists(PathGeneric nativePath)
        {
            // Contacts-root and contacts-item paths always count as existing, without asking the
            // device or comparing device IDs.
            if (nativePath is PathBlackberryContacts)
            {
                return true;
            }
            PathBlackberryContactsItem atPath = nativePath as PathBlackberryContactsItem;
            if (atPath != null)
            {
                return true;
            }
            return false;
        }

        protected override bool touch(PathGeneric nativePath, ref ExceptionList errorList)
        {
            // Only a universal-contact path on this device is accepted. It receives a blank
            // contact object under its FileID.
            PathUniversalContact atPath = nativePath as PathUniversalContact;
            if (atPath == null || nativePath.deviceID.CompareTo(deviceID) != 0)
            {
                return false;
            }

            ContactItemBlackberry contact = new ContactItemBlackberry();
            VirtualSpace.SetAt(atPath.FileID, contact);
            return atPath.FileID != null;
        }

        protected override string _getDataString(PathGeneric nativePath)
        {
            string sDataString = null;
            PathBlackberryContactsItem atPath = nativePath as PathBlackberryContactsItem;
            if (atPath != null)
            {
                // Checks the item out to a temporary universal-contact path, reads the
                // VirtualSpace object's ToString, then checks it back in. A failed checkout leaves
                // null.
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
