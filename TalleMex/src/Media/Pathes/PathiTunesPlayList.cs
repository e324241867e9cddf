/*
 * Path to an iTunes playlist, held as its numeric playlist ID together with a cached IITPlaylist
 * object. Only the ID is serialized, after the base data, and on base ties comparison uses the ID
 * alone. When no object is cached, as after loading or construction from an ID, the playlist
 * getter initializes the iTunes API manager. It then fetches the playlist by ID, or returns null
 * if iTunes could not be initialized.
 */
#region

using iTunesLib;
using TalleMex.DeviceManager;
using TalleMex.Util;
using TalleMex.Media.ApiManagers;

#endregion

namespace TalleMex.Media.Pathes {
    public class PathiTunesPlayList : PathGeneric {
        private IITPlaylist m_playlist;
        private int m_iTunesPlaylistID;

        /// <summary>
        /// A null playlist leaves the ID at its default of 0.
        /// </summary>
        public PathiTunesPlayList(DeviceIdGeneric _deviceId, IITPlaylist _playlist) : base(_deviceId) {
            m_playlist = _playlist;
            if (_playlist != null)
                m_iTunesPlaylistID = _playlist.playlistID;
        }

        public PathiTunesPlayList(DeviceIdGeneric _deviceId, int _iTunesPlaylistID) : base(_deviceId) {
            m_iTunesPlaylistID = _iTunesPlaylistID;
        }

        /// <summary>
        /// Assigning a playlist here leaves iTunesPlaylistID unchanged; serialization and
        /// comparison follow the ID only.
        /// </summary>
        public IITPlaylist playlist {
            set { m_playlist = value; }
            get {
                if (m_playlist == null) {
                    iTunesApiManager.Initialize();
                    // Returns null without caching, so a later read tries initialization again.
                    if (!iTunesApiManager.iTunesInitialized)
                        return null;
                    m_playlist = iTunesApiManager.getiTunesPlayList(m_iTunesPlaylistID);
                }
                return m_playlist;
            }
        }

        public int iTunesPlaylistID {
            set { m_iTunesPlaylistID = value; }
            get { return m_iTunesPlaylistID; }
        }

        public override string GetFileName() { return string.Empty; }

        public PathiTunesPlayList(Serializer serializer) : base(serializer) { Deserialize(serializer); }

        public void Deserialize(Serializer serializer) { iTunesPlaylistID = serializer.reader.ReadInt32(); }


        public override void Serialize(Serializer serializer) {
            base.Serialize(serializer);
            serializer.writer.Write(iTunesPlaylistID);
        }

        public override int CompareTo(object obj) {
            int cmp = base.CompareTo(obj);

            if (cmp == 0)
                return iTunesPlaylistID.CompareTo(((PathiTunesPlayList)obj).iTunesPlaylistID);

            return cmp;
        }
    }
}
