namespace ShellDll
{
    /// <summary>
    /// An entry of the folder tree: one folder of the file system.
    /// </summary>
    public class ShellItem
    {
        private string path;

        public ShellItem(string path)
        {
            this.path = path;
        }

        public string Path
        {
            get { return this.path; }
        }

        /// <summary>
        /// The file system path of the item.
        /// </summary>
        public static string GetRealPath(ShellItem item)
        {
            return item.Path;
        }
    }
}
