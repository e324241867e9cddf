/*
 * Connects the WAB item store, reached through WABManager.Wab, with universal contact paths in
 * VirtualSpace. Copies run only between a PathWABItem and a PathUniversalContact, in either
 * direction. Loading a WAB item stores a ContactItemMBOX under the contact's FileID, and saving
 * reads that object back and hands it to SaveContact. Listing, existence checks and new ids go to
 * WABManager.Wab, and moves are refused. The text form checks an item out to a temporary contact
 * path, reads it with ToString, then checks it back in.
 */
using System;
using System.Collections;

using TalleMex.Media;
using TalleMex.Media.Pathes;
using TalleMex.Media.ContactItems;
using TalleMex.Media.Exceptions;
using TalleMex.DeviceManager;
using TalleMex.Media.ApiManagers;
using TalleMex.Util;

namespace TalleMex.FileManagers
{
    public class FileManagerWAB : FileManagerGeneric
    {
        public FileManagerWAB(DeviceIdGeneric _DeviceId)
            : base(_DeviceId)
        {
        }

        public override bool t_listFiles(PathGeneric nativePath, bool recursive, ArrayList list)
        {
            bool ret = false;
            PathWAB wabPath = nativePath as PathWAB;
            if (wabPath != null)
            {
                // Only the path's type is used: the store's items are added to list without regard
                // to recursive or to where the path points.
                ret = WABManager.Wab.ListItems(list);
            }
            return ret;
        }

        public override bool t_isValidCopyOperation(PathGeneric from, PathGeneric to)
        {
            bool ret = false;

            // The two valid pairs mirror the two private Copy overloads; device ids are not
            // compared.
            ret =
                (from as PathWABItem != null && to as PathUniversalContact != null)
                ||
                (from as PathUniversalContact != null && to as PathWABItem != null)
                ;

            return ret;
        }

        public override bool t_isValidMoveOperation(PathGeneric from, PathGeneric to)
        {
            return false;
        }

        public override bool t_isValidDeleteOperation(PathGeneric path)
        {
            return path as PathWABItem != null;
        }

        public override FileProperties t_getFileInfo(PathGeneric nativePath)
        {
            return null;
        }

        protected override bool doDelete(PathGeneric path, ref ExceptionList errorList)
        {
            return false;
        }

        protected override bool doCopy(PathGeneric fromG, PathGeneric toG,
            ref ExceptionList errorList)
        {
            // The WAB-to-contact pairing is tried first and contact-to-WAB second; any other pair
            // returns false.
            bool ret = false;
            PathWABItem pathFrom = fromG as PathWABItem;
            PathUniversalContact pathTo = toG as PathUniversalContact;
            if (pathFrom != null && pathTo != null)
            {
                ret = Copy(pathFrom, pathTo);
            }
            else
            {
                PathUniversalContact pathUF = fromG as PathUniversalContact;
                PathWABItem pathWT = toG as PathWABItem;
                if (pathUF != null && pathWT != null)
                {
                    ret = Copy(pathUF, pathWT);
                }
            }
            return ret;
        }

        private bool Copy(PathWABItem from, PathUniversalContact to)
        {
            // A contact that could not be loaded is not stored, and the copy reports failure.
            ContactItemMBOX contact = WABManager.Wab.LoadContact(from.GetItemInfo());
            if (contact == null) return false;
            VirtualSpace.SetAt(to.FileID, contact);
            return to.FileID != null;
        }

        private bool Copy(PathUniversalContact from, PathWABItem to)
        {
            bool ret = false;
            // If nothing is stored under the source id, or the object there is not a
            // ContactItemMBOX, the save is skipped and the copy returns false.
            ContactItemMBOX contact = VirtualSpace.GetObject(from.FileID) as ContactItemMBOX;
            if (contact != null)
            {
                ret = WABManager.Wab.SaveContact(to.GetItemInfo(), contact);

            }
            return ret;
        }

        public override bool t_Exists(PathGeneric nativePath)
        {
            bool ret = false;
            // The container path always exists; item paths are looked up in the store by ItemID.
            if (nativePath as PathWAB != null)
            {
                ret = true;
            }
            else //if it is an itemPath
            {
                PathWABItem pathItem = nativePath as PathWABItem;
                if (pathItem != null)
                {
                    ret = WABManager.Wab.Exists(pathItem.ItemID);
                }
            }

            return ret;
        }

        public override PathGeneric t_createUniqueFileName(PathGeneric nativePath)
        {
            // Only item paths whose device id equals this manager's device id (compared with ==)
            // get a new id; all other paths return null.
            if (!(nativePath as PathWABItem != null && nativePath.deviceID == deviceID))
                return null;

            PathWABItem path = nativePath as PathWABItem;
            // The contact is created in the store right away. The new path carries its id and
            // keeps the item name of the given path.
            string id = WABManager.Wab.CreateContact();
            PathWABItem newItemPath = new PathWABItem(path.deviceID, id, path.ItemName);

            return newItemPath;
        }

        protected override bool touch(PathGeneric nativePath, ref ExceptionList errorList)
        {
            // touch works on universal contact paths of this device, not on WAB items, and stores
            // an empty ContactItemMBOX under the FileID.
            PathUniversalContact path = nativePath as PathUniversalContact;
            if (path == null || nativePath.deviceID.CompareTo(deviceID) != 0) return false;
            ContactItemMBOX item = new ContactItemMBOX();
            VirtualSpace.SetAt(path.FileID, item);
            return path.FileID != null;
        }

        protected override string _getDataString(PathGeneric nativePath)
        {
            string ret = null;
            PathWABItem path = nativePath as PathWABItem;
            if (path != null)
            {
                ExceptionList errorList = null;
                PathGeneric tempPath = new PathUniversalContact(path.deviceID);
                // The item is checked out into a temporary contact path for reading, turned into
                // text with ToString, then checked back in. A failed checkout or a missing contact
                // returns null.
                if (checkOutForRead(path, ref tempPath, false, 0, ref errorList))
                {
                    object contact = VirtualSpace.GetObject(((PathUniversalContact)tempPath).FileID);
                    if (contact != null) ret = contact.ToString();
                    checkIn(path);
                }
            }
            return ret;
        }
    }
}
