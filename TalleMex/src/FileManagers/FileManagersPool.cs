using System;
using System.Collections;

using TalleMex.DeviceManager;
using TalleMex.Media;
using TalleMex.Media.Exceptions;
using TalleMex.Media.Pathes;

namespace TalleMex.FileManagers
{
	/// <summary>
	/// Placeholder for collection of different Managers for iPod, iPhone, HTC Tilt, iPhone 3GS and other 
	/// devices to be supported in the future
	/// </summary>
	public class FileManagersPool
	{
		//[Static Section]
		private static FileManagersPool instance = null;
		/// <summary>
		/// Created on first access without locking. The constructor is public, so other instances
		/// with their own pools and associations can exist beside this one.
		/// </summary>
		public static FileManagersPool Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new FileManagersPool();
				}
				return instance;
			}
		}
		/// <summary>
		/// Pool of File Managers index by DeviceID
		/// </summary>
		private class FileManagerPoolCollection
		{
			private SortedList pool = null;
			/// <summary>
			/// Keys are ordered by the default comparer, so DeviceIdGeneric has to be comparable,
			/// and equal device ids must compare as equal for lookups to find their managers.
			/// </summary>
			private SortedList Pool
			{
				get
				{
					if (pool == null)
					{
						pool = new SortedList();
					}
					return pool;
				}
			}

			/// <summary>
			/// Gets  FileManager by DeviceId
			/// </summary>
			/// <param name="deviceID">Id for a particular device</param>
			/// <returns>Return FileManagerClass if exists otherwise null</returns>
			public FileManagerCollection GetFileManagers(DeviceIdGeneric deviceID)
			{
				// An unknown device gets a fresh empty collection that is not stored in the pool.
				// The result is therefore never null, and every dispatch loop below runs zero
				// times and returns its failure value.
				FileManagerCollection fileManagers = this.Pool[deviceID] as FileManagerCollection;
				if (fileManagers == null)
				{
					fileManagers = new FileManagerCollection();
				}

				return fileManagers;
			}

			/// <summary>
			/// Removes FileManagers for the device indicated by deviceID ID
			/// </summary>
			/// <param name="deviceID">Id for a particular device</param>
			public void RemoveFileManagers(DeviceIdGeneric deviceID)
			{
				// SortedList.Remove does nothing when the key is missing.
				this.Pool.Remove(deviceID);
			}

			/// <summary>
			/// Adds FileManager
			/// </summary>
			/// <param name="manager">FileManager instance</param>
			public void AddFileManager(FileManagerGeneric manager)
			{
				if (manager != null )
				{
					//find file manager(s) with the same deviceID and assign the new manager
					FileManagerCollection coll = GetFileManagers(manager.deviceID);

					//if there is no manager for this deviceId add one and add manager
					if (coll.Managers.Count == 0)
					{
						// Reached only when the lookup came back empty. The collection made here
						// is stored under the device id, and the empty one from the lookup is
						// discarded. This relies on a stored collection never being empty, since
						// SortedList.Add throws ArgumentException when the key is already present.
						coll = this.addNewFileManagerCollection(manager.deviceID);
					}
					coll.AddFileManager(manager);
				}
			}

			/// <summary>
			/// Adds FileManagers for a device
			/// </summary>
			/// <param name="managers">collection of Managers for a device</param>
			public void AddFileManagers(FileManagerCollection managers)
			{
				if (managers != null)
				{
					// Each manager goes through AddFileManager on its own, so managers in one
					// collection are filed under their own device ids.
					foreach (FileManagerGeneric manager in managers.Managers)
					{
						AddFileManager(manager);
					}
				}
			}

			/// <summary>
			/// Clears Pool of File Managers
			/// </summary>
			public void Clear()
			{
				Pool.Clear();
			}

			/// <summary>
			/// Adds new FileManagerCollection to the Pool
			/// </summary>
			/// <param name="deviceID">DeviceIdGeneric</param>
			/// <returns>New FileManagerCollection</returns>
			private FileManagerCollection addNewFileManagerCollection(DeviceIdGeneric deviceID)
			{
				//creates new FileManager cll for new device ID and add it to the Pool
				FileManagerCollection collManager = new FileManagerCollection();
				this.Pool.Add(deviceID, collManager);

				return collManager;
			}
		}


		/// <summary>
		/// File Associations Collection
		/// </summary>
		private FileAssociationCollection m_FileAssociations = null;
		public FileAssociationCollection fileAssociations
		{
			get
			{
				if (this.m_FileAssociations == null)
				{
					this.m_FileAssociations = new FileAssociationCollection();
				}
				return this.m_FileAssociations;
			}
		}

		//Full associations between supported devices
		public PathAssociationCollection PathAssociations = new PathAssociationCollection();


		/// <summary>
		/// Pool of the File Managers
		/// </summary>
		private FileManagerPoolCollection pool = null;
		private FileManagerPoolCollection Pool
		{
			get
			{
				if (this.pool == null)
				{
					this.pool = new FileManagerPoolCollection();
				}
				return this.pool;
			}
		}

		//[Non static section]
		public FileManagersPool()
		{
		}

		/// <summary>
		/// manager must not be null, since it is used before the inner null check.
		/// </summary>
		public void addFileManager(FileManagerGeneric manager)
		{
			// Every manager gets the pool's single association collection before it is stored.
			// flushAll and CleanAll read only that collection, so they see files locked through
			// any manager.
			manager.setFileAssociationCollection(fileAssociations);
			Pool.AddFileManager(manager);
		}

		public void addFileManagers(FileManagerCollection managers)
		{
			// managers must not be null. Unlike the inner AddFileManagers, this loop reads
			// managers.Managers without a check.
			foreach (FileManagerGeneric manager in managers.Managers)
			{
				manager.setFileAssociationCollection(fileAssociations);
			}
			Pool.AddFileManagers(managers);
		}

		public void removeFileManagers(DeviceIdGeneric deviceId)
		{
			// Only the managers are dropped. Entries in fileAssociations for paths on this device
			// stay, so CleanAll later finds no manager for them, returns false, and
			// resetFileManagers throws.
			Pool.RemoveFileManagers(deviceId);
		}

		/// <summary>
		/// Clears Pools for all registered File Managers
		/// </summary>
		public void resetFileManagers()
		{
			ExceptionList errorList = null;

			// The pool is cleared only when every associated file was cleaned. Otherwise the
			// managers stay registered and the collected errors are thrown.
			if (CleanAll(ref errorList))
			{
				//we are sure that we unlocked all path.....
				Pool.Clear();
			}
			else
			{
				// A message is added so the thrown list reports the failure even when no manager
				// added an error of its own.
				errorList = ExceptionList.Merge(errorList, new Exception("Can not clean fileAssociationsCollection"));
				throw errorList;
			}
		}
		/// <summary>
		/// Lists recursively Files and Folders
		/// </summary>
		/// <param name="nativePath">PathGeneric</param>
		/// <param name="recursive">Bool</param>
		/// <param name="list">ArrayList</param>
		/// <returns>Bool</returns>
		public bool listFilesAndFolders(PathGeneric nativePath, bool recursive, System.Collections.ArrayList list)
		{
			bool bRet = false;
			FileManagerCollection coll = Pool.GetFileManagers(nativePath.deviceID);
			foreach (FileManagerGeneric manager in coll.Managers)
			{
				if (manager.listFilesAndFolders(nativePath, recursive, list))
				{
					bRet = true;
					break;
				}
			}
			return bRet;
		}
		/// <summary>
		/// Lists recursively Files
		/// </summary>
		/// <param name="nativePath">PathGeneric</param>
		/// <param name="recursive">Bool</param>
		/// <param name="list">ArrayList</param>
		/// <returns>Bool</returns>
		public bool listFiles(PathGeneric nativePath, bool recursive, System.Collections.ArrayList list)
		{
			bool bRet = false;
			FileManagerCollection coll = Pool.GetFileManagers(nativePath.deviceID);
			foreach (FileManagerGeneric manager in coll.Managers)
			{
				if (manager.listFiles(nativePath, recursive, list))
				{
					bRet = true;
					break;
				}
			}
			return bRet;

		}
		/// <summary>
		/// Lists recursively folders
		/// </summary>
		/// <param name="nativePath">PathGeneric</param>
		/// <param name="recursive">Bool</param>
		/// <param name="list">ArrayList</param>
		/// <returns>Bool</returns>
		public bool listFolders(PathGeneric nativePath, bool recursive, System.Collections.ArrayList list)
		{
			bool bRet = false;
			FileManagerCollection coll = Pool.GetFileManagers(nativePath.deviceID);
			foreach (FileManagerGeneric manager in coll.Managers)
			{
				if (manager.listFolders(nativePath, recursive, list))
				{
					bRet = true;
					break;
				}
			}
			return bRet;

		}
		/// <summary>
		/// Gets process lock for a file. Creates accessiblePath.
		/// </summary>
		/// <param name="nativePath">Native Path (DeviceID:SomePath:filename.ext)</param>
		/// <param name="accessiblePath">Accessible Path (DeviceID:SomePath:filename.ext)</param>
		/// <param name="forcePath">Force SetPath in the MediaClass for accessiblePath</param>
		/// <param name="waitFor">Wait for how long</param>
		/// <param name="errorList">errorList if error occured</param>
		/// <returns>True if succeded, false if not</returns>
		public bool checkOutForRead(PathGeneric nativePath, ref PathGeneric accessiblePath, bool forcePath, int waitFor, ref ExceptionList errorList)
		{
			bool bRet = false;
			FileManagerCollection coll = Pool.GetFileManagers(nativePath.deviceID);
			foreach (FileManagerGeneric manager in coll.Managers)
			{
				// Managers are tried in the order they were added, and the first to return true
				// wins. The same pattern holds for the other dispatch methods. The ref error list
				// is shared, so errors added by managers that failed earlier stay in it even when
				// a later one succeeds.
				if (manager.checkOutForRead(nativePath, ref accessiblePath, forcePath, waitFor, ref errorList))
				{
					bRet = true;
					break;
				}
			}
			return bRet;
		}
		/// <summary>
		/// Gets process lock for a file. Creates accessiblePath.
		/// </summary>
		/// <param name="nativePath">Native Path (DeviceID:SomePath:filename.ext)</param>
		/// <param name="accessiblePath">Accessible Path (DeviceID:SomePath:filename.ext)</param>
		/// <param name="forcePath">Force SetPath in the MediaClass for accessiblePath</param>
		/// <param name="doCopy">Make copy of the file in the Cache Directory and Make Changes on that object</param>
		/// <param name="waitFor">Wait for how long</param>
		/// <param name="errorList">errorList if error occured</param>
		/// <returns>True if succeded, false if not</returns>
		public bool checkOutForWrite(PathGeneric nativePath, ref PathGeneric accessiblePath, bool forcePath,
			bool doCopy, int waitFor, ref ExceptionList errorList)
		{
			bool bRet = false;
			FileManagerCollection coll = Pool.GetFileManagers(nativePath.deviceID);
			foreach (FileManagerGeneric manager in coll.Managers)
			{
				if (manager.checkOutForWrite(nativePath, ref accessiblePath, forcePath, doCopy, waitFor, ref errorList))
				{
					bRet = true;
					break;
				}
			}
			return bRet;
		}
		/// <summary>
		/// Gets process lock for a file. Creates accessiblePath.
		/// </summary>
		/// <param name="nativePath">Native Path (DeviceID:SomePath:filename.ext)</param>
		/// <param name="accessiblePath">Accessible Path (DeviceID:SomePath:filename.ext)</param>
		/// <param name="forcePath">Force SetPath in the MediaClass for accessiblePath</param>
		/// <param name="errorList">errorList if error occured</param>
		/// <returns>True if succeded, false if not</returns>
		public bool tryCheckOutForRead(PathGeneric nativePath, ref PathGeneric accessiblePath, bool forcePath, ref ExceptionList errorList)
		{
			bool bRet = false;
			FileManagerCollection coll = Pool.GetFileManagers(nativePath.deviceID);
			foreach (FileManagerGeneric manager in coll.Managers)
			{
				if (manager.tryCheckOutForRead(nativePath, ref accessiblePath, forcePath, ref errorList))
				{
					bRet = true;
					break;
				}
			}
			return bRet;
		}
		/// <summary>
		/// Gets process lock for a file. Creates accessiblePath.
		/// </summary>
		/// <param name="nativePath">Native Path (DeviceID:SomePath:filename.ext)</param>
		/// <param name="accessiblePath">Accessible Path (DeviceID:SomePath:filename.ext)</param>
		/// <param name="forcePath">Force SetPath in the MediaClass for accessiblePath</param>
		/// <param name="doCopy">Make copy of the file in the Cache Directory and Make Changes on that object</param>
		/// <param name="errorList">errorList if error occured</param>
		/// <returns>True if succeded, false if not</returns>
		public bool tryCheckOutForWrite(PathGeneric nativePath, ref PathGeneric accessiblePath, bool forcePath,
			bool doCopy, ref ExceptionList errorList)
		{
			bool bRet = false;
			FileManagerCollection coll = Pool.GetFileManagers(nativePath.deviceID);
			foreach (FileManagerGeneric manager in coll.Managers)
			{
				if (manager.tryCheckOutForWrite(nativePath, ref accessiblePath, forcePath, doCopy, ref errorList))
				{
					bRet = true;
					break;
				}
			}
			return bRet;
		}
		/// <summary>
		/// Unlocks process lock on a file. Removes related accessiblePath.
		/// </summary>
		/// <param name="nativePath">Native Path (DeviceID:SomePath:filename.ext)</param>
		/// <returns>True if succeded, false if not</returns>
		public bool checkIn(PathGeneric nativePath)
		{
			bool bRet = false;
			FileManagerCollection coll = Pool.GetFileManagers(nativePath.deviceID);
			foreach (FileManagerGeneric manager in coll.Managers)
			{
				if (manager.checkIn(nativePath))
				{
					bRet = true;
					break;
				}
			}
			return bRet;
		}
		/// <summary>
		/// Copying (flush) file from localPath to nativePath
		/// </summary>
		/// <param name="nativePath">Native Path (DeviceID:SomePath:filename.ext)</param>
		/// <param name="errorList">errorList if error occured</param>
		/// <returns>True if succeded, false if not</returns>
		public bool flush(PathGeneric nativePath, ref ExceptionList errorList)
		{
			bool bRet = false;
			FileManagerCollection coll = Pool.GetFileManagers(nativePath.deviceID);
			foreach (FileManagerGeneric manager in coll.Managers)
			{
				if (manager.flush(nativePath, ref errorList))
				{
					bRet = true;
					break;
				}
			}
			return bRet;
		}
		/// <summary>
		/// Copying all Locked Files from All File Managers from localPath to nativePath
		/// </summary>
		/// <param name="needClean">bool - turns on autoclean</param>
		/// <param name="errorList">errorList if error occured</param>
		/// <returns>True if succeded, false if not</returns>
		public bool flushAll(bool needClean, ref ExceptionList errorList)
		{
			bool bRet = true;
			int cnt = fileAssociations.associations.Count;
			// Walks from the last index down so that, if cleaning removes the current association,
			// the indices of entries not yet visited stay valid.
			for (int i = cnt - 1; i >= 0; i--)
			{
				PathGeneric nativePath = (PathGeneric)fileAssociations.associations.GetKey(i);

				bool res = false;
				FileManagerCollection coll = Pool.GetFileManagers(nativePath.deviceID);
				// GetFileManagers never returns null, so this check always passes.
				if (coll != null)
				{
					foreach (FileManagerGeneric manager in coll.Managers)
					{
						if (manager.flush(nativePath, ref errorList))
						{
							res = true;
							//we done!
							// if no need to remove -> stop on first flushed file, goto next
							if (!needClean) break;
							// Cleaning happens only after this manager flushed the file, and its
							// result is not checked. A file that no manager flushed is left
							// uncleaned.
							manager.CleanFile(nativePath, ref errorList);
							break;
						}
					}
				}

				// One path that no manager could flush makes the whole result false, but the loop
				// still goes on to the rest. With no associations the result is true.
				bRet = bRet && res;
			}
			return bRet;
		}
		/// <summary>
		/// Clean All Locked Files from All File Managers
		/// </summary>
		/// <param name="errorList">errorList if error occured</param>
		/// <returns>True if succeded, false if not</returns>
		public bool CleanAll(ref ExceptionList errorList)
		{
			bool bRet = true;
			int cnt = fileAssociations.associations.Count;
			for (int i = cnt - 1; i >= 0; i--)
			{
				PathGeneric nativePath = (PathGeneric)fileAssociations.associations.GetKey(i);

				bool res = false;
				FileManagerCollection coll = Pool.GetFileManagers(nativePath.deviceID);
				foreach (FileManagerGeneric manager in coll.Managers)
				{
					if (manager.CleanFile(nativePath, ref errorList))
					{
						res = true;
						break;
					}
				}

				bRet = bRet && res;
			}
			return bRet;
		}
		/// <summary>
		/// Remove Lock on a file which is not currently locked
		/// </summary>
		/// <param name="nativePath">Native Path (DeviceID:SomePath:filename.ext)</param>
		/// <param name="errorList">errorList if error occured</param>
		/// <returns>True if succeded, false if not</returns>
		public bool Clean(PathGeneric nativePath, ref ExceptionList errorList)
		{
			bool bRet = false;
			FileManagerCollection coll = Pool.GetFileManagers(nativePath.deviceID);
			foreach (FileManagerGeneric manager in coll.Managers)
			{
				if (manager.CleanFile(nativePath, ref errorList))
				{
					bRet = true;
					break;
				}
			}
			return bRet;
		}

		/// <summary>
		/// Deletes file from a device 
		/// </summary>
		/// <param name="nativePath">Native Path (DeviceID:SomePath:filename.ext)</param>
		/// <param name="waitFor">Wait for how long</param>
		/// <param name="errorList">errorList if error occured</param>
		/// <returns>True if succeded, false if not</returns>
		public bool deleteFile(PathGeneric nativePath, int waitFor, ref ExceptionList errorList)
		{
			bool bRet = false;
			FileManagerCollection coll = Pool.GetFileManagers(nativePath.deviceID);
			foreach (FileManagerGeneric manager in coll.Managers)
			{
				if (manager.deleteFile(nativePath, waitFor, ref errorList))
				{
					bRet = true;
					break;
				}
			}
			return bRet;
		}

		/// <summary>
		/// Moves file from a nativePath to a newNativePath
		/// </summary>
		/// <param name="nativePath">Native Path (DeviceID:SomePath:filename.ext)</param>
		/// <param name="newNativePath">New Native Path (DeviceID:SomePath:filename.ext)</param>
		/// <param name="waitFor">Wait for how long</param>
		/// <param name="errorList">errorList if error occured</param>
		/// <returns>True if succeded, false if not</returns>
		public bool moveFile(PathGeneric nativePath, PathGeneric newNativePath, int waitFor, ref ExceptionList errorList)
		{
			bool bRet = false;
			FileManagerCollection coll = Pool.GetFileManagers(nativePath.deviceID);
			foreach (FileManagerGeneric manager in coll.Managers)
			{
				if (manager.moveFile(nativePath, newNativePath, waitFor, ref errorList))
				{
					bRet = true;
					break;
				}
			}
			return bRet;
		}
		/// <summary>
		/// Deletes file from a device if it is currently not locked. Otherwise - throws error.
		/// </summary>
		/// <param name="nativePath">Native Path (DeviceID:SomePath:filename.ext)</param>
		/// <param name="errorList">errorList if error occured</param>
		/// <returns>True if succeded, false if not</returns>
		public bool tryDeleteFile(PathGeneric nativePath, ref ExceptionList errorList)
		{
			bool bRet = false;
			FileManagerCollection coll = Pool.GetFileManagers(nativePath.deviceID);
			foreach (FileManagerGeneric manager in coll.Managers)
			{
				if (manager.tryDeleteFile(nativePath, ref errorList))
				{
					bRet = true;
					break;
				}
			}
			return bRet;
		}
		/// <summary>
		/// Moves file from a nativePath to a newNativePath if it is currently not locked. Otherwise - throws error.
		/// </summary>
		/// <param name="nativePath">Native Path (DeviceID:SomePath:filename.ext)</param>
		/// <param name="newNativePath">New Native Path (DeviceID:SomePath:filename.ext)</param>
		/// <param name="errorList">errorList if error occured</param>
		/// <returns>True if succeded, false if not</returns>
		public bool tryMoveFile(PathGeneric nativePath, PathGeneric newNativePath, ref ExceptionList errorList)
		{
			bool bRet = false;
			FileManagerCollection coll = Pool.GetFileManagers(nativePath.deviceID);
			foreach (FileManagerGeneric manager in coll.Managers)
			{
				if (manager.tryMoveFile(nativePath, newNativePath, ref errorList))
				{
					bRet = true;
					break;
				}
			}
			return bRet;
		}
		/// <summary>
		/// Seeks through File Managers and deleteTemps i
		/// </summary>
		/// <param name="nativePath">Native Path (DeviceID:SomePath:filename.ext)</param>
		/// <param name="errorList">errorList if error occured</param>
		/// <returns>True if succeded, false if not</returns>
		private bool cleanFile(PathGeneric nativePath, ref ExceptionList errorList)
		{
			bool bRet = false;
			FileManagerCollection coll = Pool.GetFileManagers(nativePath.deviceID);
			foreach (FileManagerGeneric manager in coll.Managers)
			{
				if (manager.CleanFile(nativePath, ref errorList))
				{
					bRet = true;
					break;
				}
			}
			return bRet;
		}
		/// <summary>
		/// Gets information about File
		/// </summary>
		/// <param name="nativePath">Native Path (DeviceID:SomePath:filename.ext)</param>
		/// <returns>FileProperties</returns>
		public FileProperties getFileInfo(PathGeneric nativePath)
		{
			FileProperties fileProps = null;
			FileManagerCollection coll = Pool.GetFileManagers(nativePath.deviceID);
			foreach (FileManagerGeneric manager in coll.Managers)
			{
				fileProps = manager.getFileInfo(nativePath);
				if (fileProps != null) break;
			}
			// Stays null when the device is unknown or no manager returns info.
			return fileProps;
		}
		/// <summary>
		/// Create destination for a file with the same name as soure one, renamecd for unique
		/// </summary>
		/// <param name="nativePath">Native Path (DeviceID:SomePath:filename.ext)</param>
		/// <returns>Path of the created file</returns>
		public PathGeneric createUniqueFileName(PathGeneric nativePath)
		{
			PathGeneric path = null;
			FileManagerCollection coll = Pool.GetFileManagers(nativePath.deviceID);
			foreach (FileManagerGeneric manager in coll.Managers)
			{
				path = manager.createUniqueFileName(nativePath);
				if (path != (PathGeneric)null) break;
			}
			// Stays null when the device is unknown or no manager produces a name.
			return path;
		}
		/// <summary>
		/// Check if file object exists
		/// </summary>
		/// <param name="nativePath">Native Path (DeviceID:SomePath:filename.ext)</param>
		/// <returns>True if succeded, false if not</returns>
		public bool Exists(PathGeneric nativePath)
		{
			bool bRet = false;
			FileManagerCollection coll = Pool.GetFileManagers(nativePath.deviceID);
			foreach (FileManagerGeneric manager in coll.Managers)
			{
				bRet = manager.Exists(nativePath);
				if (bRet) break;
			}
			return bRet;
		}
		/// <summary>
		/// Add full association between path's of itemSource.location.nativePath ->  itemTarget.location.nativePath 
		/// Also - removes old itemTarget.
		/// </summary>
		/// <param name="itemSource">Source Item</param>
		/// <param name="itemTarget">New Target Item </param>
		public void addPathAssociation(MediaCollectionItem itemSource, MediaCollectionItem itemTarget)
		{
			lock (PathAssociations)
			{
				PathGeneric path = itemSource.location.nativePath;
				PathGeneric newPath = itemTarget.location.nativePath;

				// The association is keyed by the source's native path. The lock is the same one
				// taken in removePathAssociation, so the two never interleave.
				PathAssociation pathAssociation = PathAssociations[path];
				//first occurence of such path in association
				if (pathAssociation == null)
				{
					//add target
					pathAssociation = new PathAssociation();
					pathAssociation[itemTarget] = newPath;
				}
				else
				{
					//2 media items whith the same target path ( MP3 1/3 ) -> "mp3_1.Mp3"; "mp3_1.Mp3
					PathGeneric itemTargetByTargetPath = pathAssociation[itemTarget];
					if (itemTargetByTargetPath == (PathGeneric)null)
					{
						//no such target items located on a target path -> add one
						pathAssociation[itemTarget] = newPath;
					}
					else
					{
						//there is such target item which conflict for newPath -> remove "old one"
						ExceptionList error = null;
						// This target item already has a path in the association. The file just
						// placed at newPath is deleted, and the item is pointed back at its
						// recorded path, so adding the same target twice keeps its first path. The
						// delete waits 1 and its errors are not reported.
						itemTarget.location.deleteFile(1, ref error);
						itemTarget.location.nativePath = pathAssociation[itemTarget];
					}
				}
				// For a new association this stores it. For an existing one it writes back the
				// same object.
				PathAssociations[path] = pathAssociation;
			}
		}

		/// <summary>
		/// Removes all Occurences of a particular Target
		/// </summary>
		/// <param name="itemTarget"></param>
		public void removePathAssociation(MediaCollectionItem itemTarget)
		{
			lock (PathAssociations)
			{
				PathAssociations.RemoveTarget(itemTarget);
			}
		}
		/// <summary>
		/// Gains information about size of item
		/// </summary>
		/// <param name="nativePath">Native Path to be used to choose particular manager</param>
		/// <returns>Item size</returns>
		public ulong getItemSize(PathGeneric nativePath)
		{
			if (nativePath != (PathGeneric)null)
			{
				FileManagerCollection coll = Pool.GetFileManagers(nativePath.deviceID);
				foreach (FileManagerGeneric manager in coll.Managers)
				{
					ulong size = manager.getItemSize(nativePath);
					// A size of 0 is taken as not handled. An empty file therefore makes the
					// remaining managers be asked, and the result is 0 either way.
					if (size != 0) return size;
				}
			}
			return 0;
		}

		/// <summary>
		/// Gets Free Space on the device
		/// </summary>
		/// <param name="nativePath">Native path to be used to chose particular manager</param>
		/// <returns>Free space</returns>
		public ulong getDeviceFreeSpace(PathGeneric nativePath)
		{
			if (nativePath != (PathGeneric)null)
			{
				FileManagerCollection coll = Pool.GetFileManagers(nativePath.deviceID);
				foreach (FileManagerGeneric manager in coll.Managers)
				{
					ulong size = manager.getDeviceFreeSpace(nativePath);
					if (size != 0) return size;
				}
			}
			// A manager returning 0 counts as not handling the path. With a null path, an unknown
			// device, or every manager returning 0, the caller sees UInt64.MaxValue, which puts no
			// limit on free space.
			return UInt64.MaxValue;
		}

		/// <summary>
		/// Deletes file from device only in case if it has been marked as temporary
		/// </summary>
		/// <param name="nativePath">Native Path (DeviceID:SomePath:filename.ext)</param>
		/// <param name="errorList">errorList if error occured</param>
		/// <returns>True if succeded, false if not</returns>
		public bool _deleteTemporaryLocation(PathGeneric nativePath, ref ExceptionList errorList)
		{
			if (nativePath != (PathGeneric)null)
			{
				FileManagerCollection coll = Pool.GetFileManagers(nativePath.deviceID);
				foreach (FileManagerGeneric manager in coll.Managers)
				{
					if (manager._doDelete(nativePath, ref errorList))
					{
						return true;
					}
				}
				return false;
			}
			// A null path counts as success because there is nothing to delete. A path that no
			// manager deleted returns false.
			return true;
		}
		/// <summary>
		/// Gets data.dat equivalent string.
		/// </summary>
		/// <param name="nativePath">Native path to be used to choose particular manager</param>
		/// <returns>Data.dat string</returns>
		public string getDataString(PathGeneric nativePath)
		{
			string dataString = null;
			if (nativePath != (PathGeneric)null)
			{
				FileManagerCollection coll = Pool.GetFileManagers(nativePath.deviceID);
				foreach (FileManagerGeneric manager in coll.Managers)
				{
					dataString = manager.getDataString(nativePath);
					if (dataString != null) break;
				}
			}
			// Null for a null path, an unknown device, or when no manager returns a string.
			return dataString;
		}
	}
}
