/*
 * Supplies the file operations shared by mobile device managers by forwarding them to a device
 * core object. The core-taking constructor stores the core and caches its storage roots,
 * uppercased and sorted. Those roots decide which paths count as always-existing root folders and
 * which listed entries are dropped because they sit under a different storage than the folder
 * being listed. Most requests check that a path is a file-system path on this device, then call
 * the core, while unique names are worked out against the media databases using a counter held on
 * the instance.
 */
using System;
using System.Collections;
using TalleMex.Media.Pathes;
using TalleMex.Media;
using TalleMex.Media.Exceptions;
using IxvaRex;
using TalleMex.DeviceManager;
using TalleMex.Media.MediaDBs;
using TalleMex.Media.IDS;
using TalleMex.Media.MediaLocations;

namespace TalleMex.FileManagers
{
    /// <summary>
    /// Base abstract class for mobile file managers
    /// </summary>
    public abstract class FileManagerMobile : FileManagerGeneric
    {
        /// <summary>
        /// Set only by the core-taking constructor; the constructor taking an identifier leaves it
        /// null, so the methods below that call it need a manager built from a core.
        /// </summary>
        protected CDeviceCoreGeneric deviceCore;

        #region <FILE_COUNTER>
            
            private void initializeFileCounter()
            {
                file_counter = 0;
            }
            
            /// <summary>
            /// Reset to zero at construction and set to 1 at the start of each unique-name search,
            /// so between calls it holds the last suffix tried plus one.
            /// </summary>
            protected int file_counter = 0;
        
        #endregion </FILE_COUNTER>

        #region <ROOT_DIRECTORY_STORAGES>

            /// <summary>
            /// Storage root paths reported by the core, kept uppercase and sorted; isRootDir and
            /// needAdd uppercase their input too, so comparisons ignore case.
            /// </summary>
            private ArrayList  m_storages = new ArrayList();
        
        #endregion <ROOT_DIRECTORY_STORAGES>

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="_DeviceId">device identifier</param>
        protected FileManagerMobile(DeviceIdGeneric _DeviceId):base(_DeviceId)
        {
            initializeFileCounter();
        }

        /// <summary>
        /// constructor
        /// </summary>
        public FileManagerMobile(CDeviceCoreGeneric device)
        {
            deviceCore = device;
            deviceCore.enumStorages(m_storages);
            for (int i=0; i<m_storages.Count; i++)
            {
                // For example, a reported root "/Music" is stored as "/MUSIC" and later matches a
                // request for "/music".
                m_storages[i] = m_storages[i].ToString().ToUpper();
            }
            m_storages.Sort();
            initializeFileCounter();
        }

        public override FileProperties t_getFileInfo(PathGeneric nativePath)
        {
            FileProperties fi = null;
            PathFileSystem PathFiSy = nativePath as PathFileSystem;

            // Paths on another device or of another kind return null without asking the core; a
            // path on this device gets a blank FileProperties that the core fills in.
            if (PathFiSy != null && nativePath.deviceID.CompareTo(deviceID) == 0)
            {
                fi = new FileProperties();
                if (!deviceCore.getFileInfo(PathFiSy.devicePath, fi))
                {/* applies when device is virtually removed*/
                    return null;
                }
            }
            return fi;
        }

        /// <summary>
        /// checks is 'dirPath' a root directory
        /// </summary>
        /// <param name="dirPath">directory path</param>
        /// <returns></returns>
        protected bool isRootDir(string dirPath)
        {
            // Only an exact match against a storage root counts; a trailing separator or a
            // subfolder of the root returns false.
            dirPath = dirPath.ToUpper();
            foreach (String root in m_storages)
            {
                if (root == dirPath)
                {
                    return true;
                }
            }
            return false;
        }

