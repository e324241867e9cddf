namespace TalleMex.DeviceManager
{
	using System;
	using System.Collections;
	using IxvaRex;
	using TalleMex.DeviceManager;
	using TalleMex.Media.MediaDBs;
	using TalleMex.FileManagers;
	using TalleMex.Util;
	using TalleMex.Util.Licensing;
	using TalleMex.Media;
	using TalleMex.Media.IDS;
	using TalleMex.Engine.DeviceProfiles;
	using TalleMex.Engine.MediaLists;
	using TalleMex.Engine.MediaItems;
	using TalleMex.Util.VolumeManagement;
	using TalleMex.Media.Exceptions;

	/// <summary>
	/// Singleton that owns the table of connected devices. Devices of every family share one
	/// SortedList, keyed by their device ID objects.
	/// </summary>
	public class DeviceManager
	{
		// Singleton instance
		private static DeviceManager instance;

		// The lists of devices that are currently connected.
		private SortedList activeDevices;

		//Represents the computer that SlingShot is running on
		private DeviceComputer computer = null;

		/// <summary>
		/// Creation is lazy, on first access. The check and the assignment are not under a lock.
		/// </summary>
		public static DeviceManager Instance
		{
			get
			{
				if(instance == null)
					instance = new DeviceManager();
				return instance;
			}
		}

		// <summary>
		// Returns all the devices that are currently active, keyed by their IDs.
		// </summary>
		// <returns>Collection of the active devices</returns>
		public SortedList ActiveDevices
		{
			// Every device ID type is used as a key in this one list. SortedList orders and finds
			// keys through IComparable, so each ID type must be comparable with the others.
			get
			{
				if(activeDevices == null)
					activeDevices = new SortedList();
				return activeDevices;
			}
		}

		// <summary>
		// Returns the intialized computer device
		// </summary>
		// <returns>Computer Device</returns>
		public DeviceComputer Computer
		{
			get {return computer;}
		}

		private DeviceManager()
		{
			// Private constructor for singleton
		}

		~DeviceManager()
		{
			// Destroy CTalvetraMobile instance
            CTalvetraMobile.Uninitialize();
			// Clear out all the lists
			if(activeDevices != null)
				activeDevices.Clear();

		}

		/// <summary>
		/// Re-keys a device without rebuilding it. Returns false, and changes nothing, when oldID
		/// is not present.
		/// </summary>
		public bool UpdateActiveDevice(object oldID, object newID)
		{

			bool retVal = false;

			if(ActiveDevices.ContainsKey(oldID) == true)
			{
				object device = ActiveDevices[oldID]; 
				// newID must not already be a key. SortedList.Add throws on a duplicate, and by
				// that point the entry under oldID has already been removed.
				ActiveDevices.Remove(oldID);
				ActiveDevices.Add(newID,device);
				retVal = true;
			}

			return retVal;
		}

		public void UninitializeDevices()
		{
			// Destroy CTalvetraMobile instance
			CTalvetraMobile.Uninitialize();
			// Clear out all the lists
			if(activeDevices != null)
				activeDevices.Clear();
		}

		// <summary>
		// Initializes the specified device to be ready for transfers
		// </summary>
		// <returns>true if the device was initialized successfully. false if any errors occurred</returns>
		public bool InitializeDevice(DeviceIdGeneric devID, ref ExceptionList errorlist)
		{
			return InitializeDevice(devID, true, ref errorlist);
		}

		/// <summary>
		/// The return value comes from initializeDevice, or from LoadMediaLists when loadLists is
		/// true. A device that is not in ActiveDevices gives false.
		/// </summary>
		public bool InitializeDevice(DeviceIdGeneric devID, bool loadLists, ref ExceptionList errorlist)
		{
			bool retVal	= false;

			// Get the device
			DeviceGeneric device = GetDevice(devID);
			// If it is a valid device then connect to it
			if(device != null)
			{
				retVal = device.initializeDevice();
				//If we connected ok then load all the lists
				if(retVal)
				{
					// Got it now, remove whatever doesn't exist
					FileManagersPool.Instance.removeFileManagers(device.ID);
					// Removing before adding lets a second initialization of the same device
					// replace its pool entries instead of adding a second set.
					FileManagersPool.Instance.addFileManagers(device.getFileManagers());
					// Got it now, remove whatever doesn't exist
					MediaDBsPool.Instance.RemoveMediaDBs(device.ID);
					MediaDBsPool.Instance.AddMediaDBs(device.getMediaDBs());
					if(loadLists)
					{
						// This replaces the connect result. A device that connected but failed to
						// load its lists still reports false, although its pools are already
						// registered.
						retVal = device.LoadMediaLists(ref errorlist);
					}
				}
			}

			return retVal;
		}

		/// <summary>
		/// Unlike InitializeDevice, this adds to the pools without removing anything first. Returns
		/// false while Computer is null, which is the case until a licensed computer has been
		/// listed.
		/// </summary>
		public bool InitializeComputer()
		{
			bool retVal = false;
			if(Computer != null)
			{
				retVal = Computer.initializeDevice();
				if(retVal)
				{
					FileManagersPool.Instance.addFileManagers(Computer.getFileManagers());
					MediaDBsPool.Instance.AddMediaDBs(Computer.getMediaDBs());
				}
			}
			return retVal;
		}

		public MediaDBCollection GetMediaDBCollection(DeviceIdGeneric deviceId)
		{
			MediaDBCollection retVal =null;

			DeviceGeneric device = GetDevice(deviceId);
			if(device != null)
			{
				retVal = device.getMediaDBs();
			}


			return retVal;
		}

		/// <summary>
		/// Adds the local computer once. Later calls find its ID already present and do nothing.
		/// </summary>
		public void ListComputerDevice()
		{
			// Figure out the Computer ID
			// Get this computer's GUID from the computer

            string localGuidStr = LocalComputerIdentifier.Value;

            // A null or empty identifier means the computer is never listed, and Computer stays
            // null.
            if (localGuidStr != null)
            {
                if (localGuidStr == string.Empty)
                {
                    return;
                }
                DeviceIdComputer compID = new DeviceIdComputer(localGuidStr);

                DeviceComputer connectedComputer = null;
                lock (ActiveDevices.SyncRoot)
                {
                    // Add the computer if it does not already exist.
                    if (!ActiveDevices.ContainsKey(compID))
                    {
                        connectedComputer = new DeviceComputer(compID);
						// check the license
						if (LicensingManager.isLicensed(connectedComputer) == true)
						{
							// The computer field is set only for a licensed computer. An
							// unlicensed one is not added, so it is checked again on every call.
							computer = connectedComputer;
							ActiveDevices.Add(compID, connectedComputer);
						}
                    }
                }
            }
		}

		/// <summary>
		/// Appends newly seen licensed devices to connectedDevices and missing ones to
		/// disconnectedDevices. Missing devices are also dropped from ActiveDevices and from both
		/// pools. Nothing changes when the CTalvetraMobile calls fail.
		/// </summary>
		public void ListWindowsMobileDevices(ref ArrayList connectedDevices, ref ArrayList disconnectedDevices)
		{
			// If the client is running, let's get a status update
			// Ask the device manager for it's current connection status
			if(CTalvetraMobile.Initialize())
			{
				// Ask CTalvetraMobile for a list of the devices that are currently connected
				ArrayList availableDeviceIDs = new ArrayList();
				// Every later step runs under the ActiveDevices lock. A concurrent lookup
				// therefore never sees a half-updated table.
				if(CTalvetraMobile.GetWinMobileIds(availableDeviceIDs))
				{
					lock(ActiveDevices.SyncRoot)
					{
						// First find the devices that are connected
						foreach(string winMobileDeviceID in availableDeviceIDs)
						{
							// Create a device ID
							DeviceIdWinMobile devID = new DeviceIdWinMobile(winMobileDeviceID);
							// Check to see if the device is already active
							if(!ActiveDevices.ContainsKey(devID))
							{
								// If the device is not already active
								// Get the information from CTalvetraMobile
								CDeviceCoreWinMobile device = null;
								// A device whose core cannot be fetched, or that is unlicensed, is
								// not added. It is probed again on the next listing.
								if(CTalvetraMobile.GetWinMobileCore(winMobileDeviceID, ref device))
								{
									// Create a new device
									DeviceWinMobile activeDevice = new DeviceWinMobile(device);
									// Check for a valid license for this device
									if (LicensingManager.isLicensed(activeDevice) == true)
									{
										// Add the device to the lookup by ID
										ActiveDevices.Add(activeDevice.ID, activeDevice );
										// Add the device to the connected devices!
										connectedDevices.Add(activeDevice);
									}
								}
							}
						}
						// Then find the devices that are disconnected
						foreach(DeviceGeneric gdevice in ActiveDevices.Values)
						{
							DeviceWinMobile device = gdevice as DeviceWinMobile;
							// Check if the device is connected
							if(device != null)
							{
								bool flag = false;
								foreach(string winMobileDeviceID in availableDeviceIDs)
								{
									// IDs returned by GetWinMobileIds must parse as GUIDs here.
									// The Guid constructor throws FormatException on any other
									// string.
									if (((DeviceIdWinMobile)(device.ID)).ID.CompareTo(new Guid(winMobileDeviceID)) == 0)
									{
										flag = true;
										break;
									}
								}
								// If it is not connected, then add it to the list of disconnected devices
								if (flag == false)
								{
									disconnectedDevices.Add(device);
								}
							}
						}
						// Then remove all the devices that are disconnected
						// Remove the disconnected devices from the list
						foreach(DeviceGeneric device in disconnectedDevices)
						{
							// Removal waits until the scan of ActiveDevices.Values has finished,
							// because a SortedList cannot change while it is being enumerated.
							// disconnectedDevices may also hold devices from families listed
							// earlier. Removing an absent key from a SortedList does nothing.
							MediaDBsPool.Instance.RemoveMediaDBs(device.ID);
							FileManagersPool.Instance.removeFileManagers(device.ID);
							ActiveDevices.Remove(device.ID);
						}
					} // Lock ends
				}
			}
		}

		public void ListSymbianDevices(ref ArrayList connectedDevices, ref ArrayList disconnectedDevices)
		{
			if(CTalvetraMobile.Initialize())
			{
				ArrayList availableDeviceIDs = new ArrayList();
				
				// ask the device manager what devices are connected
				if (CTalvetraMobile.GetSymbianIds(availableDeviceIDs))
				{
					lock(ActiveDevices.SyncRoot)
					{
						// Find all the devices that are connected
						foreach(String mygymbianDevice in availableDeviceIDs)
						{
							DeviceIdSymbian devID = new DeviceIdSymbian(mygymbianDevice);
							// Check to see if the device is already active
							if(!ActiveDevices.ContainsKey(devID))
							{
								CDeviceCoreSymbian device = new CDeviceCoreSymbian();
								if(CTalvetraMobile.GetSymbianCore(mygymbianDevice, device))
								{
									// Create a new device
									DeviceSymbian activeDevice = null;
									// set up the device to be refreshed
									switch (device.getDeviceType())
									{
										// Only S40, S60 and S70 phones are wrapped. Any other type
										// leaves activeDevice null, so that device is skipped and
										// probed again on every listing.
										case CDeviceCoreSymbian.DeviceType.SERIES40_DEVICE:
											activeDevice = new DeviceSymbianS40(device);
											break;
										case CDeviceCoreSymbian.DeviceType.SERIES60_2ED_DEVICE:
											activeDevice = new DeviceSymbianS60(device);
											break;
										case CDeviceCoreSymbian.DeviceType.SERIES60_3ED_DEVICE:
											activeDevice = new DeviceSymbianS60(device); // S70 and S60 are the same to us
											break;
										default:
											activeDevice = null;
											break;
									}
									// The null check must come first, so that an unrecognised
									// Symbian type never reaches the license check.
									if (activeDevice != null && LicensingManager.isLicensed(activeDevice) == true)
									{
										// Add the device to the lookup by ID
										ActiveDevices.Add(activeDevice.ID, activeDevice);
										// Add the device to the connected devices!
										connectedDevices.Add(activeDevice);
									}
								}
							}
						}
						// Then find the devices that are disconnected
						foreach(DeviceGeneric gdevice in ActiveDevices.Values)
						{
							DeviceSymbian device = gdevice as DeviceSymbian;
							// Check if the device is connected
							if(device != null)
							{
								bool flag = false;
								foreach(string symbianDeviceID in availableDeviceIDs)
								{
									if (((DeviceIdSymbian)(device.ID)).ID.CompareTo(symbianDeviceID) == 0)
									{
										flag = true;
										break;
									}
								}
								// If it is not connected, then add it to the list of disconnected devices
								if (flag == false)
								{
									disconnectedDevices.Add(device);
								}
							}
						}
						// Then remove all the devices that are disconnected
						// Remove the disconnected devices from the list
						foreach(DeviceGeneric device in disconnectedDevices)
						{
							MediaDBsPool.Instance.RemoveMediaDBs(device.ID);
							FileManagersPool.Instance.removeFileManagers(device.ID);
							ActiveDevices.Remove(device.ID);
						}
					} // Lock ends
				}
			}
		}

		public void ListPELRINORDevices(ref ArrayList connectedDevices, ref ArrayList disconnectedDevices)
		{
			if(CTalvetraMobile.Initialize())
			{
				ArrayList availableDeviceIDs = new ArrayList();
				
				// ask the device manager what devices are connected
				if (CTalvetraMobile.GetPELRINORIds(availableDeviceIDs))
				{
					lock(ActiveDevices.SyncRoot)
					{
						// Find all the devices that are connected
						foreach(String pelrinorDevice in availableDeviceIDs)
						{
							DeviceIdPELRINOR devID = new DeviceIdPELRINOR(pelrinorDevice);
							// Check to see if the device is already active
							if(!ActiveDevices.ContainsKey(devID))
							{
								CDeviceCorePELRINOR device = new CDeviceCorePELRINOR();
								if(CTalvetraMobile.GetPELRINORCore(pelrinorDevice, device))
								{
									// Create a new device
									DevicePELRINOR activeDevice = new DevicePELRINOR(device);
									// set up the device to be refreshed
									if (LicensingManager.isLicensed(activeDevice) == true)
									{
										// Add the device to the lookup by ID
										ActiveDevices.Add(activeDevice.ID, activeDevice);
										// Add the device to the connected devices!
										connectedDevices.Add(activeDevice);
									}
								}
							}
						}
						// Then find the devices that are disconnected
						foreach(DeviceGeneric gdevice in ActiveDevices.Values)
						{
							DevicePELRINOR device = gdevice as DevicePELRINOR;
							// Check if the device is connected
							if(device != null)
							{
								bool flag = false;
								foreach(string pelrinorDeviceID in availableDeviceIDs)
								{
									if (((DeviceIdPELRINOR)(device.ID)).ID.CompareTo(pelrinorDeviceID) == 0)
									{
										flag = true;
										break;
									}
								}
								// If it is not connected, then add it to the list of disconnected devices
								if (flag == false)
								{
									disconnectedDevices.Add(device);
								}
							}
						}
						// Then remove all the devices that are disconnected
						// Remove the disconnected devices from the list
						foreach(DeviceGeneric device in disconnectedDevices)
						{
							MediaDBsPool.Instance.RemoveMediaDBs(device.ID);
							FileManagersPool.Instance.removeFileManagers(device.ID);
							ActiveDevices.Remove(device.ID);
						}
					} // Lock ends
				}
			}
		}

		public void ListBREWDevices(ref ArrayList connectedDevices, ref ArrayList disconnectedDevices)
		{
			if(CTalvetraMobile.Initialize())
			{
				ArrayList availableDeviceIDs = new ArrayList();
				
				// ask the device manager what devices are connected
				if(CTalvetraMobile.GetBREWIds(availableDeviceIDs))
				{
					lock(ActiveDevices.SyncRoot)
					{
						// Find all the devices that are connected
						foreach(string deviceIDStr in availableDeviceIDs)
						{
							DeviceIdBREW devID = new DeviceIdBREW(deviceIDStr);
							// Check to see if the device is already active
							if(!ActiveDevices.ContainsKey(devID))
							{
								CDeviceCoreBREW device = null;
								if(CTalvetraMobile.GetBREWCore(deviceIDStr, ref device))
								{
									// Create a new device
									DeviceBREW activeDevice = new DeviceBREW(device);
                                    if (LicensingManager.isLicensed(activeDevice) == true)
                                    {
                                        ActiveDevices.Add(activeDevice.ID, activeDevice);
                                        connectedDevices.Add(activeDevice);
                                    }									
                                }
							}
						}
						// Then find the devices that are disconnected
						foreach(DeviceGeneric gdevice in ActiveDevices.Values)
						{
							DeviceBREW device = gdevice as DeviceBREW;
							// Check if the device is connected
							if(device != null)
							{
								bool flag = false;
								foreach(string deviceIDStr in availableDeviceIDs)
								{
									if (((DeviceIdBREW)(device.ID)).ID.CompareTo(deviceIDStr) == 0)
									{
										flag = true;
										break;
									}
								}
								// If it is not connected, then add it to the list of disconnected devices
								if (flag == false)
								{
									disconnectedDevices.Add(device);
								}
							}
						}
						// Then remove all the devices that are disconnected
						// Remove the disconnected devices from the list
						foreach(DeviceGeneric device in disconnectedDevices)
						{
							MediaDBsPool.Instance.RemoveMediaDBs(device.ID);
							FileManagersPool.Instance.removeFileManagers(device.ID);
							ActiveDevices.Remove(device.ID);
						}
					} // Lock ends
				}
			}
		}

		public void ListFlashCardDevices(ref ArrayList connectedDevices, ref ArrayList disconnectedDevices)
		{
			//Get list of all removable drives 
			lock(ActiveDevices.SyncRoot)
			{
				// Flash drives need no CTalvetraMobile session. Their presence comes only from the
				// current removable drives.
				ArrayList localRemovableDrives = DriveInfo.GetRemovableDrives();
				foreach (DriveInfo driveInfo in localRemovableDrives)
				{
					// A flash drive is identified by its volume serial number, not by its drive
					// letter. The same volume keeps its entry even if it is remounted under
					// another letter.
					DeviceIdFlashCard deviceId = new DeviceIdFlashCard(driveInfo.VolumeInfo.SerialNumber);
					// Check to see if the device is already active
					if(!ActiveDevices.ContainsKey(deviceId))
					{
						// Only the first character of the root path, the drive letter, is passed
						// to the device.
						DeviceFlashDrive device = new DeviceFlashDrive(deviceId, driveInfo.VolumeInfo.RootPathName[0]);
						if (LicensingManager.isLicensed(device) == true)
						{
							ActiveDevices.Add(deviceId, device);
							connectedDevices.Add(device);
						}
					}
				}

				// Then find the devices that are disconnected
				foreach(DeviceGeneric gdevice in ActiveDevices.Values)
				{
					DeviceFlashDrive device = gdevice as DeviceFlashDrive;
					// Check if the device is connected
					if(device != null)
					{
						bool flag = false;
						foreach (DriveInfo driveInfo in localRemovableDrives)
						{
							if (((DeviceIdFlashCard)(device.ID)).ID == driveInfo.VolumeInfo.SerialNumber)
							{
								flag = true;
								break;
							}
						}
						// If it is not connected, then add it to the list of disconnected devices
						if (flag == false)
						{
							disconnectedDevices.Add(device);
						}
					}
				}
				// Then remove all the devices that are disconnected
				// Remove the disconnected devices from the list
				foreach(DeviceFlashDrive device in disconnectedDevices)
				{
					// This loop casts every entry of disconnectedDevices to DeviceFlashDrive. The
					// caller's list must therefore hold no other device type when this method is
					// called.
					MediaDBsPool.Instance.RemoveMediaDBs(device.ID);
					FileManagersPool.Instance.removeFileManagers(device.ID);
					ActiveDevices.Remove(device.ID);
				}
			} // Lock ends
		}

		public void ListBlackBerryDevices(ref ArrayList connectedDevices, ref ArrayList disconnectedDevices)
		{
			if(CTalvetraMobile.Initialize())
			{
				ArrayList availableDeviceIDs = new ArrayList();
				
				// ask the device manager what devices are connected
				if(CTalvetraMobile.GetBlackBerryIds(availableDeviceIDs))
				{
					lock(ActiveDevices.SyncRoot)
					{
						// Find all the devices that are connected
						foreach(string deviceIDStr in availableDeviceIDs)
						{
							DeviceIdBlackBerry devID = new DeviceIdBlackBerry(deviceIDStr);
							// Check to see if the device is already active
							if(!ActiveDevices.ContainsKey(devID))
							{
								CDeviceCoreBlackBerry device = null;
								if(CTalvetraMobile.GetBlackBerryCore(deviceIDStr, ref device))
								{
									// Create a new device
									DeviceBlackBerry activeDevice = new DeviceBlackBerry(device);
									if (LicensingManager.isLicensed(activeDevice) == true)
									{
										ActiveDevices.Add(activeDevice.ID, activeDevice);
                                        connectedDevices.Add(activeDevice);
                                    }
								}
							}
						}
						// Then find the devices that are disconnected
						foreach(DeviceGeneric gdevice in ActiveDevices.Values)
						{
							DeviceBlackBerry device = gdevice as DeviceBlackBerry;
							// Check if the device is connected
							if(device != null)
							{
								bool flag = false;
								foreach(string deviceIDStr in availableDeviceIDs)
								{
									if (((DeviceIdBlackBerry)(device.ID)).ID.CompareTo(deviceIDStr) == 0)
									{
										flag = true;
										break;
									}
								}
								// If it is not connected, then add it to the list of disconnected devices
								if (flag == false)
								{
									disconnectedDevices.Add(device);
								}
							}
						}
						// Then remove all the devices that are disconnected
						// Remove the disconnected devices from the list
						foreach(DeviceGeneric device in disconnectedDevices)
                        {
                            MediaDBsPool.Instance.RemoveMediaDBs(device.ID);
							FileManagersPool.Instance.removeFileManagers(device.ID);
							ActiveDevices.Remove(device.ID);
						}
					} // Lock ends
				}
			}
		}

		// <summary>
		// Detects new devices and removes outdated ones.
		// This discards detected device if the current license hasn't
		//	got the right capabilities
		// </summary>
		public bool ListDevices(DeviceType deviceType, ref ArrayList connectedDevices, ref ArrayList disconnectedDevices)
		{
			// deviceType is a bit mask, and each set flag lists one family. Returns true whatever
			// the individual listings find.
			if ((deviceType & DeviceType.Computer) != (int)0)
			{
				ListComputerDevice();
			}

			// Flash drives are listed before any phone family. The flash listing casts every
			// disconnected entry to DeviceFlashDrive, and a phone added earlier to the shared list
			// would make that cast throw.
			if ((deviceType & DeviceType.FlashDrive) != (int)0)
			{
				ListFlashCardDevices(ref connectedDevices, ref disconnectedDevices);
			}

			if ((deviceType & DeviceType.WinMobile) != (int)0)
			{
				// Phone families need a family-wide license before they are probed at all. The
				// computer and flash drives are checked only per device.
				if (LicensingManager.isWindowsMobileLicensed())
				{
					ListWindowsMobileDevices(ref connectedDevices, ref disconnectedDevices);
				}
				
			}

			if ((deviceType & DeviceType.Symbian) != (int)0)
			{
				if (LicensingManager.isSymbianLicensed())
				{
					ListSymbianDevices(ref connectedDevices, ref disconnectedDevices);
				}
			}

			if ((deviceType & DeviceType.PELRINOR) != (int)0)
			{
				if (LicensingManager.isPELRINORLicensed())
				{
					ListPELRINORDevices(ref connectedDevices, ref disconnectedDevices);
				}
			}

			if ((deviceType & DeviceType.BREW) != (int)0)
			{
				if (LicensingManager.isBREWLicensed())
				{
					ListBREWDevices(ref connectedDevices, ref disconnectedDevices);
				}
			}

			if ((deviceType & DeviceType.BlackBerry) != (int)0)
			{
				if (LicensingManager.isBlackBerryLicensed())
				{
					ListBlackBerryDevices(ref connectedDevices, ref disconnectedDevices);
				}
			}

			return true;
		}

		// <summary>
		// This updates the Device Manager's records of each device's ability to run tasks
		// </summary>
		public bool UpdateDevices(DeviceType deviceType)
		{
			// Each Update method passes in fresh lists, so the connected and disconnected results
			// are discarded. Monitor locks are re-entrant, so the List methods can take this same
			// lock again.
			bool retVal = true;
			// Get the current state of devices from Device Mgr
			lock(ActiveDevices.SyncRoot)
			{
				if ((deviceType & DeviceType.FlashDrive) != (int)0)
				{
					// Each Update method always returns true, so retVal stays true.
					retVal &= UpdateFlashCards();
				}

				if ((deviceType & DeviceType.WinMobile) != (int)0)
				{
					retVal &= UpdateWinMobileDevices();
				}

				if ((deviceType & DeviceType.Symbian) != (int)0)
				{
					retVal &= UpdateSymbianDevices();
				}

				if ((deviceType & DeviceType.PELRINOR) != (int)0)
				{
					retVal &= UpdatePELRINORDevices();
				}

				if ((deviceType & DeviceType.BREW) != (int)0)
				{
					retVal &= UpdateBREWDevices();
				}

				if ((deviceType & DeviceType.BlackBerry) != (int)0)
				{
					retVal &= UpdateBlackBerryDevices();
				}
			} // Lock ends
			return retVal;
		}

		// <summary>
		// Refreshes the list of Windows Mobile devices
		// </summary>
		public bool UpdateWinMobileDevices()
		{
			ArrayList connectedDevices = new ArrayList();
			ArrayList disconnectedDevices = new ArrayList();
			ListWindowsMobileDevices(ref connectedDevices, ref disconnectedDevices);

			return true;
		}

		// <summary>
		// Refreshes the list of Symbian devices
		// </summary>
		public bool UpdateSymbianDevices()
		{
			ArrayList connectedDevices = new ArrayList();
			ArrayList disconnectedDevices = new ArrayList();
			ListSymbianDevices(ref connectedDevices, ref disconnectedDevices);

			return true;
		}

		// <summary>
		// Refreshes the list of BREW devices
		// </summary>
		public bool UpdateBREWDevices()
		{
			ArrayList connectedDevices = new ArrayList();
			ArrayList disconnectedDevices = new ArrayList();
			ListBREWDevices(ref connectedDevices, ref disconnectedDevices);

			return true;
		}

		// <summary>
		// Refreshes the list of flash cards
		// </summary>
		public bool UpdateFlashCards()
		{
			ArrayList connectedDevices = new ArrayList();
			ArrayList disconnectedDevices = new ArrayList();
			ListFlashCardDevices(ref connectedDevices, ref disconnectedDevices);

			return true;
		}

		// <summary>
		// Refreshes the list of PELRINOR devices
		// </summary>
		public bool UpdatePELRINORDevices()
		{
            ArrayList connectedDevices = new ArrayList();
            ArrayList disconnectedDevices = new ArrayList();
			ListPELRINORDevices(ref connectedDevices, ref disconnectedDevices);

			return true;
		}

		// <summary>
		// Refreshes the list of BlackBerry devices
		// </summary>
		public bool UpdateBlackBerryDevices()
		{
            ArrayList connectedDevices = new ArrayList();
            ArrayList disconnectedDevices = new ArrayList();
			ListBlackBerryDevices(ref connectedDevices, ref disconnectedDevices);

			return true;
		}

		/// <summary>
		/// Clears the device table and the file managers, but not the media DB pool or the computer
		/// field. Always returns true.
		/// </summary>
		public bool Reset()
		{
			FileManagersPool.Instance.resetFileManagers();
			// Clear out active device lists
			ActiveDevices.Clear();
			return true;
		}


		public DeviceGeneric GetDevice(DeviceIdGeneric deviceId)
		{
			DeviceGeneric retVal = null;

			// A null key would make the SortedList indexer throw. A missing key returns null
			// instead.
			if(deviceId != null)
			{
				retVal = (DeviceGeneric)ActiveDevices[deviceId];
			}

			return retVal;
		}

		public DeviceCollection GetDevices()
		{
			// These two wrappers read ActiveDevices without taking its lock.
			return new DeviceCollection(ActiveDevices.Values);
		}

		public DeviceIdCollection GetDeviceIds()
		{
			return new DeviceIdCollection(ActiveDevices.Keys);
		}

		/// <summary>
		/// Gathers every media DB from all active devices into one collection. The result is empty
		/// when no device is active.
		/// </summary>
		public MediaDBCollection GetMediaDBs()
		{
			MediaDBCollection mediaDBs = new MediaDBCollection();
			lock(ActiveDevices.SyncRoot)
			{
				foreach (DeviceGeneric device in ActiveDevices.Values)
				{
					mediaDBs.MediaDBs.AddRange(device.getMediaDBs().MediaDBs);
				}
			}
			return mediaDBs;
		}

		public MediaDBDisplayCollection GetDisplayMediaDBs()
		{
			MediaDBDisplayCollection mediaDBs = new MediaDBDisplayCollection();
			lock(ActiveDevices.SyncRoot)
			{
				foreach(DeviceGeneric device in ActiveDevices.Values)
				{
					mediaDBs.MediaDBs.AddRange(device.getDisplayMediaDBs().MediaDBs);
				}
			}
			return mediaDBs;
		}

		public MediaDBDisplayCollection GetDisplayMediaDBs(DeviceProfileId profileId)
		{
			// A null profile returns null rather than an empty collection. Callers must tell the
			// two apart.
			if(profileId == null)
				return null;

			MediaDBDisplayCollection mediaDBs = new MediaDBDisplayCollection();
			lock(ActiveDevices.SyncRoot)
			{
				foreach(DeviceGeneric device in ActiveDevices.Values)
				{
					mediaDBs.MediaDBs.AddRange(device.getDisplayMediaDBs(profileId).MediaDBs);
				}
			}
			return mediaDBs;
		}

		public MediaDBDisplayCollection GetDisplayIndividualMediaDBs(DeviceProfileId profileId)
		{
			if(profileId == null)
				return null;

			MediaDBDisplayCollection mediaDBs = new MediaDBDisplayCollection();
			lock(ActiveDevices.SyncRoot)
			{
				foreach(DeviceGeneric device in ActiveDevices.Values)
				{
					mediaDBs.MediaDBs.AddRange(device.getDisplayIndividualMediaDBs(profileId).MediaDBs);
				}
			}
			return mediaDBs;
		}
		
		/// <summary>
		/// Returns null when either ID is null or the device is not active.
		/// </summary>
		public MediaDBDisplayCollection GetDisplayIndividualMediaDBs(DeviceIdGeneric deviceId, DeviceProfileId profileId)
		{
			if(profileId == null || deviceId == null)
				return null;

			MediaDBDisplayCollection mediaDBs = null;
			DeviceGeneric device = GetDevice(deviceId);
			if(device != null)
			{
				mediaDBs = device.getDisplayIndividualMediaDBs(profileId);
			}

			return mediaDBs;
		}

		public MediaDBDisplayCollection GetDisplayMediaDBs(DeviceIdGeneric deviceId)
		{
			if(deviceId == null)
				return null;

			MediaDBDisplayCollection mediaDBs = null;
			DeviceGeneric device = GetDevice(deviceId);
			if(device != null)
			{
				mediaDBs = device.getDisplayMediaDBs();
			}

			return mediaDBs;
		}

		public MediaDBDisplayCollection GetDisplayMediaDBs(DeviceIdGeneric deviceId, DeviceProfileId profileId)
		{
			if(profileId == null || deviceId == null)
				return null;

			MediaDBDisplayCollection mediaDBs = null;
			DeviceGeneric device = GetDevice(deviceId);
			if(device != null)
			{
				mediaDBs = device.getDisplayMediaDBs(profileId);
			}

			return mediaDBs;
		}

		/// <summary>
		/// Finds the owning device directly through mediaDBId.deviceId. FindMediaDB searches every
		/// device instead.
		/// </summary>
		public MediaDBGeneric GetMediaDB(MediaDBId mediaDBId)
		{
			if(mediaDBId == null || mediaDBId.deviceId == null)
				return null;

			DeviceGeneric device = GetDevice(mediaDBId.deviceId);
			
			if(device == null)
				return null;

			return device.getMediaDB(mediaDBId);
		}

		public MediaDBDisplay GetDisplayMediaDB(MediaDBId mediaDBId)
		{
			if(mediaDBId == null || mediaDBId.deviceId == null )
				return null;

			DeviceGeneric device = GetDevice(mediaDBId.deviceId);

			if(device == null)
				return null;

			return device.getDisplayMediaDB(mediaDBId);
		}

		/// <summary>
		/// Scans all active devices under the lock and returns the first DB whose ID compares
		/// equal. Returns null when none matches.
		/// </summary>
		public MediaDBGeneric FindMediaDB(MediaDBId mediaDBId)
		{
			if( mediaDBId == null )
				return null;

			lock(ActiveDevices.SyncRoot)
			{
				foreach (DeviceGeneric device in ActiveDevices.Values)
				{
					MediaDBCollection mediaDBs = device.getMediaDBs();
					foreach (MediaDBGeneric mediaDB in mediaDBs.MediaDBs)
					{
						if (mediaDBId.CompareTo(mediaDB.ID) == 0)
						{
							return mediaDB;
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Returns null when the DB is not found, but an empty list when the DB exists with no
		/// media lists.
		/// </summary>
		public ArrayList GetMediaDBMediaCollections(MediaDBId ID)
		{
			if( ID == null )
				return null;

			ArrayList mediaLists = null;
			MediaDBGeneric mediaDB = FindMediaDB(ID);
			if (mediaDB != null)
			{
				mediaLists = new ArrayList();
				foreach (MediaCollection mediaList in mediaDB.mediaLists.Values)
				{
					mediaLists.Add(new MediaCollectionDisplay(mediaDB.ID, mediaList));
				}
			}

			return mediaLists;
		}

		public MediaCollection GetMediaCollection(CompleteMediaListId mediaListId)
		{
			// Every part of the composite ID must be non-null, or the result is null.
			if(mediaListId == null || mediaListId.mediaListId == null || mediaListId.mediaDBId == null)
				return null;

			MediaCollection		thelist = null;
			MediaDBGeneric		mediaDB = GetMediaDB(mediaListId.mediaDBId);
			if (mediaDB != null)
			{
				MediaCollection mediaList = mediaDB.findMediaList(mediaListId.mediaListId);
				if (mediaList != null)
				{
					thelist = mediaList;
				}
			}

			return thelist;
		}

		public MediaCollectionItem GetMediaCollectionItem(CompleteMediaItemId mediaItemId)
		{
			// Each level of the nested ID is checked before use. A null at any level gives null,
			// not an exception.
			if(	mediaItemId == null ||
				mediaItemId.mediaItemId == null || 
				mediaItemId.mediaListId == null || 
				mediaItemId.mediaListId.mediaListId == null || 
				mediaItemId.mediaListId.mediaDBId == null)
				return null;

			MediaCollectionItem	retVal = null;
			MediaDBGeneric		mediaDB = GetMediaDB(mediaItemId.mediaListId.mediaDBId);
			if (mediaDB != null)
			{
				MediaCollection mediaList = mediaDB.findMediaList(mediaItemId.mediaListId.mediaListId);
				if (mediaList != null)
				{
					retVal = mediaList.findMediaItem(mediaItemId.mediaItemId);
				}
			}

			return retVal;
		}

		// <summary>
		// This methods returns a SortedList object that contains 
		// only ID's of the devices that have currently been detected
		// and ARE LICENSED to be used
		// </summary>
		public SortedList GetActiveDevices(DeviceType type)
		{
			// Keys are device IDs and values are display names. Only licensed devices are ever in
			// ActiveDevices.
			SortedList activeDeviceList = new SortedList();
			lock(ActiveDevices.SyncRoot)
			{
				foreach(DeviceGeneric device in ActiveDevices.Values)
				{
					// type is a mask. A device matches when any of its type bits overlaps it.
					if( (device.getDeviceType() & type) != 0)
					{
						activeDeviceList.Add(device.ID, device.getDisplayName());					
					}
				}
			}
			return activeDeviceList;
		}
	} //End of class Device Manager
} //End of namespace
