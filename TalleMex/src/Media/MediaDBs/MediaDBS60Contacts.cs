/*
 * Presents the contact list of a connected device as a database holding a single collection.
 * Loading builds one collection at the device contact path. After that, added collections have
 * their items merged into it, and requests for a new collection resolve to it. Saving does nothing
 * and reports false, and support is reported unconditionally.
 */
namespace TalleMex.Media.MediaDBs
{
    using System;
    using System.Collections;
    using TalleMex.Media.Exceptions;
    using TalleMex.Media.Pathes;
    using TalleMex.Media.MediaProps;
    using TalleMex.Media.IDS;
    using TalleMex.Media.Formats.MediaFormats;
    using TalleMex.Media.MediaLocations;
    using IxvaRex;
    using TalleMex.Media.Formats;

    /// <summary>
    /// Summary description for MediaDBS60Contacts.
    /// </summary>
    public class MediaDBS60Contacts : MediaDBGeneric
    {
        // Static Members
        //----------------------------------------------------------
        private const String MEDIADB_S60CONTACTS_GUID = "1599EB23-8A54-4718-83B1-E78733C4672F";

        public MediaDBS60Contacts(TalleMex.DeviceManager.DeviceIdGeneric _deviceId) : base(MediaDBS60Contacts.MEDIADB_S60CONTACTS_GUID , _deviceId)
        {
        }

        public override bool isSupported()
        {
            return true;
        }

        /// <summary>
        /// Clears existing lists first, so after a reload only the one contact collection filled by
        /// loadMediaList remains. The result is false only if that load fails.
        /// </summary>
        public override bool loadMediaLists(ref ExceptionList errorList)
        {
            bool result = true;
            clearMediaLists();
            MediaCollection newCollection = new MediaCollection(this);
            PathS60Contacts pathContact = new PathS60Contacts(deviceId);
            UniversalLocation location = new UniversalLocation(pathContact);
            result &= loadMediaList(location , ref newCollection , null , ref errorList);
            return result;
        }

        public override bool saveMediaLists(ref ExceptionList errorList)
        {
            // dummy method devices do not get any change informatiuon back
            return false;
        }

        /// <summary>
        /// The list at index 0 is the sole target. When any list exists, each item of the incoming
        /// collection is appended to it and the collection object itself is not kept. When none
        /// exists, the incoming collection becomes that list.
        /// </summary>
        public override bool addMediaCollection(MediaCollection collection)
        {

            if (mediaLists.Count > 0)
            {
                // ADD media item to the 0 index playlist
                foreach (MediaCollectionItem item in collection.mediaCollectionItems.Values)
                {
                    ((MediaCollection) mediaLists.GetByIndex(0)).AddItem(item);
                }
            }
            else
            {
                mediaLists.Add(collection.ID , collection);
            }
            return true;
        }

        /// <summary>
        /// Returns null when the target ID is not among the held lists. Otherwise the base-built
        /// item's location is replaced with a contact-item location around a newly constructed
        /// contact id, discarding any location the base set.
        /// </summary>
        public override MediaCollectionItem createNewMediaCollectionItem(MediaDBGeneric sourceDB, MediaCollection oldList, MediaCollectionItem oldItem, ref MediaListId targetCollectionID , MediaPropsGeneric targetMediaProps , ref ExceptionList errorList)
        {
            MediaCollectionItem item = null;
            MediaCollection currentpath = findMediaList(targetCollectionID);
            if (currentpath != null)
            {
                // File Media
                item = base.createNewMediaCollectionItem(sourceDB, oldList, oldItem, ref targetCollectionID , targetMediaProps , ref errorList);
                String destinationRootFolder = currentpath.location.nativePath.ToString();
                PathS60ContactItem s60ContactPath = new PathS60ContactItem(deviceId , new CSymbianContactId());
                UniversalLocation location = new UniversalLocation(s60ContactPath);

                item.location = location;
            }
            return item;
        }

        public override MediaListFormat GetDefaultMediaListFormat()
        {
            MediaListFormat result = MediaListFormat.S60Contacts;
            return result;
        }

        public override MediaCollection createNewMediaCollection(MediaCollection oldCollection, MediaCollection parentCollection, ref ExceptionList errorList)
        {
            // All incoming collections map onto the single existing list; null when none is loaded.
            MediaCollection result = mediaLists.Count > 0 ? mediaLists.GetByIndex(0) as MediaCollection : null;
            return result;
        }

        public override TalleMex.Media.MediaTypeFlags getSupportedMediaTypes()
        {
            TalleMex.Media.MediaTypeFlags result = TalleMex.Media.MediaTypeFlags.Contacts;
            return result;
        }

        /// <summary>
        /// This class's own list, created on first access and separate from the inherited field. It
        /// holds the single contact format and later calls return the same list.
        /// </summary>
        private ArrayList supportedMediaFormats;
        public override ArrayList SupportedMediaFormats
        {
            get
            {
                if (supportedMediaFormats == null)
                {
                    supportedMediaFormats = new ArrayList();
                    supportedMediaFormats.Add(new FormatContact_S60Contacts());
                }
                return supportedMediaFormats;
            }
        }

        public override TalleMex.Media.MediaDBEnvironment getEnvironment()
        {
            return TalleMex.Media.MediaDBEnvironment.device;
        }

        /// <summary>
        /// Uses the same contact path as loadMediaLists but goes through createMediaCollection. It
        /// returns false only when that call yields null.
        /// </summary>
        public override bool loadMediaCollections(ref ExceptionList errorList)
        {

            clearMediaLists();
            PathS60Contacts pathContact = new PathS60Contacts(deviceId);
            UniversalLocation location = new UniversalLocation(pathContact);
            MediaCollection newCollection = createMediaCollection(location , null , ref errorList);
            if (newCollection == null)
            {
                return false;
            }
            return true;
        }
    }
}
