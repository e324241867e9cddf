/*
 * Provides the device-independent part of a device. It owns the media databases, file managers,
 * capabilities and storage space that subclasses fill during initializeDevice, and exposes them to
 * callers as copies, filtered collections or display wrappers. LoadMediaLists loads every media
 * DB, deferring those that are not ready to a second pass. CreateLinksXml and PutLinksXml turn the
 * loaded root collections into an XML tree grouped by media type and store it on the device
 * through a checked-out temp file. Space figures and AddItem calls read m_deviceSpace, which this
 * class never creates, so a subclass must set it before they are used.
 */
using System;
using System.Xml;
using System.Collections;
using System.Diagnostics;
using IxvaRex;
using TalleMex.Engine.DeviceProfiles;
using TalleMex.Media;
using TalleMex.Media.Formats.Codecs;
using TalleMex.Media.Formats.MediaFormats;
using TalleMex.Capabilities;
using TalleMex.Util;
using TalleMex.FileManagers;
using TalleMex.Media.MediaLocations;
using TalleMex.Media.Pathes;
using TalleMex.Media.IDS;
using TalleMex.Media.MediaProps;
using TalleMex.Media.Exceptions;
using TalleMex.Media.MediaDBs;
using System.IO;

namespace TalleMex.DeviceManager
{
    public abstract partial class DeviceGeneric
    {
        // const data
        protected readonly PictureDimensions MinimalVideoDimensions;

        /// <summary>
        /// Set by the id constructor or the ID setter; the parameterless constructor leaves it
        /// null.
        /// </summary>
        protected DeviceIdGeneric               m_id;
        /// <summary>
        /// Holds the media DBs; subclasses clear and refill it in initializeDevice.
        /// </summary>
        protected MediaDBCollection             mediaDBs;
        protected FileManagerCollection         fileManagers;
        /// <summary>
        /// Null until initializeDevice runs; members that read it, such as
        /// setSupportedMediaFormatsMP3Only, need that call first.
        /// </summary>
        public    DeviceCapabilities            DeviceCapabilities;
        /// <summary>
        /// Storage list used by space queries, AddItem and removeRootFromPath; only
        /// removeRootFromPath checks it for null.
        /// </summary>
        protected DeviceSpace                   m_deviceSpace;
        /// <summary>
        /// Cache for the ConfigTags overrides; null means the list has not been built yet.
        /// </summary>
        protected ArrayList                     m_configTags;

        public abstract DeviceType       getDeviceType();
        public abstract string           getDisplayName();
        public abstract ArrayList        ConfigTags { get; }
        public abstract bool             UploadDeviceClient(ref System.Exception errorList);
        public abstract bool             checkDeviceClient();
        public abstract string           correctDevicePath(String devPath);

        protected DeviceGeneric()
        {
            // A 0 by 0 minimum is fixed before Init creates the collections.
            MinimalVideoDimensions = new PictureDimensions(0, 0);
            Init();
        }

        /// <summary>
        /// this() runs first, so the collections exist before m_id is stored.
        /// </summary>
        protected DeviceGeneric(DeviceIdGeneric id) : this()
        {
            m_id = id;
        }

        // functions
        private void Init()
        {
            // Both constructors create the collections here; members below use both without null
            // checks.
            mediaDBs = new MediaDBCollection();
            fileManagers = new FileManagerCollection();
        }

        /// <summary>
        /// By default the abort is reported as done; overrides decide what stopping means.
        /// </summary>
        public virtual bool AbortSynchronizing()
        {
            return true;
        }
    
        public DeviceIdGeneric ID
        {
            get
            {
                return m_id;
            }
            set
            {
                m_id = value;
            }
        }

        /// <summary>
        /// Callers get the result of MediaDBCollection.Clone rather than the internal field.
        /// </summary>
        public MediaDBCollection getMediaDBs()
        {
            return (MediaDBCollection)mediaDBs.Clone();
        }

        /// <summary>
        /// Keeps, in order, each DB enabled for the profile. An empty collection comes back when
        /// none is enabled or when mediaDBs is null.
        /// </summary>
        public MediaDBCollection getMediaDBs(DeviceProfileId profileId)
        {
            MediaDBCollection mediaDBCollection = new MediaDBCollection();

            if(mediaDBs != null)
            {
                foreach(MediaDBGeneric mediaDB in mediaDBs.MediaDBs)
                {
                    if(mediaDB.isEnabledForProfile(profileId))
                        mediaDBCollection.AddMediaDB(mediaDB);
                }
            }
            return mediaDBCollection;
        }

