using System;
using System.Diagnostics;
using System.IO;

namespace TalleMex.Util.Transcoder
{
    /// <summary>
    /// Converts a media file into the format its target name gives, with the ffmpeg program.
    /// </summary>
    public class TransCoder2
    {
        private const string FFMPEG_EXE = "ffmpeg";

        private TransCoder2()
        {
        }

        /// <summary>
        /// Throws IOException when the file is not converted.
        /// </summary>
        public static void convertMedia(string src, string dst, int flags)
        {
            Process process = new Process();
            process.StartInfo.FileName = FFMPEG_EXE;
            process.StartInfo.Arguments = String.Format("-v quiet -y -i \"{0}\" \"{1}\"", src, dst);
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.CreateNoWindow = true;
            try
            {
                process.Start();
                process.WaitForExit();
                if (process.ExitCode != 0)
                    throw new IOException(String.Format("{0} was not converted to {1}", src, dst));
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                throw new IOException(FFMPEG_EXE + " cannot be started", ex);
            }
            finally
            {
                process.Close();
            }
        }

        /// <summary>
        /// The converted file keeps the source's format, so its size is about the source's.
        /// </summary>
        public static long estimateConvertedSize(string path, int flags)
        {
            return new FileInfo(path).Length;
        }
    }
}
