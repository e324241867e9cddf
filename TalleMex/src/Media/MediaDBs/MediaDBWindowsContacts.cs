using System;
using System.Text;

using TalleMex.Util.Localization;
using TalleMex.Util;
using TalleMex.Media.MediaLocations;
using TalleMex.Media.MediaProps;
using TalleMex.Media.Pathes;
using TalleMex.DeviceManager;
using TalleMex.Media.Formats;
using TalleMex.Media.Formats.MediaFormats;
using TalleMex.Media.IDS;
using TalleMex.Media.ApiManagers;
using TalleMex.Media.Exceptions;
using System.Collections;

namespace TalleMex.Media.MediaDBs
{
    /// <summary>
    /// Management for all WindowsContacts
    /// </summary>
    public class MediaDBWindowsContacts : MediaDBGeneric
    {
        /// <summary>
        /// Fixed identifier handed to the base class; it tells this MediaDB apart from the other
        /// MediaDBs, so it must stay stable and unique.
        /// </summary>
        private const string MEDIADB_WINDOWS_CONTACTS_GUID = "DFF10B49-86FB-4f4a-A1F3-6EFF32462A76";
        /// <summary>
        /// Decided once in the constructor and never re-checked afterwards, so isSupported reflects
        /// only the OS version seen at construction time.
        /// </summary>
        private bool m_bIsAvailable = false;
        private string m_wndowsContactsPath;

        //--------------------------------------------------------------------
        // public methods & properties
        //--------------------------------------------------------------------
        #region public methods and properties
        
        
        public MediaDBWindowsContacts(DeviceIdGeneric _deviceId)
            : base(MediaDBWindowsContacts.MEDIADB_WINDOWS_CONTACTS_GUID, _deviceId)
        {
            //Windows Contacts is only available in Windows Vista
            m_bIsAvailable = (System.Environment.OSVersion.Version.Major == 6);
        }

        /// <summary>
        /// This method returns if the MediaDB and its API is supported by this machine
        /// </summary>
        /// <returns>Returns true, if MediaDB and API is supported, false if not</returns>
        public override bool isSupported()
        {
            // Only the OS major version is checked here; whether the contacts manager can actually
            // initialize is found out later, in the load methods.
            return m_bIsAvailable;
        }

        #region list management methods
        /// <summary>
        /// This method loads all MediaLists
        /// </summary>
        /// <param name="errorList">Returns reference to exceptionList</param>
        /// <returns>Returns true, if successful, false if not.</returns>
        public override bool loadMediaLists(ref ExceptionList errorList)
        {
            // Stays false when the contacts manager fails to initialize, so a machine without a
            // usable contacts store reports failure instead of an empty list.
            bool success = false;

            // The lists are cleared before initialization is attempted, so a failed initialization
            // still leaves this MediaDB with no lists rather than stale ones.
            clearMediaLists();

            // Initialize is called again on every load; the path below is read only after
            // initialization succeeds.
            if (WindowsContactsManager.Manager.Initialize())
            {
                //temporary store the path in m_windowsContactsPath
                m_wndowsContactsPath = WindowsContactsManager.Manager.getContactsPath();

                // The collection starts out empty; loadMediaList receives it by ref and may fill
                // or replace it.
                MediaCollection newMediaCollection = new MediaCollection(this);
                PathWindowsContacts pathWindowsContacts = new PathWindowsContacts(deviceId, m_wndowsContactsPath);
                UniversalLocation location = new UniversalLocation(pathWindowsContacts);

                // All contacts load as one single list rooted at the contacts folder;
                // addMediaCollection and createNewMediaCollection depend on that list sitting at
                // index 0.
                success = loadMediaList(location, ref newMediaCollection, null, ref errorList);
            }

            return success;
        }

        

        /// <summary>
        /// This method saves all MediaLists.
        /// </summary>
        /// <param name="errorList">Returns reference to exceptionList</param>
        /// <returns></returns>
        public override bool saveMediaLists(ref ExceptionList errorList)
        {
            // Nothing is written here, so this always reports failure; callers see every save of
            // this MediaDB as unsuccessful.
            bool success = false;

            return success;
        }

        #endregion // list management methods

        
        /// <summary>
        /// adds a media collection to this media db
        /// </summary>
        /// <param name="collection">source collection</param>
        /// <returns>Returns true, if operation is successful, false, if it fails.</returns>
        public override bool addMediaCollection(MediaCollection collection)
        {
            // Once a list exists, incoming items are merged into the first list rather than added
            // as a new list, so this MediaDB holds at most one list.
            if (mediaLists.Count > 0)
            {
                // Every item of the source collection is added to list 0; the source collection
                // object itself is not registered in that case.
                foreach (MediaCollectionItem item in collection.mediaCollectionItems.Values)
                {
                    ((MediaCollection)mediaLists.GetByIndex(0)).AddItem(item);
                }
            }
            else if (!mediaLists.Contains(collection.ID))
            {
                // Reached only while no list exists yet; the first collection added becomes the
                // single contacts list.
                mediaLists.Add(collection.ID, collection);
            }

            // Adding always reports success, even when items were merged into the existing list
            // instead.
            return true;//Since Windows Contact doesn't use playlist, so return true at all time
        }