        public MediaDBDisplayCollection getDisplayMediaDBs()
        {
            return new MediaDBDisplayCollection(mediaDBs);
        }

        /// <summary>
        /// Only MediaDBFileSystemIndividual entries are wrapped, each in a new MediaDBDisplay.
        /// </summary>
        public MediaDBDisplayCollection getDisplayIndividualMediaDBs()
        {
            MediaDBDisplayCollection mediaDBDisplayCollection = new MediaDBDisplayCollection();

            foreach(MediaDBGeneric mediaDB in mediaDBs.MediaDBs)
            {
                if(mediaDB is MediaDBFileSystemIndividual)
                    mediaDBDisplayCollection.AddMediaDBDisplay(new MediaDBDisplay(mediaDB));
            }
            return mediaDBDisplayCollection;
        }

        /// <summary>
        /// Same filter as the overload above, but the DB must also be enabled for profileId.
        /// </summary>
        public MediaDBDisplayCollection getDisplayIndividualMediaDBs(DeviceProfileId profileId)
        {
            MediaDBDisplayCollection mediaDBDisplayCollection = new MediaDBDisplayCollection();

            foreach(MediaDBGeneric mediaDB in mediaDBs.MediaDBs)
            {
                if( mediaDB is MediaDBFileSystemIndividual && 
                    mediaDB.isEnabledForProfile(profileId))
                    mediaDBDisplayCollection.AddMediaDBDisplay(new MediaDBDisplay(mediaDB));
            }
            return mediaDBDisplayCollection;
        }

        public MediaDBDisplayCollection getDisplayMediaDBs(DeviceProfileId profileId)
        {
            return new MediaDBDisplayCollection(mediaDBs, profileId);
        }

        public FileManagerCollection getFileManagers()
        {
            return (FileManagerCollection)fileManagers.Clone();
        }

        public virtual bool initializeDevice()
        {
            // A new capabilities object replaces the old one on every call, and the result is
            // whatever DeviceUtil.getDeviceCapabilities returns while filling it.
            DeviceCapabilities = new DeviceCapabilities();

            return DeviceUtil.getDeviceCapabilities(this, DeviceCapabilities);
        }
        /// <summary>
        /// An existing list is cleared rather than replaced, so code holding a reference to it also
        /// sees the MP3-only content.
        /// </summary>
        public virtual void setSupportedMediaFormatsMP3Only()
        {
            //Remove all format support and only support MP3
            if (DeviceCapabilities.SupportedMediaFormats==null)
                DeviceCapabilities.SupportedMediaFormats =  new ArrayList();
            else
                DeviceCapabilities.SupportedMediaFormats.Clear();


            DeviceCapabilities.SupportedMediaFormats.Add(new FormatAudio_MP3(new CodecAudio_MP3()));
        }

        public MediaDBGeneric getMediaDB(MediaDBId mediaDBId)
        {
            return mediaDBs.GetMediaDB(mediaDBId);
        }

        /// <summary>
        /// Returns null when getMediaDB finds nothing, and otherwise a new display wrapper.
        /// </summary>
        public MediaDBDisplay getDisplayMediaDB(MediaDBId mediaDBId)
        {
            MediaDBDisplay mediaDBDisplay = null;

            MediaDBGeneric mediaDB = getMediaDB(mediaDBId);

            if(mediaDB != null)
            {
                mediaDBDisplay = new MediaDBDisplay(mediaDB);
            }
            return mediaDBDisplay;
        }

        public virtual string getModelName()
        {
             return "";
        }

        public virtual bool getDeviceCapabilities(DeviceCapabilities devCap)
        {
            return false;
        }

        /// <summary>
        /// The non-short-circuit &amp; makes both licensing checks run every time; the DB counts as
        /// licensed only when both return true.
        /// </summary>
        protected bool isLicensedMediaDB(MediaDBGeneric mediaDB)
        {
            return TalleMex.Util.Licensing.LicensingManager.isLicensed(mediaDB) &
                   TalleMex.Util.Licensing.LicensingManager.isLicensed(this, mediaDB);
        }

