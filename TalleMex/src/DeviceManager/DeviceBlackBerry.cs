/*
 * Represents a BlackBerry device on top of DeviceMobile: the constructor builds the device id from
 * the core device, and initializeDevice fills the storage list, file managers and media databases
 * in the order the later steps depend on. The storage paths collected into m_deviceSpace are what
 * CreateMediaDBFileSystem checks locations against, and the location lists come from the
 * DeviceCapabilities filled by the base call, so both must be ready before the three file system
 * media DBs are created. Fixed folder names, the app directory and config tags are supplied
 * through overrides.
 */
using System;
using System.Collections;
using TalleMex.Util;
using TalleMex.Media.Pathes;
using TalleMex.FileManagers;
using TalleMex.Devices;
using TalleMex.Engine.DeviceProfiles;
using IxvaRex;
using TalleMex.Media;
using TalleMex.Media.MediaDBs;
using System.Xml;

namespace TalleMex.DeviceManager
{
    /// <summary>
    /// initializeDevice casts deviceCore to CDeviceCoreBlackBerry, so instances are expected to
    /// hold that core type.
    /// </summary>
    public class DeviceBlackBerry : DeviceMobile
    {
        public DeviceBlackBerry(IxvaRex.CDeviceCoreBlackBerry device) : base(device)
        {
            // The base constructor stores device as deviceCore but does not assign m_id, so the id
            // is set here.
            m_id = new DeviceIdBlackBerry(device.getDeviceId());
        }

        // general functions
        public override bool initializeDevice()
        {
            // init access to media file locations
            bool success = base.initializeDevice();

            // Get Device Storage info
            ArrayList lstStorage=new ArrayList();        
            // A fresh DeviceSpace replaces any earlier one on each call, so storages are not
            // listed twice after repeated initialization.
            m_deviceSpace=new DeviceSpace();
            // When enumStorages fails, m_deviceSpace stays empty and no location later matches a
            // storage, so the file system media DBs get no locations. The returned value still
            // reflects only the base call.
            if(deviceCore.enumStorages(lstStorage))
            {
                foreach(String storage in lstStorage)
                {
                    // Total and available space are read per storage and recorded, together with
                    // whether the storage is internal, for later space queries and AddItem
                    // choices.
                    UInt64 storageMax = deviceCore.getDiskTotalSpace(storage);
                    UInt64 storageAvailable = deviceCore.getDiskAvailableSpace(storage);
                    DeviceStorage newStorage = new DeviceStorage(
                                                        storage, 
                                                        storageMax, 
                                                        storageAvailable, 
                                                        deviceCore.isStorageInternal(storage));
                    m_deviceSpace.AddStorage(newStorage);
                }
            }

            // Clearing first keeps repeated initialization from stacking duplicate file managers.
            fileManagers.Managers.Clear();
            FileManagerBlackBerry fmBlackBerry = new FileManagerBlackBerry(deviceCore);
            fileManagers.AddFileManager(fmBlackBerry);
            // The cast throws InvalidCastException if deviceCore holds another core type.
            fileManagers.AddFileManager(new FileManagerContactsBlackberry((CDeviceCoreBlackBerry)deviceCore));

            // contacts, then the media folders; cleared so repeated initialization keeps one of each
            mediaDBs.MediaDBs.Clear();
            MediaDBBlackberryContacts mdbContacts = new MediaDBBlackberryContacts(ID);
            // The contacts DB is added only when both licensing checks in isLicensedMediaDB pass.
            if (isLicensedMediaDB(mdbContacts))
                mediaDBs.AddMediaDB(mdbContacts);

            // pictures
            CreateMediaDBFileSystem("43D5CD3B-E362-446a-8844-4858B16F1C79",
                                    MediaTypeFlags.Pictures,
                                    DeviceCapabilities.PicturesLocations,
                                    null,
                                    true);
            // music (audio)
            CreateMediaDBFileSystem("04238D19-783D-48ff-BD17-FF693B87F1E6",
                                    MediaTypeFlags.Audio,
                                    DeviceCapabilities.MusicLocations,
                                    null,
                                    true);
            // movies (video)
            CreateMediaDBFileSystem("F3F19117-9834-4fba-B4BE-E66F6A48F437",
                                    MediaTypeFlags.Video,
                                    DeviceCapabilities.VideosLocations,
                                    null,
                                    true);

            // Only the base initialization result is returned; storage, file manager and media DB
            // setup do not affect it.
            return success;
        }

