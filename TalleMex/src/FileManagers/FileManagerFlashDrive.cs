/*
 * Maps device-relative file paths on a flash card onto a Windows drive letter, and lists, copies,
 * moves, deletes, sizes and reserves files through the local file system. The drive letter given
 * to the constructor is the one piece of shared state. FixPath and RestoreFullPath put it in front
 * of a stored devicePath, and the listing methods strip it again, so listed paths stay relative to
 * the card. RestoreFullPath resolves paths owned by another device either as full computer paths
 * or through that card's current drive letter, which lets copies and moves cross devices.
 */
using System;
using TalleMex.DeviceManager;
using TalleMex.Media;
using TalleMex.Media.Pathes;
using TalleMex.Media.Exceptions;
using TalleMex.Util;
using System.IO;
using System.Collections;
using TalleMex.Util.VolumeManagement;
using DriveInfo = TalleMex.Util.VolumeManagement.DriveInfo;

namespace TalleMex.FileManagers
{
	public class FileManagerFlashDrive : FileManagerComputerGeneric
	{
		/// <summary>
		/// Drive letter of this card, such as 'E', set by the constructor and joined with a colon
		/// to every device-relative path.
		/// </summary>
		char m_DriveLetter = '\0';

        public FileManagerFlashDrive(DeviceIdFlashCard _DeviceId, char driveLetter) : base(_DeviceId)
		{
			m_DriveLetter = driveLetter;
		}

		/// <summary>
		/// Asks the volume manager for the drives of the card's numeric ID and takes the first
		/// character of the first drive's root path, so a root of "F:\" gives 'F'. It returns '\0'
		/// when Id is null or no drive is found, and callers read '\0' as "no letter".
		/// </summary>
		protected static char GetDriveLetterById(DeviceIdFlashCard Id)
		{
			char driveLetter = '\0';
            if (Id != null)
			{
				ArrayList drives = DriveInfo.GetDrives((uint)Id.ID);
                if (drives.Count > 0)
                {
                    string RootPathName = ((DriveInfo)drives[0]).VolumeInfo.RootPathName;
                    driveLetter = RootPathName[0];
                }
			}
			return driveLetter;
		}

		/// <summary>
		/// A path counts as carrying a drive when its second character is a colon, so "E:\x" does
		/// and "\x" does not. The length check stops a one-character path from being indexed past
		/// its end.
		/// </summary>
		bool IsCorrectPath(string Path)
		{
			return Path.Length > 1 && Path[1] == ':';
		}