        public override bool t_Exists(PathGeneric nativePath)
        {
            PathFileSystem PathFiSy = nativePath as PathFileSystem;

            if (PathFiSy != null && PathFiSy.deviceID.CompareTo(deviceID) == 0)
            {
                // Roots are reported present without a device query, as are paths flagged by the
                // listing methods, which came straight from the device's own file list.
                if (isRootDir(PathFiSy.devicePath) || PathFiSy.NotNeedCheckExistence == true)
                {
                    return true;
                }
                return deviceCore.fileExists(PathFiSy.devicePath);
            }
            return false;
        }


        /// <summary>
        /// After device (or partition) for any reason was virtually removed, 
        /// application can't listen/check the devices changing for this type of device.
        /// This method is used only if task is to check possibility to name/rename item
        /// on this device ("to name" is to check MediaDB only, no Device)
        /// </summary>
        /// <returns></returns>
        public virtual bool ExistsInMediaDBs(PathGeneric nativePath)
        {
            bool ret = false;
            // The lookup uses the media databases of the path's own device, not necessarily this
            // manager's, and stops at the first database that knows the item; with no databases
            // the result is false.
            MediaItemId itemId = new MediaItemId(new UniversalLocation(nativePath));
            MediaDBCollection mediaDBCollection = DeviceManager.DeviceManager.Instance.GetMediaDBCollection(nativePath.deviceID);
            foreach (MediaDBGeneric mediaDB in mediaDBCollection.MediaDBs)
            {
                ret = (mediaDB.findMediaItem(itemId) != null);
                if (ret)
                {
                    break;
                }
            }
            return ret;
        }
        
        
        /// <summary>
        /// When the device is not registered or no media database knows the name, the input's
        /// PathFileSystem cast is returned. Otherwise hexadecimal counters go before the extension
        /// until a free name is found: "/MUSIC/song.mp3" tries "/MUSIC/song(1).mp3", then "(2)",
        /// and the tenth attempt is "(A)". Nothing is created on the device.
        /// </summary>
        public override PathGeneric t_createUniqueFileName(PathGeneric nativePath)
        {
            PathFileSystem unique = nativePath as PathFileSystem;
            DeviceGeneric deviceGeneric = DeviceManager.DeviceManager.Instance.GetDevice(deviceID);
            if (deviceGeneric != null 
                &&
                this.ExistsInMediaDBs(nativePath)
                )
            {
                this.file_counter = 1;
                PathFileSystem _source = nativePath as PathFileSystem;
                string filename = System.IO.Path.GetFileName(_source.devicePath);
                // Cutting the file name's length off the end keeps the directory with its trailing
                // separator, e.g. "/MUSIC/song.mp3" leaves "/MUSIC/", so the new name can be
                // appended directly.
                string dir_path = _source.devicePath.Remove(_source.devicePath.Length - filename.Length, filename.Length);
                unique = deviceGeneric.GetPathFileSystem(_source.deviceID,_source.devicePath);

                do
                {
                    unique.devicePath = dir_path + System.IO.Path.GetFileNameWithoutExtension(filename) + "(" + 
                                         file_counter.ToString("X") + ")" + System.IO.Path.GetExtension(filename);
                    ++file_counter;
                }
                while (this.ExistsInMediaDBs(unique));
            }
            return unique;
        }

		/// <summary>
		/// The path's device is not checked here; any file-system path is handed to the core, and
		/// other path kinds report 0.
		/// </summary>
		public override ulong t_getDeviceFreeSpace(PathGeneric nativePath)
		{
			PathFileSystem PathFiSy = nativePath as PathFileSystem;
			if (PathFiSy != null)
			{
				return deviceCore.getDiskAvailableSpace(PathFiSy.devicePath);
			}
			return 0;
		}

