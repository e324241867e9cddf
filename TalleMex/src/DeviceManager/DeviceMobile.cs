/*
 * Adds a core device object to the generic device and bases mobile behaviour on it: config tags
 * come from its OS version and model, and the client version is the one it reports. Item placement
 * and media DB creation both check configured locations against the storage paths in
 * m_deviceSpace, so that space must be filled before AddItem or CreateMediaDBFileSystem runs.
 */
using System;
using System.Collections;
using TalleMex;
using TalleMex.Devices;
using TalleMex.Engine.DeviceProfiles;
using TalleMex.Media;
using TalleMex.Media.Pathes;
using TalleMex.Capabilities;
using TalleMex.Util;
using TalleMex.FileManagers;
using TalleMex.Media.Exceptions;
using TalleMex.Media.MediaLocations;
using TalleMex.Media.MediaDBs;
using IxvaRex;

namespace TalleMex.DeviceManager
{
    public abstract class DeviceMobile : DeviceGeneric
    {
        /// <summary>
        /// Null unless the core-device constructor is used; GetDeviceClientVersion dereferences it
        /// without a check.
        /// </summary>
        protected IxvaRex.CDeviceCoreGeneric deviceCore = null;

        /// <summary>
        /// Leaves deviceCore null.
        /// </summary>
        protected DeviceMobile(DeviceIdGeneric id) : base(id){}
       
        /// <summary>
        /// Implicitly runs the parameterless base constructor, so m_id is not set here;
        /// DeviceBlackBerry sets it afterwards.
        /// </summary>
        public DeviceMobile(IxvaRex.CDeviceCoreGeneric device)
        {
            deviceCore = device;
        }

        public override ArrayList ConfigTags
        {
            get
            {
                // Built once from the phone tags and cached; OS version and model are added only
                // when the core exists and returns them.
                if(m_configTags == null)
                {
                    m_configTags = new ArrayList();
                    m_configTags.Add(Tags.Phone);
                    m_configTags.Add(Tags.Phone);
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
        public override Version GetDeviceClientVersion()
        {
            return deviceCore.GetClientVersion();
        }
        /// <summary>
        /// The location lists come from DeviceCapabilities, so initializeDevice must have run.
        /// </summary>
        public override string AddMusicItem(UInt64 itemSize)
        {
            return AddItem(itemSize, DeviceCapabilities.MusicLocations);
        }

        public override string AddPictureItem(UInt64 itemSize)
        {
            return AddItem(itemSize, DeviceCapabilities.PicturesLocations);
        }

        public override string AddVideoItem(UInt64 itemSize)
        {
            return AddItem(itemSize, DeviceCapabilities.VideosLocations);
        }

        /// <summary>
        /// Storage is chosen by size, then the first listed location on that storage is returned.
        /// The space is still reserved under "" when no location matches, and String.Empty is
        /// returned; null when no storage has room.
        /// </summary>
        protected virtual String AddItem(UInt64 itemSize, ArrayList list)
        {
            // GetStorage chooses a storage that can take itemSize, and that storage's path decides
            // which location is picked.
            DeviceStorage storage=m_deviceSpace.GetStorage(itemSize);
            String location= String.Empty;
            if (storage == null)
                return null;
            // List order sets priority: the first location on the chosen storage wins.
            foreach(String tempLocation in list)
            {
                if (IsValidLocation(tempLocation, storage.StoragePath))
                {
                    location = tempLocation;
                    break;
                }
            }

            m_deviceSpace.AddItem("", itemSize);
                
            return location;
        }

        /// <summary>
        /// Case-insensitive prefix test using ToLower in the current culture; for example, location
        /// "Card/Music" lies on storage path "card/".
        /// </summary>
        protected virtual bool IsValidLocation(String location, String storagePath)
        {
            return location.ToLower().StartsWith(storagePath.ToLower());
        }

        /// <summary>
        /// Builds one file system media DB from every location that lies on a known storage, and
        /// adds it only if it is licensed and supported.
        /// </summary>
        protected virtual void CreateMediaDBFileSystem(
                                String guid, 
                                MediaTypeFlags mediaTypeFlags, 
                                ArrayList locations, 
                                String name, 
                                bool useDefaultFolder)
        {
                ArrayList universalLocations = new ArrayList();

                ArrayList storages = m_deviceSpace.GetStorages();
                // The break keeps a location from being added twice when it lies on more than one
                // storage.
                foreach (String location in locations)
                {
                    foreach (DeviceStorage storage in storages)
                    {
                        if ( IsValidLocation(location, storage.StoragePath) )
                        {
                            universalLocations.Add(new UniversalLocation( new  PathFileSystem(ID, location) ));
                            break;
                        }
                    }
                }

                // The first kept location becomes the DB's default folder and, when name is null,
                // supplies the name; for example, a path ending in "my photos" gives "my photos".
                // With no kept location the path is null, and Path.GetFileNameWithoutExtension
                // returns null for it.
                String mediaLocationDevicePath = universalLocations != null && 
                    universalLocations.Count>=1 
                    ? ((PathFileSystem)((UniversalLocation)universalLocations[0]).nativePath).devicePath : 
                    null;
                
                MediaDBFileSystem mediaDB = new MediaDBFileSystemMobile(
                                name != null ? 
                                name 
                                : System.IO.Path.GetFileNameWithoutExtension(mediaLocationDevicePath),
                                guid,
                                this.ID,
                                mediaTypeFlags,
                                MediaDBEnvironment.device,
                                universalLocations,
                                useDefaultFolder ? mediaLocationDevicePath : null
                );
                // An unlicensed or unsupported DB is not added, and the caller gets no signal.
                if(isLicensedMediaDB(mediaDB) && mediaDB.isSupported())
                    mediaDBs.AddMediaDB(mediaDB);
        }
    }
}
