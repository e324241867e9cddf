/*
 * Path to a Picasa album with a local file path, an album name and an album ID, plus a subclass
 * for a default album that sets name and ID at construction. Only AlbumID goes into the serialized
 * form after the base data. A loaded path therefore has an empty file path and name. On base ties,
 * comparison uses the album ID as a culture-sensitive string.
 */
#region

using System.IO;
using TalleMex.DeviceManager;
using TalleMex.Util;

#endregion

namespace TalleMex.Media.Pathes {
    public class PathPicasaAlbum : PathGeneric {
        private string m_AlbumFilePath;

        public string AlbumFilePath {
            get {
                if (m_AlbumFilePath == null)
                    m_AlbumFilePath = string.Empty;
                return m_AlbumFilePath;
            }
            set { m_AlbumFilePath = value; }
        }

        public string AlbumName = string.Empty;
        public string AlbumID = string.Empty;

        public PathPicasaAlbum(DeviceIdGeneric _deviceID, string _filePath) : base(_deviceID) {
            m_AlbumFilePath = _filePath;
        }

        /// <summary>
        /// Last segment of AlbumFilePath, or an empty string when no path is set.
        /// </summary>
        public override string GetFileName() { return Path.GetFileName(AlbumFilePath); }

        // Serialization
        public PathPicasaAlbum(Serializer serializer) : base(serializer) { Deserialize(serializer); }

        public void Deserialize(Serializer serializer) { AlbumID = serializer.reader.ReadString(); }


        public override void Serialize(Serializer serializer) {
            base.Serialize(serializer);
            serializer.writer.Write(AlbumID);
        }

        public override int CompareTo(object obj) {
            int cmp = base.CompareTo(obj);

            if (cmp == 0)
                return AlbumID.CompareTo(((PathPicasaAlbum)obj).AlbumID);

            return cmp;
        }
    }

    /// <summary>
    /// Its serializer constructor and Serialize defer entirely to PathPicasaAlbum, so a default
    /// album round-trips only its ID.
    /// </summary>
    public class PathPicasaDefaultAlbum : PathPicasaAlbum {
        public PathPicasaDefaultAlbum(DeviceIdGeneric _deviceID, string _filePath, string _albumName, string _albumID)
            : base(_deviceID, _filePath) {
            AlbumName = _albumName;
            AlbumID = _albumID;
        }

        public PathPicasaDefaultAlbum(Serializer serializer) : base(serializer) { }


        public override void Serialize(Serializer serializer) { base.Serialize(serializer); }
    }
}
