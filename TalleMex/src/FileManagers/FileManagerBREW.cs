/*
 * Adapts the shared mobile file manager to a BREW handset. The constructor ties the manager to a
 * BREW device core and identity. The two overrides send copy and move requests to that core
 * according to where each path lives. Copy picks one of three core calls by which side is this
 * device and what kind of identifier the other side carries. Move is a same-device copy followed
 * by deletion of the source, and paths that are not file-system paths, or pairs matching no
 * branch, produce false.
 */
using System;
using TalleMex.DeviceManager;
using TalleMex.Media.Exceptions;
using TalleMex.Media.Pathes;
using IxvaRex;

namespace TalleMex.FileManagers
{
    public class FileManagerBREW : FileManagerMobile
    {
        public FileManagerBREW(CDeviceCoreGeneric device)
            : base(device)
        {
            // The cast throws if the core passed in is not a BREW core, so this manager can only
            // be built for that device type.
            CDeviceCoreBREW dc = (CDeviceCoreBREW)device;
            String id = dc.getDeviceId();
            this.m_DeviceId = new DeviceIdBREW(id);
        }

        /// <summary>
        /// Branches are tested in order, so a pair with a computer path on either side is handled
        /// by a PC transfer and never reaches the device-to-device call.
        /// </summary>
        protected override bool doCopy(PathGeneric fromG, PathGeneric toG, ref ExceptionList errorList)
        {
            PathFileSystem fromPath = fromG as PathFileSystem;
            PathFileSystem toPath = toG as PathFileSystem;
            if (toPath != null && fromPath != null)
            {
                //device->computer
                if (fromPath.deviceID.CompareTo(deviceID) == 0 && ((toPath.deviceID as DeviceIdComputer) != null))
                {
                    return deviceCore.copyDeviceFileToPC(fromPath.devicePath, toPath.devicePath);
                }
                //computer->device
                else if (toPath.deviceID.CompareTo(deviceID) == 0 && ((fromPath.deviceID as DeviceIdComputer) != null))
                {
                    return deviceCore.copyPCFileToDevice(fromPath.devicePath, toPath.devicePath);
                }
                //device<->BREW device
                else 
                    if ((toPath.deviceID.CompareTo(deviceID) == 0 && ((fromPath.deviceID as DeviceIdBREW) != null))
                 ||
                     (fromPath.deviceID.CompareTo(deviceID) == 0 && ((toPath.deviceID as DeviceIdBREW) != null)))
                {
                    bool res = true; //EF26000 RINGTONES STORED IN SONGS PARTITION
                    res = deviceCore.copyDeviceFileToDevice(fromPath.devicePath, toPath.devicePath);
                    return res;
                }
            }
            return false;
        }

        protected override bool doMove(PathGeneric fromG, PathGeneric toG, ref ExceptionList errorList)
        {
            PathFileSystem fromPath = fromG as PathFileSystem;
            PathFileSystem toPath = toG as PathFileSystem;
            if (toPath != null && fromPath != null)
            {
                //device->device (on same device)
                if (fromPath.deviceID.CompareTo(deviceID) == 0 && toPath.deviceID.CompareTo(deviceID) == 0)
                {
                    bool res = true; //EF26000 RINGTONES STORED IN SONGS PARTITION
                    // If the copy fails, the source stays where it is and false is returned.
                    res &= deviceCore.copyDeviceFileToDevice(fromPath.devicePath, toPath.devicePath);
                    // The delete is attempted only if the copy succeeded.
                    if (res)
                        res &= deviceCore.deleteFileOnDevice(fromPath.devicePath);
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
