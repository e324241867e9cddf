/*
 * Path whose only data beyond the device is a file name string, WabFileName, which GetFileName
 * reports as is. The name is written after the base data and read back in the same order. On base
 * ties, paths order by culture-sensitive comparison of the names.
 */
#region

using TalleMex.DeviceManager;
using TalleMex.Util;

#endregion

namespace TalleMex.Media.Pathes {
    public class PathWAB : PathGeneric {
        public string WabFileName;

        public PathWAB(DeviceIdGeneric _deviceID, string fileName) : base(_deviceID) { WabFileName = fileName; }

        public override string GetFileName() { return WabFileName; }

        public PathWAB(Serializer serializer) : base(serializer) { Deserialize(serializer); }

        public void Deserialize(Serializer serializer) { WabFileName = serializer.reader.ReadString(); }


        public override void Serialize(Serializer serializer) {
            base.Serialize(serializer);
            serializer.writer.Write(WabFileName);
        }

        public override int CompareTo(object obj) {
            int cmp = base.CompareTo(obj);

            if (cmp == 0)
                return WabFileName.CompareTo(((PathWAB)obj).WabFileName);

            return cmp;
        }
    }
}
