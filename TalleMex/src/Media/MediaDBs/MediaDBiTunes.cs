/*
 * Maps the user's visible iTunes playlists to media collections through the iTunes COM objects
 * supplied by iTunesApiManager. Loading, saving and adding first call iTunesApiManager.Initialize
 * and return false when iTunes did not initialize. Loading walks the library playlists and loads
 * or creates one collection per visible user playlist. Saving finds each non-empty collection's
 * playlist by display name and writes the collection back. Exceptions in a pass are caught, logged
 * and merged into errorList, and per-playlist results are combined so that one failure makes the
 * whole result false.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using iTunesLib;
using TalleMex.Engine.DeviceProfiles;
using TalleMex.Media.Exceptions;
using TalleMex.Media.Formats.MediaFormats;
using System.Diagnostics;
using TalleMex.Util;
using TalleMex.Media.MediaProps;
using TalleMex.DeviceManager;
using TalleMex.Engine.MediaLists;
using TalleMex.Engine.MediaItems;
using TalleMex.Media.IDS;
using TalleMex.Media.MediaLocations;
using TalleMex.Media.Pathes;
using TalleMex.Media.ApiManagers;

namespace TalleMex.Media.MediaDBs
{
  public class MediaDBiTunes : MediaDBGeneric
  {
		private const string MEDIADB_ITUNES_GUID = "90079DB6-657A-4d19-ABA4-139B11DF6336";

    public MediaDBiTunes(DeviceIdGeneric _deviceId)
      : base(MEDIADB_ITUNES_GUID, _deviceId)
    {
    }

		/// <summary>
		/// Reports not ready whenever iTunesApiManager has COM calls disabled.
		/// </summary>
		public override bool notReady()
		{
			// we are asurred that compatible version of iTunes is installed
			// and iTunes app is not being instanciated.
			return !iTunesApiManager.COMCallsEnabled;
		}

    public override bool isSupported()
    {
      // Support only requires iTunes to be installed; whether it initializes is checked separately
      // in each operation.
      return iTunesApiManager.isiTunesInstalled;
    }

    public override bool loadMediaLists(ref ExceptionList errorList)
    {
      // iTunesInitialized is read only after Initialize has been called.
      iTunesApiManager.Initialize();

      if (!iTunesApiManager.iTunesInitialized)
      {
        // iTunes is absolutelly unsupported
        return false;
      }

      clearMediaLists();

      bool rv = true;
      try
      {
        iTunesApp iTunesObj = iTunesApiManager.GetiTunesApp();
        MediaCollection collection = null;
        PathiTunesPlayList iTunesLocation = null;
        UniversalLocation location = null;

        foreach (IITPlaylist playList in iTunesObj.LibrarySource.Playlists)
        {
          // Hidden playlists and any kind other than user playlists are skipped.
          if (playList.Visible && playList.Kind == ITPlaylistKind.ITPlaylistKindUser)
          {
            // Reset so loadMediaList does not receive the collection from the previous playlist.
            collection = null;

            iTunesLocation = new PathiTunesPlayList(deviceId, playList);
            location = new UniversalLocation(iTunesLocation);

            // The &= keeps going after a failed playlist but leaves rv false; for example, true,
            // false, true ends as false.
            rv &= this.loadMediaList(location, ref collection, null, ref errorList);
          }
        }
      }
      catch (Exception ex)
      {
        // Any exception ends the pass; it is logged with its stack trace and merged into
        // errorList.
        Logger.Write("Exception occurs in MediaDBiTunes.loadMediaLists(...). \"{0}\"\n{1}", Logger.LogStyle.none, ex, ex.StackTrace);
        errorList = ExceptionList.Merge(errorList, ex);
        rv = false;
      }

      return rv;
    }

    public override bool saveMediaLists(ref ExceptionList errorList)
    {
      iTunesApiManager.Initialize();

      if (!iTunesApiManager.iTunesInitialized)
      {
        // iTunes is absolutelly unsupported
        return false;
      }

      bool rv = true;
      try
      {
        iTunesApp iTunesObj = iTunesApiManager.GetiTunesApp();
        IITPlaylist playList = null;
        PathiTunesPlayList iTunesLocation = null;
        UniversalLocation location = null;

        foreach (MediaCollection collection in this.mediaLists.Values)
        {
          // Empty collections are skipped, so their playlists are not written.
          if (collection.mediaCollectionItems.Count > 0)
          {
            // The playlist is looked up by name, so the collection's displayName must match an
            // existing iTunes playlist name.
            playList = iTunesObj.LibrarySource.Playlists.get_ItemByName(collection.displayName);
            iTunesLocation = new PathiTunesPlayList(deviceId, playList);
            location = new UniversalLocation(iTunesLocation);
            rv &= this.saveMediaList(location, collection, ref errorList);
          }
        }
      }
      catch (Exception ex)
      {
        Logger.Write("Exception occurs in MediaDBiTunes.saveMediaLists(...). \"{0}\"\n{1}", Logger.LogStyle.none, ex, ex.StackTrace);
        errorList = ExceptionList.Merge(errorList, ex);
        rv = false;
      }

      return rv;
    }

    public override bool addMediaCollection(MediaCollection collection)
    {
      iTunesApiManager.Initialize();

      if (!iTunesApiManager.iTunesInitialized)
      {
        // iTunes is absolutelly unsupported
        return false;
      }

      // A duplicate ID is ignored, yet the method still returns true; only the not-initialized
      // case returns false.
      if (!this.mediaLists.Contains(collection.ID))
      {
        this.mediaLists.Add(collection.ID, collection);
      }

      return true;
    }

    public override MediaCollectionItem createNewMediaCollectionItem(MediaDBGeneric sourceDB, 
                                                                   MediaCollection oldList, 
                                                                   MediaCollectionItem oldItem,
                                                                   ref MediaListId targetCollectionID,
                                                                   MediaPropsGeneric targetMediaProps,
                                                                   ref ExceptionList errorList)
    {
      MediaCollectionItem newItem = base.createNewMediaCollectionItem(sourceDB, oldList, oldItem, ref targetCollectionID, targetMediaProps, ref errorList);

      // Base creation may return null. A created item gets a new location from the source database
      // under the root folder chosen for this device, keeps the old item's display name and is
      // marked for storing.
      if (null != newItem)
      {
        string targetRootFolder = this.getRootFolderForNewItem(deviceId, oldItem, newItem, null);
        // newly saved item location
        UniversalLocation online = sourceDB.createNewMediaLocation(deviceId, oldItem, newItem, null, null, targetRootFolder);
        newItem.location = online;
        newItem.displayName = oldItem.displayName;
        newItem.action = MediaAction.store;
      }

      return newItem;
    }
    public override MediaListFormat GetDefaultMediaListFormat()
    {
      return MediaListFormat.iTunes;
    }

    public override ArrayList SupportedMediaFormats
    {
      get
      {
        if (null == this.m_supportedMediaFormats)
        {
          this.m_supportedMediaFormats = new ArrayList();
          // Built once on first access: MP3 audio plus MOV, MPEG-1 and MPEG-2 video, cached for
          // later calls.
          this.m_supportedMediaFormats.Add(new FormatAudio_MP3());
          this.m_supportedMediaFormats.Add(new FormatVideo_MOV());
					this.m_supportedMediaFormats.Add(new FormatVideo_MPEG1());
          this.m_supportedMediaFormats.Add(new FormatVideo_MPEG2());
        }
        return this.m_supportedMediaFormats;
      }
    }

    public override MediaCollection createNewMediaCollection(MediaCollection oldCollection, MediaCollection parentCollection, ref ExceptionList errorList)
    {
      // The new collection copies the old one's properties and is not added to mediaLists here.
      MediaCollection newList = new MediaCollection(this);
      newList.CopyPropsFrom(oldCollection);
      return newList;
    }

    public override MediaTypeFlags getSupportedMediaTypes()
    {
      return MediaTypeFlags.Audio | MediaTypeFlags.Video;
    }

    public override MediaDBEnvironment getEnvironment()
    {
      return MediaDBEnvironment.computer;
    }

    public override string getDisplayName()
    {
      return "iTunes";
    }

    public override bool loadMediaCollections(ref ExceptionList errorList)
    {
      iTunesApiManager.Initialize();

      if (!iTunesApiManager.iTunesInitialized)
      {
        // iTunes is absolutelly unsupported
        return false;
      }

      clearMediaLists();

      bool rv = true;
      try
      {
        iTunesApp iTunesObj = iTunesApiManager.GetiTunesApp();
        PathiTunesPlayList iTunesLocation = null;
        UniversalLocation location = null;
        MediaCollection mediaCollection = null;

        foreach (IITPlaylist playList in iTunesObj.LibrarySource.Playlists)
        {
          if (playList.Visible && playList.Kind == ITPlaylistKind.ITPlaylistKindUser)
          {
            iTunesLocation = new PathiTunesPlayList(deviceId, playList);
            location = new UniversalLocation(iTunesLocation);
            // Each visible user playlist goes through createMediaCollection; a null result marks
            // the whole pass false without stopping it.
            mediaCollection = createMediaCollection(location, null, ref errorList);
            rv &= (null != mediaCollection) ? true : false;
          }
        }
      }
      catch (Exception ex)
      {
        Logger.Write("Exception occurs in MediaDBiTunes.loadMediaCollections(...). \"{0}\"\n{1}", Logger.LogStyle.none, ex, ex.StackTrace);
        errorList = ExceptionList.Merge(errorList, ex);
        rv = false;
      }

      return rv;
    }
  }
}
