/*
 * Exposes the contacts on a PELRINOR device as paths that the generic file manager framework can
 * list, copy and read. A contact leaves the device by being loaded into a ContactItemPELRINOR and
 * stored in VirtualSpace under a universal contact path's FileID. It goes back by fetching that
 * object from VirtualSpace and saving it through the device core. doCopy picks the direction from
 * the runtime types of the two paths. _getDataString reads the VirtualSpace object after a
 * successful checkOutForRead and then calls checkIn. Only the public constructor sets the device
 * core, which is the sole link to the phone.
 */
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
    /// PELRINOR contact manager. It is a standalone copy of the Symbian base logic, but uses
    /// CDeviceCorePELRINOR, string contact ids and ContactItemPELRINOR.
    /// </summary>
    public class FileManagerContactsPELRINOR : FileManagerGeneric
    {
        // handle to device core object through which we communicate with device
        protected CDeviceCorePELRINOR deviceCore = null;

        /// <summary>
        /// Only the device id is set, through the base constructor, so deviceCore stays null and
        /// any method here that calls it needs the public constructor instead.
        /// </summary>
        protected FileManagerContactsPELRINOR(DeviceIdGeneric _DeviceId)
            : base(_DeviceId)
        {
        }

        /// <summary>
        /// The device id comes from the core's getID string, so every path this manager accepts
        /// must carry a deviceID matching that DeviceIdPELRINOR.
        /// </summary>
        public FileManagerContactsPELRINOR(CDeviceCorePELRINOR deviceCore)
        {
            this.deviceCore = deviceCore;

            // get device id
            String serialNumber = this.deviceCore.getID();
            m_DeviceId = (DeviceIdGeneric)new DeviceIdPELRINOR(serialNumber);
        }

        #region FileManager implementation

        // Will return a list PathPELRINORContactItems corresponding to contacts on phone
        public override bool t_listFiles(PathGeneric nativePath, bool recursive, ArrayList list)
        {
            // Paths for another device are rejected before the device is contacted, but the path's
            // type itself is not checked here, unlike in the S40 and S60 managers.
            if (nativePath.deviceID != deviceID)
            {
                return false;
            }

            // The device core fills list, and its boolean result is returned unchanged.
            return deviceCore.getContacts(list);
        }

        /// <summary>
        /// Only PELRINOR item to universal contact and back are valid copy pairs.
        /// </summary>
        public override bool t_isValidCopyOperation(PathGeneric from, PathGeneric to)
        {
            bool retVal = false;
            // Both directions are accepted, so PathPELRINORContactItem to PathUniversalContact
            // gives true, while native-to-native or universal-to-universal pairs give false.
            if ((from is PathPELRINORContactItem && to is PathUniversalContact)
                || (from is PathUniversalContact && to is PathPELRINORContactItem))
            {
                retVal = true;
            }
            return retVal;
        }
        // move is not supported on contacts
        public override bool t_isValidMoveOperation(PathGeneric from, PathGeneric to)
        {
            return false;
        }
        public override bool t_isValidDeleteOperation(PathGeneric path)
        {
            // Only single contact items qualify, so the root PathPELRINORContacts gives false.
            return (path is PathPELRINORContactItem);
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
            // The PELRINOR-to-universal pair is tried first, then universal-to-PELRINOR, and any
            // other pair of path types leaves retVal false without touching the device.
            bool retVal = false;

            // PELRINOR -> Universal
            PathPELRINORContactItem from = fromG as PathPELRINORContactItem;
            PathUniversalContact to = toG as PathUniversalContact;
            if (from != null && to != null)
            {
                retVal = Copy(from, to);
            }
            else
            {
                // Universal -> PELRINOR
                PathUniversalContact from2 = fromG as PathUniversalContact;
                PathPELRINORContactItem to2 = toG as PathPELRINORContactItem;
                if (from2 != null && to2 != null)
                {
                    retVal = Copy(from2, to2);
                }
            }

            return retVal;
        }

        /*
        Creates a copy for PELRINOR -> Universal (TalvetraMobileCore.dll -> CS50Core.dll)
        */
        private bool Copy(PathPELRINORContactItem from, PathUniversalContact to)
        {
            // A fresh item is filled by loadContact from the id on the source path, and if the
            // load fails nothing is written to VirtualSpace.
            ContactItemPELRINOR item = new ContactItemPELRINOR();

            if (deviceCore.loadContact(from.ID, item) == false)
            {
                return false;
            }

            // Defensive copy, so that original data can't be tampered with.
            TalleMex.DeviceManager.VirtualSpace.SetAt(to.FileID, item);
            // The result reflects only whether the target path carries a FileID, not the outcome
            // of SetAt.
            return (to.FileID != null);
        }

        /*
        Creates a copy for Universal -> PELRINOR (CS50Core.dll -> TalvetraMobileCore.dll)
        */
        private bool Copy(PathUniversalContact from, PathPELRINORContactItem to)
        {
            // Retrieves the real object (should be an instance of ContactItemPELRINOR)
            ContactItemPELRINOR item = TalleMex.DeviceManager.VirtualSpace.GetObject(from.FileID) as ContactItemPELRINOR;

            // to.ID is passed by ref, so the device core can write an id back into the target
            // path; if the VirtualSpace object is not a ContactItemPELRINOR, item is null here.
            return deviceCore.saveContact(ref to.ID, item);
        }


        // DOC in parent
        public override PathGeneric t_createUniqueFileName(PathGeneric nativePath)
        {
            // Only PELRINOR item paths for this device qualify, and anything else yields null.
            if (nativePath is PathPELRINORContactItem == false || nativePath.deviceID != deviceID)
            {
                return null;
            }

            String uniqueIdNative = "";

            // The id starts empty and is passed by ref together with a null item, and a path is
            // built only if saveContact writes a non-empty id back.
            deviceCore.saveContact(ref uniqueIdNative, null);
            if (uniqueIdNative == String.Empty)
            {
                return null;
            }
                // The new path pairs this manager's device id with the id returned by the device.
                PathPELRINORContactItem nativePath2 = new PathPELRINORContactItem(deviceID, uniqueIdNative);
                return nativePath2;
        }

        public override bool t_Exists(PathGeneric nativePath)
        {
            bool retVal = false;
            // Any root or item path counts as existing, without comparing device ids or asking the
            // device.
            if (nativePath is PathPELRINORContacts || nativePath is PathPELRINORContactItem)
            {
                retVal = true;
            }
            return retVal;
        }

        // creates a new file at given location, of 0-length.  returns true if successful.
        protected override bool touch(PathGeneric nativePath, ref ExceptionList errorList)
        {
            PathUniversalContact nativePathU = nativePath as PathUniversalContact;
            // Only universal contact paths on this device are accepted, and the empty
            // ContactItemPELRINOR is created in VirtualSpace under their FileID, not on the phone.
            if (nativePathU == null || nativePath.deviceID.CompareTo(deviceID) != 0)
            {
                return false;
            }

            ContactItemPELRINOR nativeContact = new ContactItemPELRINOR();
            TalleMex.DeviceManager.VirtualSpace.SetAt(nativePathU.FileID, nativeContact);
            return (nativePathU.FileID != null);
        }

        #endregion // FileManager implementation

        #region FileManagers implementation


        protected override String _getDataString(PathGeneric pathGeneric)
        {
            String contactContent = null;
            // Non-item paths and failed checkouts both leave the result null; otherwise the text
            // is the ToString of the object held under the universal path.
            PathPELRINORContactItem nativePath = pathGeneric as PathPELRINORContactItem;

            if (nativePath != null)
            {
                ExceptionList readErrorList = null;
                // mediaPath starts as a universal path on the same device and is passed by ref so
                // checkOutForRead can replace it, and the cast below expects it to still be a
                // PathUniversalContact.
                PathGeneric mediaPath = new PathUniversalContact(nativePath.deviceID);

                bool canRead = checkOutForRead(nativePath, ref mediaPath, false, 0, ref readErrorList);

                if (canRead)
                {
                    object obj = TalleMex.DeviceManager.VirtualSpace.GetObject(((PathUniversalContact)mediaPath).FileID);
                    contactContent = obj.ToString();
                    // checkIn runs only after a successful checkout, once the text has been taken.
                    checkIn(nativePath);
                }
            }
            return contactContent;
        }
        #endregion // FileManagers implementation

    }
}