        /// <summary>
        /// Creates a new MediaCollectionItem for saving it in this MediaDB.
        /// In this method the target collection is normally not necessary.
        /// But it is important for some collection based MediaDBs like WMP.
        /// </summary>
        /// <param name="sourceDB">source media db object</param>
        /// <param name="oldList">source collection object</param>
        /// <param name="oldItem">source collection item object</param>
        /// <param name="targetCollectionID">id of target collection</param>
        /// <param name="targetMediaProps">The properties for new media item. If this value is null, target media file will not be generated</param>
        /// <param name="errorList">Returns reference to exceptionList</param>
        /// <returns></returns>
        public override MediaCollectionItem createNewMediaCollectionItem(MediaDBGeneric sourceDB, MediaCollection oldList, MediaCollectionItem oldItem, ref MediaListId targetCollectionID, MediaPropsGeneric targetMediaProps, ref ExceptionList errorList)
        {
            // Stays null only if the base call returns null, and in that case the location
            // assignment below would dereference it.
            MediaCollectionItem newItem = null;
            // The return value is not used, so the target list id only reaches the base call
            // below.
            findMediaList(targetCollectionID);

            newItem = base.createNewMediaCollectionItem(sourceDB, oldList, oldItem,
                                                        ref targetCollectionID, targetMediaProps, ref errorList);

            //create new media location
            PathWindowsContactItem path = new PathWindowsContactItem(deviceId);
            // Each new contact gets a location built only from the device id; no file name is
            // derived from the source item here.
            UniversalLocation newMediaLocation = new UniversalLocation(path);

            //set media location back to newItem
            newItem.location = newMediaLocation;

            return newItem;
        }

        
        /// <summary>
        /// returns the default MediaListFormat for this MediaDB
        /// </summary>
        /// <returns>Returns the default MediaListFormat enum for this MediaDB</returns>
        public override MediaListFormat GetDefaultMediaListFormat()
        {
            // Contacts are always saved in the Windows Contacts list format, whatever format the
            // source used.
            MediaListFormat result = MediaListFormat.WindowsContacts;

            return result;
        }


        /// <summary>
        /// Gets a list of supported MediaFormats for this MediaDB.
        /// </summary>
        public override ArrayList SupportedMediaFormats
        {
            get
            {
                // Filled lazily on first access and cached in the base field, so later calls
                // return the same list instance.
                if (null == m_supportedMediaFormats)
                {
                    m_supportedMediaFormats = new ArrayList();

                    // Only the Windows contact format is offered, so other media formats are not
                    // listed for this MediaDB.
                    m_supportedMediaFormats.Add(new FormatContact_WindowsContact());
                }

                return m_supportedMediaFormats;
            }
        }


        /// <summary>
        /// This method should create a new collection on the storage device or in
        /// the windows media library.
        /// </summary>
        /// <param name="oldCollection">The sorce collection from with the collection details could be taken.</param>
        /// <param name="parentCollection">The parent folder that should contain the new collection. If this parameter is null, the target collection will be generated in the root directory of the storage device.</param>
        /// <returns>If a collection can be generated on the target device, it should return true, but if an error occured, the method should return false.</returns>
        public override MediaCollection createNewMediaCollection(MediaCollection oldCollection, MediaCollection parentCollection, ref ExceptionList errorList)
        {
            // No new list is created; the existing single list is returned, and the result is null
            // when no list has been loaded or added yet.
            return (mediaLists.Count > 0) ? mediaLists.GetByIndex(0) as MediaCollection : null;
        }

        /// <summary>
        /// Returns supported types of media like audio, video and pictures.
        /// </summary>
        /// <returns>Returns supported types of media like audio, video and pictures.</returns>
        public override MediaTypeFlags getSupportedMediaTypes()
        {
            // Only contacts are reported, so audio, video and picture sync never target this
            // MediaDB.
            MediaTypeFlags mediaTypeFlags = MediaTypeFlags.Contacts;
            return mediaTypeFlags;
        }

        /// <summary>
        /// Returns the media db environment (computer or device)
        /// </summary>
        /// <returns></returns>
        public override MediaDBEnvironment getEnvironment()
        {
            // Reported as the computer side, not as a device.
            return MediaDBEnvironment.computer;
        }

        #endregion //public methods and properties

        //--------------------------------------------------------------------
        // private methods & Properties
        //--------------------------------------------------------------------
        #region private methods

        public override string getDisplayName()
        {
            // The name is looked up through the localizer, so the shown text follows the UI
            // language.
            string displayName = Localizer.GetString("WindowsContacts");
            return displayName;
        }

        /// <summary>
        /// This method loads only the MediaCollections from the storage device or Windows Media Library.
        /// </summary>
        /// <param name="errorList">Returns reference to exceptionList</param>
        /// <returns>Returns true, if MediaCollections could be loaded successfully</returns>
        public override bool loadMediaCollections(ref ExceptionList errorList)
        {
            // As in loadMediaLists, failure of initialization leaves this false and the lists
            // cleared.
            bool success = false;

            // Clearing first keeps a repeated load from keeping collections from an earlier one.
            clearMediaLists();

            if (WindowsContactsManager.Manager.Initialize())
            {
                //temporary store the path in m_windowsContactsPath
                m_wndowsContactsPath = WindowsContactsManager.Manager.getContactsPath();

                // Builds the same single contacts-folder location as loadMediaLists, but loads
                // only the collection and not its items.
                PathWindowsContacts pathWindowsContacts = new PathWindowsContacts(deviceId, m_wndowsContactsPath);
                UniversalLocation location = new UniversalLocation(pathWindowsContacts);

                // A null result means the collection could not be created, and that is what is
                // reported as failure.
                MediaCollection mediaCollection = createMediaCollection(location, null, ref errorList);

                // Success means only that a collection object came back; this does not check how
                // many contacts it holds.
                success = (mediaCollection != null);
            }
            // Returns false without touching the error list when initialization fails, so callers
            // get no reason for the failure.
            return success;
        }

        #endregion //private methods



    }
}
