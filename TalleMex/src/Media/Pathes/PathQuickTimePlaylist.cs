/*
 * Path to a QuickTime playlist identified by a string key, with constants for the favorite and
 * recent keys. The key is written after the base data and read back by the serializer constructor.
 * On base ties, paths order by culture-sensitive key comparison. GetFileName returns an empty
 * string.
 */
#region

using TalleMex.DeviceManager;
using TalleMex.Util;

#endregion

namespace TalleMex.Media.Pathes {
    public class PathQuickTimePlaylist : PathGeneric {
        private string m_key;

        public string key {
            get { return m_key; }
            set { m_key = value; }
        }

        public const string FavoriteKey = "favorite";
        public const string RecentKey = "recent";

        /// <summary>
        /// Leaves the key null until it is assigned through the key property.
        /// </summary>
        public PathQuickTimePlaylist(DeviceIdGeneric _deviceID) : base(_deviceID) { }

        public PathQuickTimePlaylist(DeviceIdGeneric _deviceID, string _key) : base(_deviceID) { m_key = _key; }

        public PathQuickTimePlaylist(Serializer serializer) : base(serializer) { Deserialize(serializer); }

        public override string GetFileName() { return string.Empty; }

        public override void Serialize(Serializer serializer) {
            base.Serialize(serializer);
            serializer.writer.Write(m_key);
        }

        public void Deserialize(Serializer serializer) { m_key = serializer.reader.ReadString(); }

        public override int CompareTo(object obj) {
            int cmp = base.CompareTo(obj);

            if (cmp == 0)
                return m_key.CompareTo(((PathQuickTimePlaylist)obj).m_key);

            return cmp;
        }
    }
}
