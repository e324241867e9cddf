/*
 * Adapts a PELRINOR phone to the generic mobile-device model by adding storages, file managers,
 * media databases, configuration tags and client-install logic on top of DeviceMobile.
 * initializeDevice rebuilds m_deviceSpace from the drive letters the device core reports. It then
 * replaces the file manager and media DB lists, adding contacts support only when licensing
 * allows. removeRootFromPath reads the storages built there, so it only strips roots after
 * initialization. Other overrides read deviceCore and cast it to CDeviceCorePELRINOR for
 * PELRINOR-only calls. NeedReboot and SynchronizationStarted both use the device core's
 * saved-contacts counter.
 */
using System;
using System.Collections;
using TalleMex.FileManagers;
using TalleMex.Devices;
using TalleMex.Media.MediaDBs;
using IxvaRex;
using TalleMex.Media;
using TalleMex.Capabilities;
using TalleMex.Util;
using TalleMex.Util.Licensing;
using TalleMex.Media.Formats.Codecs;
using TalleMex.Media.Exceptions;
using TalleMex.Media.Pathes;

namespace TalleMex.DeviceManager
{
	public class DevicePELRINOR : DeviceMobile
	{
		public DevicePELRINOR(CDeviceCorePELRINOR device) : base(device) 
		{
			// PELRINOR phones are identified by the id reported by the device core rather than a serial
			// number.
			m_id = new DeviceIdPELRINOR(device.getID());
		}

		public override bool initializeDevice()
		{
			// Base initialization runs first, and its result is returned unchanged, whatever
			// happens in the storage and media setup below.
			bool bInit = base.initializeDevice();
			
			// The foreach below casts each item to char, so enumStorages must fill this list with
			// drive letters.
			ArrayList storagesChar = new ArrayList();
			// A fresh DeviceSpace replaces any earlier one, which discards earlier free-space
			// bookkeeping. If enumeration fails, the space stays empty but not null.
			m_deviceSpace = new DeviceSpace();
			if (deviceCore.enumStorages(storagesChar))
			{
				// DeviceSpace.GetStorage picks the first storage with room, so reversing the
				// reported order here decides which drive receives new items first.
				storagesChar.Reverse();
				foreach(char storageChar in storagesChar)
				{
					// Example: the letter 'E' becomes the root E:\ used for the space queries and
					// as the storage path.
					string storagePath = String.Format("{0}:\\", storageChar);
					ulong totalSpace = deviceCore.getDiskTotalSpace(storagePath);
					ulong availableSpace = deviceCore.getDiskAvailableSpace(storagePath);
					DeviceStorage storage = new DeviceStorage(storagePath, totalSpace, availableSpace, deviceCore.isStorageInternal(storagePath));
					m_deviceSpace.AddStorage(storage);
				}
			}

			// Clearing before adding stops a repeated initialization from stacking duplicate
			// managers.
			fileManagers.Managers.Clear();
			{
				FileManagerPELRINOR fm = new FileManagerPELRINOR(deviceCore);
				fileManagers.AddFileManager(fm);
				
				// The contacts file manager and the contacts media DB are gated by the same
				// licensing call.
				if (LicensingManager.isContactsFeaturesEnabled())
				{
					// The cast relies on deviceCore being the CDeviceCorePELRINOR given to the
					// constructor.
					FileManagerContactsPELRINOR fmc = new FileManagerContactsPELRINOR((CDeviceCorePELRINOR)deviceCore);
					fileManagers.AddFileManager(fmc);
				}
			}
			mediaDBs.MediaDBs.Clear();
			{
				if (LicensingManager.isContactsFeaturesEnabled())
				{
					// The contacts database is keyed by this device's ID.
					MediaDBUIQContacts mdb = new MediaDBUIQContacts(ID);
					mediaDBs.AddMediaDB(mdb);
				}

				// add path to device pictures 
				CreateMediaDBFileSystem("43D5CD3B-E362-446a-8844-4858B16F1C79", MediaTypeFlags.Pictures, DeviceCapabilities.PicturesLocations
					, null, true);
			
				// add path to device music
				CreateMediaDBFileSystem("04238D19-783D-48ff-BD17-FF693B87F1E6", MediaTypeFlags.Audio, DeviceCapabilities.MusicLocations
					, null, true);

				// add folder to device videos
				CreateMediaDBFileSystem("F3F19117-9834-4fba-B4BE-E66F6A48F437", MediaTypeFlags.Video, DeviceCapabilities.VideosLocations
					, null, true);
			}

			return bInit;
		}

		public override DeviceType getDeviceType()
		{
			return DeviceType.PELRINOR;
		}

		public override string getDisplayName()
		{
			return deviceCore.getDisplayName();
		}


		/// <summary>
		/// These folder names keep a trailing backslash, unlike the bare names the Symbian
		/// subclasses return.
		/// </summary>
		protected override string GetMusicFolderName()
		{
			return @"Music\";
		}


		protected override string GetPicturesFolderName()
		{
			return @"PICTURE\";
		}


		protected override string GetVideoFolderName()
		{
			return @"Video\";
		}

		protected override string GetLinksXmlPath()
		{
			// Fixed absolute location of the links XML on the phone's C: drive.
			return @"C:\MEDIA FILES\Other\LorreRen.xml";
		}

