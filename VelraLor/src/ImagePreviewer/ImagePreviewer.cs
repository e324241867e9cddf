using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;

using ShellDll;
namespace ImagePreviewer 
{
	/// <summary>
	/// A shell item ID from the folder enumeration and its display name.
	/// </summary>
	public class PidlNamePair
	{
		public IntPtr pidl = IntPtr.Zero;
            public string fileName;

            public PidlNamePair(IntPtr _pidl, string _fileName)
		{
                  fileName = _fileName;
                  pidl = _pidl;
		}
	}


	/// <summary>
	/// Class that allows Image Preview 
	/// Do not forget to close folder after Your ready!!! 
	/// </summary>
	public class ImagePreviewer
	{
		//opened folder
		private IShellFolder openedFolder = null;
		/// <summary>
		/// Null once enumeration has run out or the folder was closed.
		/// </summary>
		private IEnumIDList currentEnum = null;
		public  bool IsEnumClosed 
		{
			get 
			{
				if (this.currentEnum != null)
					return false;
				else
					return true;
			}
		}
		public static Guid IID_IExtractImage = new Guid("{BB2E617C-0920-11d1-9A0B-00C04FC2D6C1}");

		[DllImport("gdi32.dll")]
		private static extern bool DeleteObject(IntPtr hObject);

		private static void ReleasePreview(IShellFolder folder, IEnumIDList enumObject, IntPtr folderPidl)
		{
			if (enumObject != null)
				Marshal.ReleaseComObject(enumObject);
			if (folder != null)
				Marshal.ReleaseComObject(folder);
			if (folderPidl != IntPtr.Zero)
				Marshal.FreeCoTaskMem(folderPidl);
		}

		/// <summary>
		/// Closes folder
		/// </summary>
		public void CloseFolder()
		{
			// After enumeration ends both fields may be null, because GetNextImageNamePair clears
			// them without releasing them.
			if (openedFolder != null)
				Marshal.ReleaseComObject (openedFolder);
			if (currentEnum != null)
				Marshal.ReleaseComObject (currentEnum);
			openedFolder = null;
			currentEnum = null;
		}

            /// <summary>
            /// Returns the next file of the opened folder, or null when there are none left; pass
            /// its pidl to GetImageFormFolder.
            /// </summary>
            public PidlNamePair GetNextImageNamePair()
		{
			if ((currentEnum==null)|(openedFolder==null))
				return null;
			
			IntPtr zeroPidlPointer = IntPtr.Zero;
			IntPtr pidl = IntPtr.Zero;

			IEnumIDList enumIdl = currentEnum;
			int celt = 1;
			int salt;
                  int resl = enumIdl.Next(celt, out pidl, out salt);

			// Next returns nonzero (S_FALSE) at the end; both fields are cleared so IsEnumClosed
			// turns true and later calls return null.
			if (resl!=0)
			{
				openedFolder = null;
				currentEnum=null;
				return null;
			}
            
			IntPtr zeroPointer = IntPtr.Zero;

			IntPtr[] apidl = new IntPtr[1];
			apidl[0] = pidl;

                  ShellAPI.SHFILEINFO shinfo = new ShellDll.ShellAPI.SHFILEINFO();
                  ShellAPI.SHGetFileInfo(pidl, 
                              ShellAPI.FILE_ATTRIBUTE.NORMAL,
						ref shinfo,
						Marshal.SizeOf(shinfo),
						ShellAPI.SHGFI.DISPLAYNAME | ShellAPI.SHGFI.PIDL);
                  PidlNamePair tmp= new PidlNamePair(pidl, shinfo.szDisplayName);
                  return tmp;
		}
	
		/// <summary>
		/// Gets Thumb Nail Image From Folder by pidl
		/// </summary>
		
