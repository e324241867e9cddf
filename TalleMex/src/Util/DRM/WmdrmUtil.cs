using System;
using System.IO;

namespace TalleMex.Util.DRM
{
    /// <summary>
    /// Tells protected Windows Media files (an ASF header holding a content encryption object)
    /// from plain ones.
    /// </summary>
    public class WmdrmUtil
    {
        private static readonly Guid ASF_HEADER_OBJECT = new Guid("75B22630-668E-11CF-A6D9-00AA0062CE6C");
        private static readonly Guid ASF_CONTENT_ENCRYPTION_OBJECT = new Guid("2211B3FB-BD23-11D2-B4B7-00C04FB1CC2E");
        private static readonly Guid ASF_EXTENDED_CONTENT_ENCRYPTION_OBJECT = new Guid("298AE614-2622-4C17-B935-DAE07EE9289C");

        private WmdrmUtil()
        {
        }

        /// <summary>
        /// Looks through the objects of the ASF header; false for a file that is no ASF file or
        /// cannot be read.
        /// </summary>
        public static bool isContentProtected(string path)
        {
            try
            {
                using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (BinaryReader reader = new BinaryReader(stream))
                {
                    if (stream.Length < 30 || new Guid(reader.ReadBytes(16)) != ASF_HEADER_OBJECT)
                        return false;
                    long headerEnd = reader.ReadInt64();
                    uint count = reader.ReadUInt32();
                    reader.ReadBytes(2);
                    for (uint i = 0; i < count && stream.Length - stream.Position >= 24 && stream.Position < headerEnd; i++)
                    {
                        long start = stream.Position;
                        Guid id = new Guid(reader.ReadBytes(16));
                        long size = reader.ReadInt64();
                        if (id == ASF_CONTENT_ENCRYPTION_OBJECT || id == ASF_EXTENDED_CONTENT_ENCRYPTION_OBJECT)
                            return true;
                        if (size < 24)
                            return false;
                        stream.Position = start + size;
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
            return false;
        }
    }
}
