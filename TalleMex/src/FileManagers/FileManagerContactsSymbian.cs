/*
 * Shared base for Symbian contact managers. It holds the device core and builds the device id from
 * its serial number. It validates operations and sends copies between native and universal contact
 * paths to two abstract Copy overloads, which subclasses implement with their own device calls.
 * Contacts move through VirtualSpace keyed by the universal path's FileID. _getDataString renders
 * a contact via checkOutForRead and checkIn, while listing and id creation are left to the
 * subclasses.
 */
using System;
using TalleMex.FileManagers;
using TalleMex.DeviceManager;
using TalleMex.Media;
using TalleMex.Media.Pathes;
using TalleMex.Media.Exceptions;
using TalleMex;
using TalleMex.Media.ContactItems;

using IxvaRex;

/*
A base class for symbian contact based file managers
*/
namespace TalleMex.FileManagers
{
    public abstract class FileManagerContactsSymbian : FileManagerGeneric
    {
        // handle to device core object through which we communicate with device
        protected CDeviceCoreSymbian deviceCore = null;

        /// <summary>
        /// Only the device id is set, so deviceCore stays null on this path.
        /// </summary>
        protected FileManagerContactsSymbian(DeviceIdGeneric _DeviceId)
            : base(_DeviceId)
        {
        }

        /// <summary>
        /// The device id is derived from the core's serial number, so paths must carry a matching
        /// DeviceIdSymbian to pass the device checks.
        /// </summary>
        public FileManagerContactsSymbian(CDeviceCoreSymbian deviceCore)
        {
            this.deviceCore = deviceCore;

            // get device id
            String serialNumber = this.deviceCore.getSerialNumber();
            m_DeviceId = (DeviceIdGeneric)new DeviceIdSymbian(serialNumber);
        }

        #region FileManager implementation

        public override bool t_isValidCopyOperation(PathGeneric from, PathGeneric to)
        {
            bool retVal = false;

            // Copies are allowed in both directions between an S60 item and a universal contact,
            // and every other pairing gives false.
            if ((from is PathS60ContactItem && to is PathUniversalContact)
                || (from is PathUniversalContact && to is PathS60ContactItem))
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
            return (path is PathS60ContactItem || path is PathS60ContactItem);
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
            // The S60-to-universal pair is tried first, then universal-to-S60, and any other
            // combination returns false without calling a subclass.
            bool retVal = false;

            // S60 -> Universal
            PathS60ContactItem from = fromG as PathS60ContactItem;
            PathUniversalContact to = toG as PathUniversalContact;
            if (from != null && to != null)
            {
                retVal = Copy(from, to);
            }
            else
            {
                // Universal -> S60
                PathUniversalContact from2 = fromG as PathUniversalContact;
                PathS60ContactItem to2 = toG as PathS60ContactItem;
                if (from2 != null && to2 != null)
                {
                    retVal = Copy(from2, to2);
                }
            }

            return retVal;
        }

        public override bool t_Exists(PathGeneric nativePath)
        {
            // Both the root and any item path count as existing, regardless of device id and
            // without asking the device.
            if (nativePath is PathS60Contacts)
            {
                return true;
            }
            if (nativePath is PathS60ContactItem)
            {
                return true;
            }
            return false;
        }

        // creates a new file at given location, of 0-length.  returns true if successful.
        protected override bool touch(PathGeneric nativePath, ref ExceptionList errorList)
        {
            PathUniversalContact nativePathU = nativePath as PathUniversalContact;
            // Only universal contact paths on this device are accepted, and the new empty
            // ContactItemS60 exists only in VirtualSpace under their FileID.
            if (nativePathU == null || nativePath.deviceID.CompareTo(deviceID) != 0)
            {
                return false;
            }

            ContactItemS60 nativeContact = new ContactItemS60();
            TalleMex.DeviceManager.VirtualSpace.SetAt(nativePathU.FileID, nativeContact);
            return (nativePathU.FileID != null);
        }

        #endregion // FileManager implementation

        #region FileManagers implementation


        protected override String _getDataString(PathGeneric pathGeneric)
        {
            String contactContent = null;
            // Non-item paths and failed checkouts both return null.
            PathS60ContactItem nativePath = pathGeneric as PathS60ContactItem;

            if (nativePath != null)
            {
                ExceptionList readErrorList = null;
                // mediaPath is passed by ref so checkOutForRead can replace it, and the cast below
                // expects a PathUniversalContact afterwards.
                PathGeneric mediaPath = new PathUniversalContact(nativePath.deviceID);

                bool canRead = checkOutForRead(nativePath, ref mediaPath, false, 0, ref readErrorList);

                if (canRead)
                {
                    object obj = TalleMex.DeviceManager.VirtualSpace.GetObject(((PathUniversalContact)mediaPath).FileID);
                    contactContent = obj.ToString();
                    // checkIn is paired only with a successful checkout and follows reading the
                    // text.
                    checkIn(nativePath);
                }
            }
            return contactContent;
        }
        #endregion // FileManagers implementation

        #region protected interface

        // Sub classes define normalized copy operations
        protected abstract bool Copy(PathS60ContactItem from, PathUniversalContact to);
        /// <summary>
        /// doCopy reaches both overloads only after matching the runtime path types, so neither
        /// receives a mismatched pair from it.
        /// </summary>
        protected abstract bool Copy(PathUniversalContact from, PathS60ContactItem to);
        #endregion // protected interface
    }
}
