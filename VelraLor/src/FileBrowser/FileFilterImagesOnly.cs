/*
 * Hides every shell item whose path does not end in a gif, jpeg or jpg extension, compared without
 * regard to case.
 */
namespace FileBrowser
{
	using ShellDll;
	using System.Collections.Specialized;
	public class FileFilterImagesOnly : IFileFilter
	{
		private string[] imageExtenstion = {"gif", "jpeg", "jpg"}; 
		public bool Exclude(object obj)
		{
			ShellItem item = obj as ShellItem;
			
			//
			// Extensions.
			StringCollection temp  = new StringCollection();
			temp.AddRange(imageExtenstion);
				
			//
			// Extensions
			int nIndex = item.Path.LastIndexOf('.');
			// Without a dot LastIndexOf gives -1, so Substring(0) yields the whole path as the
			// extension.
			string strExt = item.Path.Substring(nIndex+1); 
			
			//
			// Hide unwanted
			if(null == strExt)
				return false;

			return false == temp.Contains(strExt.ToLower());
		}
	}
}
