/*
 * Moves contact data between items in a MAPI store and universal contacts held in VirtualSpace.
 * MAPI paths go through the MAPIManager.Mapi object, which lists folder items, loads, saves and
 * creates contacts, and checks IDs. A universal contact is a ContactItemMBOX stored in
 * VirtualSpace under its path's FileID. Copies run in either direction between these two path
 * kinds, and touch stores a new empty contact at a universal path. _getDataString reads an item's
 * text by checking it out into a universal contact and then checking it back in.
 */
using System;
using System.Collections;
using MapiDotNet;
using TalleMex.DeviceManager;
using TalleMex.Media;
using TalleMex.Media.Pathes;
using TalleMex.Media.Exceptions;
using TalleMex.Util;
using TalleMex.Media.ApiManagers;
using TalleMex.Media.ContactItems;

namespace TalleMex.FileManagers
{
    public class FileManagerOutlook : FileManagerGeneric
    {
        public FileManagerOutlook(DeviceIdGeneric _DeviceId)
            : base(_DeviceId)
        {
        }

        /// <summary>
        /// Lists the items of the MAPI folder that the path describes into list, and other path
        /// types give false.
        /// </summary>
        public override bool t_listFiles(PathGeneric nativePath, bool recursive, ArrayList list)
        {
            bool bResult = false;
            PathMAPIFolder path = nativePath as PathMAPIFolder;

            if (path != null)
            {
                _MapiFolderInfo folder = path.GetFolderInfo();
                bResult = MAPIManager.Mapi.ListItems(folder, list);
            }

            return bResult;
        }

        /// <summary>
        /// Valid only between a MAPI item and a universal contact, in either order. Because
        /// &amp;&amp; binds tighter than ||, the expression reads as two separate pairs.
        /// </summary>
        public override bool t_isValidCopyOperation(PathGeneric from, PathGeneric to)
        {
            bool bResult = false;

            bResult = from is PathMAPIItem && to is PathUniversalContact || from is PathUniversalContact && to is PathMAPIItem;
            return bResult;
        }


        public override bool t_isValidMoveOperation(PathGeneric from, PathGeneric to)
        {
            return false;
        }

        public override bool t_isValidDeleteOperation(PathGeneric path)
        {
            return path is PathMAPIItem;
        }

        public override FileProperties t_getFileInfo(PathGeneric nativePath)
        {
            return null;
        }

        protected override bool doDelete(PathGeneric path, ref ExceptionList errorList)
        {
            return false;
        }

        /// <summary>
        /// Chooses the direction by type. If fromG is a MAPI item and toG a universal contact, the
        /// contact is loaded from MAPI. Otherwise the casts are swapped: for a universal fromG and
        /// a MAPI toG, from holds toG and to holds fromG. Copy(to, from) then saves the universal
        /// contact into MAPI. Any other pair returns false.
        /// </summary>
        protected override bool doCopy(PathGeneric fromG, PathGeneric toG, ref ExceptionList errorList)
        {
            bool bResult = false;
            PathMAPIItem from = fromG as PathMAPIItem;
            PathUniversalContact to = toG as PathUniversalContact;

            if (from != null && to != null)
            {
                bResult = Copy(from, to);
            }
            else
            {
                from = toG as PathMAPIItem;
                to = fromG as PathUniversalContact;

                if (from != null && to != null)
                {
                    bResult = Copy(to, from);
                }
            }

            return bResult;
        }

        /// <summary>
        /// Stores the loaded contact in VirtualSpace under the destination's FileID. Success also
        /// needs that FileID to be non-null.
        /// </summary>
        private bool Copy(PathMAPIItem from, PathUniversalContact to)
        {
            ContactItemMBOX item = MAPIManager.Mapi.LoadContact(from.GetItemInfo());
            // A contact that could not be loaded is not stored, and the copy reports failure.
            if (item == null) return false;
            VirtualSpace.SetAt(to.FileID, item);

            return to.FileID != null;
        }

        /// <summary>
        /// The stored object is cast with as, so anything that is not a ContactItemMBOX reaches
        /// SaveContact as null. The result is whatever SaveContact returns.
        /// </summary>
        private bool Copy(PathUniversalContact from, PathMAPIItem to)
        {
            ContactItemMBOX item = VirtualSpace.GetObject(from.FileID) as ContactItemMBOX;
            bool bResult = MAPIManager.Mapi.SaveContact(to.GetItemInfo(), item);

            return bResult;
        }

        /// <summary>
        /// Checks a MAPI item by its ItemID or a MAPI folder by its FolderID. For any other path
        /// type the ID stays empty, and false is returned without calling MAPI.
        /// </summary>
        public override bool t_Exists(PathGeneric nativePath)
        {
            bool bResult = false;
            string itemId = string.Empty;
            PathMAPIItem path = nativePath as PathMAPIItem;

            if (path != null)
                itemId = path.ItemID;
            else
            {
                PathMAPIFolder folder = nativePath as PathMAPIFolder;
                if (folder != null)
                    itemId = folder.FolderID;
            }

            if (string.Compare(itemId, string.Empty) != 0)
            {
                bResult = MAPIManager.Mapi.Exists(itemId);
            }

            return bResult;
        }

        /// <summary>
        /// For a MAPI item of this device, creates a new contact through MAPI. It returns a path
        /// with the same device, folder path and item name but the new ID, and other paths give
        /// null.
        /// </summary>
        public override PathGeneric t_createUniqueFileName(PathGeneric nativePath)
        {
            if (!(nativePath is PathMAPIItem) || nativePath.deviceID != deviceID)
            {
                return null;
            }

            PathMAPIItem path = nativePath as PathMAPIItem;
            string strId = MAPIManager.Mapi.CreateContact(path.GetItemInfo());
            PathMAPIItem filePath = new PathMAPIItem(path.deviceID, path.FolderPath, strId, path.ItemName);

            return filePath;
        }

        /// <summary>
        /// For a universal contact of this device, places a new empty ContactItemMBOX in
        /// VirtualSpace at the path's FileID. Success also needs a non-null FileID.
        /// </summary>
        protected override bool touch(PathGeneric nativePath, ref ExceptionList errorList)
        {
            PathUniversalContact path = nativePath as PathUniversalContact;
            if (path == null || nativePath.deviceID.CompareTo(deviceID) != 0)
            {
                return false;
            }

            ContactItemMBOX o = new ContactItemMBOX();
            VirtualSpace.SetAt(path.FileID, o);
            return path.FileID != null;
        }

        /// <summary>
        /// Returns the item's contact as text, or null. The item is checked out for reading into a
        /// new universal contact path, which the call may replace through ref, and the object at
        /// its FileID is turned into a string. checkIn runs only after a successful checkout, so
        /// each checkout is paired with a check-in.
        /// </summary>
        protected override string _getDataString(PathGeneric nativePath)
        {
            string strReturn = null;
            PathMAPIItem path = nativePath as PathMAPIItem;

            if (path != null)
            {
                ExceptionList exceptionList = null;
                PathGeneric universalPath = new PathUniversalContact(path.deviceID);

                if (checkOutForRead(path, ref universalPath, false, 0, ref exceptionList))
                {
                    object obj = VirtualSpace.GetObject(((PathUniversalContact)universalPath).FileID);
                    if (obj != null) strReturn = obj.ToString();

                    checkIn(path);
                }
            }

            return strReturn;
        }
    }
}
