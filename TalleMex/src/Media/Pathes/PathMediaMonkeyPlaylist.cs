/*
 * Path to a MediaMonkey playlist identified by an integer ID, which can only be set by
 * construction or loading. The ID is written as an Int32 after the base data and read back from
 * the same position. Ties in the base comparison are broken numerically by ID. GetFileName returns
 * an empty string.
 */
#region

using TalleMex.DeviceManager;
using TalleMex.Util;

#endregion

namespace TalleMex.Media.Pathes {
    public class PathMediaMonkeyPlaylist : PathGeneric {
        private int m_playlistId;

        public int playlistId {
            get { return m_playlistId; }
        }

        public PathMediaMonkeyPlaylist(DeviceIdGeneric _deviceID, int _playlistId) : base(_deviceID) {
            m_playlistId = _playlistId;
        }

        public PathMediaMonkeyPlaylist(Serializer serializer) : base(serializer) { Deserialize(serializer); }

        public void Deserialize(Serializer serializer) { m_playlistId = serializer.reader.ReadInt32(); }

        public override void Serialize(Serializer serializer) {
            base.Serialize(serializer);
            serializer.writer.Write(m_playlistId);
        }

        public override int CompareTo(object obj) {
            int cmp = base.CompareTo(obj);

            if (cmp == 0)
                cmp = m_playlistId.CompareTo(((PathMediaMonkeyPlaylist)obj).m_playlistId);

            return cmp;
        }

        public override string GetFileName() { return string.Empty; }
    }
}
