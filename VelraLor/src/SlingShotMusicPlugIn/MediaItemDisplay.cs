/*
 * Holds a song as the list shows it. All fields are set once in the constructor and exposed only
 * through getters, so an instance never changes after it is built.
 */
using System;

namespace SlingShotMusicPlugIn
{
    /// <summary>
    /// A song as the music plug-in lists it: its file, its title and tags, and its size.
    /// </summary>
    public class MediaItemDisplay : ICloneable
    {
        private string path;
        private string name;
        private string album;
        private string author;
        /// <summary>
        /// Size in megabytes. TalvetraCheckBoxList.Add shows it as "{0:0.0} MB", so 3.456 becomes
        /// "3.5 MB", and sorts the size column by the raw number.
        /// </summary>
        private double fileSizeMB;

        public MediaItemDisplay(string path, string name, string album, string author, double fileSizeMB)
        {
            this.path = path;
            this.name = name;
            this.album = album;
            this.author = author;
            this.fileSizeMB = fileSizeMB;
        }

        public string Path
        {
            get { return path; }
        }

        public string Name
        {
            get { return name; }
        }

        public string Album
        {
            get { return album; }
        }

        public string Author
        {
            get { return author; }
        }

        public double FileSizeMB
        {
            get { return fileSizeMB; }
        }

        public object Clone()
        {
            // Gives a shallow copy that shares the same strings. That is enough here because no
            // field can be changed after construction.
            return MemberwiseClone();
        }
    }
}
