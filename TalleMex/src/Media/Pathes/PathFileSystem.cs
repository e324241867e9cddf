/*
 * Path to a file on a device, holding the device-side path string next to the base device
 * identity. The constructor asks the device manager for the device and lets it correct the path;
 * with no device found, the path is kept as given. The devicePath getter turns a stored null into
 * an empty string. That way GetFileName, ToString, CompareTo and Serialize always work with a
 * string.
 */
#region

using System;
using System.IO;
using TalleMex.DeviceManager;
using TalleMex.Util;

#endregion

namespace TalleMex.Media.Pathes {
    public class PathFileSystem : PathGeneric {
        string m_devicePath;
        bool notNeedCheckExistence = false;

        public string devicePath {
            get {
                if (m_devicePath == null)
                    m_devicePath = String.Empty;
                return m_devicePath;
            }
            set { m_devicePath = value; }
        }

        public bool NotNeedCheckExistence {
            get { return notNeedCheckExistence; }
            set { notNeedCheckExistence = value; }
        }

        /// <summary>
        /// If the device exists but the path is null, nothing is stored and only a log line is
        /// written. Later reads then see the empty-string fallback.
        /// </summary>
        public PathFileSystem(DeviceIdGeneric _deviceID, string _devicePath) : base(_deviceID) {
            DeviceGeneric Device = DeviceManager.DeviceManager.Instance.GetDevice(_deviceID);
            if (Device != null)
                if (_devicePath != null)
                    m_devicePath = Device.correctDevicePath(_devicePath);
                else
                    Logger.Write("ctor PathFileSystem: device path is null");
            else
            {
                m_devicePath = _devicePath;
                Logger.Write("ctor PathFileSystem: device is null");
            }
        }

        public override string ToString() { return devicePath; }

        public override string GetFileName() { return Path.GetFileName(devicePath); }

        /// <summary>
        /// Equal base data falls to a culture-sensitive string comparison of the device paths. The
        /// argument is cast directly, so it must be a PathFileSystem.
        /// </summary>
        public override int CompareTo(object obj) {
            int cmp = base.CompareTo(obj);

            if (cmp == 0)
                return devicePath.CompareTo(((PathFileSystem)obj).devicePath);

            return cmp;
        }

        // Serialization
        public PathFileSystem(Serializer serializer) : base(serializer) { devicePath = serializer.reader.ReadString(); }

        public override void Serialize(Serializer serializer) {
            base.Serialize(serializer);

            serializer.writer.Write(devicePath);
        }
    }
}
