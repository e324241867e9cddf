using System;
using System.IO;
using TalleMex.DeviceManager;
using TalleMex.Media;
using TalleMex.Media.Exceptions;
using TalleMex.Media.Pathes;
using TalleMex.Util;

namespace TalleMex.FileManagers
{
    public abstract class FileManagerComputerGeneric : FileManagerGeneric
    {
        public FileManagerComputerGeneric(DeviceIdGeneric _DeviceId):base(_DeviceId)
        {}


        /// <summary>
        /// Extracts the file info from the path
        /// </summary>
        /// <param name="nativePath"></param>
        /// <returns>null - if file not existed, instance of the file info otherwise</returns>
        public override FileProperties t_getFileInfo(PathGeneric nativePath)
        {
            FileProperties size_last = null;
            PathFileSystem pathFiSy = nativePath as PathFileSystem;
            // Only paths on this computer device that exist as files give a result. Anything else
            // gives null.
            if (pathFiSy != null &&
                pathFiSy.deviceID == deviceID &&
                SafeIO.FileExists(pathFiSy.devicePath)
                )
            {/*takes the info in clear IO way*/
                FileInfo fi = new FileInfo(pathFiSy.devicePath);
                // The result holds the length and the local last write time.
                size_last = new FileProperties(fi.Length, fi.LastWriteTime);
            }
            return size_last;
        }

        /// <summary>
        /// Creates the unique name for the file on the device with the given name
        /// </summary>
        /// <param name="path">the name of the target file</param>
        /// <returns>path with the unique name</returns>
        public override PathGeneric t_createUniqueFileName(PathGeneric path)
        {
            PathFileSystem unique  = null; 
            PathFileSystem pathFiSy = path as PathFileSystem;

            // Paths on other devices give null.
            if (pathFiSy != null && path.deviceID.CompareTo(deviceID) == 0)
            {
                String originalName = pathFiSy.devicePath;

                // For "C:\x\a.txt" these give "C:\x\a" and ".txt", so the candidates are "C:\x\a
                // (1).txt", "C:\x\a (2).txt" and so on, in decimal.
                String s1 = Path.Combine(Path.GetDirectoryName(originalName), Path.GetFileNameWithoutExtension(originalName));
                String s2 = Path.GetExtension(originalName);
                int i = 0;
                unique = new PathFileSystem(path.deviceID, originalName);

                // The original name is kept when no file exists there.
                while (SafeIO.FileExists(unique.devicePath)) 
                {
                    /*clear device IO*/
                    unique.devicePath = String.Format("{0} ({1}){2}", s1, ++i, s2);
                }

                /*Pre-creates target directory*/
                if (!SafeIO.DirectoryExists(Path.GetDirectoryName(unique.devicePath)))
                {
                    // The directory is created so that the file creation below cannot fail for a
                    // missing folder.
                    Directory.CreateDirectory(Path.GetDirectoryName(unique.devicePath));
                }
                /*Pre-creates target file*/
                File.Create(unique.devicePath).Close();
            }
            return unique;
        }

    }
}
