// Stand-in for the device cores' native base (file transfer and storage calls of the phone
// connection kits). The phone is a folder (see PhoneFolders.cs): its storage is the files
// under files/, its details come from device.ini.
using System;
using System.Collections;
using System.IO;
using TalleMex.Media;
using TalleMex.Util;

namespace IxvaRex
{
	/// <summary>
	/// Treats the phone as a folder on disk. BindFolder stores the folder and its device.ini
	/// values, and every later path is built from them, so calls made before BindFolder succeeds
	/// have no folder to work in. Device paths become folder paths by splitting on either slash and
	/// cutting drive letters to one letter. Disk size and screen size fall back to fixed defaults
	/// when device.ini names none. Copies log any exception and give false, as they also do once
	/// the phone folder is gone.
	/// </summary>
	public class CDeviceCoreGeneric
	{
		protected string m_phoneFolder;
		protected Hashtable m_phoneIni = new Hashtable();

		/// <summary>Connects this core to a phone folder; false when the phone is not plugged in.</summary>
		internal bool BindFolder(string phoneFolder)
		{
			if (phoneFolder == null || !Directory.Exists(phoneFolder))
				return false;
			m_phoneFolder = phoneFolder;
			m_phoneIni = PhoneFolders.ReadIni(phoneFolder);
			Directory.CreateDirectory(PhonePath("files"));
			return true;
		}

		protected string PhonePath(string name)
		{
			return Path.Combine(m_phoneFolder, name);
		}

		protected string IniValue(string key)
		{
			return m_phoneIni[key] as string;
		}

		/// <summary>"\\C:\Data\a.jpg", "C:\a.jpg", "\My Documents\a.jpg", "/a.jpg" -> files/C/Data/a.jpg ...</summary>
		protected string ToFolderPath(string devicePath)
		{
			string path = PhonePath("files");
			foreach (string part in devicePath.Split(new char[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries))
				path = Path.Combine(path, part.Length == 2 && part[1] == ':' ? part.Substring(0, 1) : part);
			return path;
		}

		public virtual bool enumStorages(ArrayList storages)
		{
			storages.Add("/");
			return true;
		}

		public virtual ulong getDiskTotalSpace(string storage)
		{
			string totalMB = IniValue("totalMB");
			return (totalMB != null ? ulong.Parse(totalMB) : 1024UL) * 1024 * 1024;
		}

		public virtual ulong getDiskAvailableSpace(string path)
		{
			ulong used = 0;
			string folder = ToFolderPath(path);
			if (File.Exists(folder))
				folder = Path.GetDirectoryName(folder);
			if (Directory.Exists(folder))
				foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
					used += (ulong)new FileInfo(file).Length;
			ulong total = getDiskTotalSpace(path);
			return used < total ? total - used : 0;
		}

		/// <summary>The phone memory is the storage root or drive C; cards are the others.</summary>
		public virtual bool isStorageInternal(string storage)
		{
			string folder = ToFolderPath(storage);
			return folder == PhonePath("files") || folder == Path.Combine(PhonePath("files"), "C");
		}

		public virtual bool getFileList(string dir, ArrayList list, bool recursive, bool files, bool folders)
		{
			string folder = ToFolderPath(dir);
			if (!Directory.Exists(folder))
				return false;
			string separator = dir.IndexOf('/') >= 0 ? "/" : "\\";
			string prefix = dir.EndsWith(separator) ? dir : dir + separator;
			foreach (string sub in Directory.GetDirectories(folder))
			{
				string subPath = prefix + Path.GetFileName(sub);
				if (folders)
					list.Add(subPath);
				if (recursive)
					getFileList(subPath, list, true, files, folders);
			}
			if (files)
				foreach (string file in Directory.GetFiles(folder))
					list.Add(prefix + Path.GetFileName(file));
			return true;
		}

		public virtual bool getFileInfo(string path, FileProperties properties)
		{
			FileSystemInfo info = File.Exists(ToFolderPath(path)) ? (FileSystemInfo)new FileInfo(ToFolderPath(path)) : new DirectoryInfo(ToFolderPath(path));
			if (!info.Exists)
				return false;
			properties.FileName = info.Name;
			properties.Size = info is FileInfo ? ((FileInfo)info).Length : 0;
			properties.IsReadOnly = (info.Attributes & FileAttributes.ReadOnly) != 0;
			properties.CreationTime = info.CreationTime;
			properties.LastAccessTime = info.LastAccessTime;
			properties.LastModificationTime = info.LastWriteTime;
			return true;
		}

		public virtual bool fileExists(string path)
		{
			string folderPath = ToFolderPath(path);
			return File.Exists(folderPath) || Directory.Exists(folderPath);
		}

		public virtual bool copyPCFileToDevice(string pcPath, string devicePath)
		{
			return CopyFile(pcPath, ToFolderPath(devicePath));
		}

		public virtual bool copyDeviceFileToPC(string devicePath, string pcPath)
		{
			return CopyFile(ToFolderPath(devicePath), pcPath);
		}

		public virtual bool copyDeviceFileToDevice(string srcPath, string destPath)
		{
			return CopyFile(ToFolderPath(srcPath), ToFolderPath(destPath));
		}

		public virtual bool deleteFileOnDevice(string path)
		{
			string folderPath = ToFolderPath(path);
			if (!File.Exists(folderPath))
				return false;
			File.Delete(folderPath);
			return true;
		}

		public virtual string getDisplayName()
		{
			return IniValue("name") != null ? IniValue("name") : Path.GetFileName(m_phoneFolder);
		}

		public virtual object getPhoneModel()
		{
			return IniValue("model");
		}

		public virtual object getOperatingSystemVersion()
		{
			return IniValue("os");
		}

		/// <summary>Every phone has a screen: 240x320 when device.ini names none.</summary>
		public virtual TalleMex.Size.Size getScreenSize()
		{
			TalleMex.Size.Size size = default(TalleMex.Size.Size);
			string[] wh = (IniValue("screen") ?? "240x320").Split('x');
			size.width = uint.Parse(wh[0]);
			size.height = uint.Parse(wh[1]);
			return size;
		}

		public virtual Version GetClientVersion()
		{
			return IniValue("client") != null ? new Version(IniValue("client")) : null;
		}

		/// <summary>Installs an application: the package is copied into the phone's apps/ folder.</summary>
		protected bool InstallApp(string packagePath)
		{
			return CopyFile(packagePath, Path.Combine(PhonePath("apps"), Path.GetFileName(packagePath)));
		}

		protected bool IsAppInstalled(string packagePath)
		{
			return File.Exists(Path.Combine(PhonePath("apps"), Path.GetFileName(packagePath)));
		}

		/// <summary>Makes a folder for a transfer with the phone; fails, making nothing, once the phone is unplugged (its folder gone).</summary>
		protected bool MakeFolder(string folder)
		{
			if (!Directory.Exists(m_phoneFolder))
				return false;
			Directory.CreateDirectory(folder);
			return true;
		}

		private bool CopyFile(string from, string to)
		{
			try
			{
				if (!MakeFolder(Path.GetDirectoryName(to)))
					return false;
				File.Copy(from, to, true);
				return true;
			}
			catch (Exception e)
			{
				Logger.Write(e);
				return false;
			}
		}
	}
}
