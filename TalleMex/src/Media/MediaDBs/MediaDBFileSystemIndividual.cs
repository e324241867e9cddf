/*
 * Presents a device's individually chosen file-system locations as one media collection, with one
 * item per stored location. Both load methods clear the lists and rebuild that single collection
 * from locations alone. The add methods grow the same collection and also append the item's
 * location to locations, so a later reload reproduces the item. The first entry of mediaLists is
 * treated as the collection and is created on demand when none exists. Support depends on the
 * licensing mode and, in the restricted mode, on the audio flag.
 */
using System.Collections;
using TalleMex.Util.Licensing;
using TalleMex.Util;
using TalleMex.Engine;
using TalleMex.Engine.DeviceProfiles;
using TalleMex.Engine.MediaLists;
using TalleMex.Engine.MediaItems;
using TalleMex.DeviceManager;
using TalleMex.Media.Exceptions;
using TalleMex.Media.IDS;
using TalleMex.Media.Pathes;
using TalleMex.Media.MediaLocations;
using TalleMex.Media.Formats.MediaFormats;
using TalleMex.Media.MediaProps;
using TalleMex.Media.ApiManagers;

namespace TalleMex.Media.MediaDBs
{
  public class MediaDBFileSystemIndividual : MediaDBFileSystemCustom
  {
    public MediaDBFileSystemIndividual(string _displayName, DeviceIdGeneric _deviceId, MediaTypeFlags _mediaTypeFlags,
                                       MediaDBEnvironment _environment, ArrayList _locations, DeviceProfileId _profileId)
                                      : base(_displayName, _deviceId, _mediaTypeFlags, _environment, _locations, _profileId)
    {
    }
    public MediaDBFileSystemIndividual(string _displayName, DeviceIdGeneric _deviceId, MediaTypeFlags _mediaTypeFlags,
                              MediaDBEnvironment _environment, ArrayList _locations, ArrayList _profileIds)
                              : base(_displayName, _deviceId, _mediaTypeFlags, _environment, _locations, _profileIds)
    {
    }
    public MediaDBFileSystemIndividual(string _displayName, string _mediaDBGuid, DeviceIdGeneric _deviceId, MediaTypeFlags _mediaTypeFlags,
                                       MediaDBEnvironment _environment, ArrayList _locations, DeviceProfileId _profileIds)
                                      : base(_displayName, _mediaDBGuid, _deviceId, _mediaTypeFlags, _environment, _locations, _profileIds)
    {
    }
    /// <summary>
    /// Copies another database's settings and passes its ID guid as a string, so the new instance
    /// is built with the same guid, locations and profile IDs.
    /// </summary>
    public MediaDBFileSystemIndividual(MediaDBFileSystemCustom mediaDB) :
      base(mediaDB.getDisplayName(), mediaDB.ID.guid.ToString(), mediaDB.deviceId, mediaDB.getSupportedMediaTypes(),
      mediaDB.getEnvironment(), mediaDB.locations, mediaDB.ProfileIDs)
    {
    }

    public const string GUID_MUSIC_INDIVIDUAL = "DE4AE756-1562-4252-87B4-C4185828F3B2";
    public const string GUID_PICTURE_INDIVIDUAL = "59554C01-E31C-4f39-8B01-BDA7D08CBB8A";
    public const string GUID_VIDEO_INDIVIDUAL = "E774BA0B-3FA3-4a2d-93CD-4BBE912D4C49";

    public override bool loadMediaLists(ref ExceptionList errorList)
    {
      // Clearing first keeps repeated loads from stacking collections.
      clearMediaLists();

      MediaCollection mediaCollection = new MediaCollection(this);
      MediaCollectionItem mediaItem;
      foreach (UniversalLocation location in locations)
      {
        mediaItem = new MediaCollectionItem();
        mediaItem.location = location;
        // The cast requires every location's native path to be a PathFileSystem, otherwise it
        // throws InvalidCastException; the item is named by SafeIO.GetLatestDirrectoryName of that
        // device path.
        mediaItem.displayName = SafeIO.GetLatestDirrectoryName(((PathFileSystem)location.nativePath).devicePath);
        mediaCollection.AddItem(ref mediaItem);
      }
      mediaCollection.displayName = this.getDisplayName();
      mediaCollection.mediaType = this.getSupportedMediaTypes();
      // The collection itself is located by a PathIndividual built from the device ID and the
      // supported media types, not by any single folder.
      mediaCollection.location = new UniversalLocation(new PathIndividual(deviceId, this.getSupportedMediaTypes()));
      mediaCollection.mediaListFormat = MediaListFormat.fileSystem;
      this.loadItemsMediaFormat(mediaCollection);
      return this.addMediaCollection(mediaCollection);
    }
    public override MediaDBDisplayCapabilityFlags getDisplayCapability()
    {
      // No capability flags are set, so the result is zero.
      MediaDBDisplayCapabilityFlags dispCap = 0;
      return dispCap;
    }

