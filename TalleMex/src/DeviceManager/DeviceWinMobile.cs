/*
 * Adapts Windows Mobile devices to the mobile-device model, identifying each one by a GUID read
 * from the device core. initializeDevice keeps only storages larger than 1 MB and registers the
 * file managers and file-system media databases. It then adds the contacts and Windows Media
 * Player databases only when they are licensed and supported. IsValidLocation reserves locations
 * under \Storage Card for the storage with exactly that path, and correctDevicePath trims trailing
 * separators. Capabilities come from the device's screen size, and client install and check go
 * through the device core's contacts DLL calls.
 */
using System;
using System.Collections;
using System.Xml;

using IxvaRex;
using TalleMex.DeviceManager;
using TalleMex.FileManagers;
using TalleMex.Devices;
using TalleMex.Media;
using TalleMex.Media.MediaDBs;
using TalleMex.Media.Formats.Codecs;
using TalleMex.Media.Exceptions;
using TalleMex.Media.Pathes;
using TalleMex.Size;
using TalleMex.Capabilities;
using TalleMex.Util;
using TalleMex.Util.Licensing;



namespace TalleMex.DeviceManager
{
	public class DeviceWinMobile : DeviceMobile
	{
		/// <summary>
		/// 1 MB. A storage whose total size is at or below this is not tracked. Example: exactly
		/// 1048576 bytes is excluded.
		/// </summary>
		private const ulong mimimumFlashCardSize = 1 * 1024 * 1024;
		/// <summary>
		/// Root of the card folder. Locations under it match only the storage with exactly this
		/// path.
		/// </summary>
		private const string storageCard = "\\Storage Card";

		public DeviceWinMobile(CDeviceCoreGeneric device) : base(device)
		{
			// getDeviceId fills the GUID by ref. The core passed in must be a
			// CDeviceCoreWinMobile, although the parameter type is wider.
			Guid devId = new Guid();
			(device as CDeviceCoreWinMobile).getDeviceId(ref devId);
			m_id = new DeviceIdWinMobile(devId);
		}

		public override bool initializeDevice()
		{
			bool bInit = base.initializeDevice();

			ArrayList storagesPathes = new ArrayList();
			m_deviceSpace = new DeviceSpace();
			if (deviceCore.enumStorages(storagesPathes))
			{
				foreach(string storagePath in storagesPathes)
				{
					ulong totalSpace = deviceCore.getDiskTotalSpace(storagePath);
					// Example: a 512 KB storage is skipped, so DeviceSpace never places items
					// there.
					if (totalSpace > mimimumFlashCardSize)
					{
						ulong availableSpace = deviceCore.getDiskAvailableSpace(storagePath);
						DeviceStorage storage = new DeviceStorage(storagePath, totalSpace, availableSpace, deviceCore.isStorageInternal(storagePath));
						m_deviceSpace.AddStorage(storage);				
					}
				}
			}
			
			fileManagers.Managers.Clear();
			{
				FileManagerWinMobile fm = new FileManagerWinMobile(deviceCore);
				fileManagers.AddFileManager(fm);

				if (LicensingManager.isContactsFeaturesEnabled())
				{
					FileManagerContactsWinMobile fmc = new FileManagerContactsWinMobile((CDeviceCoreWinMobile)deviceCore);
					fileManagers.AddFileManager(fmc);
				}
			}
			mediaDBs.MediaDBs.Clear();
			{
				// Video and music get a display name and false as their last argument, while
				// pictures use null and true, as on the Symbian devices.
				if (m_deviceSpace != null)
				{
					// add path to device videos folder
					CreateMediaDBFileSystem("F3F19117-9834-4fba-B4BE-E66F6A48F437", MediaTypeFlags.Video, DeviceCapabilities.VideosLocations
						, "Windows Mobile File System", false);

					// add path to device music
					CreateMediaDBFileSystem("04238D19-783D-48ff-BD17-FF693B87F1E6", MediaTypeFlags.Audio, DeviceCapabilities.MusicLocations
						, "Windows Mobile File System", false);

					// add path to device pictures 
					CreateMediaDBFileSystem("43D5CD3B-E362-446a-8844-4858B16F1C79", MediaTypeFlags.Pictures, DeviceCapabilities.PicturesLocations
						, null, true);
				}
			}

			// The contacts DB passes three gates in order: licensing, CanInitializePOOM on the
			// core, then isLicensedMediaDB and isSupported on the database. Failing any gate
			// leaves it out.
			if (LicensingManager.isContactsFeaturesEnabled())
			{
				CDeviceCoreWinMobile wmdc = (deviceCore as CDeviceCoreWinMobile);
				if (wmdc.CanInitializePOOM())
				{
					MediaDBWinMobileContacts mdbContacts = new MediaDBWinMobileContacts(ID);
					if (isLicensedMediaDB(mdbContacts))
					{
						if (mdbContacts.isSupported())
						{
							mediaDBs.AddMediaDB(mdbContacts);
						}
					}
				}
			}

			// The Windows Media Player DB does not depend on contacts licensing, but it still
			// needs isLicensedMediaDB and isSupported.
			MediaDBMobileWMP mdbWMP = new MediaDBMobileWMP(ID);
			if (isLicensedMediaDB(mdbWMP))
			{
				if (mdbWMP.isSupported())
				{
					mediaDBs.AddMediaDB(mdbWMP);
				}
			}

			return bInit;
		}

