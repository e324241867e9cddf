/*
 * Serves the contacts stored on one device as a single-list media database with a fixed GUID
 * identity. Both load paths read from a PathBREWContacts location and produce one collection.
 * After the first list exists, added collections are merged into it item by item. New items are
 * built by the base class and then given a PathBREWContactsItem location, and new collections
 * resolve to that same first list. Saving is not done here, and the format list is built lazily
 * with one contact format.
 */
using System.Collections;
using TalleMex.Media;
using TalleMex.Media.Exceptions;
using TalleMex.Media.Formats.MediaFormats;
using TalleMex.Media.IDS;
using TalleMex.Media.MediaLocations;
using TalleMex.Media.MediaProps;
using TalleMex.Media.Pathes;
using TalleMex.Util;
using TalleMex.DeviceManager;
using TalleMex.FileManagers;

namespace TalleMex.Media
{
	namespace  MediaDBs
	{
		public class MediaDBBREWContacts : MediaDBGeneric
		{
			/// <summary>
			/// Fixed identity handed to the base constructor, so every instance for any device
			/// shares this database ID.
			/// </summary>
			private const string MEDIADB_BREWCONTACTS_GUID = "806B397D-1E64-479b-BF80-6454C24FB52F";

			private System.Collections.ArrayList supportedMediaFormats = null;

			public MediaDBBREWContacts (DeviceIdGeneric _deviceId)
				: base(MEDIADB_BREWCONTACTS_GUID, _deviceId)
			{
			}

			public override bool isSupported ()
			{
				return true;
			}
		
			public override bool loadMediaLists (ref ExceptionList errorList)
			{
				bool retVal = true;
			
				clearMediaLists ();
				MediaCollection mediaCollection = new MediaCollection (this);
				PathBREWContacts fileSystem = new PathBREWContacts (deviceId); 
				UniversalLocation location = new UniversalLocation (fileSystem);
				// With a single load, the &= leaves retVal equal to that load's result; the
				// collection is passed by ref so loadMediaList can replace it.
				retVal &= loadMediaList (location, ref mediaCollection, null, ref errorList);
				return retVal;	
			}
		
			public override bool saveMediaLists (ref ExceptionList errorList)
			{
				// No write-back is done; callers get false.
				return false;
			}
		
			public override bool addMediaCollection (MediaCollection collection)
			{
				// Once a list exists, the incoming collection is not stored: only its items are
				// copied into the first list. True is returned in both branches.
				if (mediaLists.Count > 0) {
					foreach (MediaCollectionItem item in collection.mediaCollectionItems.Values)
					{
						((MediaCollection) mediaLists.GetByIndex (0)).AddItem (item);
					}
				} else
				{
					mediaLists.Add (collection.ID, collection);
				}
				
				return true;
			}
		
			public override MediaCollectionItem createNewMediaCollectionItem (MediaDBGeneric sourceDB, MediaCollection oldList, MediaCollectionItem oldItem, ref MediaListId targetCollectionID, MediaPropsGeneric targetMediaProps, ref ExceptionList errorList)
			{
				MediaCollectionItem newItem = null;
				// An item is built only when the target collection is already known; for an
				// unknown ID null is returned and errorList is left to the base call path.
				MediaCollection targetCollection = findMediaList (targetCollectionID);
				if (targetCollection != null) {
					newItem = base.createNewMediaCollectionItem (sourceDB, oldList, oldItem, ref targetCollectionID, targetMediaProps, ref errorList);
				
					//... create new location
				
					PathBREWContactsItem file = new PathBREWContactsItem (deviceId, 0);
					// This location overrides whatever location the base creation gave the item.
					UniversalLocation newLocation = new UniversalLocation (file);

					// ... add it to the new item...
					newItem.location = newLocation;

				}
				return newItem;
			}
		
			public override MediaListFormat GetDefaultMediaListFormat ()
			{
				MediaListFormat listFormat = MediaListFormat.BREWContacts;
				return listFormat;
			}
		
			public override MediaCollection createNewMediaCollection (MediaCollection oldCollection, MediaCollection parentCollection, ref ExceptionList errorList)
			{
				// Old and parent collections are ignored; every request maps to the first list,
				// and the cast with 'as' yields null for a non-MediaCollection entry.
				MediaCollection result = mediaLists.GetByIndex (0) as MediaCollection;
				return result;
			}
			
			public override MediaTypeFlags getSupportedMediaTypes ()
			{
				MediaTypeFlags mediaTypesFlags = MediaTypeFlags.Contacts;
				return mediaTypesFlags;
			}
			
			public override ArrayList SupportedMediaFormats {
				get 
				{
					// Built on first read and reused afterwards, so callers share the same list
					// object.
					if (supportedMediaFormats == null) {
						supportedMediaFormats = new ArrayList ();
						supportedMediaFormats.Add (new FormatContact_BREWContacts ());
					}
					return supportedMediaFormats;
				}
			}
			
			/////////////////////////////////////////////////////////////////////////////
			//////                          INTERFACE                          //////
			
			public override MediaDBEnvironment getEnvironment ()
			{
				return MediaDBEnvironment.device;
			}

			public override bool loadMediaCollections (ref ExceptionList errorList)
			{
				clearMediaLists ();
				
				PathBREWContacts fileSystem = new PathBREWContacts (deviceId); 
				UniversalLocation location = new UniversalLocation (fileSystem);
				// Unlike loadMediaLists, this goes through createMediaCollection, and success
				// means only that a collection came back non-null.
				MediaCollection collection = createMediaCollection (location, null, ref errorList);

				return collection != null;
			}
		}
	}

}