		/// <summary>
		/// A failed info query or a non-file-system path gives 0, so a zero size can mean either an
		/// empty file or no information.
		/// </summary>
		public override ulong t_getItemSize(PathGeneric nativePath)
		{
			ulong size = 0;
			PathFileSystem PathFiSy = nativePath as PathFileSystem;
			if (PathFiSy != null)
			{
				FileProperties fi = new FileProperties();
				bool res = deviceCore.getFileInfo(PathFiSy.devicePath, fi);
                if (res) size = (ulong)fi.Size;
			}

			return size;

		}


        /// <summary>
        /// Checks if list of device file (and folders) should contain <c>path</c> item.
        /// For example, if /Programs is a mounted device, then path = "/Programs/Test" should
        /// not be a part of devplayfolder (and subdirectories) listing; however, to mount devplayfolder
        /// database "/Programs/Test" is necessary.
        /// </summary>
        /// <param name="path">current path (file\folder) which should be checked for inclusion</param>
        /// <returns></returns>
        private bool needAdd(String path, String parentPath)
        {
            // An entry is dropped when it lies under a storage root that the listed folder is not
            // under: with roots "/" and "/PROGRAMS", listing "/" drops "/PROGRAMS/TEST" but
            // listing "/PROGRAMS" keeps it. A null or empty parent keeps everything.
            bool ret = true;
            if (parentPath != null && parentPath.Length > 0)
            {
                path = path.ToUpper();
                parentPath = parentPath.ToUpper();
                int index = m_storages.Count;
                for (int i = index - 1; i >= 0; i--)
                {
                    string storage = m_storages[i].ToString(); 

                    if (path.StartsWith(storage) && !parentPath.StartsWith(storage))
                    {
                        return false;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// lists device folder and files (AAP_124)
        /// </summary>
        /// <param name="devPath">device path</param>
        /// <param name="recursive">subfolders mode</param>
        /// <param name="list">list</param>
        public override bool t_listFilesAndFolders(PathGeneric devPath,bool recursive,ArrayList list)
        {
            // The return value is the core's listing result, reported even if filtering drops
            // entries; results are appended to list, which is not cleared first.
            bool ret = false;
            PathFileSystem pathFiSy = devPath as PathFileSystem;
            DeviceGeneric deviceGeneric = DeviceManager.DeviceManager.Instance.GetDevice(deviceID);
            if (deviceGeneric != null && pathFiSy != null && pathFiSy.deviceID.CompareTo(deviceID) == 0)
            {
                ArrayList al = new ArrayList();
                // The last two flags are true,true here, true,false in t_listFiles and false,true
                // in t_listFolders, the only difference between the three listing methods.
                ret = deviceCore.getFileList(pathFiSy.devicePath, al,recursive,true,true);

                PathFileSystem pathFiSy2;
                foreach (String s in al)
                {
                    if (needAdd(s, pathFiSy.devicePath))
                    {
                        pathFiSy2 = deviceGeneric.GetPathFileSystem(deviceID,s);
                        // Marking the entry lets a later t_Exists answer true without another
                        // device query.
                        pathFiSy2.NotNeedCheckExistence = true;
                        list.Add(pathFiSy2);
                    }
                }
            }
            return ret;
        }

		
        /// <summary>
        /// lists device files
        /// </summary>
        /// <param name="devPath">device path</param>
        /// <param name="recursive">subfolders mode</param>
        /// <param name="list">list</param>
        public override bool t_listFiles(PathGeneric devPath,bool recursive,ArrayList list)
        {
            bool ret = false;
			PathFileSystem pathFiSy = devPath as PathFileSystem;
			DeviceGeneric deviceGeneric = DeviceManager.DeviceManager.Instance.GetDevice(deviceID);
			if (deviceGeneric != null && pathFiSy != null && pathFiSy.deviceID.CompareTo(deviceID) == 0)
			{
				ArrayList al = new ArrayList();
				ret = deviceCore.getFileList(pathFiSy.devicePath,al,recursive,true,false);

				PathFileSystem pathFiSy2;
				foreach (String s in al)
				{
                    if (needAdd(s, pathFiSy.devicePath))
                    {
                        pathFiSy2 = deviceGeneric.GetPathFileSystem(deviceID,s);
                        pathFiSy2.NotNeedCheckExistence = true;
                        list.Add(pathFiSy2);
                    }
				}
			}
            return ret;
        }

        /// <summary>
        /// lists device folders
        /// </summary>
        /// <param name="devPath">device path</param>
        /// <param name="recursive">subfolders mode</param>
        /// <param name="list">list</param>
        public override bool t_listFolders(PathGeneric devPath,bool recursive,ArrayList list)
        {
            bool ret = false;
			PathFileSystem pathFiSy = devPath as PathFileSystem;
			DeviceGeneric deviceGeneric = DeviceManager.DeviceManager.Instance.GetDevice(deviceID);
			if (deviceGeneric != null && pathFiSy != null && pathFiSy.deviceID.CompareTo(deviceID) == 0)
			{
				ArrayList al = new ArrayList();
				ret = deviceCore.getFileList(pathFiSy.devicePath,al,recursive,false,true);

				PathFileSystem pathFiSy2;
				foreach (String s in al)
				{
                    if (needAdd(s, pathFiSy.devicePath))
                    {
                        pathFiSy2 = deviceGeneric.GetPathFileSystem(deviceID, s);
                        pathFiSy2.NotNeedCheckExistence = true;
                        list.Add(pathFiSy2);
                    }
				}
			}
            return ret;
        }

        protected override bool doDelete(PathGeneric pathG,ref ExceptionList errorList)
        {
			PathFileSystem fromPath = pathG as PathFileSystem;
			if (fromPath != null)
			{
                // A path with a computer identifier is accepted too, but both cases go to the
                // core's on-device delete with the path string alone.
                if (fromPath.deviceID.CompareTo(deviceID) == 0 || (fromPath.deviceID as DeviceIdComputer) != null)
                {
                    return deviceCore.deleteFileOnDevice(fromPath.devicePath);
                }
            }
            return false;
        }
        /// <summary>
        /// Only the two transfers between this device and a computer are accepted; a pair of paths
        /// both on this device, or involving another device, gives false.
        /// </summary>
        public override bool t_isValidCopyOperation(PathGeneric fromG, PathGeneric toG)
        {
            PathFileSystem fromPath = fromG as PathFileSystem;
            PathFileSystem toPath = toG as PathFileSystem;
            if (toPath != null && fromPath != null)
            {
                //device->computer
                if (fromPath.deviceID.CompareTo(deviceID) == 0 && ((toPath.deviceID as DeviceIdComputer) != null))
                {
                    return true;
                }
                //computer->device
                if (toPath.deviceID.CompareTo(deviceID) == 0 && ((fromPath.deviceID as DeviceIdComputer) != null))
                {
                    return true;
                }
            }
            return false;
        }
		/// <summary>
		/// A move is valid only when source and target both belong to this device, matching the
		/// branch the subclasses' doMove carries out.
		/// </summary>
		public override bool t_isValidMoveOperation(PathGeneric fromG, PathGeneric toG)
		{
			PathFileSystem fromPath = fromG as PathFileSystem;
			PathFileSystem toPath = toG as PathFileSystem;
			if (toPath != null && fromPath != null)
			{
				//device->device (on same device)
				if (fromPath.deviceID.CompareTo(deviceID) == 0 && toPath.deviceID.CompareTo(deviceID) == 0)
				{
					return true;
				}
			}
			return false;
		}

        /// <summary>
        /// Uses the same test as doDelete, so every path accepted here is one doDelete would pass
        /// to the core.
        /// </summary>
        public override bool t_isValidDeleteOperation(PathGeneric pathG)
        {
            PathFileSystem fromPath = pathG as PathFileSystem;
            if (fromPath != null)
            {
                if (fromPath.deviceID.CompareTo(deviceID) == 0 || (fromPath.deviceID as DeviceIdComputer) != null)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
