using System;
using System.Collections;

namespace TalleMex.FileManagers
{
	/// <summary>
	/// Collection of the file managers.
	/// </summary>
	public class FileManagerCollection : ICloneable
	{
	
		#region Properties
            
            /// <summary>
            /// returns collection of file manager objects
            /// </summary>
            public ArrayList Managers
            {
                get {
                    // The list is created on first access, so Managers is never null.
                    if (managers == null) {
                        managers = new ArrayList();
                    }
                    return managers; 
                }
            }
            
            private ArrayList managers = null;

        #endregion

		/// <summary>
		/// Create the collection of file managers.
		/// </summary>
		public FileManagerCollection()
		{
		}

        /// <summary>
        /// adds the file manager to collection
        /// </summary>
        /// <param name="fileManager">instance of file manager</param>
		public void AddFileManager(FileManagerGeneric fileManager)
		{
            this.Managers.Add(fileManager);
		}

        #region <CLONE>

            /// <summary>
            /// clones the object
            /// </summary>
            /// <returns>new instance of cloned collection</returns>
            public object Clone()
            {
                // The clone is built through Managers, so a collection whose list was never
                // created still clones to an empty list.
                FileManagerCollection c = new FileManagerCollection();
                // ArrayList.Clone is shallow. The new collection has its own list, but the manager
                // objects are shared with the original.
                c.managers = (ArrayList)this.Managers.Clone();
                return c;
            }
        
        #endregion </CLONE>
	}
}
