/*
 * Path to a ShutterFly playlist identified by an integer ID, which can be changed through its
 * property. The ID is written as an Int32 after the base data and read back from the same spot. On
 * base ties, paths order numerically by ID, e.g. 3 before 12. GetFileName returns an empty string.
 */
#region

using TalleMex.DeviceManager;
using TalleMex.Util;

#endregion

namespace TalleMex.Media.Pathes {
    public class PathShutterFlyPlayList : PathGeneric {
        private int m_ShutterFlyPlayListID;

        public PathShutterFlyPlayList(DeviceIdGeneric _deviceId, int shutterFlyPlayListID) : base(_deviceId) {
            m_ShutterFlyPlayListID = shutterFlyPlayListID;
        }

        public int shutterFlyPlayListID {
            set { m_ShutterFlyPlayListID = value; }
            get { return m_ShutterFlyPlayListID; }
        }

        public override string GetFileName() { return string.Empty; }

        public PathShutterFlyPlayList(Serializer serializer) : base(serializer) { Deserialize(serializer); }

        public void Deserialize(Serializer serializer) { shutterFlyPlayListID = serializer.reader.ReadInt32(); }


        public override void Serialize(Serializer serializer) {
            base.Serialize(serializer);
            serializer.writer.Write(shutterFlyPlayListID);
        }

        public override int CompareTo(object obj) {
            int cmp = base.CompareTo(obj);

            if (cmp == 0)
                return shutterFlyPlayListID.CompareTo(((PathShutterFlyPlayList)obj).shutterFlyPlayListID);

            return cmp;
        }
    }
}