		public Image GetImageFormFolder(IntPtr pidl,int width, int height)
		{
			IntPtr[] apidl = new IntPtr[1];
			apidl[0] = pidl;

			IntPtr pExtract = IntPtr.Zero;

			// Needs a folder opened by OpenFolder, because the pidl is relative to that folder.
			if (openedFolder==null)
				return null;

			// Asks the folder for the item's thumbnail extractor; pExtract stays zero when the
			// file type has no thumbnail handler.
			openedFolder.GetUIObjectOf((IntPtr)0,//hwndOwner
							1,//count objects
							apidl,
							ref IID_IExtractImage,
							(IntPtr)0,//reserved
							out pExtract);

			if (pExtract != IntPtr.Zero)
			{
				IExtractImage ExtractImage = (IExtractImage)Marshal.GetObjectForIUnknown(pExtract);

				ShellAPI.SIZE sz;
				// Requested thumbnail size in pixels; GetLocation must come before Extract so the
				// size and colour depth (32) are known.
				sz.cx = width; 
				sz.cy = height;
				int Priority = 0;

				IntPtr phBMpImage = IntPtr.Zero;

				int dwFlags = 0;
				StringBuilder pszPathBuffer = new StringBuilder(256);
				
				ExtractImage.GetLocation(pszPathBuffer, 255, ref Priority, ref sz, 32, ref dwFlags);

				ExtractImage.Extract(out phBMpImage);

				pExtract = IntPtr.Zero;

				//Release unused com object

				Marshal.ReleaseComObject(ExtractImage);

				// Copies the GDI bitmap into a managed Image, then deletes the returned HBITMAP.
				Image img = Image.FromHbitmap(phBMpImage);
				DeleteObject(phBMpImage);
				return img;
			}
			else
				return null;
		}


		/// <summary>
		/// Opens the folder
		/// </summary>
		public bool OpenFolder(string folderPath)
		{
			//Desktop is the root folder of every other folder :)
			IntPtr pFolder = IntPtr.Zero;
			// The desktop folder is the root, so a full path can be parsed from it.
			ShellAPI.SHGetDesktopFolder(out pFolder);

			if (pFolder == IntPtr.Zero)
				return false;
			//Create shell folder of desktop object
			IShellFolder iFolder = (IShellFolder)Marshal.GetObjectForIUnknown(pFolder);
			//Eaten
			uint eaten = 0;
			// Asks ParseDisplayName to report the folder attribute.
			ShellAPI.SFGAO isDir = ShellAPI.SFGAO.FOLDER;
			//Create PIDL
			IntPtr childPidl = IntPtr.Zero;
			iFolder.ParseDisplayName(
				IntPtr.Zero,//No owner window
				IntPtr.Zero,//No bind context
				folderPath,//Foldername
				ref eaten,//chars taken
				out childPidl,//pidl created
				ref isDir ); //it was directory

			//Now check if we got real PIDL of folder

			if (childPidl == IntPtr.Zero)
				return false;

			//Get ShellFolder of opened folder 
			//Really for binding to IEnumIDList, because result here can be used
			//for variety of things :)

			IntPtr folderPointer = IntPtr.Zero;

			iFolder.BindToObject(
				childPidl,//pidl that identified folder to open :)
				IntPtr.Zero,//no bind context
				ref ShellAPI.IID_IShellFolder,//request IShellFolder pointer
				out folderPointer);//result 

			// Returns false without setting the fields when the path cannot be bound, so earlier
			// state is kept.
			if (folderPointer == IntPtr.Zero)
				return false;

		
			//saving shell folder

			openedFolder = (IShellFolder)Marshal.GetObjectForIUnknown(folderPointer);

			//EnumIDList
			IntPtr pEnum = IntPtr.Zero;
			// Lists only non-folder items, hidden files included.
			openedFolder.EnumObjects(
				IntPtr.Zero,//No OwnerWindow
				ShellAPI.SHCONTF.NONFOLDERS | ShellAPI.SHCONTF.INCLUDEHIDDEN,//Get alla files
				out pEnum);//Return pointer

			//Enum object created... Now we should enumerate objects to find image
			//we will return list of pidls to store them in cache-list
			//but first we should convert COM pointer to real one
			currentEnum = (IEnumIDList)Marshal.GetObjectForIUnknown(pEnum);

			return true;
		}


