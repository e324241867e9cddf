/*
 * Tracks free space across a device's storages so that items can be placed and their space
 * reserved or released. DeviceSpace keeps an ordered list of DeviceStorage entries. GetStorage,
 * GetPath and AddItem each pick the first storage, in insertion order, whose available size
 * exceeds the item. AddItem then deducts the item's size from that storage and builds its full
 * path. RemoveItem gives the space back to the first storage whose path prefixes the item path.
 * All sizes are in-memory counters seeded at construction.
 */
using System;
using System.Collections;
using System.IO;
using TalleMex.Util;
using TalleMex.FileManagers;

namespace TalleMex.DeviceManager
{
	public class DeviceSpace
	{
		/// <summary>
		/// Public, and returned as-is by GetStorages, so callers can change it directly. Insertion
		/// order is the placement priority.
		/// </summary>
		public ArrayList m_storages;

		public DeviceSpace()
		{
			m_storages = new ArrayList();
		}

		public ulong GetAvailableSpaceSize(DeviceStorage.StorageType st)
		{
			ulong freeSpaceSize = 0;
			foreach (DeviceStorage storage in m_storages)
			{
				// Flag test. All matches internal and external storages alike. Example: internal
				// with 100 available plus external with 50 gives 150 for All and 100 for Internal.
				if ((storage.storageType & st) != 0)
				{
					freeSpaceSize += storage.AvailableSize;
				}
			}
			return freeSpaceSize;
		}

		public ulong GetTotalSpaceSize(DeviceStorage.StorageType st)
		{
			ulong totalSpaceSize = 0;
			foreach (DeviceStorage storage in m_storages)
			{
				if ((storage.storageType & st) != 0)
				{
					totalSpaceSize += storage.TotalSize;
				}
			}
			return totalSpaceSize;
		}
		
		public void AddStorage(DeviceStorage storage)
		{
			m_storages.Add(storage);		
		}

		/// <summary>
		/// Returns null when no storage has room. Unlike AddItem, nothing is reserved here.
		/// </summary>
		public string GetPath(ulong itemSize)
		{
			DeviceStorage storage = GetStorage(itemSize);
			if (storage != null)
			{
				return storage.StoragePath;
			}

			return null;
		}

		public DeviceStorage GetStorage(ulong itemSize)
		{
			foreach (DeviceStorage storage in m_storages)
			{
				if (storage.CanAdd(itemSize))
				{
					return storage;
				}
			}

			return null;		
		}

		/// <summary>
		/// Reserves the item's size and returns its full path, or null if no storage can take it.
		/// </summary>
		public string AddItem(string path, ulong itemSize)
		{
			DeviceStorage storage = GetStorage(itemSize);
			if (storage != null)
			{
				bool res = storage.AddItem(itemSize);
				if (res)
				{
					string itemPath = String.Empty;
					// A root ending in a colon gets a backslash inserted by hand, because
					// Path.Combine adds no separator after a drive colon. Example: root C: and
					// path \Music\a.mp3 give C:\Music\a.mp3.
					if (storage.StoragePath.EndsWith(":"))
					{
						itemPath = String.Format("{0}\\{1}", storage.StoragePath.TrimEnd('\\'), path.TrimStart('\\'));
					}
					else
					{
						// Path.Combine returns path alone when path is rooted, for example when it
						// starts with a backslash.
						itemPath = Path.Combine(storage.StoragePath, path);
					}
					return itemPath;
				}	
			}

			return null;
		}

		public void RemoveItem(string itemPath, ulong itemSize)
		{
			foreach (DeviceStorage storage in m_storages)
			{
				// Compares only the first StoragePath.Length characters, culture-sensitively and
				// case-sensitively. Only the first matching storage is credited, and with no match
				// nothing changes.
				if (String.Compare(storage.StoragePath, 0, itemPath, 0, storage.StoragePath.Length) == 0)
				{
					storage.RemoveItem(itemSize);
					break;
				}
			}
		}

		public ArrayList GetStorages()
		{
			return m_storages;
		}
	}

	/// <summary>
	///  Storage is some place on device where files can be put.
	/// </summary>
	public class DeviceStorage
	{
		private string	m_storagePath;
		private ulong	m_totalSize;
		private ulong	m_availableSize;

		private StorageType m_storageType;

		/// <summary>
		/// Used as a bit mask by DeviceSpace. All is Internal ORed with External.
		/// </summary>
		[Flags]
		public enum StorageType
		{
			Internal = 0x00000001,
			External = 0x00000002,
			All	= 0x00000003,
		}

		public StorageType storageType
		{
			get
			{
				return m_storageType;
			}
			set
			{
				m_storageType = value;
			}
		}

		public DeviceStorage(string path, ulong totalSize, ulong availableSize, bool bStorageInternal)
		{
			m_storagePath	= path;
			m_totalSize		= totalSize;
			m_availableSize = availableSize;
			
			// Each storage is exactly one of Internal or External.
			storageType = (bStorageInternal) ? StorageType.Internal : StorageType.External;
		}

		public bool CanAdd(ulong itemSize)
		{
			// Working in double lets the difference go negative instead of wrapping as ulong
			// would. The test is strict. Example: with 100 available, an item of 100 leaves 0 and
			// is refused, while an item of 99 leaves 1 and is accepted.
			double leftSpace = m_availableSize;

			leftSpace -= itemSize;
			bool bCanAdd = (leftSpace > 0);
			return bCanAdd;
		}

		public bool AddItem(ulong itemSize)
		{
			bool bAdd = false;
			if (CanAdd(itemSize))
			{
				m_availableSize -= itemSize;
				bAdd = true;
			}
			return bAdd;
		}

		public void RemoveItem(ulong itemSize)
		{
			// Nothing caps the result at TotalSize.
			m_availableSize += itemSize;
		}

		#region Properties

		public ulong TotalSize
		{
			get {return m_totalSize;}
		}

		public ulong AvailableSize
		{
			get {return m_availableSize;}
		}

		public string StoragePath
		{
			get {return m_storagePath;}
		}

		#endregion Properties
	}
}
