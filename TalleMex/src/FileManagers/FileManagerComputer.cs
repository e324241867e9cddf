/*
 * Lists, copies, moves, deletes and measures files on the local machine for one computer device
 * ID. Each entry is wrapped as a PathFileSystem that pairs that ID with a native path string. The
 * listing methods accept only PathFileSystem paths whose device ID matches this manager, and an
 * empty native path stands for the machine root, whose children are the logical drives. Results
 * are appended to the caller's ArrayList. Recursion goes through the inherited listing methods
 * without the t_ prefix rather than calling the t_ methods here directly. Copy, move and delete
 * act only when every path involved belongs to this device, and report false otherwise.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics;
using System.IO;
using IxvaRex;
using TalleMex.Util;
using TalleMex.Media;
using TalleMex;
using TalleMex.Media.Pathes;
using TalleMex.Media.Exceptions;
using TalleMex.DeviceManager;

namespace TalleMex.FileManagers
{
    /// <summary>
    /// Declares no fields of its own: deviceID and the non-t_ listing methods used for recursion
    /// are inherited.
    /// </summary>
    public class FileManagerComputer : FileManagerComputerGeneric
    {
        public FileManagerComputer(DeviceIdComputer _DeviceId)
            : base(_DeviceId)
        {
        }

        //param devPath: device path to origin. devPath.devicePath = "". List all of the drives available on this system.
        public override bool t_listFilesAndFolders(PathGeneric devPath, bool recursive, System.Collections.ArrayList list)
        {
            // Stays false when the path is rejected, when no drives are reported, or when the
            // directory does not exist. An existing but empty directory still yields true, because
            // the flag is set before its loop.
            bool bSuccess = false;
            PathFileSystem atPath = devPath as PathFileSystem;
            if (atPath != null && atPath.deviceID.CompareTo(deviceID) == 0)
            {
                // An empty native path means the machine root, so each logical drive string, such
                // as "C:\\" and "D:\\", becomes a child path.
                if (atPath.devicePath == string.Empty)
                {
                    string[] drives = System.IO.Directory.GetLogicalDrives();
                    foreach (string drive in drives)
                    {
                        // Set inside the loop, so a machine that reports no drives returns false.
                        bSuccess = true;
                        PathFileSystem deepPath = new PathFileSystem(deviceID, drive);
                        list.Add(deepPath);
                        if (recursive)
                        {
                            // The same list is passed down, so entries found below this drive are
                            // appended after it and before the next drive.
                            listFilesAndFolders(deepPath, recursive, list);
                        }
                    }
                }
                else if (SafeIO.DirectoryExists(atPath.devicePath))
                {
                    bSuccess = true;
                    // Files and subdirectories come back together in one array, and both are added
                    // and recursed into alike.
                    string[] fileFolders = SafeIO.GetFileSystemEntries(atPath.devicePath);
                    foreach (string fileFolder in fileFolders)
                    {
                        PathFileSystem deepPath = new PathFileSystem(deviceID, fileFolder);
                        list.Add(deepPath);
                        if (recursive)
                        {
                            listFilesAndFolders(deepPath, recursive, list);
                        }
                    }
                }
            }
            return bSuccess;
        }

        public override bool t_listFiles(PathGeneric devPath, bool recursive, System.Collections.ArrayList list)
        {
            // Only file paths are added to the list. Directories are walked for recursion but
            // never listed. Unlike the other two listing methods, there is no drive-root branch,
            // so an empty native path goes straight to the existence check.
            bool bSuccess = false;
            PathFileSystem atPath = devPath as PathFileSystem;
            if (atPath != null && atPath.deviceID.CompareTo(deviceID) == 0)
            {
                #region work on existing path
                if (SafeIO.DirectoryExists(atPath.devicePath))
                {
                    bSuccess = true;
                    string[] files = SafeIO.GetFiles(atPath.devicePath);
                    foreach (string file in files)
                    {
                        PathFileSystem deepPath = new PathFileSystem(deviceID, file);
                        list.Add(deepPath);
                    }
                    // Files of this level are added before any subdirectory is descended. For
                    // example, for a folder holding a.txt and sub\\b.txt, a.txt is listed before
                    // b.txt.
                    if (recursive)
                    {
                        string[] dirs = SafeIO.GetDirectories(atPath.devicePath);
                        foreach (string dir in dirs)
                        {
                            if (recursive)
                            {
                                listFiles(new PathFileSystem(deviceID, dir), recursive, list);
                            }
                        }
                    }
                }
                else
                {
                    // A path that is not an existing directory is only logged, and the method
                    // returns false without touching the list.
                    Logger.VerboseWrite("Path {0} does not exists\n(length = {1}).", Logger.LogStyle.none, atPath.devicePath, atPath.devicePath.Length);
                }
                #endregion
            }
            return bSuccess;
        }

        //param devPath: device path to origin. devPath.devicePath = "". List all of the drives available on this system.
        public override bool t_listFolders(PathGeneric devPath, bool recursive, System.Collections.ArrayList list)
        {
            // Lists only directories: drive roots for an empty path, otherwise the immediate
            // subdirectories, each followed by whatever its own recursion appends.
            bool bSuccess = false;
            PathFileSystem atPath = devPath as PathFileSystem;
            if(atPath != null && atPath.deviceID.CompareTo(deviceID) == 0)
            {
                if (atPath.devicePath == string.Empty)
                {
                    string[] drives = System.IO.Directory.GetLogicalDrives();
                    foreach (string drive in drives)
                    {
                        bSuccess = true;
                        PathFileSystem deepPath = new PathFileSystem(deviceID, drive);
                        list.Add(deepPath);
                        if (recursive)
                        {
                            listFolders(deepPath, recursive, list);
                        }
                    }
                }
                else if (SafeIO.DirectoryExists(atPath.devicePath))
                {
                    bSuccess = true;
                    string[] dirs = SafeIO.GetDirectories(atPath.devicePath);
                    foreach (string dir in dirs)
                    {
                        PathFileSystem deepPath = new PathFileSystem(deviceID, dir);
                        list.Add(deepPath);
                        if (recursive)
                        {
                            listFolders(deepPath, recursive, list);//never entered when recursive==false
                        }
                    }
                }
            }
            return bSuccess;
        }

        protected override bool doCopy(PathGeneric fromG, PathGeneric toG, ref ExceptionList errorList)
        {
            // Both ends must be file-system paths on this device. Otherwise nothing is touched and
            // false is returned, and errorList is never written here.
            PathFileSystem from = fromG as PathFileSystem;
            PathFileSystem to = toG as PathFileSystem;
            if (to != null && from != null && from.deviceID == deviceID && to.deviceID == deviceID)
            {
                FileEx.Copy(from.devicePath, to.devicePath, true);
                return true;
            }
            return false;
        }

        protected override bool doMove(PathGeneric fromG, PathGeneric toG, ref ExceptionList errorList)
        {
            // Uses the same type and device test as doCopy; a rejected pair returns false without
            // calling FileEx.
            PathFileSystem from = fromG as PathFileSystem;
            PathFileSystem to = toG as PathFileSystem;
            if (to != null && from != null && from.deviceID == deviceID && to.deviceID == deviceID)
            {
                FileEx.Move(from.devicePath, to.devicePath);
                return true;
            }
            return false;
        }

        protected override bool doDelete(PathGeneric pathG, ref ExceptionList errorList)
        {
            // Deletes through FileEx only for a file-system path on this device.
            PathFileSystem atPath = pathG as PathFileSystem;
            if (atPath != null && atPath.deviceID == deviceID)
            {
                FileEx.Delete(atPath.devicePath);
                return true;
            }
            return false;
        }

        public override bool t_isValidCopyOperation(PathGeneric fromG, PathGeneric toG)
        {
            // Applies exactly the condition doCopy tests, so true here means doCopy will reach
            // FileEx.Copy for the same pair.
            PathFileSystem from = fromG as PathFileSystem;
            PathFileSystem to = toG as PathFileSystem;
            if (to != null && from != null && from.deviceID == deviceID && to.deviceID == deviceID)
            {
                return true;
            }
            return false;
        }

        public override bool t_isValidMoveOperation(PathGeneric fromG, PathGeneric toG)
        {
            // Mirrors the test in doMove, so a true result means doMove will call FileEx.Move.
            PathFileSystem from = fromG as PathFileSystem;
            PathFileSystem to = toG as PathFileSystem;
            if (to != null && from != null && from.deviceID == deviceID && to.deviceID == deviceID)
            {
                return true;
            }
            return false;
        }

        public override bool t_isValidDeleteOperation(PathGeneric pathG)
        {
            // Mirrors the test in doDelete; the target's existence is not checked.
            PathFileSystem atPath = pathG as PathFileSystem;
            if (atPath != null && atPath.deviceID == deviceID)
            {
               return true;
            }
            return false;
        }

        public override bool t_Exists(PathGeneric nativePath)
        {
            // True when the native path names either an existing file or an existing directory.
            // Unlike the listing methods, the device ID is not compared.
            PathFileSystem atPath = nativePath as PathFileSystem;
            return atPath != null
                && ( SafeIO.FileExists(atPath.devicePath) || SafeIO.DirectoryExists(atPath.devicePath) );
        }

        public override ulong t_getDeviceFreeSpace(PathGeneric nativePath)
        {
            PathFileSystem atPath = nativePath as PathFileSystem;
            // The first character of the native path is taken as the volume letter. For example,
            // "D:\\Music" queries drive 'D'. A path of another type yields 0.
            if (atPath != null)
            {
                ulong lAvailableVolume = Util.VolumeManagement.VolumeInfo.GetVolumeFreeSpaceSize(atPath.devicePath[0]);
                return lAvailableVolume;
            }
            return 0;
        }

        public override ulong t_getItemSize(PathGeneric nativePath)
        {
            PathFileSystem atPath = nativePath as PathFileSystem;
            // FileInfo.Length throws for a missing file or for a directory path. The exception is
            // logged and 0 is returned, so 0 covers both an empty file and a failure.
            if(atPath != null)
            {//path refers to a file
                try
                {
                    System.IO.FileInfo File = new System.IO.FileInfo(atPath.devicePath);
                    return (ulong)File.Length;
                }
                catch (System.Exception e)
                {
                    Logger.Write("Exception occurs in FileManagerComputer.getItemSize(...). \"{0}\"\n" +
                        "{1}", Logger.LogStyle.none, e, e.StackTrace);
                }
                catch ///catch anything, even if it doesn't implement the System.Exception interface
                {
                    Logger.Write("Unknown exception occurs in FileManagerComputer.getItemSize(...)", Logger.LogStyle.none);
                }
            }
            return 0;
        }

        protected override string _getDataString(PathGeneric nativePath)
        {
            // No text form is produced for local file-system items, so callers always receive
            // null.
            return null;
        }
    }
}
