/*
 * Adapts Symbian phones to the mobile-device model through a shared abstract base with S40 and S60
 * subclasses, identifying each device by its serial number. DeviceSymbian.initializeDevice builds
 * storages from the path strings the device core reports. It installs the Symbian file manager
 * plus the contacts manager the subclass returns from getContactsFileManager, then registers
 * contacts and media databases. The subclasses supply folder names, cached configuration tags, the
 * links XML path and the XML item node format. They also install and check the client through the
 * S40 or S60 calls of CDeviceCoreSymbian.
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
using TalleMex.Capabilities;
using TalleMex.Util;
using TalleMex.Util.Licensing;

namespace TalleMex.DeviceManager
{
	public abstract class DeviceSymbian : DeviceMobile
	{
		/// <summary>
		/// Called from initializeDevice only when contacts features are licensed. Subclasses return
		/// a new manager on each call.
		/// </summary>
		public abstract FileManagerContactsSymbian getContactsFileManager();
		/// <summary>
		/// Subclasses return a folder path on the phone's C: drive.
		/// </summary>
		protected abstract string GetDefaultFolder(string dirName);

		public DeviceSymbian(CDeviceCoreSymbian device) : base(device)
		{
			m_id = new DeviceIdSymbian(device.getSerialNumber());
		}

		public override bool initializeDevice()
		{
			bool bInit = base.initializeDevice();

			Logger.VerboseWrite("Symbian device storages initialization...");
			ArrayList storages = new ArrayList();
			m_deviceSpace = new DeviceSpace();
			// Storages keep the device core's order, so the first reported storage with room takes
			// new items first. Unlike PELRINOR, there is no reversal, and storages arrive as path
			// strings.
			if (deviceCore.enumStorages(storages))
			{
				foreach(string storagePath in storages)
				{
					ulong totalSpace = deviceCore.getDiskTotalSpace(storagePath);
					ulong availableSpace = deviceCore.getDiskAvailableSpace(storagePath);
					Logger.VerboseWrite("({0}): total space is {1} bytes, available space is {2} bytes",storagePath,totalSpace,availableSpace);
					DeviceStorage storage = new DeviceStorage(storagePath, totalSpace, availableSpace, deviceCore.isStorageInternal(storagePath));
					m_deviceSpace.AddStorage(storage);
				}
			}
			Logger.VerboseWrite("Symbian device storages initialization... complete");

			// Clearing before adding stops repeated initialization from accumulating managers and
			// databases.
			fileManagers.Managers.Clear();
			{
				FileManagerSymbian fm = new FileManagerSymbian(deviceCore);
				fileManagers.AddFileManager(fm);
				
				if (LicensingManager.isContactsFeaturesEnabled())
				{
					// The subclass decides which contacts manager format is used.
					FileManagerContactsSymbian fmc = getContactsFileManager();
					fileManagers.AddFileManager(fmc);
				}
			}
			mediaDBs.MediaDBs.Clear();
			{
				if (LicensingManager.isContactsFeaturesEnabled())
				{
					// The same S60 contacts database type is registered for both S40 and S60
					// devices.
					MediaDBS60Contacts mdb = new MediaDBS60Contacts(ID);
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
			return DeviceType.Symbian;
		}

		public override string getDisplayName()
		{
			return deviceCore.getDisplayName();
		}
		
		/// <summary>
		/// Narrows the picture and video size capabilities to the screen size already held in
		/// devCap. It queries nothing from the device and returns true.
		/// </summary>
		public override bool getDeviceCapabilities(DeviceCapabilities devCap)
		{
			PictureDimensions screenSize = devCap.ScreenSize;
			PictureDimensions minimalImageSize = new PictureDimensions(0, 0);
			PictureDimensionsCapability minimalizedImages = new PictureDimensionsCapability(minimalImageSize, screenSize, screenSize);
			// The existing size capability is multiplied by the range from 0x0 up to the screen
			// size, and the result replaces it.
			devCap.PictureCapabilities.Size = devCap.PictureCapabilities.Size * minimalizedImages;
			// Videos use MinimalVideoDimensions as the lower bound instead of 0x0.
			PictureDimensionsCapability cVideoSize = new PictureDimensionsCapability(MinimalVideoDimensions, devCap.ScreenSize, devCap.ScreenSize);
			devCap.VideoCapabilities.Size = devCap.VideoCapabilities.Size * cVideoSize;

			return true;
		}

		public override string correctDevicePath(string devPath)
		{
			// Null and paths of two characters or fewer, such as C:, come back unchanged. Longer
			// paths lose every trailing backslash. Example: E:\Sounds\ becomes E:\Sounds, and E:\
			// becomes E:.
			if(devPath!=null)
			{
				if(devPath.Length>2)
					return devPath.TrimEnd('\\');
			}
			return devPath;
		}

		/// <summary>
		/// Lists the fixed tags of both subclasses, including S40 and SymbianS60, without needing
		/// an instance.
		/// </summary>
		public static ArrayList GetSupportedConfigTags()
		{
			ArrayList tmArray = new ArrayList();
			tmArray.Add(Tags.Phone);
			tmArray.Add(Tags.Phone);
			tmArray.Add(Tags.Symbian);
			tmArray.Add(Tags.S40);
			tmArray.Add(Tags.SymbianS60);
			return tmArray;
		}
	}

	public class DeviceSymbianS40 : DeviceSymbian
	{

		public DeviceSymbianS40(CDeviceCoreSymbian device) : base(device) {}

		public override FileManagerContactsSymbian getContactsFileManager()
		{
			// The cast relies on deviceCore being the CDeviceCoreSymbian given to the constructor.
			return new FileManagerContactsS40((CDeviceCoreSymbian)deviceCore);
		}

		/// <summary>
		/// Bare folder names without separators, unlike PELRINOR's names.
		/// </summary>
		protected override string GetMusicFolderName()
		{
			return "predefmusic";
		}


		protected override string GetPicturesFolderName()
		{
			return "predefphotos";
		}


		protected override string GetVideoFolderName()
		{
			return "predefvideos";
		}

		public override ArrayList ConfigTags
		{
			// Tags are built once and cached; if the OS version is unknown the S40 tag
			// stands in so configuration matching still has a version tag.
			get
			{
				if (m_configTags == null)
				{
					m_configTags = new ArrayList();
					m_configTags.Add(Tags.Phone);
					m_configTags.Add(Tags.Phone);
					m_configTags.Add(Tags.Symbian);

					if (deviceCore != null)
					{
						object osVer = deviceCore.getOperatingSystemVersion();
						if (osVer != null)
						{
							m_configTags.Add(osVer);
						}
						else
						{
							m_configTags.Add(Tags.S40);
						}
						object model = deviceCore.getPhoneModel();
						if (model != null)
						{
							m_configTags.Add(model);
						}
					}
					else
					{
						// With no device core, the S40 tag still fills the version slot, and no
						// model is added.
						m_configTags.Add(Tags.S40);
					}
				}
				return m_configTags;
			}
		}

		protected override string GetDefaultFolder(string dirName)
		{
			return String.Format(@"\\C:\predefgallery\{0}", String.Empty);
		}

		/// <summary>
		/// S40 installation needs both the JAR and the JAD file. If either is missing, or
		/// installAppToS40 fails, a DeviceClientUploadException is merged into errorList and false
		/// is returned.
		/// </summary>
		public override bool UploadDeviceClient(ref Exception errorList)
		{
			bool bUploaded = false;
			string TalvetraMediaJarPath = PathGenerator.GetLorreRenJarPath();
			string talvetraMediaJadPath = PathGenerator.GetLorreRenJadPath();
			if (SafeIO.FileExists(talvetraMediaJadPath) && SafeIO.FileExists(TalvetraMediaJarPath))
			{
				bUploaded = ((CDeviceCoreSymbian)deviceCore).installAppToS40(TalvetraMediaJarPath, talvetraMediaJadPath);
				if (bUploaded == false)
				{
					errorList = (ExceptionList.Merge(errorList, new DeviceClientUploadException(ID)));
				}
			}
			else
			{
				errorList = (ExceptionList.Merge(errorList, new DeviceClientUploadException(ID)));
			}
			return bUploaded;
		}

		public override bool checkDeviceClient()
		{
			bool bInstalled = false;
			string TalvetraMediaJarPath = PathGenerator.GetLorreRenJarPath();
			string TalvetraMediaJadPath = PathGenerator.GetLorreRenJadPath();
			// Checks with the same JAR and JAD paths used for installation.
			bInstalled = ((CDeviceCoreSymbian)deviceCore).isAppInstalledToS40(TalvetraMediaJarPath, TalvetraMediaJadPath);
			return bInstalled;
		}

		protected override string GetLinksXmlPath()
		{
			// The links XML sits inside the predefmusic folder that GetMusicFolderName names.
			return @"\\C:\predefgallery\predefmusic\LorreRen.xml";
		}

		/// <summary>
		/// Builds an Item element with a Name from the display name and a Path from the device
		/// path. Example: \\C:\predefgallery\predefmusic\a.mp3 becomes
		/// C:/predefgallery/predefmusic/a.mp3.
		/// </summary>
		protected override XmlNode CreateNode(XmlDocument doc, MediaCollectionItem item, PathFileSystem itemPath)
		{
			XmlNode curNode = doc.CreateElement("Item");
			XmlAttribute curAttr = (XmlAttribute)doc.CreateNode(XmlNodeType.Attribute, "Name", null);
			curAttr.Value = item.displayName;
			curNode.Attributes.Append(curAttr);

			curAttr = (XmlAttribute)doc.CreateNode(XmlNodeType.Attribute, "Path", null);
			curAttr.Value = itemPath.devicePath.TrimStart("\\".ToCharArray());
			// Only the S40 node turns backslashes into forward slashes. The S60 and Windows Mobile
			// nodes keep backslashes.
			curAttr.Value = curAttr.Value.Replace('\\', '/');
			curNode.Attributes.Append(curAttr);
			return curNode;
		}
	}

	public class DeviceSymbianS60 : DeviceSymbian
	{

		public DeviceSymbianS60(CDeviceCoreSymbian device) : base(device)
		{
		}

		public override FileManagerContactsSymbian getContactsFileManager()
		{
			return new FileManagerContactsS60((CDeviceCoreSymbian)deviceCore);
		}

		protected override string GetMusicFolderName()
		{
			return "Sounds";
		}


		protected override string GetPicturesFolderName()
		{
			return "Images";
		}


		protected override string GetVideoFolderName()
		{
			return "Videos";
		}

		protected override string GetDefaultFolder(string dirName)
		{
			// Example: dirName Images gives \\C:\Data\Images.
			return String.Format(@"\\C:\Data\{0}", dirName);
		}

		public override ArrayList ConfigTags
		{
			get
			{
				// Built once and cached, so later reads return the same list.
				if (m_configTags == null)
				{
					m_configTags = new ArrayList();
					m_configTags.Add(Tags.Phone);
					m_configTags.Add(Tags.Phone);
					m_configTags.Add(Tags.Symbian);

					if (deviceCore != null)
					{
						object osVer = deviceCore.getOperatingSystemVersion();
						// S60 uses the SymbianS60 tag rather than the S40 tag when the OS
						// version is missing.
						if (osVer!=null)
						{
							m_configTags.Add(osVer);
						}
						else
						{
							m_configTags.Add(Tags.SymbianS60);
						}
						object model = deviceCore.getPhoneModel();
						if (model != null)
						{
							m_configTags.Add(model);
						}
					}
					else
					{
						// With no device core, the SymbianS60 tag is still added, so a
						// version-like tag is present.
						m_configTags.Add(Tags.SymbianS60);
					}
				}
				return m_configTags;
			}
		}

		/// <summary>
		/// S60 installs a single SIS package. A missing file or a failed installAppToS60 merges a
		/// DeviceClientUploadException into errorList and returns false.
		/// </summary>
		public override bool UploadDeviceClient(ref Exception errorList)
		{
			bool bUploaded = false;
			string talvetraMediaJarPath = PathGenerator.GetLorreRenSisPath();
			if (SafeIO.FileExists(talvetraMediaJarPath))
			{
				bUploaded = ((CDeviceCoreSymbian)deviceCore).installAppToS60(talvetraMediaJarPath);
				if (bUploaded == false)
				{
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
			// Checks with the same SIS path that UploadDeviceClient installs from.
			bInstalled = ((CDeviceCoreSymbian)deviceCore).isAppInstalledToS60(PathGenerator.GetLorreRenSisPath());
			return bInstalled;
		}

		protected override string GetLinksXmlPath()
		{
			return @"\\C:\Data\Others\LorreRen.xml";
		}

		protected override XmlNode CreateNode(XmlDocument doc, MediaCollectionItem item, PathFileSystem itemPath)
		{
			XmlNode curNode = doc.CreateElement("Item");
			XmlAttribute curAttr = (XmlAttribute)doc.CreateNode(XmlNodeType.Attribute, "Name", null);
			curAttr.Value = item.displayName;
			curNode.Attributes.Append(curAttr);

			curAttr = (XmlAttribute)doc.CreateNode(XmlNodeType.Attribute, "Path", null);
			// Only leading backslashes are removed. Example: \\C:\Data\Images\a.jpg becomes
			// C:\Data\Images\a.jpg, and inner backslashes stay.
			curAttr.Value = itemPath.devicePath.TrimStart("\\".ToCharArray());
			curNode.Attributes.Append(curAttr);

			return curNode;
		}
	}
}
