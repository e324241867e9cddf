/*
 * Wraps file copy, move and delete so that a missing destination folder is created first and file
 * attributes do not block the operation. Attributes are reset to Normal around the operation,
 * which clears flags such as read-only on the target. The overwriting Copy and Move log failures
 * and rethrow them, Delete logs failures and swallows them, and the plain Copy neither logs nor
 * resets attributes.
 */
using System;
using System.IO;

namespace TalleMex.Util
{
    public class FileEx
    {
        public FileEx()
        {
        }

        #region Internal Functions

        /// <summary>
        /// Missing files are skipped, so this can run on a destination that does not exist yet.
        /// </summary>
        private static void SetNormalAttributes(string path)
        {
            if (System.IO.File.Exists(path))
            {
                System.IO.File.SetAttributes(path, FileAttributes.Normal);
            }
        }

        public static void Copy(string src, string dst)
        {
            string dstPath = Path.GetDirectoryName(dst);
            // GetDirectoryName yields an empty string for a bare file name such as a.txt, which
            // means the current directory, so no folder is created then.
            if (!string.IsNullOrEmpty(dstPath) && !Directory.Exists(dstPath))
            {
                Directory.CreateDirectory(dstPath);
            }
            // Without an overwrite flag, File.Copy throws if dst already exists.
            File.Copy(src, dst);
        }

        public static void Copy(string src, string dst, bool overwrite)
        {
            // Attributes are only cleared up front when overwriting, since a read-only existing
            // target would make File.Copy fail; without overwrite an existing target fails in any
            // case.
            if (overwrite == true)
            {
                SetNormalAttributes(dst);
            }
            try
            {
                string dstPath = Path.GetDirectoryName(dst);
                if (!string.IsNullOrEmpty(dstPath) && !Directory.Exists(dstPath))
                {
                    Directory.CreateDirectory(dstPath);
                }
                File.Copy(src, dst, overwrite);
            }
            catch (Exception ex)
            {
                Logger.Write("Exception occurs in FileEx.Copy(...) [src = {0}, dst = {1}, overwrite = {2}]. \"{3}\"\n{4}",
                    Logger.LogStyle.none, src, dst, overwrite, ex, ex.StackTrace);
                throw ex;
            }
            finally
            {
                // Runs on success and on failure alike, so a copy that took a read-only flag from
                // src still ends up Normal.
                SetNormalAttributes(dst);
            }
        }

        public static void Delete(string path)
        {
            try
            {
                SetNormalAttributes(path);
                // File.Delete does nothing for a missing file, and any other failure is only
                // logged, so callers cannot tell whether the file is gone.
                File.Delete(path);
            }
            catch
            {
                Logger.Write("Exception occurs in FileEx.Delete(...) [path = {0}].", Logger.LogStyle.none, path);
            }
        }

        public static void Move(string src, string dst)
        {
            // Clears a read-only flag on an existing dst before the move, and the finally block
            // clears it on the moved file afterwards.
            SetNormalAttributes(dst);
            try
            {
                string dstPath = Path.GetDirectoryName(dst);
                if (!string.IsNullOrEmpty(dstPath) && !Directory.Exists(dstPath))
                {
                    Directory.CreateDirectory(dstPath);
                }
                File.Move(src, dst);
            }
            catch (Exception ex)
            {
                Logger.Write("Exception occurs in FileEx.Move(...) [src = {0}, dst = {1}]. \"{2}\"\n{3}",
                    Logger.LogStyle.none, src, dst, ex, ex.StackTrace);
                throw ex;
            }
            finally
            {
                SetNormalAttributes(dst);
            }
        }

        #endregion Internal Functions
    }
}