		/// <summary>
		/// Usable without an instance. Unlike ConfigTags, it has no Symbian tag and no OS version
		/// or model.
		/// </summary>
		public static ArrayList GetSupportedConfigTags()
		{
			ArrayList tmArray = new ArrayList();
			tmArray.Add(Tags.Phone);
			tmArray.Add(Tags.Phone);
			tmArray.Add(Tags.PELRINOR);
			return tmArray;
		}

		public override ArrayList ConfigTags
		{
			get
			{
				// Tags are built once and cached in m_configTags, so later reads do not ask the
				// device core again.
				if (m_configTags == null)
				{
					m_configTags = new ArrayList();
					m_configTags.Add(Tags.Phone);
					m_configTags.Add(Tags.Phone);
					m_configTags.Add(Tags.Symbian);
					m_configTags.Add(Tags.PELRINOR);

					// With no device core, only the fixed tags above are returned.
					if (deviceCore != null)
					{
						object osVer = deviceCore.getOperatingSystemVersion();
						if (osVer != null)
						{
							m_configTags.Add(osVer);
						}
						object model = deviceCore.getPhoneModel();
						if (model != null)
						{
							m_configTags.Add(model);
						}
					}
				}
				return m_configTags;
			}
		}


		/// <summary>
		/// Installs the client package from the PathGenerator path. A missing file and a failed
		/// install both add a DeviceClientUploadException and return false.
		/// </summary>
		public override bool UploadDeviceClient(ref Exception errorList)
		{
			bool bUploaded = false;
			string talvetraMediaJarPath = PathGenerator.GetLorreRenPELRINORSisPath();
			if (SafeIO.FileExists(talvetraMediaJarPath))
			{
				bUploaded = ((CDeviceCorePELRINOR)deviceCore).installApplication(talvetraMediaJarPath);
				if (bUploaded == false)
				{
					// The result of ExceptionList.Merge replaces errorList, so the caller sees it
					// through the ref parameter.
					errorList = (ExceptionList.Merge(errorList,new DeviceClientUploadException(ID)));
				}
			}
			else
			{
				errorList = (ExceptionList.Merge(errorList,new DeviceClientUploadException(ID)));
			}
			return bUploaded;
		}

		public override bool checkDeviceClient()
		{
			bool bInstalled = false;
			string talvetraMediaJarPath = PathGenerator.GetLorreRenPELRINORSisPath();
			// Asks the device core using the same package path that UploadDeviceClient installs
			// from.
			bInstalled = ((CDeviceCorePELRINOR)deviceCore).isAppInstalled(talvetraMediaJarPath);
			return bInstalled;
		}

		public override string correctDevicePath(string devPath)
		{
			// TrimEnd removes every trailing backslash. Example: E:\Music\ becomes E:\Music, and
			// E:\ becomes E:.
			return devPath.TrimEnd('\\');
		}

		protected override bool IsValidLocation(string location, string storagePath)
		{
			// Any storage rooted on C: accepts every location on C:, while other storages need the
			// location to start with their full path. The comparison ignores case. Example:
			// storage C:\Data\ accepts c:\media files\x because only C:\ is compared.
			string storagePathStart = (storagePath.StartsWith(@"C:\")) ? @"C:\" : storagePath;
			
			return location.ToLower().StartsWith(storagePathStart.ToLower());
		}

		public override string removeRootFromPath(string path)
		{
			string newPath = path;
			// Before initializeDevice the space is null, and the path comes back unchanged.
			if (m_deviceSpace != null)
			{
				foreach(DeviceStorage storage in m_deviceSpace.m_storages)
				{
					string storagePath = storage.StoragePath;
					// For a C: storage, the C:\Media files\ prefix is stripped first,
					// case-sensitively. Example: C:\Media files\Music\a.mp3 becomes Music\a.mp3.
					if (storagePath.StartsWith(@"C:\"))
					{
						string mf = @"C:\Media files\";
						if (path.StartsWith(mf))
						{
							newPath = path.Substring(mf.Length);
							break;
						}
					}
					// Otherwise the first storage whose root prefixes the path wins. A path that
					// matches no storage is returned as given.
					if (path.StartsWith(storagePath))
					{
						newPath = path.Substring(storagePath.Length);
						break;
					}
				} 
			}
			return newPath;
		}

		public override bool NeedReboot()
		{
			// When the device core reports a positive saved-contacts count, its isCMRuns result
			// replaces the base answer in either direction.
			bool res = base.NeedReboot();
			
			// for contacts 
			CDeviceCorePELRINOR devicePELRINOR = deviceCore as CDeviceCorePELRINOR;
			if (devicePELRINOR != null && devicePELRINOR.GetSavedContactsCount() > 0)
			{
				res = devicePELRINOR.isCMRuns();
			}
			return res;
		}

		public override void SynchronizationStarted()
		{
			// Resets the same counter that NeedReboot consults. Cores of another type are left
			// alone.
			CDeviceCorePELRINOR devicePELRINOR = deviceCore as CDeviceCorePELRINOR;
			if (devicePELRINOR != null)
			{
				devicePELRINOR.ZeroSavedContactsCounter();
			}
		}
	}
}