        /// <summary>
        /// Builds an Item element with Name and Path attributes from the item's display name and
        /// device path; it is virtual so a device can emit other attributes.
        /// </summary>
        protected virtual XmlNode CreateNode(XmlDocument doc, MediaCollectionItem item, PathFileSystem itemPath)
        {
            XmlNode node = doc.CreateElement("Item"); 

            XmlAttribute attName = (XmlAttribute)doc.CreateNode(XmlNodeType.Attribute,"Name",null);
            attName.Value = item.displayName;
            node.Attributes.Append(attName);           

            XmlAttribute attPath = (XmlAttribute)doc.CreateNode(XmlNodeType.Attribute,"Path",null);
            attPath.Value = itemPath.devicePath ;    
            node.Attributes.Append(attPath);

            return node;
        }

        // generate an XML file containing device links
        public void CreateLinksXml(string xmlPath)
        {
            // The root element is SlingShot, with Music, Video and Photo children that stay in the
            // file even when empty.
            XmlDocument doc = new XmlDocument();
            XmlNode node = doc.CreateElement("SlingShot");
            node = doc.AppendChild(node);

            XmlNode musicRootNode = doc.CreateElement("Music");
            musicRootNode = node.AppendChild(musicRootNode);
            XmlNode videoRootNode = doc.CreateElement("Video");
            videoRootNode = node.AppendChild(videoRootNode);
            XmlNode pictureRootNode = doc.CreateElement("Photo");
            pictureRootNode = node.AppendChild(pictureRootNode);

            foreach(MediaDBGeneric mediaDB in mediaDBs.MediaDBs)
            {
                foreach(MediaCollection collection in mediaDB.mediaLists.Values)
                {
                    // only ROOT collections
                    if(collection.parentCollection == null)
                    {
                        // A root collection is written once for each media type its DB supports. A
                        // DB supporting both audio and video therefore appears under both Music
                        // and Video, and each copy holds only items of that type.
                        if((mediaDB.getSupportedMediaTypes() & MediaTypeFlags.Audio) != 0)
                            WriteCollection(doc, musicRootNode, mediaDB, collection, MediaTypeFlags.Audio);
                        if((mediaDB.getSupportedMediaTypes() & MediaTypeFlags.Video) != 0)
                            WriteCollection(doc, videoRootNode, mediaDB, collection, MediaTypeFlags.Video);
                        if((mediaDB.getSupportedMediaTypes() & MediaTypeFlags.Pictures) != 0)
                            WriteCollection(doc, pictureRootNode, mediaDB, collection, MediaTypeFlags.Pictures);
                    }
                }
            }

            // Save writes the file at xmlPath, replacing any existing one.
            doc.Save(xmlPath);
        }

        /// <summary>
        /// Recursively writes collection as an Album under parentCollectionNode, adding its
        /// matching items first and then its child collections. When hasAnyItemOfType is false, the
        /// album and all of its children are skipped.
        /// </summary>
        private void WriteCollection(XmlDocument doc, XmlNode parentCollectionNode, MediaDBGeneric mediaDB, MediaCollection collection, MediaTypeFlags type)
        {
            if(collection.hasAnyItemOfType(type))
            {
                XmlNode collectionNode = doc.CreateElement("Album");
                XmlAttribute attName = (XmlAttribute)doc.CreateNode(XmlNodeType.Attribute,"Name",null);
                attName.Value = collection.displayName;
                collectionNode.Attributes.Append(attName);
                collectionNode = parentCollectionNode.AppendChild(collectionNode);

                foreach(MediaCollectionItem collectionItem in collection.mediaCollectionItems.Values)
                {
                    PathFileSystem itemPath = collectionItem.location.nativePath as PathFileSystem;

                    // An item is written only when it has media props, its MediaType equals type
                    // exactly, and its native path is a PathFileSystem. Other items are left out
                    // without notice.
                    if( (collectionItem.MediaProps != null) && 
                        (collectionItem.MediaProps.MediaType == type) &&
                        (itemPath != null)
                      )
                    {
                        XmlNode node = CreateNode(doc, collectionItem, itemPath);
                        collectionNode.AppendChild(node);
                    }
                }

                // Children are found by scanning every collection of the DB for a parent with the
                // same ID, so each level costs a pass over all collections.
                foreach(MediaCollection mediaCollection in mediaDB.mediaLists.Values)
                {
                    if(mediaCollection.parentCollection != null && 
                       (mediaCollection.parentCollection.ID.CompareTo(collection.ID) == 0))
                    {
                        WriteCollection(doc, collectionNode, mediaDB, mediaCollection, type);
                    }
                }
            }
        }

