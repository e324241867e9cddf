using System;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using System.Collections;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Reflection;

using TalleMex.Util.Licensing;

namespace TalleMex.Util
{
	/// <summary>
	/// Summary description for PathGenerator.
	/// </summary>
	public sealed class PathGenerator
	{
		[DllImport("shell32.dll", EntryPoint="SHGetFolderPath")]
		private static extern int SHGetFolderPath(IntPtr hwndOwner,[MarshalAs(UnmanagedType.I4)] int nFolder, IntPtr hToken,
			UInt32 dwFlags, [Out] StringBuilder pszPath);

		[DllImport("shell32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
		private static extern int SHGetLocalizedName(string pszPath, StringBuilder pszResModule, ref int cch, out int pidsRes);

		[DllImport("kernel32.dll", EntryPoint = "ExpandEnvironmentStringsW", CharSet = CharSet.Unicode, ExactSpelling = true)]
		private extern static uint ExpandEnvironmentStrings(string lpSrc, StringBuilder lpDst, int nSize);
		[DllImport("kernel32.dll", EntryPoint="LoadLibraryExW", CharSet=CharSet.Unicode, ExactSpelling=true)]
		private static extern IntPtr LoadLibraryEx(string lpFileName, IntPtr hFile, UInt32 dwFlags);

		[DllImport("user32.dll", EntryPoint="LoadStringW", CharSet=CharSet.Unicode)]
		internal static extern int LoadString(IntPtr hModule, int resourceID, System.Text.StringBuilder resourceValue, int len);

//dwFlags
		const UInt32 DONT_RESOLVE_DLL_REFERENCES = 0x00000001;
		const UInt32 LOAD_LIBRARY_AS_DATAFILE    = 0x00000002;

		[DllImport("kernel32.dll", ExactSpelling=true)]
		private static extern int FreeLibrary(IntPtr hModule);

		private const string defaultTempFileExtension = ".tmp";

		/// <summary>
		/// Temp path for this instance of up
		/// </summary>
		private static string tempPath;

		/// <summary>
		/// Critical section. PathGenerator.GetTempFileName() is not thtead safe
		/// </summary>
		static object m_CS;

		/// <summary>
		/// Runs once, before any static member is used, so the per-process temp folder exists
		/// before GetTempPath or getTempFileName is called.
		/// </summary>
		static PathGenerator()
		{
			// Must be created before anything else in the class runs, because getTempFileName
			// locks on it.
			m_CS = new object();

			checkMultiUser();

			// Picks the first numbered subfolder that does not exist yet, e.g. if SlingShot\0 and
			// SlingShot\1 exist, this instance uses SlingShot\2, so instances running at once keep
			// separate temp files.
			int i = 0;
			SlingShotTempFolder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "SlingShot");
			do
			{
				tempPath = SlingShotTempFolder + "\\" + i.ToString();
				i++;
			}
			while ( SafeIO.DirectoryExists(tempPath) == true);

			// Each creation failure is swallowed, so callers cannot assume the temp folder exists;
			// later file writes there report the failure instead.
			try
			{
				System.IO.Directory.CreateDirectory(SlingShotTempFolder);
			}
			catch
			{
			}

			try
			{
				// CreateDirectory also creates missing parents, so this call alone would create
				// the SlingShot root too.
				System.IO.Directory.CreateDirectory(tempPath);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Root of all per-instance temp folders; ClearTemp deletes it as a whole, including
		/// folders of other running instances.
		/// </summary>
		private static string SlingShotTempFolder;
		static bool m_MultiUser = true;

		/// <summary>
		/// Checking is singleuser or multiuser
		/// </summary>
		private static void checkMultiUser()
		{
			// Always multi-user, so GetAppDirectory never takes the executable-directory branch.
			m_MultiUser = true;
		}

		/// <summary>
		/// This class only supports static methods and fields so can't be instantiated.
		/// </summary>
		private PathGenerator()
		{
		}

		/// <summary>
		/// Get Temp folder for this instance of up
		/// </summary>
		/// <returns></returns>
		public static string GetTempPath()
		{
			return tempPath;
		}


		/// <summary>
		/// Get New Temp filename
		/// </summary>
		/// <returns></returns>
		public static TalleMex.Media.Pathes.PathFileSystem GetTempFileName(TalleMex.Media.Pathes.PathGeneric path)
		{
			// Only file-system paths take the extension; any other path type, or null, yields null
			// rather than a default temp name.
			TalleMex.Media.Pathes.PathFileSystem pathfs = path as TalleMex.Media.Pathes.PathFileSystem;
			if (pathfs != null)
			{
				return GetTempFileName(pathfs);
			}

			return null;
		}


		/// <summary>
		/// Get New Temp filename
		/// </summary>
		/// <returns></returns>
		public static TalleMex.Media.Pathes.PathFileSystem GetTempFileName(TalleMex.Media.Pathes.PathFileSystem path)
		{
			TalleMex.Media.Pathes.PathFileSystem result = null;

			// A null path falls back to ".tmp"; otherwise the new name keeps the source file's
			// extension, e.g. "song.mp3" gives "0.mp3".
			result = new TalleMex.Media.Pathes.PathFileSystem(TalleMex.DeviceManager.DeviceManager.Instance.Computer.ID, getTempFileName(path == null ? defaultTempFileExtension : Path.GetExtension(path.devicePath)));
			return result;
		}


		public static TalleMex.Media.Pathes.PathFileSystem GetTempFileName()
		{
			// The cast picks the PathFileSystem overload so null gets the default extension
			// instead of the null result of the generic overload.
			return GetTempFileName((TalleMex.Media.Pathes.PathFileSystem)null);
		}

		/// <summary>
		/// Clear SlingShot Temp folder (GC.Collect() before)
		/// </summary>
		public static void ClearTemp()
		{
            // Collect, wait for finalizers, collect again, so objects still holding temp file
            // handles release them before the delete; otherwise locked files make the delete fail.
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
            System.GC.Collect();
			try
			{
				// Deletes the whole SlingShot root, not only this instance's subfolder; any
				// failure, such as a file still in use, is ignored and leaves the rest in place.
				Directory.Delete(SlingShotTempFolder, true);
			}
			catch (Exception )
			{
			}
		}

		public static string GetExecutableDirectory()
		{
			// Assembly.GetEntryAssembly returns null when there is no managed entry point, for
			// example under some hosts, and this line then throws.
			return Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
		}

		public static string GetAppDirectory()
		{
				if (! m_MultiUser)
					return GetExecutableDirectory(); 
				else
				{
					string directoryAppDataRoot = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
					// Each level is created on its own; failures are ignored, so the returned
					// folder may not exist.
					directoryAppDataRoot = Path.Combine(directoryAppDataRoot, @"TalvetraMobile");
					try
					{
						Directory.CreateDirectory(directoryAppDataRoot);
					}
					catch{}

					// The leaf folder depends on the licence type, so full and express builds keep
					// separate settings.
					if (LicensingManager.isFullGui())
					{
						directoryAppDataRoot = Path.Combine(directoryAppDataRoot, @"TalvetraMobile MEDIA");
					}
					else
					{
						directoryAppDataRoot = Path.Combine(directoryAppDataRoot, @"MobileTunesExpress");
					}

					try
					{
						Directory.CreateDirectory(directoryAppDataRoot);
					}
					catch{}

					return directoryAppDataRoot;
				}
		}


		public static string GetLicensePath()
		{
			return GetExecutableDirectory() + @"\License.xml";
		}


		/// <summary>
		/// Get path of UserData Storage: SyncIndex.xml
		/// </summary>
		/// <returns></returns>
		public static string GetConfigPath()
		{
			// Full GUI settings go to the per-user folder; other builds keep them next to the
			// executable, which may need write access there.
			string folder = string.Empty;
			if (TalleMex.Util.Licensing.LicensingManager.isFullGui())
				folder = Path.Combine( GetAppDirectory(), @"SyncIndex.xml");
			else
				folder = Path.Combine(GetExecutableDirectory(), @"SyncIndex.xml");

			return folder;
		}


		/// <summary>
		/// Get path to devcfg.xml (Media folder + devcfg.xml)
		/// </summary>
		/// <returns></returns>
		public static string GetDeviceConfigPath()
		{
			return Path.Combine(GetExecutableDirectory(), @"devcfg.xml");
		}


		/// <summary>
		/// Get Path to Sync.xml, contained syncpairs and Device Selection
		/// </summary>
		/// <returns></returns>
		public static string GetSyncConfigPath()
		{
			string folder = string.Empty;

			if (TalleMex.Util.Licensing.LicensingManager.isFullGui())
				folder = Path.Combine( GetAppDirectory(), @"Sync.xml");
			else
				folder = Path.Combine(GetExecutableDirectory(), @"Sync.xml");


			return folder;
		}

		/// <summary>
		/// Get Path to Sync.bak (a copy of last Sync.xml)
		/// </summary>
		/// <returns></returns>
		public static string GetSyncConfigBakPath()
		{
			string folder = string.Empty;

			if (TalleMex.Util.Licensing.LicensingManager.isFullGui())
				folder = Path.Combine(GetAppDirectory(), @"Sync.bak");
			else
				folder = Path.Combine(GetExecutableDirectory(), @"Sync.bak");


			return folder;
		}

		/// <summary>
		/// Get Path to Sync.tmp (a temp version of Sync.xml before saving to Sync.xml)
		/// </summary>
		/// <returns></returns>
		public static string GetSyncConfigTmpPath()
		{
			string folder = string.Empty;

			if (TalleMex.Util.Licensing.LicensingManager.isFullGui())
				folder = Path.Combine(GetAppDirectory(), @"Sync.tmp");
			else
				folder = Path.Combine(GetExecutableDirectory(), @"Sync.tmp");


			return folder;
		}





		/// <summary>
		/// Get Path to Logfile (some debugging info)
		/// </summary>
		/// <returns></returns>
		public static string GetLogPath()
		{
			string logfile = string.Empty;

			if (TalleMex.Util.Licensing.LicensingManager.isFullGui())
				logfile = Path.Combine(GetAppDirectory(), @"MobileMediaLog.htm");
			else
				logfile = Path.Combine(GetExecutableDirectory(), @"MobileTunesExpressLog.htm");
			
			return logfile;
		}


		/// <summary>
		/// Try to find path for wm8eutils
		/// </summary>
		/// <returns></returns>
		static string wm8EUtilPath = null;

		public static string GetWM8EUtilPath()
		{
			// The result is cached only when found; a missing install is looked up again on every
			// call.
			if (wm8EUtilPath == null )
			{
				// Tries the machine-wide key first, then a per-user key under a different name.
				RegistryKey key = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\wm8eutil");
				if (key == null)
				{
					key = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\WMV8EncUtil");
				}
				if (key != null)
				{
					string path = key.GetValue("InstallDir") as string;
					if (path != null)
					{
						wm8EUtilPath = Path.Combine(path, "WM8EUTIL.EXE");
					}
				}
			}
			return wm8EUtilPath;
		}

		/// <summary>
		/// Get fullpath to the LorreRen.jar file
		/// </summary>
		/// <returns></returns>
		public static string GetLorreRenJarPath()
		{
			return Path.Combine(GetExecutableDirectory(), "LorreRen.jar");
		}

		/// <summary>
		/// Get fullpath to the LorreRen.jad file
		/// </summary>
		/// <returns></returns>
		public static string GetLorreRenJadPath()
		{
			return Path.Combine(GetExecutableDirectory(), "LorreRen.jad");
		}

		/// <summary>
		/// Get fullpath to the LorreRen.sis file
		/// </summary>
		/// <returns></returns>
		public static string GetLorreRenSisPath()
		{
			return Path.Combine(GetExecutableDirectory(), "LorreRen.sis");
		}

		/// <summary>
		/// Get fullpath to the LorreRen.CAB file
		/// </summary>
		/// <returns></returns>
		public static string GetLorreRenCabPath()
		{
			return Path.Combine(GetExecutableDirectory(), "LorreRen.CAB");
		}

		/// <summary>
		/// Get fullpath to the LorreRenPELRINOR.sis file
		/// </summary>
		/// <returns></returns>
		public static string GetLorreRenPELRINORSisPath()
		{
			return Path.Combine(GetExecutableDirectory(), "LorreRenPELRINOR.sis");
		}

		/// <summary>
		/// typically: \\My Documents\My Music\iTunes\iTunes Music
		/// </summary>
		/// <returns></returns>
		public static string GetiTunesMusicFolderPath()
		{
			return Path.Combine(GetMyMusic(), @"iTunes\iTunes Music");
		}

		public static string GetiTunesVideoFolderPath()
		{
			return Path.Combine(GetMyMusic(), @"iTunes\iTunes Music\Movies");

		}

		public static string GetiTunesPodcatsFolderPath()
		{
			return Path.Combine(GetMyMusic(), @"iTunes\iTunes Music\Podcasts");

		}

		/// <summary>
		/// Return list of distributive file names: addressbookext.xml, addressbookext.mif, addressbookext.mod, addressbookext.sig
		/// </summary>
		/// <returns></returns>
		public static ArrayList GetLorreRenBREWDistrFiles()
		{
			// The list holds four paths joined with "/", in the order xml, mif, mod, sig: the
			// configuration file that DeviceBREW writes under GetAppDirectory, then the service's
			// files beside the executable.
			ArrayList distr = new ArrayList();

			string fext_mod = ".mod";
			string fext_mif = ".mif";
			string fext_sig = ".sig";
			string fext_xml = ".xml";

			// appname is computed but not used in the paths below.
			string appname = GetAppName().ToLower();
			string serfile = GetBREWAddressBookServiceName().ToLower();

			string executableDir = GetExecutableDirectory();
			
			// add to array
			distr.Add(string.Format(@"{0}/{1}{2}", GetAppDirectory(), serfile, fext_xml));
			distr.Add(string.Format(@"{0}/{1}{2}", executableDir, serfile, fext_mif));
			distr.Add(string.Format(@"{0}/{1}{2}", executableDir, serfile, fext_mod));
			distr.Add(string.Format(@"{0}/{1}{2}", executableDir, serfile, fext_sig));

			return distr;
		}

		/// <summary>
		/// Return string with config filename without directory (addressbookext.xml)
		/// </summary>
		/// <returns></returns>
		public static string GetBREWConfigFileName()
		{
			return string.Format(@"{0}.xml", GetBREWAddressBookServiceName());
		}

		/// <summary>
		/// Return additional application name (without extension) (i.e. addressbookext). No extension and none directory included
		/// </summary>
		/// <returns></returns>
		public static string GetBREWAddressBookServiceName()
		{
			return @"addressbookext";
		}

		/// <summary>
		/// Returns application name (i.e. LorreRen)
		/// </summary>
		/// <returns></returns>
		public static string GetAppName()
		{
			return @"LorreRen";
		}


		/// <summary>
		/// Get MyPictures
		/// </summary>
		/// <returns></returns>
		public static string GetMyPictures()
		{
			// CSIDL value passed straight to SHGetFolderPath.
			return getFolderPath(0x0027);// CSIDL_MYPICTURES

		}

		/// <summary>
		/// Returns full path to MyMusic folder. Used Win32 API.
		/// </summary>
		/// <returns></returns>
		public static string GetMyMusic()
		{
			return getFolderPath(0x000d);// CSIDL_MYMUSIC
		}
    
		/// <summary>
		/// Returns full path to MyVideos folder. Used Win32 API.
		/// </summary>
		/// <returns></returns>
		public static string GetMyVideos()
		{
			return getFolderPath(0x000e);//CSIDL_MYVIDEO
		}

		/// <summary>
		/// Returns full path to MyDocuments folder. Used Win32 API.
		/// </summary>
		/// <returns></returns>
		public static string GetMyDocuments()
		{
			return getFolderPath(5);//CSIDL_PERSONAL
		}

		/// <summary>
		/// Returns full path to Desktop folder. Used Win32 API.
		/// </summary>
		/// <returns></returns>
		public static string GetMyDesktop()
		{
			return getFolderPath(0x0010);//CSIDL_DESKTOPDIRECTORY
		}

		/// <summary>
		/// Return specifal folder by name
		/// </summary>
		/// <param name="folderName">folder name (My Documents|My Pictures|My Music|My Videos)</param>
		/// <returns></returns>
		public static string GetSpecialFolder(string folderName)
		{
			string value = string.Empty;
			// Matching is exact and case-sensitive; an unknown name returns an empty string, and
			// callers then combine paths from that empty root.
			switch (folderName)
			{
				case "My Documents":
					value = GetMyDocuments();
					break;
				case "My Pictures":
					value = GetMyPictures();
					break;
				case "My Music":
					value = GetMyMusic();
					break;
				case "My Videos":
					value = GetMyVideos();
					break;
			}
			return value;
		}

		public static string GetSymbianPictures()
		{
			return @"\\C:\Data\Images";
		}

		public static string GetSymbianMusic()
		{
			return @"\\C:\Data\Sound clips";
		}

		public static string GetSymbianVideos()
		{
			return @"\\C:\Data\Video clips";
		}

		/// <summary>
		/// Native Win32 API call for getting folder full path
		/// </summary>
		/// <param name="nFolder"></param>
		/// <returns></returns>
		static string getFolderPath(Int32 nFolder)
		{
			// 260 is MAX_PATH, the buffer size SHGetFolderPath expects; the return code is
			// ignored, so on failure the result is empty.
			StringBuilder path = new StringBuilder(260);
			SHGetFolderPath(System.IntPtr.Zero, nFolder, 
				System.IntPtr.Zero, 0, path);
			return path.ToString();
		}

		/// <summary>
		/// Returns the shell display name of a folder, or its last path segment without extension
		/// when no localized name is found; folderName must not be null because of Trim.
		/// </summary>
		public static string GetLocalizedName(string folderName)
		{
			string retVal = string.Empty;
			StringBuilder sb = new StringBuilder(500);
			int bufsize = sb.Capacity;
			int resId;
	
			// On success sb holds a resource module path, which may contain environment tokens,
			// and resId the string ID inside it.
			int res=SHGetLocalizedName(folderName.Trim(), sb, ref bufsize, out resId);
			if (res==0)
			{
				// if resource idecator is absent or invalid, expand environment token directly
				ExpandEnvironmentStrings(sb.ToString(), sb, sb.Capacity);
				// expand and load indirect string
				IntPtr pStr=LoadLibraryEx(sb.ToString(), IntPtr.Zero,DONT_RESOLVE_DLL_REFERENCES | LOAD_LIBRARY_AS_DATAFILE);
				if (pStr!=IntPtr.Zero)
				{
					if ( LoadString(pStr, resId, sb, sb.Capacity) != 0 )
					{
						retVal = sb.ToString();
					}
					FreeLibrary(pStr);
				}
			}
			else
			{
				int err=Marshal.GetLastWin32Error();
				retVal = string.Empty;
			}

			// An empty result, from any failure path, falls back to the file name, e.g.
			// "C:\Users\Music" gives "Music".
			if (retVal.Length == 0)
			{
				retVal = Path.GetFileNameWithoutExtension(folderName);
			}

			return retVal;
		}


		/// <summary>
		/// Get new TempFile
		/// </summary>
		/// <param name="extension"></param>
		/// <returns></returns>
		static int m_counter = 0;
		/// <summary>
		/// The counter is shared by all callers and only grows, so names are not reused within a
		/// process even after files are deleted.
		/// </summary>
		static private string getTempFileName(string extension)
		{
			string result = null;
			string path = GetTempPath();
			// The lock keeps two threads from picking the same name; the file is not created here,
			// so another process could still take it.
			lock (m_CS)
			{
				// Trying to generate tempfilename until it will be success
				// SD card file system is very slow so loop may last some seconds
				// to prevent this overhead 
				do
				{
					// The counter increases until a free name is found, e.g. "3.mp3" when 0 to 2
					// already exist.
					result = Path.Combine(path, m_counter.ToString() + extension);
					m_counter++;
				}
				while ( SafeIO.FileExists(result) == true);
			}
			return result;
		}
	}
}
