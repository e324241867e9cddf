/*
 * File path on a BREW device, stored in lower case with forward slashes, e.g. "Brew\Mod\A.jpg"
 * becomes "brew/mod/a.jpg". CompareTo skips the base comparison and normalizes the other path the
 * same way before comparing. A path read by the serializer constructor is kept as stored.
 */
using System;

using TalleMex.DeviceManager;
using TalleMex.Util;

namespace TalleMex.Media.Pathes
{
    public class PathFileSystemBREW : PathFileSystem
    {
        public PathFileSystemBREW(DeviceIdGeneric _deviceID, string _devicePath)
            : base(_deviceID, _devicePath)
        {
            if (devicePath != null)
                devicePath = devicePath.ToLower().Replace("\\", "/");
        }

        public override int CompareTo(object obj)
        {
            // Stays -1 when the argument is not a PathFileSystem or has a null path.
            int cmp = -1;

            PathFileSystem pathFileSystem = obj as PathFileSystem;
            if (pathFileSystem != null && pathFileSystem.devicePath != null)
            {
                cmp = devicePath.CompareTo(pathFileSystem.devicePath.ToLower().Replace("\\", "/"));
            }
            return cmp;
        }

        public PathFileSystemBREW(Serializer serializer) : base(serializer)
        { }
    }
}