        public virtual char GetPathDelimiter()
        {
            // Backslash by default; DeviceBlackBerry overrides it with '/'.
            return '\\';
        }

        public virtual PathFileSystem GetPathFileSystem(DeviceIdGeneric targetDeviceId, string newFilePath)
        {
            return new PathFileSystem(targetDeviceId, newFilePath);
        }

        protected virtual string GetLinksXmlPath()
        {
            // Default path at the device root; subclasses such as DeviceBlackBerry return their
            // own.
            return @"\Slingshot.xml";
        }

        /// <summary>
        /// The XML goes to a temp path obtained through checkOutForWrite, and is then checked in
        /// and flushed. If the checkout fails, nothing is written and problems are reported through
        /// errorList.
        /// </summary>
        public virtual void PutLinksXml(ref ExceptionList errorList)
        {
            string linksXmlPath = GetLinksXmlPath();
            PathFileSystem linksXmlFilePath = GetPathFileSystem(ID, linksXmlPath);
            UniversalLocation linksXmlLocation = new UniversalLocation(linksXmlFilePath);

            PathGeneric tempFilePathGeneric = PathGenerator.GetTempFileName(linksXmlFilePath);

            if(linksXmlLocation.checkOutForWrite(ref tempFilePathGeneric, false, false, Int32.MaxValue, ref errorList))
            {
                // The cast assumes checkOutForWrite filled in a file system path, and
                // CreateLinksXml must finish before checkIn.
                string tempFilePath = ((PathFileSystem)tempFilePathGeneric).devicePath;
                CreateLinksXml(tempFilePath);
                
                linksXmlLocation.checkIn();
                linksXmlLocation.flush(ref errorList);
            }
        }

        protected virtual string GetMusicFolderName()
        {
            return @"My Music";
        }

        protected virtual string GetPicturesFolderName()
        {
            return @"My Photos";
        }

        protected virtual string GetVideoFolderName()
        {
            return @"My Video";
        }

        protected virtual string GetRootFolderName()
        {
            return @"";
        }

        /// <summary>
        /// Relies on m_deviceSpace being set; the folder name is passed to DeviceSpace.AddItem and
        /// its return value is handed back. DeviceMobile overrides all three Add*Item methods.
        /// </summary>
        public virtual string AddMusicItem(UInt64 itemSize)
        {
            string addedItem=GetMusicFolderName();
            addedItem= m_deviceSpace.AddItem(addedItem, itemSize);
                
            return addedItem;
        }

        public virtual string AddPictureItem(UInt64 itemSize)
        {
            string addedItem=GetPicturesFolderName();
            addedItem= m_deviceSpace.AddItem(addedItem, itemSize);

                    return addedItem;
        }

        public virtual string AddVideoItem(UInt64 itemSize)
        {
            string addedItem=GetVideoFolderName();
            addedItem= m_deviceSpace.AddItem(addedItem, itemSize);

                return addedItem;
        }

        /// <summary>
        /// Each DB's lists are cleared before loading, so a DB that fails or is deferred keeps
        /// empty lists until it loads.
        /// </summary>
        private bool LoadMediaLists(ref ExceptionList errorList, ArrayList mediaDBs, ArrayList notReadyMediaDBs)
        {
            bool ret = true;

            foreach(MediaDBGeneric mediaDB in mediaDBs)
            {
                mediaDB.clearMediaLists();

                try
                {
                    // When notReadyMediaDBs is given, a DB that reports notReady is set aside
                    // instead of loaded; when it is null, every DB is loaded regardless.
                    if(notReadyMediaDBs!=null && mediaDB.notReady())
                    {
                        notReadyMediaDBs.Add(mediaDB);
                        Logger.VerboseWrite("\"{0} not ready)\"", Logger.LogStyle.none, mediaDB.GetType()); 
                    }
                    else
                        ret &= mediaDB.loadMediaLists(ref errorList);
                }
                catch(Exception e)
                {
                    // The exception is merged into errorList and logged, the loop continues with
                    // the next DB, and ret keeps its value.
                    errorList = ExceptionList.Merge(errorList, e);
                    Logger.Write("Exception occurs in DeviceGeneric.LoadMediaLists(). \"{0}\"\n{1}", Logger.LogStyle.none, e, e.StackTrace);
                }
                catch{
                    // Catches throwables that are not Exception; only a log line is written.
                    Logger.WriteError("Unknown exception in DeviceGeneric::LoadMediaLists");
                }
            }
            return ret;
        }

