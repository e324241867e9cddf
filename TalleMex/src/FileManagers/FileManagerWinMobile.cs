/*
 * Manages files on a Windows Mobile device through a CDeviceCoreWinMobile, whose device GUID
 * becomes this manager's device id. Copies are routed by which end belongs to this device: device
 * to computer, computer to device, or between this device and another Windows Mobile device
 * through copyDeviceFileToDevice. A move is allowed only within this device. There is no text
 * form.
 */
using System;

using TalleMex.Media;
using TalleMex.Media.Pathes;
using TalleMex.Media.Exceptions;
using TalleMex.DeviceManager;
using TalleMex.FileManagers;

using IxvaRex;

namespace TalleMex.FileManagers
{
    public class FileManagerWinMobile : FileManagerMobile
    {
        public FileManagerWinMobile(CDeviceCoreGeneric device)
            : base(device)
        {
            // The GUID starts empty and is filled by getDeviceId through ref. The cast on the next
            // line throws if another kind of device core is passed in.
            Guid guid=new Guid();
            CDeviceCoreWinMobile winMobileCore = (CDeviceCoreWinMobile)device;
            winMobileCore.getDeviceId(ref guid);
            m_DeviceId = new DeviceIdWinMobile(guid);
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
                // Because && binds tighter than ||, either end may be the other Windows Mobile
                // device, and both cases use this device's core.
                if (
                    pathTo.deviceID == deviceID && pathFrom.deviceID as DeviceIdWinMobile != null
                    || 
                    pathFrom.deviceID == deviceID && pathTo.deviceID as DeviceIdWinMobile != null
                    )
                    return deviceCore.copyDeviceFileToDevice(pathFrom.devicePath, pathTo.devicePath);
            }

            return false;
        }

        protected override bool doMove(PathGeneric fromG, PathGeneric toG, ref ExceptionList errorList)
        {
            PathFileSystem pathFrom = fromG as PathFileSystem;
            PathFileSystem pathTo = toG as PathFileSystem;

            // Both ends must belong to this device; any cross-device move returns false.
            if ((pathTo != null) && (pathFrom != null) && pathFrom.deviceID == deviceID && pathTo.deviceID == deviceID)
            {


                // A move is copy, then delete. The delete runs only when the copy succeeded.
                bool ret = deviceCore.copyDeviceFileToDevice(pathFrom.devicePath, pathTo.devicePath);
                ret = ret && deviceCore.deleteFileOnDevice(pathFrom.devicePath);
                return ret;
            }
            return false;
        }

        protected override string _getDataString(PathGeneric nativePath)
        {
            return null;
        }
    }
}