		/// <summary>
		/// Strips the two-character drive prefix in place, turning "E:\music" into "\music", and
		/// reports whether it did so.
		/// </summary>
		bool CutDriveLetter(ref string Path)
		{
			if (IsCorrectPath(Path))
			{
				Path = Path.Remove(0, 2);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Adds this card's letter unless a drive is already present, so "\music" becomes
		/// "E:\music" for the letter 'E'.
		/// </summary>
		bool AddDriveLetter(ref string Path)
		{
			if (IsCorrectPath(Path)) return false;
			Path = m_DriveLetter.ToString() + ':' + Path;
			return true;
		}

		/// <summary>
		/// Cutting before adding swaps whatever drive the path carries for this card's: "C:\music"
		/// becomes "\music" and then "E:\music". AddDriveLetter on its own would keep the foreign
		/// letter.
		/// </summary>
		void FixPath(ref string Path)
		{
			CutDriveLetter(ref Path);
			AddDriveLetter(ref Path);
		}

		/// <summary>
		/// Turns a stored path into an absolute one, or into null. On this device the stored path
		/// is taken as relative and prefixed, so "\a.mp3" becomes "E:\a.mp3". On another device, a
		/// path that already has a drive or starts with "/" is used as it is. Any other path is
		/// prefixed with that device's own current letter.
		/// </summary>
		string RestoreFullPath(PathFileSystem SrcPath)
		{
			if (SrcPath.deviceID.CompareTo(deviceID) == 0)
			{
				return m_DriveLetter.ToString() + ":" + SrcPath.devicePath;
			}
			else
			{
                // A computer's path is full as it stands: it begins with its drive, or with "/"
                // on a machine without drive letters.
                if (IsCorrectPath(SrcPath.devicePath) || SrcPath.devicePath.StartsWith("/"))
                {
                    return SrcPath.devicePath;
                }
                else
                {
                    // The as-cast gives null for an ID that is not a flash-card ID,
                    // GetDriveLetterById then returns '\0', and the method ends with null.
                    char driveLetter = FileManagerFlashDrive.GetDriveLetterById(SrcPath.deviceID as DeviceIdFlashCard);
                    if (driveLetter != '\0')
                    {
                        return driveLetter.ToString() + ":" + SrcPath.devicePath;
                    }
                }
			}
			return null;
		}

		/// <summary>
		/// Adds every file of the folder to list, then each subfolder followed by its whole
		/// contents when recursive is set, so the output is depth first. It returns true only when
		/// the path belongs to this device and its folder exists. The results of the nested calls
		/// are not folded into that value.
		/// </summary>
		public override bool t_listFilesAndFolders(PathGeneric devPath, bool recursive, ArrayList list)
		{
			bool bResult = false;
			PathFileSystem path = devPath as PathFileSystem;
			if (path != null && path.deviceID.CompareTo(deviceID) == 0)
			{
                string localPath = path.devicePath;

                // A null devicePath stands for the card's root, so "E:\" is listed.
                if (localPath == null)
                {
                    localPath = m_DriveLetter.ToString() + @":\";
                }

			    // Forces this card's letter even when the stored path carries another drive.
			    FixPath(ref localPath);

			    if (SafeIO.DirectoryExists(localPath))
				{
                    bResult = true;
                    string fileName;

					foreach (string s in SafeIO.GetFiles(localPath))
					{
						fileName = s;
						// Entries are stored without a drive prefix, so they stay relative to the
						// card and RestoreFullPath rebuilds them later with the current letter.
						CutDriveLetter(ref fileName);

                        PathFileSystem filePath = new PathFileSystem(deviceID, fileName);
						list.Add(filePath);
					}

                    string directoryName;
                    PathFileSystem subPath;

					foreach (string s in SafeIO.GetDirectories(localPath))
					{
						directoryName = s;
						CutDriveLetter(ref directoryName);

						subPath = new PathFileSystem(deviceID, directoryName);
						list.Add(subPath);

						// The recursion goes through listFilesAndFolders rather than this
						// override, and it appends into the same list.
						if (recursive) listFilesAndFolders(subPath, recursive, list);
					}
				}
			}
			return bResult;
		}


		/// <summary>
		/// Works like t_listFilesAndFolders but adds only files. Subfolders are read only to
		/// descend into them when recursive is set. It reports true for any path on this device,
		/// whether or not the folder exists.
		/// </summary>
		public override bool t_listFiles(PathGeneric devPath, bool recursive, ArrayList list)
		{
            bool bResult = false;
			PathFileSystem sPath = devPath as PathFileSystem;
			if (sPath != null && sPath.deviceID.CompareTo(deviceID) == 0)
			{
                string localPath = sPath.devicePath;

                if (localPath == null)
                {
                    localPath = m_DriveLetter.ToString() + @":\";
                }

			    FixPath(ref localPath);

			    if (SafeIO.DirectoryExists(localPath))
				{
                    string fileName;

					foreach (string s in SafeIO.GetFiles(localPath))
					{
						fileName = s;
						CutDriveLetter(ref fileName);

                        PathFileSystem filePath = new PathFileSystem(deviceID, fileName);
						list.Add(filePath);
					}

                    string directoryName;
                    PathFileSystem subPath;

					if (recursive)
					{
					    foreach (string s in SafeIO.GetDirectories(localPath))
						{
							directoryName = s;
							CutDriveLetter(ref directoryName);

                            subPath = new PathFileSystem(deviceID, directoryName);
							listFiles(subPath, recursive, list);
						}
					}
				}
                bResult = true;
			}
            return bResult;
		}

		/// <summary>
		/// Adds only folders, each followed by its subfolders when recursive is set. It returns
		/// true only when the folder exists on this device.
		/// </summary>
		public override bool t_listFolders(PathGeneric devPath, bool recursive, ArrayList list)
		{
            bool bResult = false;
			PathFileSystem sPath = devPath as PathFileSystem;
            if (sPath != null && sPath.deviceID.CompareTo(deviceID) == 0)
			{ 
				string localPath = sPath.devicePath;

				if (localPath == null)
				{
					localPath = m_DriveLetter.ToString() + @":\"; 
				}

				FixPath(ref localPath);
				
				if (SafeIO.DirectoryExists(localPath))
				{
                    bResult = true;
                    string directoryName;
                    PathFileSystem subPath;

					foreach (string s in SafeIO.GetDirectories(localPath))
					{
						directoryName = s;
						CutDriveLetter(ref directoryName);

                        subPath = new PathFileSystem(deviceID, directoryName);
						list.Add(subPath);

						if (recursive) listFolders(subPath, recursive, list);
					}
				}
			}
			return bResult;
		}

		/// <summary>
		/// Both paths are resolved with RestoreFullPath, so the source can sit on another card or
		/// on the computer. If either path is not a file-system path or cannot be resolved, it
		/// returns false without touching the disk. Otherwise the copy runs, and any exception it
		/// throws goes on to the caller.
		/// </summary>
		protected override bool doCopy(PathGeneric fromG, PathGeneric toG, ref ExceptionList errorList)
		{
			PathFileSystem from = fromG as PathFileSystem;
			PathFileSystem to = toG as PathFileSystem;
			if (to != null && from != null)
			{
				string sourceFullPath = RestoreFullPath(from);
				if (sourceFullPath != null)
				{
					string destFullPath = RestoreFullPath(to);

					if (destFullPath != null)
					{
						// The target's parent folder must exist before FileEx.Copy, so
						// "E:\new\a.mp3" first creates "E:\new".
						if (!SafeIO.DirectoryExists(Path.GetDirectoryName(destFullPath)))
						{
							Directory.CreateDirectory(Path.GetDirectoryName(destFullPath));
						}

						FileEx.Copy(sourceFullPath, destFullPath, true);
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Uses the same resolution, failure rules and folder creation as doCopy, then moves the
		/// file instead of copying it.
		/// </summary>
		protected override bool doMove(PathGeneric fromG, PathGeneric toG, ref ExceptionList errorList)
		{
			PathFileSystem from = fromG as PathFileSystem;
			PathFileSystem to = toG as PathFileSystem;
			if (to != null && from != null)
			{
				string sourceFullPath = RestoreFullPath(from);
				if (sourceFullPath != null)
				{
					string destFullPath = RestoreFullPath(to);

					if (destFullPath != null)
					{
						if (!SafeIO.DirectoryExists(Path.GetDirectoryName(destFullPath)))
						{
							Directory.CreateDirectory(Path.GetDirectoryName(destFullPath));
						}

						FileEx.Move(sourceFullPath, destFullPath);
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Handles only paths of this device. FixPath pins the stored path to this card's letter
		/// before FileEx.Delete, and other devices' paths return false.
		/// </summary>
		protected override bool doDelete(PathGeneric pathG, ref ExceptionList errorList)
		{
			PathFileSystem path = pathG as PathFileSystem;
			if (path != null && path.deviceID == deviceID)
			{
				string pathStr = path.devicePath;
			    FixPath(ref pathStr);

			    FileEx.Delete(pathStr);
				return true;
			}

			return false;
		}

		/// <summary>
		/// Runs the same resolution checks as doCopy without any disk access, so it tells in
		/// advance whether doCopy will reach its copy step.
		/// </summary>
		public override bool t_isValidCopyOperation(PathGeneric fromG, PathGeneric toG)
		{
			PathFileSystem from = fromG as PathFileSystem;
			PathFileSystem to = toG as PathFileSystem;
			if (to != null && from != null)
			{
				string sourceFullPath = RestoreFullPath(from);
				if (sourceFullPath != null)
				{
					string destFullPath = RestoreFullPath(to);

					if (destFullPath != null)
					{
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// A move is held to exactly the checks a copy needs. It goes through the
		/// isValidCopyOperation wrapper rather than straight to the override.
		/// </summary>
		public override bool t_isValidMoveOperation(PathGeneric fromG, PathGeneric toG)
		{
			return isValidCopyOperation(fromG, toG);
		}

		/// <summary>
		/// Only this device's paths may be deleted, and the path must also resolve through
		/// RestoreFullPath.
		/// </summary>
		public override bool t_isValidDeleteOperation(PathGeneric pathG)
		{
			PathFileSystem path = pathG as PathFileSystem;
			if (path != null && path.deviceID == deviceID)
			{
                string sourceFullPath = RestoreFullPath(path);
                if (sourceFullPath != null)
                {
                    return true;
                }
			}

			return false;
		}

        /// <summary>
        /// Finds a free name by numbering the stem and claims it by creating an empty file. If
        /// "\music\song.mp3" is taken, it tries "\music\song (1).mp3", then "(2)" and so on. The
        /// returned path stays device-relative. Any exception, including a failure to create the
        /// folder or the file, is logged and gives null.
        /// </summary>
        public override PathGeneric t_createUniqueFileName(PathGeneric path)
        {
            PathFileSystem fullFileName = null;

            try
            {
                PathFileSystem localPath = path as PathFileSystem;

                if (localPath != null && path.deviceID.CompareTo(deviceID) == 0)
                {
                    string fileName = (string)localPath.devicePath;
                    string extFile = System.IO.Path.GetExtension((string)fileName);
                    // Removing the extension's length from the end leaves the stem: "song.mp3" has
                    // length 8 and ".mp3" has length 4, so Remove(4, 4) gives "song". With no
                    // extension, " (1)" goes at the end.
                    string file = fileName.Remove(fileName.Length - extFile.Length, extFile.Length);
                    int i = 0;

                    fullFileName = new PathFileSystem(path.deviceID, fileName);

                    while (SafeIO.FileExists(RestoreFullPath(fullFileName)))
                    {
                        // The same object is renamed on each pass, so when the loop ends it holds
                        // the first free name.
                        fullFileName.devicePath = String.Format("{0} ({1}){2}", file, ++i, extFile);
                    }

                    string sourceFullName = RestoreFullPath(fullFileName);

                    if (!SafeIO.DirectoryExists(Path.GetDirectoryName(sourceFullName)))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(sourceFullName));
                    }

                    // Creating and closing an empty file claims the name, so the next call picks
                    // the next number.
                    FileStream stream = File.Create(sourceFullName);
                    stream.Close();
                }
            }
            catch (Exception e)
            {
                Logger.Write("Exception occurs in FileManagerFlashDrive.createUniqueFileName(...). \"{0}\"\n{1}", Logger.LogStyle.none, e, e.StackTrace);
                fullFileName = null;
            }
            return fullFileName;
        }

        /// <summary>
        /// True when the resolved path is an existing file or folder. It accepts paths of any
        /// device that RestoreFullPath can resolve.
        /// </summary>
        public override bool t_Exists(PathGeneric nativePath)
		{
			PathFileSystem path = nativePath as PathFileSystem;
			return path != null && (SafeIO.FileExists(RestoreFullPath(path)) || SafeIO.DirectoryExists(RestoreFullPath(path)));
		}

		/// <summary>
		/// The argument is ignored, and the free space is always that of this card's volume.
		/// </summary>
		public override ulong t_getDeviceFreeSpace(PathGeneric nativePath)
		{
            return VolumeInfo.GetVolumeFreeSpaceSize(m_DriveLetter);
		}

		/// <summary>
		/// Size of a file in bytes. FileInfo.Length throws for a missing file or for a folder, so
		/// those cases are logged and give 0, as any other failure does.
		/// </summary>
		public override ulong t_getItemSize(PathGeneric nativePath)
		{
            PathFileSystem filePath = nativePath as PathFileSystem;
            if (filePath != null)
            {
				try
				{
					FileInfo fileInfo = new FileInfo(RestoreFullPath(filePath));
					return (ulong)fileInfo.Length;
				}
				catch(Exception e)
				{
					Logger.Write("Exception occurs in FileManagerFlashDrive.getItemSize(...). \"{0}\"\n{1}", Logger.LogStyle.none, e, e.StackTrace);
				}
				catch
				{
					// This clause catches thrown objects that do not derive from Exception.
					Logger.Write("Unknown exception occurs in FileManagerFlashDrive.getItemSize(...)", Logger.LogStyle.none);
				}
            }
            return 0;
		}
		
        /// <summary>
        /// Flash-card items have no text form, so every path gives null.
        /// </summary>
        protected override string _getDataString(PathGeneric nativePath)
		{
			return null;
		}
	}
}
