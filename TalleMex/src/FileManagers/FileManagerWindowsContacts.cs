/*
 * Connects the Windows Contacts store, reached through WindowsContactsManager.Manager, with
 * universal contact paths in VirtualSpace. Copies run only between a PathWindowsContactItem and a
 * PathUniversalContact, in either direction. Loading stores a ContactItemMBOX under the contact's
 * FileID, and saving passes the object read from that id to SaveContact. Store errors are logged
 * and turned into a false result. Listing and contact creation go to the manager, and moves are
 * refused. The text form checks an item out to a temporary contact path, reads it with ToString,
 * then checks it back in.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

using TalleMex.Media;
using TalleMex.Media.Pathes;
using TalleMex.Media.ContactItems;
using TalleMex.Media.Exceptions;
using TalleMex.DeviceManager;
using TalleMex.Media.ApiManagers;
using TalleMex.Util;

namespace TalleMex.FileManagers
{
    public class FileManagerWindowsContacts : FileManagerGeneric
    {
        public FileManagerWindowsContacts(DeviceIdGeneric _DeviceId)
            : base(_DeviceId)
        {
        }

        public override bool t_listFiles(PathGeneric nativePath, bool recursive, ArrayList list)
        {
            bool ret = false;
            PathWindowsContacts vsPath = nativePath as PathWindowsContacts;
            if (vsPath != null)
            {
                // Only the path's type is used: the store's items are added to list without regard
                // to recursive.
                ret = WindowsContactsManager.Manager.ListItems(list);
            }
            return ret;
        }

        public override bool t_isValidCopyOperation(PathGeneric from, PathGeneric to)
        {
            bool ret = false;

            // The two valid pairs mirror the two private Copy overloads; device ids are not
            // compared.
            ret =
                (from as PathWindowsContactItem != null && to as PathUniversalContact != null)
                ||
                (from as PathUniversalContact != null && to as PathWindowsContactItem != null)
                ;

            return ret;
        }

        public override bool t_isValidMoveOperation(PathGeneric from, PathGeneric to)
        {
            return false;
        }

        public override bool t_isValidDeleteOperation(PathGeneric path)
        {
            // Item paths pass this check, but doDelete still returns false for every path.
            return path as PathWindowsContactItem != null;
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
            // The store-to-contact pairing is tried first and contact-to-store second; any other
            // pair returns false.
            bool ret = false;
            PathWindowsContactItem pathFrom = fromG as PathWindowsContactItem;
            PathUniversalContact pathTo = toG as PathUniversalContact;
            if (pathFrom != null && pathTo != null)
            {
                ret = Copy(pathFrom, pathTo);
            }
            else
            {
                PathUniversalContact pathUF = fromG as PathUniversalContact;
                PathWindowsContactItem pathWT = toG as PathWindowsContactItem;
                if (pathUF != null && pathWT != null)
                {
                    ret = Copy(pathUF, pathWT);
                }
            }
            return ret;
        }

        private bool Copy(PathWindowsContactItem from, PathUniversalContact to)
        {
            // Errors from the native contact store, including SEH faults and non-CLR exceptions,
            // are logged and swallowed. If no contact was loaded, nothing is stored and the copy
            // reports failure.
            ContactItemMBOX xps = null;
            try
            {
                xps = WindowsContactsManager.Manager.LoadContact(from.GetItemInfo());
            }
            catch (SEHException e)
            {
                // The SEHException handler has to come before the System.Exception handler,
                // because SEHException derives from Exception. Both handlers log the item name and
                // then the exception itself.
                Logger.Write("Exception while loading a contact {0} from WindowsContacts", Logger.LogStyle.Red, from.ItemName);
                Logger.Write(e);
            }
            catch (System.Exception e)
            {
                Logger.Write("Exception while loading a contact {0} from WindowsContacts", Logger.LogStyle.Red, from.ItemName);
                Logger.Write(e);
            }
            catch
            {
                Logger.Write("Unknown exception while loading a contact {0} from WindowsContacts", Logger.LogStyle.Red, from.ItemName);
            }
            // xps stays null when loading threw, so an exception ends here as a plain false.
            if (xps == null) return false;
            VirtualSpace.SetAt(to.FileID, xps);
            return to.FileID != null;
        }

        private bool Copy(PathUniversalContact from, PathWindowsContactItem to)
        {
            // A missing object, or one that is not a ContactItemMBOX, becomes null through the as
            // cast and is passed on to SaveContact unchecked.
            ContactItemMBOX contact = VirtualSpace.GetObject(from.FileID) as ContactItemMBOX;
            bool ret = false;
            try
            {
                // If SaveContact throws, ret stays false after the handler logs the error, so the
                // copy reports failure.
                ret = WindowsContactsManager.Manager.SaveContact(to.GetItemInfo(), contact);
            }
            catch (SEHException e)
            {
                Logger.Write("Exception while saving a contact {0} to WindowsContacts",Logger.LogStyle.Red, to.ItemName);
                Logger.Write(e);
            }
            catch (System.Exception e)
            {
                Logger.Write("Exception while loading a saving {0} to WindowsContacts", Logger.LogStyle.Red, to.ItemName);
                Logger.Write(e);
            }
            catch
            {
                Logger.Write("Unknown exception while saving a contact {0} to WindowsContacts", Logger.LogStyle.Red, to.ItemName);
            }

            return ret;
        }

        public override bool t_Exists(PathGeneric nativePath)
        {
            bool ret = false;
            if (nativePath as PathWindowsContacts != null)
            {
                ret = true;
            }
            else if (nativePath as PathWindowsContactItem != null)
            {
                // An item exists when its ItemIndex is not -1; the store itself is not queried.
                ret = (((PathWindowsContactItem)nativePath).ItemIndex != -1);
            }
            return ret;
        }

        public override PathGeneric t_createUniqueFileName(PathGeneric nativePath)
        {
            // Only item paths whose device id equals this manager's device id (compared with ==)
            // get a new contact; all other paths return null.
            if (!(nativePath as PathWindowsContactItem != null && nativePath.deviceID == deviceID))
                return null;

            PathWindowsContactItem path = nativePath as PathWindowsContactItem;
            // The contact is created in the store right away, and the info it returns builds the
            // new path.
            WindowsContactsDotNet._WindowsContactInfo info = WindowsContactsManager.Manager.CreateContact();
            PathWindowsContactItem newItemPath = new PathWindowsContactItem(path.deviceID, info);

            return newItemPath;
        }

        protected override bool touch(PathGeneric nativePath, ref ExceptionList errorList)
        {
            PathUniversalContact path = nativePath as PathUniversalContact;
            // touch works on universal contact paths of this device, not on store items, and
            // stores an empty ContactItemMBOX under the FileID.
            if (path == null || nativePath.deviceID.CompareTo(deviceID) != 0) return false;
            ContactItemMBOX item = new ContactItemMBOX();
            VirtualSpace.SetAt(path.FileID, item);
            return path.FileID != null;
        }

        protected override string _getDataString(PathGeneric nativePath)
        {
            string ret = null;
            PathWindowsContactItem path = nativePath as PathWindowsContactItem;
            if (path != null)
            {
                // errorList starts null and is passed by ref to the checkout; its contents are not
                // read afterwards.
                ExceptionList errorList = null;
                PathGeneric tempPath = new PathUniversalContact(path.deviceID);
                // The loaded contact is read through a checkout into a temporary contact path and
                // checked back in afterwards. If no contact is found, no data string is returned.
                if (checkOutForRead(path, ref tempPath, false, 0, ref errorList))
                {
                    object contact=VirtualSpace.GetObject(((PathUniversalContact)tempPath).FileID);
                    if (contact != null) ret = contact.ToString();
                    checkIn(path);
                }
            }
            return ret;
        }
    }
}
