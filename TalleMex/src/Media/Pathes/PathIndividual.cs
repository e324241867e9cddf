/*
 * Path that selects content on a device by media type flags rather than by a named file, so
 * GetFileName returns an empty string. The flags are written as an Int32 after the base data and
 * cast back on load. Once the base comparison ties, paths order by the flags' underlying numeric
 * value.
 */
#region

using System;
using TalleMex.DeviceManager;
using TalleMex.Util;

#endregion

namespace TalleMex.Media.Pathes {
    public class PathIndividual : PathGeneric {
        private MediaTypeFlags mediaTypeFlags;

        public MediaTypeFlags MediaTypeFlags {
            get { return mediaTypeFlags; }
        }

        public PathIndividual(DeviceIdGeneric _deviceID, MediaTypeFlags mediaTypeFlags) : base(_deviceID) {
            this.mediaTypeFlags = mediaTypeFlags;
        }

        public override string GetFileName() {
            return String.Empty;
        }

        public override int CompareTo(object obj) {
            int cmp = base.CompareTo(obj);

            if (cmp == 0)
                return mediaTypeFlags.CompareTo(((PathIndividual)obj).mediaTypeFlags);

            return cmp;
        }

        // Serialization
        public PathIndividual(Serializer serializer) : base(serializer) {
            mediaTypeFlags = (MediaTypeFlags)serializer.reader.ReadInt32();
        }

        public override void Serialize(Serializer serializer) {
            base.Serialize(serializer);
            serializer.writer.Write((int)mediaTypeFlags);
        }
    }
}