		protected override bool IsValidLocation(string location, string storagePath)
		{
			// Case-sensitive prefix match. Example: with storages \ and \Storage Card, the
			// location \Storage Card\Music is valid only for \Storage Card.
			return (location.StartsWith(storagePath) && 
				    (!location.StartsWith(storageCard) || storagePath == storageCard));
		}

		public override DeviceType getDeviceType()
		{
			return DeviceType.WinMobile;
		}

		public override string getDisplayName()
		{
			// Falls back to a fixed name when there is no device core.
			if (deviceCore != null)
			{
				return deviceCore.getDisplayName();
			}
			return "Generic Windows Mobile";
		}

		/// <summary>
		/// Reads the screen size from the device and stores it in devCap.ScreenSize. Without a
		/// device core it returns false and leaves devCap untouched.
		/// </summary>
		public override bool getDeviceCapabilities(DeviceCapabilities devCap)
		{
			if ( deviceCore != null)
			{
				Size.Size screenSize = deviceCore.getScreenSize();
				PictureDimensions screen = new PictureDimensions(screenSize.width,screenSize.height);
				PictureDimensions minimalImageSize = new PictureDimensions(0,0);
				PictureDimensionsCapability minimalizedImages =
					new PictureDimensionsCapability(minimalImageSize,screen, screen);
				devCap.ScreenSize = screen;
				devCap.PictureCapabilities.Size = devCap.PictureCapabilities.Size * minimalizedImages;
				PictureDimensionsCapability cVideoSize = new PictureDimensionsCapability(MinimalVideoDimensions, devCap.ScreenSize, devCap.ScreenSize);
				// Video size is set directly to the range from MinimalVideoDimensions up to the
				// screen, not multiplied with the existing capability.
				devCap.VideoCapabilities.Size = cVideoSize;
				return true;
			} 
			else 
			{
				return false;
			}
		}

		protected override string GetLinksXmlPath()
		{
			return @"\LorreRen\LorreRen.xml";
		}

		public override bool UploadDeviceClient(ref Exception errorList)
		{
			// The path goes straight to uploadContactsDll without a local file check. A failure
			// merges a DeviceClientUploadException built from m_id.
			string path = PathGenerator.GetLorreRenCabPath();
			bool bRes = (deviceCore as CDeviceCoreWinMobile).uploadContactsDll(path);
			if (!bRes)
			{
				errorList = (ExceptionList.Merge(errorList,new DeviceClientUploadException(m_id)));
			}

			return bRes;
		}

		public override bool checkDeviceClient()
		{
			bool bInstalled = false ;
			// Installation is judged by the core's contacts DLL check alone.
			bInstalled = (deviceCore as CDeviceCoreWinMobile).checkContactsDll();
			return bInstalled;
		}

		public static ArrayList GetSupportedConfigTags()
		{
			ArrayList	tmArray = new ArrayList();
			tmArray.Add(Tags.WindowsMobile);
			tmArray.Add(Tags.Phone);
			tmArray.Add(Tags.WindowsMobile);
			return tmArray;
		}

		public override ArrayList ConfigTags
		{
			get
			{
				if (m_configTags == null)
				{
					// GetSupportedConfigTags returns a new list on each call, so adding the OS
					// version and model here does not change later static results.
					m_configTags = GetSupportedConfigTags();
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

		protected override XmlNode CreateNode(XmlDocument doc, MediaCollectionItem item, PathFileSystem itemPath)
		{
			XmlNode curNode = doc.CreateElement("Item");
			XmlAttribute curAttr = (XmlAttribute)doc.CreateNode(XmlNodeType.Attribute,"Name",null);
			curAttr.Value = item.displayName;
			curNode.Attributes.Append(curAttr);

			curAttr = (XmlAttribute)doc.CreateNode(XmlNodeType.Attribute,"Path",null);
			// Only leading backslashes are trimmed. Example: \My Documents\a.mp3 becomes My
			// Documents\a.mp3.
			curAttr.Value = itemPath.devicePath.TrimStart('\\');
			curNode.Attributes.Append(curAttr);
			return curNode;
		}

		public override string correctDevicePath(string devPath)
		{
			// A one-character path such as \ keeps its backslash. Longer paths lose every trailing
			// backslash, so \Storage Card\ becomes \Storage Card. A null path throws.
			if (devPath.Length > 1)
			{
				return devPath.TrimEnd('\\');
			}
			return devPath;
		}
	}
}
