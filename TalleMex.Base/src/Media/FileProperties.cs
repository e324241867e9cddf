/*
 * Carries file metadata as public fields. The parameterless constructor sets Size to -1, so an
 * unset size reads -1 rather than 0, the size of an empty file.
 */
using System;

namespace TalleMex.Media
{
    public class FileProperties
    {
        public FileProperties()
        {
            this.Size = -1;
        }

        /// <summary>
        /// Sets only the size and modification time. Other fields keep their defaults, such as a
        /// null FileName and DateTime.MinValue for the other times.
        /// </summary>
        public FileProperties(Int64 size, DateTime lastModificationTime)
        {
            this.Size = size;
            this.LastModificationTime = lastModificationTime;
        }

        #region Public Variables
        public String FileName;
        public Boolean IsReadOnly;
        public Boolean IsSystem;
        public Int64 Size;
        public DateTime CreationTime;
        public DateTime LastAccessTime;
        public DateTime LastModificationTime;
        #endregion Public Variables
    }
}
