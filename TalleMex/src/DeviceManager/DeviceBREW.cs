/*
 * Adapts the generic mobile device model to a BREW handset, with every device query and transfer
 * going through a CDeviceCoreBREW core. initializeDevice must run first: it rebuilds the storage
 * list from the core and replaces the file managers and media databases the base class keeps.
 * Folder and config paths are built by joining the fixed app directory or the shared media prefix
 * with relative names. Client installation writes a local XML version file, uploads the client
 * files and then re-registers the device under the id the core reports afterwards.
 * GetDeviceClientVersion reads that same XML layout back.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;

using TalleMex.Media;
using TalleMex.Media.Pathes;
using TalleMex.Media.MediaDBs;
using TalleMex.FileManagers;
using TalleMex.Util;

using IxvaRex;

namespace TalleMex.DeviceManager
{
	public class DeviceBREW : DeviceMobile
	{
		/// <summary>
		/// The id is read from the core once here; UploadDeviceClient replaces it later if the core
		/// reports a new one.
		/// </summary>
		public DeviceBREW(CDeviceCoreBREW device) : base(device)
		{
			m_id = new DeviceIdBREW(device.getDeviceId());
		}


		public override bool initializeDevice()
		{
			// The method returns the base result; the storage, manager and database setup below
			// always runs and does not change it.
			bool bReturn = base.initializeDevice();

			// Initialize device space
			ArrayList storageList = new ArrayList();
			// A fresh DeviceSpace is built on each call, so repeated initialization does not
			// duplicate storages; if enumStorages fails, the space stays empty.
			m_deviceSpace = new DeviceSpace();
			
			if(deviceCore.enumStorages(storageList))
			{
				string sStorage;
				foreach(object sObj in storageList)
				{
					sStorage = (string)sObj;
					ulong dTotalSpace = deviceCore.getDiskTotalSpace(sStorage);
					ulong dAvailableSpace = deviceCore.getDiskAvailableSpace(sStorage);

					DeviceStorage newStorage = new DeviceStorage(sStorage, dTotalSpace, dAvailableSpace, deviceCore.isStorageInternal(sStorage));
					m_deviceSpace.AddStorage(newStorage);
				}
			}

			// Initialize all the file managers
			fileManagers.Managers.Clear();
			{
				// Create an instance of file manager for a BREW device
				FileManagerBREW newFileManager = new FileManagerBREW(deviceCore);
				// The manager list was cleared just above, so afterwards it holds only this file
				// manager and the contacts manager added next.
				fileManagers.AddFileManager(newFileManager);						

				FileManagerContactsBREW newFileManager2 = new FileManagerContactsBREW( (CDeviceCoreBREW) deviceCore );
				fileManagers.AddFileManager( newFileManager2 );						

				// Initialize all the media data bases
				mediaDBs.MediaDBs.Clear();
				{
					// create an instance of media DB for BREW device
					MediaDBBREWContacts newMediaDB2 = new MediaDBBREWContacts(ID);
					// The contacts database is registered under the current device ID, before the
					// three file-system databases below.
					mediaDBs.AddMediaDB( newMediaDB2 );					
				
					// transfer to default locations configurations to the media DB
					CreateMediaDBFileSystem("43D5CD3B-E362-446a-8844-4858B16F1C79", MediaTypeFlags.Pictures , DeviceCapabilities.PicturesLocations, null, true);
					CreateMediaDBFileSystem("04238D19-783D-48ff-BD17-FF693B87F1E6", MediaTypeFlags.Audio, DeviceCapabilities.MusicLocations, null, true);
					CreateMediaDBFileSystem("F3F19117-9834-4fba-B4BE-E66F6A48F437", MediaTypeFlags.Video, DeviceCapabilities.VideosLocations, null, true);
				}
			}	
		
			return bReturn;
		}		

		/// <summary>
		/// Abort the ongoing Synchronizing.
		/// </summary>
		public override bool AbortSynchronizing()
		{
			// If deviceCore is null the cast yields null, and the method reports false instead of
			// aborting.
			CDeviceCoreBREW deviceCoreBREW = (CDeviceCoreBREW)deviceCore;
			if (deviceCoreBREW == null)			
				return false;
			
			return deviceCoreBREW.AbortDeviceTransactions(false);	
		}

		public override DeviceType getDeviceType()
		{
			return DeviceType.BREW;
		}

		public override string getDisplayName()
		{			
			return deviceCore.getDisplayName();						
		}

		public static string GetAppDirectory()
		{
			// Fixed root of the client application on the device; GetLinksXmlPath appends to it,
			// giving fs:/mod/lorreren/data/lorreren.xml.
			return "fs:/mod/lorreren/";
		}

		public override char GetPathDelimiter()
		{
			return '/';
		}

        public override PathFileSystem GetPathFileSystem(DeviceIdGeneric targetDeviceId, string newFilePath)
		{
			return new PathFileSystemBREW( targetDeviceId, newFilePath );
		}

		protected string getMediaFolderName()
		{
			// Relative prefix shared by the three media folder names; for example,
			// GetMusicFolderName yields shared/my music.
			return "shared/";
		}

		protected override string GetLinksXmlPath()
		{
			return GetAppDirectory() + "data/lorreren.xml";
		}

		protected override string GetMusicFolderName()
		{
			return getMediaFolderName() + "my music";
		}

		protected override string GetPicturesFolderName()
		{
			return getMediaFolderName() + "my photos";
		}

		protected override string GetVideoFolderName()
		{
			return getMediaFolderName() + "my video";
		}

		public static ArrayList GetSupportedConfigTags()
		{
			ArrayList configTags = new ArrayList();
			configTags.Add(Devices.Tags.Phone);
			configTags.Add(Devices.Tags.BREW);
			configTags.Add(Devices.Tags.BREW);

			return configTags;
		}

		public override ArrayList ConfigTags
		{
			get
			{
				// Built lazily once and cached, so later reads return the same list instance. If
				// deviceCore is null on the first read, the cached list never gains the OS version
				// or phone model.
				if(m_configTags == null)
				{				
					m_configTags = GetSupportedConfigTags();
					
					if(deviceCore != null)
					{
						// Each device value is appended only when the core returns one, so up to
						// two device-specific entries follow the supported tags.
						object brewVersion = deviceCore.getOperatingSystemVersion();
						if(brewVersion != null)
							m_configTags.Add(brewVersion);

						object phoneModel = deviceCore.getPhoneModel();
						if(phoneModel != null)
							m_configTags.Add(phoneModel);
					}
				}

				return m_configTags;
			}
		}

		public override bool UploadDeviceClient(ref Exception errorList)
		{
			CDeviceCoreBREW deviceCoreBREW = (CDeviceCoreBREW)deviceCore;
			if (deviceCoreBREW == null)			
				return false;

			// Generate our configuration file
			string strConfigFile = Path.Combine(PathGenerator.GetAppDirectory(), PathGenerator.GetBREWConfigFileName());
			// The local version file is written before the upload starts, at the same path
			// GetDeviceClientVersion later parses.
			GenerateConfigFile(strConfigFile);

			ArrayList clientFiles = PathGenerator.GetLorreRenBREWDistrFiles();

            bool bResult = deviceCoreBREW.UploadDeviceClient(clientFiles);
			if (bResult)
			{
				// After a successful upload the id is re-read from the core, and the device
				// manager is asked to swap the old id for the new one; its result becomes the
				// return value.
				DeviceIdBREW deviceIdOld = (DeviceIdBREW)ID;
								
				ID = new DeviceIdBREW(deviceCoreBREW.getDeviceId());
				
				bResult = DeviceManager.Instance.UpdateActiveDevice(deviceIdOld, ID);
			}

			return bResult;			
		}

		public override bool checkDeviceClient()
		{
			bool retVal = ((CDeviceCoreBREW)deviceCore).checkDeviceClient(PathGenerator.GetBREWAddressBookServiceName());
			return retVal;
		}

		protected void GenerateConfigFile(String strConfigFilePath)
		{
            Version oAppVersion = version.getAppVersion();

			XmlDocument doc = new XmlDocument();

			XmlNode appInfoNode = doc.CreateElement("AppInfo");
			appInfoNode = doc.AppendChild(appInfoNode);
			
			XmlNode appVersion = doc.CreateElement("AppVersion");			
			appVersion = appInfoNode.AppendChild(appVersion);			
		   
			XmlAttribute xmlAttr = (XmlAttribute) doc.CreateNode(XmlNodeType.Attribute, "major", null);
			xmlAttr.Value = oAppVersion.Major.ToString();
			appVersion.Attributes.Append(xmlAttr);

			xmlAttr = (XmlAttribute) doc.CreateNode(XmlNodeType.Attribute, "minor", null);
			xmlAttr.Value = oAppVersion.Minor.ToString();
			appVersion.Attributes.Append(xmlAttr);

			xmlAttr = (XmlAttribute) doc.CreateNode(XmlNodeType.Attribute, "build", null);
			xmlAttr.Value = oAppVersion.Build.ToString();
			appVersion.Attributes.Append(xmlAttr);

			xmlAttr = (XmlAttribute) doc.CreateNode(XmlNodeType.Attribute, "revision", null);
			xmlAttr.Value = oAppVersion.Revision.ToString();
			appVersion.Attributes.Append(xmlAttr);		   

			doc.Save(strConfigFilePath);
		}

		public override Version GetDeviceClientVersion()
		{
			Version appVersion = null;
			
			// Load our configuration file from the device
			string strConfigFile = Path.Combine(PathGenerator.GetAppDirectory(), PathGenerator.GetBREWConfigFileName());
			// Parsing is attempted only when the core reports the load succeeded; otherwise the
			// method returns null.
			bool bResult = ((CDeviceCoreBREW)deviceCore).LoadConfigFile(strConfigFile);

			// Our configuration file exists in the device so proceed to parse it
			if (bResult)
			{
				XmlDocument doc = new XmlDocument();
				// With no resolver, Load does not fetch external references named in the file.
				doc.XmlResolver = null;
				try
				{
					doc.Load(strConfigFile);

					String strXPath = "//AppInfo/AppVersion";
					XmlNode SenderInfo = doc.SelectSingleNode(strXPath);
					// Attributes are read by position, relying on the order GenerateConfigFile
					// wrote them; a missing node or fewer than four attributes leaves the result
					// null.
					if ((SenderInfo != null) && (SenderInfo.Attributes.Count >= 4))
					{								
						int iMajor = Convert.ToInt32(SenderInfo.Attributes[0].Value);
						int iMinor = Convert.ToInt32(SenderInfo.Attributes[1].Value);
						int iBuild = Convert.ToInt32(SenderInfo.Attributes[2].Value);
						int iRevision = Convert.ToInt32(SenderInfo.Attributes[3].Value);

						appVersion = new Version(iMajor, iMinor, iBuild, iRevision);
					} 
				}
				catch (System.Xml.XmlException xmlEx)
				{	
					// Only XmlException is caught here; it is logged and the method returns null.
					Logger.Write("Exception occurs when getting device client version from xml. \"{0}\"\n{1}", 
						Logger.LogStyle.none, xmlEx, xmlEx.StackTrace);
				}			
			}

			return appVersion;
		}

		public override string correctDevicePath(string devPath)
		{
			// BREW paths are passed through unchanged.
			return devPath;
		}
	}
}
