using System;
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
    /// <summary>
    /// Windows Mobile contact manager. Contacts are addressed by integer record ids, and the device
    /// is identified by a Guid.
    /// </summary>
    public class FileManagerContactsWinMobile : FileManagerGeneric
    {
        // handle to device core object through which we communicate with device
        private CDeviceCoreWinMobile deviceCore = null;

        protected FileManagerContactsWinMobile(DeviceIdGeneric _DeviceId)
            : base(_DeviceId)
        {
        }

        /// <summary>
        /// getDeviceId fills in the Guid by ref. The manager's device id is built from whatever the
        /// call leaves there.
        /// </summary>
        public FileManagerContactsWinMobile(CDeviceCoreWinMobile deviceCore)
        {
            this.deviceCore = deviceCore;

            // get device id
            Guid deviceId = new Guid();
            this.deviceCore.getDeviceId(ref deviceId);
            m_DeviceId = new DeviceIdWinMobile(deviceId);
        }

        #region FileManager Implementation

        // Will return a list PathWMContactItems corresponding to contacts on phone
        public override bool t_listFiles(PathGeneric nativePath, bool recursive, ArrayList list)
        {
            // Listing works only on the contacts root of this same device.
            if (nativePath.deviceID != deviceID || nativePath is PathWinMobileContacts == false)
            {
                return false;
            }

            return deviceCore.getContacts(list);
        }
        public override bool t_isValidCopyOperation(PathGeneric from, PathGeneric to)
        {
            bool retVal = false;
            // Only Windows Mobile item to universal contact and back are valid copy pairs.
            if ((from is PathWinMobileContactItem && to is PathUniversalContact)
                || (from is PathUniversalContact && to is PathWinMobileContactItem))
            {
                retVal = true;
            }
            return retVal;
        }
        // move is not supported for contacts
        public override bool t_isValidMoveOperation(PathGeneric from, PathGeneric to)
        {
            return false;
        }
        public override bool t_isValidDeleteOperation(PathGeneric path)
        {
            // Delete is reported as valid for contact items, yet doDelete always returns false.
            return (path is PathWinMobileContactItem);
        }
        // Gets file metadata information
        public override FileProperties t_getFileInfo(PathGeneric nativePath)
        {
            return null;
        }
        // Removes files  (not supported for contacts)
        protected override bool doDelete(PathGeneric path, ref ExceptionList errorList)
        {
            return false;
        }
        // Copy files (copies only supported between contacts and universal contacts) 
        protected override bool doCopy(PathGeneric fromG, PathGeneric toG, ref ExceptionList errorList)
        {
            bool retVal = false;

            // WinMobile -> Universal
            PathWinMobileContactItem from = fromG as PathWinMobileContactItem;
            PathUniversalContact to = toG as PathUniversalContact;
            if (from != null && to != null)
            {
                retVal = Copy(from, to);
            }
            else
            {
                // Universal -> WinMobile
                PathUniversalContact from2 = fromG as PathUniversalContact;
                PathWinMobileContactItem to2 = toG as PathWinMobileContactItem;
                if (from2 != null && to2 != null)
                {
                    retVal = Copy(from2, to2);
                }
            }

            return retVal;
        }

        // Creates a copy for WinMobile -> Universal (TalvetraMobileCore.dll -> CS50Core.dll)
        // Conversions: none
        private bool Copy(PathWinMobileContactItem from, PathUniversalContact to)
        {
            ContactItemWinMobile item = new ContactItemWinMobile();
            
            // A failed load returns before anything is stored, so VirtualSpace is never left
            // holding a partial contact.
            if (deviceCore.loadContact(from.ID, item) == false)
            {
                return false;
            }

            // Defensive copy, so that original data can't be tampered with.
            TalleMex.DeviceManager.VirtualSpace.SetAt(to.FileID, item);
            return (to.FileID != null);
        }

        // Creates a copy for Universal -> WinMobile (CS50Core.dll -> TalvetraMobileCore.dll)
        private bool Copy(PathUniversalContact from, PathWinMobileContactItem to)
        {
            // Retrieves the real object (should be an instance of ContactItemWinMobile)
            ContactItemWinMobile item = TalleMex.DeviceManager.VirtualSpace.GetObject(from.FileID) as ContactItemWinMobile;

            return deviceCore.saveContact(to.ID, item);
        }

        // DOC in parent
        public override PathGeneric t_createUniqueFileName(PathGeneric nativePath)
        {
            if (nativePath is PathWinMobileContactItem == false || nativePath.deviceID != deviceID)
            {
                return null;
            }

            // The new contact is created on the device straight away. A return of -1 means
            // creation failed and no path is produced.
            ContactItemWinMobile nativeItem = new ContactItemWinMobile();
            int recordID = deviceCore.createContact(nativeItem);
            if (recordID == -1)
            {
                return null;
            }
            PathWinMobileContactItem nativePath2 = new PathWinMobileContactItem(deviceID, recordID);

            return nativePath2;
        }

        /// <summary>
        /// Unlike the Symbian and PELRINOR managers, this checks the device id and asks the device
        /// whether a contact item really exists. A root path exists only while a deviceCore is
        /// present.
        /// </summary>
        public override bool t_Exists(PathGeneric nativePath)
        {
            bool retVal = false;
            if (nativePath.deviceID == deviceID)
            {
                if (nativePath is PathWinMobileContacts)
                {
                    retVal = (deviceCore != null);
                }
                else if (nativePath is PathWinMobileContactItem)
                {
                    PathWinMobileContactItem nativePathX = nativePath as PathWinMobileContactItem;
                    retVal =deviceCore.contactExists(nativePathX.ID);
                }
            }

            return retVal;
        }
        // creates a new file at given location, of 0-length.  returns true if successful.
        protected override bool touch(PathGeneric nativePath, ref ExceptionList errorList)
        {
            // Paths that are not universal contacts, or that belong to another device, are refused
            // before anything is stored.
            PathUniversalContact nativePathU = nativePath as PathUniversalContact;
            if (nativePathU == null || nativePath.deviceID.CompareTo(deviceID) != 0)
            {
                return false;
            }

            ContactItemWinMobile nativeContact = new ContactItemWinMobile();
            TalleMex.DeviceManager.VirtualSpace.SetAt(nativePathU.FileID, nativeContact);
            return (nativePathU.FileID != null);
        }

        #endregion // FileManager Implementation

        #region FileManagers Implementation

        /// <summary>
        /// Checks the contact out into a temporary universal path, returns its ToString text, and
        /// then checks it back in. It returns null if the path type does not match or the checkout
        /// fails.
        /// </summary>
        protected override String _getDataString(PathGeneric pathGeneric)
        {
            String contactContent = null;
            PathWinMobileContactItem nativePath = pathGeneric as PathWinMobileContactItem;

            if (nativePath != null)
            {
                ExceptionList readErrorList = null;
                PathGeneric mediaPath = new PathUniversalContact(nativePath.deviceID);

                bool canRead = checkOutForRead(nativePath, ref mediaPath, false, 0, ref readErrorList);

                if (canRead)
                {
                    object obj = TalleMex.DeviceManager.VirtualSpace.GetObject(((PathUniversalContact)mediaPath).FileID);
                    contactContent = obj.ToString();
                    checkIn(nativePath);
                }
            }
            return contactContent;
        }


        #endregion // FileManagers Implementation
    }
}
