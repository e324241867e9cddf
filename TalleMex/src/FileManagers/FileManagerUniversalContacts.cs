/*
 * Keeps contacts as objects in VirtualSpace, keyed by the FileID of each PathUniversalContact,
 * with no listing, file info, move or text form. A copy takes the object at the source id and
 * passes it to SetAt for the target id, creating an empty UniversalContactItem at the source first
 * if none is there. Delete clears the id. touch and t_createUniqueFileName put a new empty contact
 * under an id. A path exists when a non-null object is found under its id.
 */
using System;
using System.Collections;

using TalleMex.Media;
using TalleMex.Media.Pathes;
using TalleMex.Media.ContactItems;
using TalleMex.Media.Exceptions;
using TalleMex.DeviceManager;
using TalleMex.FileManagers;

namespace TalleMex.FileManagers
{
    public class FileManagerUniversalContacts : FileManagerGeneric
    {
        public FileManagerUniversalContacts(DeviceIdGeneric _DeviceId)
            : base(_DeviceId)
        {
        }

        public override bool t_listFiles(PathGeneric nativePath, bool recursive, ArrayList list)
        {
            return false;
        }

        public override bool t_isValidCopyOperation(PathGeneric from, PathGeneric to)
        {
            // Only the path types are checked; the device ids of the two ends are not compared.
            return from as PathUniversalContact != null && to as PathUniversalContact != null;
        }

        public override bool t_isValidMoveOperation(PathGeneric from, PathGeneric to)
        {
            // Moves are refused for every pair of paths.
            return false;
        }

        public override bool t_isValidDeleteOperation(PathGeneric path)
        {
            return path as PathUniversalContact != null;
        }

        public override FileProperties t_getFileInfo(PathGeneric nativePath)
        {
            return null;
        }

        protected override bool doDelete(PathGeneric path, ref ExceptionList errorList)
        {
            if (path as PathUniversalContact != null)
            {
                PathUniversalContact contactPath = path as PathUniversalContact;
                // Clear is called with the FileID, and success is reported without checking its
                // outcome.
                VirtualSpace.Clear(contactPath.FileID);
                return true;
            }
            return false;
        }

        protected override bool doCopy(PathGeneric from, PathGeneric to, ref ExceptionList errorList)
        {
            PathUniversalContact fromContact = from as PathUniversalContact;
            PathUniversalContact toContact = to as PathUniversalContact;
            if (fromContact != null && toContact != null)
            {
                UniversalContactItem contact = VirtualSpace.GetObject(fromContact.FileID) as UniversalContactItem;
                // A missing source, or one holding an object that is not a UniversalContactItem,
                // gets an empty contact first, so the target always receives a contact.
                if (contact == null)
                {
                    contact = new UniversalContactItem();
                    VirtualSpace.SetAt(fromContact.FileID, contact);
                }
                VirtualSpace.SetAt(toContact.FileID, contact);
                // Success depends only on the target having a FileID, not on the result of SetAt.
                return toContact.FileID != null;
            }
            return false;
        }

        public override bool t_Exists(PathGeneric nativePath)
        {
            PathUniversalContact path = nativePath as PathUniversalContact;
            return path != null &&
                VirtualSpace.GetObject(path.FileID) != null;
        }

        public override PathGeneric t_createUniqueFileName(PathGeneric nativePath)
        {
            PathUniversalContact path = nativePath as PathUniversalContact;
            if (path != null)
            {
                // The new empty contact is stored under the id of a newly built path for the same
                // device, so the contact under the given path's id stays.
                UniversalContactItem contact = new UniversalContactItem();
                PathUniversalContact newPath = new PathUniversalContact(path.deviceID);
                VirtualSpace.SetAt(newPath.FileID, contact);
                return newPath;
            }
            return null;
        }

        protected override bool touch(PathGeneric nativePath, ref ExceptionList errorList)
        {
            PathUniversalContact path = nativePath as PathUniversalContact;
            // Paths of another device are refused, with the device ids compared through CompareTo.
            if (path == null || nativePath.deviceID.CompareTo(deviceID) != 0) return false;

            UniversalContactItem item = new UniversalContactItem();
            VirtualSpace.SetAt(path.FileID, item);
            // As in doCopy, a null FileID reports failure after SetAt has already been called with
            // it.
            return path.FileID != null;
        }

        protected override string _getDataString(PathGeneric nativePath)
        {
            return null;
        }
    }
}
