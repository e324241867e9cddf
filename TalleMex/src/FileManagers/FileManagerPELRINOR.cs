using System;
using System.IO;

using TalleMex.Media;
using TalleMex.Media.Pathes;
using TalleMex.Media.Exceptions;
using TalleMex.DeviceManager;
using TalleMex.FileManagers;
using TalleMex.Util;

using IxvaRex;

namespace TalleMex.FileManagers
{
    /// <summary>
    /// File manager for a PELRINOR phone; device paths are passed to the device core as plain strings
    /// and the computer side is reached through local file paths.
    /// </summary>
    public class FileManagerPELRINOR : FileManagerMobile
    {
        public FileManagerPELRINOR(CDeviceCoreGeneric device)
            : base(device)
        {
            // The device core passed in must be a CDeviceCorePELRINOR, or this cast throws before the
            // device id is set.
            CDeviceCorePELRINOR pelriNorCore = (CDeviceCorePELRINOR)device;
            String guid = pelriNorCore.getID();
            m_DeviceId = new DeviceIdPELRINOR(guid);
        }

        protected override bool doCopy(PathGeneric fromG, PathGeneric toG, ref ExceptionList errorList)
        {
            PathFileSystem pathFrom = fromG as PathFileSystem;
            PathFileSystem pathTo = toG as PathFileSystem;

            if ((pathTo != null) && (pathFrom != null))
            {
                if (pathFrom.deviceID == deviceID && pathTo.deviceID as DeviceIdComputer != null)
                    return deviceCore.copyDeviceFileToPC(pathFrom.devicePath, pathTo.devicePath);
                if (pathTo.deviceID == deviceID && pathFrom.deviceID as DeviceIdComputer != null)
                    return deviceCore.copyPCFileToDevice(pathFrom.devicePath, pathTo.devicePath);
                // Phone to phone: one side is this phone and the other a PELRINOR phone.
                if ((pathTo.deviceID == deviceID && (pathFrom.deviceID as DeviceIdPELRINOR) != null)
                    || (pathFrom.deviceID == deviceID && (pathTo.deviceID as DeviceIdPELRINOR) != null))
                {
                    //copy device to a temporary place
                    PathFileSystem tempPath = PathGenerator.GetTempFileName();
                    // The phone copy goes out to a local temporary file and back, and the second
                    // step runs even if the first one failed, with both results combined through
                    // &=.
                    bool ret = deviceCore.copyDeviceFileToPC(pathFrom.devicePath, tempPath.devicePath);
                    //copy from temporary to device
                    ret &= deviceCore.copyPCFileToDevice(tempPath.devicePath, pathTo.devicePath);
                    //delete temp file
                    System.IO.File.Delete(tempPath.devicePath);
                    return ret;
                }
            }
            // Paths that are not file-system paths, or device pairs not handled above, report
            // failure without adding anything to errorList.
            return false;
        }

        protected override bool doMove(PathGeneric fromG, PathGeneric toG, ref ExceptionList errorList)
        {
            PathFileSystem pathFrom = fromG as PathFileSystem;
            PathFileSystem pathTo = toG as PathFileSystem;

            if ((pathTo != null) && (pathFrom != null) && pathFrom.deviceID == deviceID && pathTo.deviceID == deviceID)
            {
                bool ret = true;
                // The first character of each device path is compared as the drive or storage
                // letter, so a move between storage areas becomes copy, then delete, through a
                // temporary file. An empty path throws here.
                if (pathFrom.devicePath[0] != pathTo.devicePath[0]) //do a copy then delete on cross device move
                {
                    PathFileSystem tempPath = PathGenerator.GetTempFileName();
                    ret = deviceCore.copyDeviceFileToPC(pathFrom.devicePath, tempPath.devicePath);
                    ret &= deviceCore.copyPCFileToDevice(tempPath.devicePath, pathTo.devicePath);
                    // The source is deleted only when both copy steps succeeded.
                    if (ret)
                        ret = deviceCore.deleteFileOnDevice(pathFrom.devicePath);

                    System.IO.File.Delete(tempPath.devicePath);
                }
                else
                    ret = ((CDeviceCorePELRINOR)deviceCore).moveDeviceFileToDevice(pathFrom.devicePath, pathTo.devicePath);

                return ret;
            }
            return false;
        }

        /// <summary>
        /// PELRINOR files have no text form here; callers always get null.
        /// </summary>
        protected override string _getDataString(PathGeneric nativePath)
        {
            return null;
        }
    }
}
