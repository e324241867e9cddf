/*
 * Adapts the shared mobile file manager to a BlackBerry device. The constructor binds it to a
 * BlackBerry device core and builds its identifier from the core's device id. The copy and move
 * overrides forward each request to that core. Copy chooses a PC download, a PC upload or an
 * on-device copy by which path belongs to this device and the other path's identifier type; move
 * copies within this device and then deletes the source.
 */
using System;
using TalleMex.DeviceManager;
using TalleMex.Media.Exceptions;
using TalleMex.Media.Pathes;
using IxvaRex;

namespace TalleMex.FileManagers
{
    public class FileManagerBlackBerry : FileManagerMobile
    {
        public FileManagerBlackBerry(CDeviceCoreGeneric device)
            : base(device)
        {
			// Throws an invalid-cast exception when given a core of any other type.
			CDeviceCoreBlackBerry dc = (CDeviceCoreBlackBerry)device;
			String id = dc.getDeviceId();
			this.m_DeviceId = new DeviceIdBlackBerry(id);
        }

        protected override bool doCopy(PathGeneric fromG, PathGeneric toG,ref ExceptionList errorList)
        {
            PathFileSystem fromPath = fromG as PathFileSystem;
            PathFileSystem toPath = toG as PathFileSystem;
            // Either path not being a PathFileSystem, or a pair matching none of the branches
            // below, yields false.
            if (toPath != null && fromPath != null)
            {
                //device->computer
                if (fromPath.deviceID == deviceID && ((toPath.deviceID as DeviceIdComputer) != null))
                {
                    return deviceCore.copyDeviceFileToPC(fromPath.devicePath, toPath.devicePath);
                }
                //computer->device
                else if (toPath.deviceID == deviceID && ((fromPath.deviceID as DeviceIdComputer) != null))
                {
                    return deviceCore.copyPCFileToDevice(fromPath.devicePath, toPath.devicePath);
                }
                //device<->BlackBerry device
				else if ((toPath.deviceID == deviceID && ((fromPath.deviceID as DeviceIdBlackBerry) != null)) 
					 ||
						 (fromPath.deviceID == deviceID && ((toPath.deviceID as DeviceIdBlackBerry ) != null)))
				{
					return deviceCore.copyDeviceFileToDevice(fromPath.devicePath, toPath.devicePath);
				}
            }
            return false;
        }

        protected override bool doMove(PathGeneric fromG, PathGeneric toG,ref ExceptionList errorList)
        {
            PathFileSystem fromPath = fromG as PathFileSystem;
            PathFileSystem toPath = toG as PathFileSystem;
            if (toPath != null && fromPath != null)
            {
                //device->device (on same device)
                if (fromPath.deviceID == deviceID && toPath.deviceID == deviceID)
                {
                    bool res = deviceCore.copyDeviceFileToDevice(fromPath.devicePath, toPath.devicePath);
                    // The delete runs only if the copy succeeded.
                    // The result is true only if both steps succeed.
                    res = res && deviceCore.deleteFileOnDevice(fromPath.devicePath);
                    return res;
                }
            }
            return false;
        }


		protected override string _getDataString(PathGeneric nativePath)
		{
			return null;
		}
    }
}
