/*
 * Path to an item at Flickr, held as a path string whose last segment serves as the file name. The
 * string is written after the base data and read back by the serializer constructor. FlickPath
 * turns null into an empty string, while CompareTo reads the field directly once the base
 * comparison ties.
 */
#region

using System.IO;
using TalleMex.DeviceManager;
using TalleMex.Util;

#endregion

namespace TalleMex.Media.Pathes {
    public class PathFlickr : PathGeneric {
        private string m_FlickPath;

        public string FlickPath {
            get {
                if (m_FlickPath == null)
                    m_FlickPath = string.Empty;
                return m_FlickPath;
            }
            set { m_FlickPath = value; }
        }

        public PathFlickr(DeviceIdGeneric _deviceID, string _filePath) : base(_deviceID) { m_FlickPath = _filePath; }

        public override string GetFileName() { return Path.GetFileName(FlickPath); }

        public override int CompareTo(object obj) {
            int cmp = base.CompareTo(obj);

            if (cmp == 0)
                return m_FlickPath.CompareTo(((PathFlickr)obj).m_FlickPath);

            return cmp;
        }

        public PathFlickr(Serializer serializer) : base(serializer) {
            m_FlickPath = serializer.reader.ReadString();
        }

        public override void Serialize(Serializer serializer) {
            base.Serialize(serializer);
            serializer.writer.Write(m_FlickPath);
        }
    }
}