        // other device abstract functions
        public override DeviceType getDeviceType()
        {
            return DeviceType.BlackBerry;
        }

        public override string getDisplayName()
        {
            return deviceCore.getDisplayName();
        }

        public static String GetAppDirectory()
        {
            // Fixed app directory on the device; GetLinksXmlPath appends "data/lorreren.xml" to
            // it.
            return "fs:/mod/lorreren/" ;
        }

        public override char GetPathDelimiter()
        {
            return '/';
        }

        protected String getMediaFolderName()
        {
            // Prefix for the three media folder names; for example, "shared/" + "my music" gives
            // "shared/my music", which is what GetMediaFolderByType returns for audio.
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

        /// <summary>
        /// Static list of platform tags that ConfigTags starts from; each call builds a new list.
        /// </summary>
        public  static ArrayList GetSupportedConfigTags()
        {
            ArrayList tags = new ArrayList();
            tags.Add(Tags.Phone);
            tags.Add(Tags.Phone);
            tags.Add(Tags.BlackBerry);
            return tags;
        }

        public override ArrayList ConfigTags
        {
            get
            {
                // The list is built once and cached. OS version and model are appended only when
                // the core is present and returns non-null values, so later changes on the device
                // are not picked up. The same instance is returned each time, so changes made by a
                // caller persist.
                if (m_configTags == null)
                {
                    m_configTags = GetSupportedConfigTags();
                    if (deviceCore != null)
                    {
                        Object osVersion = deviceCore.getOperatingSystemVersion();
                        if (osVersion != null)
                            m_configTags.Add(osVersion);
                        Object modelName = deviceCore.getPhoneModel();
                        if (modelName != null)
                            m_configTags.Add(modelName);
                    }
                }
                return m_configTags;
            }

        }

        public override bool UploadDeviceClient(ref System.Exception errorList)
        {
            // No client is uploaded for this device; false is returned and errorList is left
            // untouched.
            return false;
        }
        public override bool checkDeviceClient()
        { 
            // Reports the device client as present without querying the device.
            return true;
        }

        /// <summary>
        /// Writes an AppInfo root with one AppVersion element whose major, minor, build and
        /// revision attributes are the application version parts as strings; for example, Major 2
        /// and Minor 1 become major="2" and minor="1". doc.Save replaces any file already at the
        /// path.
        /// </summary>
        protected void GenerateConfigFile(String strConfigFilePath)
        {
        
	        Version version = TalleMex.Util.version.getAppVersion();

            XmlDocument doc =new XmlDocument();
            XmlNode rootNode=doc.CreateElement(@"AppInfo");
            // AppendChild returns the appended node, so rootNode keeps referring to the attached
            // element.
            rootNode=doc.AppendChild(rootNode);

            XmlNode ver=doc.CreateElement(@"AppVersion");
            ver=rootNode.AppendChild(ver);
            XmlAttribute attMajor=(XmlAttribute)doc.CreateNode(XmlNodeType.Attribute,"major",null);
            attMajor.Value=version.Major.ToString();
            ver.Attributes.Append(attMajor);
            XmlAttribute attMinor=(XmlAttribute)doc.CreateNode(XmlNodeType.Attribute,"minor",null);
            attMinor.Value=version.Minor.ToString();
            ver.Attributes.Append(attMinor);
            XmlAttribute attBuild=(XmlAttribute)doc.CreateNode(XmlNodeType.Attribute,"build",null);
            attBuild.Value=version.Build.ToString();
            ver.Attributes.Append(attBuild);
            XmlAttribute attRevision=(XmlAttribute)doc.CreateNode(XmlNodeType.Attribute,"revision",null);
            attRevision.Value=version.Revision.ToString();
            ver.Attributes.Append(attRevision);

            doc.Save(strConfigFilePath);
        }

        public override string correctDevicePath(String devPath)
        {
            // no need to correct path
            return devPath;
        }
    }
}