        /// <summary>
        /// Runs two passes: the ready DBs first, then the deferred ones, which are loaded without a
        /// readiness check. ret becomes false if any load returns false.
        /// </summary>
        public bool LoadMediaLists(ref ExceptionList errorList)
        {
            bool ret = true;
            if(mediaDBs != null)
            {
                ArrayList notReadyMediaDBs = new ArrayList();
                ret = LoadMediaLists(ref errorList, mediaDBs.MediaDBs, notReadyMediaDBs);
    
                if(notReadyMediaDBs.Count > 0)
                {
                    ret &= LoadMediaLists(ref errorList, notReadyMediaDBs, null);
                }
            }
            return ret;
        }

        public UInt64 getDeviceFreeSpace(DeviceStorage.StorageType st)
        {
            UInt64 freeSpace = m_deviceSpace.GetAvailableSpaceSize(st);
            return freeSpace;
        }

        public double getDeviceFreeSpaceMB(DeviceStorage.StorageType st)
        {
            // Multiplying by 1.0 makes the division floating point. For example, 3,145,728 bytes
            // gives 3.0 MB, and 3,221,225,472 bytes gives 3072 MB, which getDeviceFreeSpaceGB
            // turns into 3.0.
            double freeSpace = 1.0 * getDeviceFreeSpace(st) / 1024/1024;
            return freeSpace;
        }

        public double getDeviceFreeSpaceGB(DeviceStorage.StorageType st)
        {
            double freeSpace = 1.0 * getDeviceFreeSpaceMB(st) / 1024;
            return freeSpace;
        }

        public UInt64 getDeviceTotalSpace(DeviceStorage.StorageType st)
        {
            UInt64 totalSpace = m_deviceSpace.GetTotalSpaceSize(st);
            return totalSpace;
        }

        public double getDeviceTotalSpaceMB(DeviceStorage.StorageType st)
        {
            double totalSpace = 1.0 * getDeviceTotalSpace(st) / 1024/1024;
            return totalSpace;
        }

        public double getDeviceTotalSpaceGB(DeviceStorage.StorageType st)
        {
            // Gives the same result as dividing the MB figure by 1024.
            double totalSpace = 1.0 / 1024 * getDeviceTotalSpaceMB(st);
            return totalSpace;
        }

        public string GetMediaFolderByType(MediaTypeFlags mediaType)
        {
            string mediaFolder = null;
            // Matches single values only; a combination of flags or any other value yields null.
            switch(mediaType)
            {
                case MediaTypeFlags.Audio:
                    mediaFolder = GetMusicFolderName();
                    break;
                case MediaTypeFlags.Video:
                    mediaFolder =  GetVideoFolderName();
                    break;
                case MediaTypeFlags.Pictures:
                    mediaFolder =  GetPicturesFolderName();
                    break;
            }
            return mediaFolder;
        }

        public virtual Version GetDeviceClientVersion()
        {
            return version.getAppVersion();
        }

        /// <summary>
        /// Strips the first storage path, in storage order, that path starts with; for example,
        /// storage "root/" and path "root/a/b.jpg" give "a/b.jpg". The comparison is
        /// case-sensitive. Without a match, or without m_deviceSpace, the path is returned
        /// unchanged.
        /// </summary>
        public virtual String removeRootFromPath(String path)
        {
            String photosPath = path;

            if (m_deviceSpace != null)
            {
                foreach (DeviceStorage st in m_deviceSpace.m_storages)
                {
                    String root = st.StoragePath;
                    if (path.StartsWith(root))
                    {
                        photosPath = path.Substring(root.Length);
                        break;
                    }
                }
            }
            return photosPath;
        }

        public override String ToString()
        {
            // Uses the subclass's display name.
            return getDisplayName();
        }

        /// <summary>
        /// By default no reboot is requested.
        /// </summary>
        public virtual bool NeedReboot()
        {
            return false;
        }

        /// <summary>
        /// Empty hook for subclasses.
        /// </summary>
        public virtual void SynchronizationStarted()
        {
            
        }

    }
}
