using System;
using System.IO;
using System.Text;

namespace TalleMex.Util.DRM
{
    /// <summary>
    /// Tells protected AAC files (MPEG-4 files whose audio sample entry is 'drms') from plain ones.
    /// </summary>
    public class iTunesDRMUtil
    {
        public iTunesDRMUtil()
        {
        }

        /// <summary>
        /// Walks the top-level boxes to the 'moov' box and looks in it for the 'drms' entry; false
        /// for a file that cannot be read.
        /// </summary>
        public bool isContentProtected(string path)
        {
            try
            {
                using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (BinaryReader reader = new BinaryReader(stream))
                {
                    while (stream.Length - stream.Position >= 8)
                    {
                        long start = stream.Position;
                        byte[] header = reader.ReadBytes(8);
                        long size = ((long)header[0] << 24) | ((long)header[1] << 16) | ((long)header[2] << 8) | header[3];
                        string type = Encoding.ASCII.GetString(header, 4, 4);
                        if (size == 1)
                        {
                            byte[] large = reader.ReadBytes(8);
                            size = 0;
                            for (int i = 0; i < 8; i++)
                                size = (size << 8) | large[i];
                        }
                        else if (size == 0)
                            size = stream.Length - start;
                        if (size < 8)
                            return false;
                        if (type == "moov")
                        {
                            byte[] moov = reader.ReadBytes((int)Math.Min(size, stream.Length - stream.Position));
                            return Encoding.ASCII.GetString(moov).Contains("drms");
                        }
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
