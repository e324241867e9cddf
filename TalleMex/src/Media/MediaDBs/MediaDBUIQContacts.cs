/*
 * Presents a device's contact list as a media database with a single collection at the contact
 * path. Loading builds that collection. Afterwards, any added collection's items are merged into
 * it, and any request for a new collection resolves to it. Saving does nothing and returns false,
 * and support is reported unconditionally.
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
    using TalleMex.Media.Formats;

    /// <summary>
    /// Summary description for MediaDBUIQContacts.
    /// </summary>
    public class MediaDBUIQContacts : MediaDBGeneric
    {
        // Static Members
        //----------------------------------------------------------
        private const String MEDIADB_UIQCONTACTS_GUID = "2ECEC6DF-B98C-4796-A56B-C3C7041CB2FD";

        public MediaDBUIQContacts(TalleMex.DeviceManager.DeviceIdGeneric _deviceId) : base(MediaDBUIQContacts.MEDIADB_UIQCONTACTS_GUID , _deviceId)
        {
        }

        public override bool isSupported()
        {
            return true;
        }

        /// <summary>
        /// Existing lists are dropped before loading, so index 0 then refers to the freshly loaded
        /// contact collection. The result is false only when loadMediaList fails.
        /// </summary>
        public override bool loadMediaLists(ref ExceptionList errorList)
        {
            bool result = true;
            clearMediaLists();

            MediaCollection newCollection = new MediaCollection(this);
            PathPELRINORContacts pathContact = new PathPELRINORContacts(deviceId);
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
        /// Once any list is held, index 0 is the merge target: incoming items are appended one by
        /// one and the incoming collection object is not kept. With no list held, the incoming
        /// collection is stored under its ID and becomes index 0.
        /// </summary>
        public override bool addMediaCollection(MediaCollection collection)
        {
            if (mediaLists.Count > 0)
            {
                // ADD media item to the 0 index playlist
                foreach (MediaCollectionItem item in collection.mediaCollectionItems.Values)
                {
                    ((MediaCollection)mediaLists.GetByIndex(0)).AddItem(item);
                }
            }
            else
            {
                mediaLists.Add(collection.ID, collection);
            }
            return true;
        }

        /// <summary>
        /// Returns null unless the target ID names a held list. Otherwise the base-built item gets
        /// a new contact-item location constructed with an empty string, replacing whatever
        /// location the base gave it.
        /// </summary>
        public override MediaCollectionItem createNewMediaCollectionItem(MediaDBGeneric sourceDB, MediaCollection oldList, MediaCollectionItem oldItem, ref MediaListId targetCollectionID, MediaPropsGeneric targetMediaProps, ref ExceptionList errorList)
        {
            MediaCollectionItem item = null;
            MediaCollection currentpath = findMediaList(targetCollectionID);
            if (currentpath != null)
            {
                // File Media
                item = base.createNewMediaCollectionItem(sourceDB, oldList, oldItem, ref targetCollectionID, targetMediaProps, ref errorList);
                String destinationRootFolder = currentpath.location.nativePath.ToString();

                PathPELRINORContactItem pelrinorContactPath = new PathPELRINORContactItem(deviceId, String.Empty);
                UniversalLocation location = new UniversalLocation(pelrinorContactPath);

                item.location = location;
            }
            return item;
        }

        public override MediaListFormat GetDefaultMediaListFormat()
        {
            MediaListFormat result = MediaListFormat.PELRINORContacts;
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
        /// holds one contact format and later calls return the same list.
        /// </summary>
        private ArrayList supportedMediaFormats;
        public override ArrayList SupportedMediaFormats
        {
            get
            {
                if (supportedMediaFormats == null)
                {
                    supportedMediaFormats = new ArrayList();
                    supportedMediaFormats.Add(new FormatContact_PELRINORContacts());
                }
                return supportedMediaFormats;
            }
        }

        public override TalleMex.Media.MediaDBEnvironment getEnvironment()
        {
            return TalleMex.Media.MediaDBEnvironment.device;
        }

        /// <summary>
        /// Uses createMediaCollection at the same contact path as loadMediaLists. It returns false
        /// only if that call yields null.
        /// </summary>
        public override bool loadMediaCollections(ref ExceptionList errorList)
        {
            clearMediaLists();
            PathPELRINORContacts pathContact = new PathPELRINORContacts(deviceId);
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
