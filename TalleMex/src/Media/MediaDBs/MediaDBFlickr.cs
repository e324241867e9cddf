/*
 * Represents a Flickr picture store on the computer that holds a single media list. isSupported
 * reports false, so loadMediaLists returns false before touching any list. Saving handles only the
 * first list and treats an empty set of lists as success. createNewMediaCollection reports a
 * NotImplementedException through the error list, while loadMediaCollections logs and throws one.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using TalleMex.Engine.DeviceProfiles;
using TalleMex.Media.Exceptions;
using TalleMex.Media.Formats.MediaFormats;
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
  public class MediaDBFlickr : MediaDBGeneric
  {
		private const string MEDIADB_FRICKR_GUID = "32796BCE-509E-439f-AA72-497369EB0668";

    public MediaDBFlickr(DeviceIdGeneric _deviceId)
      : base(MEDIADB_FRICKR_GUID, _deviceId)
    {
    }

    public override bool isSupported()
		{
			return false;
		}

    public override bool loadMediaLists(ref ExceptionList errorList)
    {
      if (!isSupported())
      {
        return false;
      }

      this.clearMediaLists();

      bool rv = true;
      MediaCollection list = null;
      rv = this.loadMediaList(null, ref list, null, ref errorList);
	    list.displayName = string.Empty;


	    return rv;
    }

    public override bool saveMediaLists(ref ExceptionList errorList)
    {
      // save the 1st element, its the only one in flickr case.
      if (this.mediaLists.Count > 0)
      {
        bool rv = true;
        // Only the list at index 0 is saved; with no lists the method returns true without saving
        // anything.
        rv = this.saveMediaList(null, (MediaCollection)this.mediaLists.GetByIndex(0), ref errorList);
        return rv;
      }
      return true;
    }

    public override bool addMediaCollection(MediaCollection collection)
    {
      bool rv = false;
      // A collection whose ID is already a key is not replaced and the method returns false, so
      // callers can tell a duplicate from a new addition.
      if (!this.mediaLists.Contains(collection.ID))
      {
        this.mediaLists.Add(collection.ID, collection);
        rv = true;
      }
      return rv;
    }

    public override MediaCollectionItem createNewMediaCollectionItem(MediaDBGeneric sourceDB,
                                                                   MediaCollection oldList,
                                                                   MediaCollectionItem oldItem,
                                                                   ref MediaListId targetCollectionID,
                                                                   MediaPropsGeneric targetMediaProps,
                                                                   ref ExceptionList errorList)
    {
      // Adds nothing to the base item creation.
      return base.createNewMediaCollectionItem(sourceDB, oldList, oldItem, ref targetCollectionID, targetMediaProps, ref errorList);
    }
    public override MediaListFormat GetDefaultMediaListFormat()
    {
      return MediaListFormat.fileSystem;
    }

    public override ArrayList SupportedMediaFormats
    {
      get
      {
        // Created empty on first access and cached for later calls.
        if (null == this.m_supportedMediaFormats)
        {
          this.m_supportedMediaFormats = new ArrayList();
        }
        return this.m_supportedMediaFormats;
      }
    }

    public override MediaCollection createNewMediaCollection(MediaCollection oldCollection, MediaCollection parentCollection, ref ExceptionList errorList)
    {
      // The caller gets null and finds a NotImplementedException merged into errorList instead of
      // a thrown exception.
      errorList = ExceptionList.Merge(errorList, new NotImplementedException());
      return null;
    }

    public override MediaTypeFlags getSupportedMediaTypes()
    {
      return MediaTypeFlags.Pictures;
    }

    public override MediaDBEnvironment getEnvironment()
    {
      return MediaDBEnvironment.computer;
    }

    public override string getDisplayName()
    {
      return "Flickr";
    }

	  public override bool loadMediaCollections(ref ExceptionList errorList)
	  {
		  // Logs the type name before throwing, so callers must catch NotImplementedException.
		  Logger.Write("Method {0}.loadMediaCollections is not implemented!", Logger.LogStyle.none, GetType().Name);
		  throw new NotImplementedException();
	  }
  }
}