		/// <summary>
		/// Gets Thumb Nail Image from given folder by given name
		/// Previously opens and closes again folder...
		/// </summary>
		public Image GetImagePreview(string folderPath, string fileName, int width, int height)
		{
			//Desktop is the root folder of every other folder :)
			IntPtr pFolder = IntPtr.Zero;
			// Same steps as OpenFolder but with locals only, so an open folder of this instance is
			// untouched.
			ShellAPI.SHGetDesktopFolder(out pFolder);
			//Create shell folder of desktop object
			IShellFolder iFolder = (IShellFolder)Marshal.GetObjectForIUnknown(pFolder);
			Marshal.Release(pFolder);
			//Eaten
			uint eaten = 0;
			ShellAPI.SFGAO isDir = ShellAPI.SFGAO.FOLDER;
			//Create PIDL
			IntPtr childPidl = IntPtr.Zero;
			iFolder.ParseDisplayName(
				IntPtr.Zero,//No owner window
				IntPtr.Zero,//No bind context
				folderPath,//Foldername
				ref eaten,//chars taken
				out childPidl,//pidl created
				ref isDir ); //it was directory

			//Get ShellFolder of opened folder 
			//Really for binding to IEnumIDList, because result here can be used
			//for variety of things :)

			IntPtr folderPointer = IntPtr.Zero;
			iFolder.BindToObject(
				childPidl,//pidl that identified folder to open :)
				IntPtr.Zero,//no bind context
				ref ShellAPI.IID_IShellFolder,//request IShellFolder pointer
				out folderPointer);//result 

			if (folderPointer == IntPtr.Zero)
			{
				ReleasePreview(null, null, childPidl);
				return null;
			}

			//saving shell folder
			IShellFolder openedFolder= (IShellFolder)Marshal.GetObjectForIUnknown(folderPointer);
			Marshal.Release(folderPointer);

			//EnumIDList
			IntPtr pEnum = IntPtr.Zero;
			openedFolder.EnumObjects(
				IntPtr.Zero,//No OwnerWindow
				ShellAPI.SHCONTF.NONFOLDERS | ShellAPI.SHCONTF.INCLUDEHIDDEN,//Get alla files
				out pEnum);//Return pointer

			//Enum object created... Now we should enumerate objects to find image
			//we will return list of pidls to store them in cache-list
			//but first we should convert COM pointer to real one
			IEnumIDList enumObject = (IEnumIDList)Marshal.GetObjectForIUnknown(pEnum);
			Marshal.Release(pEnum);

			// Walks the folder until a display name matches fileName without regard to case, and
			// returns the first match.
			bool IsAllNextDone = false;
			//while can read pidl

            
			while (IsAllNextDone==false)
			{
				//try getting next pidl
				IntPtr pidl = IntPtr.Zero;
                        IntPtr zeroPidlPointer = IntPtr.Zero;
				int celt = 1;
				int salt;

                        int resl = enumObject.Next(celt, out pidl, out salt);

				if (resl!=0)
					IsAllNextDone = true;
				else
				{ //if ok
					IntPtr zeroPointer = IntPtr.Zero;
					//create pidlarray for returned pidl
					IntPtr[] apidl = new IntPtr[1];
					apidl[0] = pidl;
					int Strd = 0;
                        
					ShellAPI.SHFILEINFO shinfo = new ShellDll.ShellAPI.SHFILEINFO();
					ShellAPI.SHGetFileInfo(
						pidl, 
                                    ShellAPI.FILE_ATTRIBUTE.NORMAL,
						ref shinfo,
						Marshal.SizeOf(shinfo),
						ShellAPI.SHGFI.DISPLAYNAME | ShellAPI.SHGFI.PIDL);

					if (shinfo.szDisplayName.ToLower().Equals(fileName.ToLower()))
					{
						//try create image
						//Get IExtractImageObject
						IntPtr pExtract = IntPtr.Zero;

						openedFolder.GetUIObjectOf(
							(IntPtr)0,//hwndOwner
							1,//count objects
							apidl,
							ref IID_IExtractImage,
							(IntPtr)0,//reserved
							out pExtract);

						
						ShellAPI.SIZE sz;
						sz.cx = width; 
						sz.cy = height;
						int Priority = 0;

						IntPtr phBMpImage = IntPtr.Zero;

						int dwFlags = 0;
						StringBuilder pszPathBuffer = new StringBuilder(256);
				
						// A matching file with no thumbnail handler does not end the search; later
						// items are still checked.
						if (pExtract != IntPtr.Zero)
						{
							IExtractImage ExtractImage = (IExtractImage)Marshal.GetObjectForIUnknown(pExtract);
							Marshal.Release(pExtract);

							ExtractImage.GetLocation(pszPathBuffer, 255, ref Priority, ref sz, 32, ref dwFlags);

							ExtractImage.Extract(out phBMpImage);

							Marshal.ReleaseComObject(ExtractImage);
							Image img = Image.FromHbitmap(phBMpImage);
							DeleteObject(phBMpImage);
							Marshal.FreeCoTaskMem(pidl);
							ReleasePreview(openedFolder, enumObject, childPidl);
							return img;
						}
					} //if name ok
					Marshal.FreeCoTaskMem(pidl);
				}//if next ok
			}//while got to end

			// Reached when no item matches or none of the matches has a thumbnail.
			ReleasePreview(openedFolder, enumObject, childPidl);
			return null;
		}//functon 

	}
}