    /// <summary>
    /// Adds an item to the individual list. This one assumes that it already exists on the computer.
    /// </summary>
    /// <param name="mediaItem"></param>
    public MediaCollectionItemDisplay addIndividualItem(MediaCollectionItem mediaItem)
    {
      MediaCollection list = null;
      // When there is no list yet, one is created with the same name, media type and location that
      // loadMediaLists gives it.
      if (this.mediaLists.Count == 0)
      {
        list = new MediaCollection(this);
        list.displayName = this.getDisplayName();
        list.mediaType = this.getSupportedMediaTypes();
        list.location = new UniversalLocation(new PathIndividual(deviceId, this.getSupportedMediaTypes()));
        this.addMediaCollection(list);
      }
      else
      {
        list = (MediaCollection)this.mediaLists.GetByIndex(0);
      }

      // add a bookkeeping
      list.AddItem(ref mediaItem);
      // Storing the location is what lets a reload, which rebuilds only from locations, bring the
      // item back. There is no duplicate check, so adding the same item twice stores its location
      // twice.
      this.locations.Add(mediaItem.location);
      CompleteMediaListId mediaCollectionListId = new CompleteMediaListId(this.ID, list.ID);
      MediaCollectionItemDisplay rv = new MediaCollectionItemDisplay(mediaCollectionListId, mediaItem);
      return rv;
    }

    /// <summary>
    /// Adds a new item to the individual list ONLY if it is NOT already there!!! This task is NOT part of the bookkeeping.
    /// </summary>
    /// <param name="mediaItem"></param>
		/// <returns></returns>
    public Pair addNewIndividualItem(MediaCollectionItem mediaItem)
    {
      // Stays null when the item is already in the list, which tells the caller that nothing was
      // added.
      Pair rv = null;
      MediaCollection list = null;
      if (this.mediaLists.Count == 0)
      {
        list = new MediaCollection(this);
        list.displayName = this.getDisplayName();
        list.mediaType = this.getSupportedMediaTypes();
        list.location = new UniversalLocation(new PathIndividual(deviceId, this.getSupportedMediaTypes()));
        this.addMediaCollection(list);
      }
      else
      {
        list = (MediaCollection)this.mediaLists.GetByIndex(0);
      }

      // add just if not exists
      if (!list.mediaCollectionItems.ContainsKey(mediaItem.ID))
      {
        list.AddItem(ref mediaItem);
        this.locations.Add(mediaItem.location);
        CompleteMediaListId mediaCollectionListId = new CompleteMediaListId(ID, list.ID);
        CompleteMediaItemId mediaCollectionItemId = new CompleteMediaItemId(mediaCollectionListId, mediaItem.ID);
        // A new item yields a Pair of its complete ID (database, list, item) and the item itself.
        rv = new Pair(mediaCollectionItemId, mediaItem);
      }
      return rv;
    }

    public override bool loadMediaCollections(ref ExceptionList errorList)
    {
      this.clearMediaLists();

      MediaCollection mediaCollection = new MediaCollection(this);
      // Unlike loadMediaLists, this rebuilt collection is flagged as loaded; the remaining steps
      // are the same.
      mediaCollection.IsLoaded = true;
      MediaCollectionItem mediaItem;
      foreach (UniversalLocation location in locations)
      {
        mediaItem = new MediaCollectionItem();
        mediaItem.location = location;
        mediaItem.displayName = SafeIO.GetLatestDirrectoryName(((PathFileSystem)location.nativePath).devicePath);
        mediaCollection.AddItem(ref mediaItem);
      }
      mediaCollection.displayName = this.getDisplayName();
      mediaCollection.mediaType = this.getSupportedMediaTypes();
      mediaCollection.location = new UniversalLocation(new PathIndividual(deviceId, this.getSupportedMediaTypes()));
      mediaCollection.mediaListFormat = MediaListFormat.fileSystem;
      this.loadItemsMediaFormat(mediaCollection);
      return this.addMediaCollection(mediaCollection);
    }

    public override bool isSupported()
    {
      bool res = false;
      // With the full GUI license the base check decides. Otherwise the database is supported only
      // when its types include Audio, e.g. Audio|Pictures gives true and Pictures alone gives
      // false.
      if (LicensingManager.isFullGui())
      res = base.isSupported();
      else
      {
        res = (0 != (getSupportedMediaTypes() & MediaTypeFlags.Audio) ? true : false);
      }
      return res;
    }
  }
}
