using System.Collections;
using System.Windows.Forms;
using CommonTypes;
using TalleMex.Util;
using TalleMex.Util.Colors;
using TalleMex.CommunicationManager;
using TalleMex.Engine;
using TalleMex.Engine.DeviceProfiles;
using TalleMex.DeviceManager;
using TalleMex.Media.Exceptions;
using TalleMex.Media.Downloading;
using TalleMex.Media.Encoding;
using TalleMex.Media.IDS;
using TalleMex.Media.Pathes;
using TalleMex.Media.MediaLocations;
using TalleMex.Media.Formats.DeviceFormats;
using TalleMex.Media.Formats.MediaFormats;
using TalleMex.Media.ThumbnailManager;
using TalleMex.Media.MetaData;
using TalleMex.Media.MediaProps;
using TalleMex.Media.MetaData.AudioVideoHelpers;
using TalleMex.Media.ApiManagers;
using TalleMex.Actions.SlingShotActions;

namespace TalleMex.Media.MediaDBs
{
  /// <summary>
  /// File-system media DB whose new items are always rooted at My Documents.
  /// </summary>
  public class MediaDBFileSystemITunesVideo : MediaDBFileSystem
  {
    public MediaDBFileSystemITunesVideo(string _displayName, DeviceIdGeneric _deviceId, MediaTypeFlags _mediaTypeFlags,
                                        MediaDBEnvironment _environment, ArrayList _locations)
                                      : base(_displayName, _deviceId, _mediaTypeFlags, _environment, _locations)
    {
    }
    public MediaDBFileSystemITunesVideo(string _displayName, string mediaDBGuid, DeviceIdGeneric _deviceId, MediaTypeFlags _mediaTypeFlags,
                                        MediaDBEnvironment _environment, ArrayList _locations)
                                      : base(_displayName, mediaDBGuid, _deviceId, _mediaTypeFlags, _environment, _locations)
    {
    }
    public MediaDBFileSystemITunesVideo(string _displayName, string mediaDBGuid, DeviceIdGeneric _deviceId, MediaTypeFlags _mediaTypeFlags,
                                        MediaDBEnvironment _environment, ArrayList _locations, string defaultDirectory)
                                      : base(_displayName, mediaDBGuid, _deviceId, _mediaTypeFlags, _environment, _locations, defaultDirectory)
    {
    }

    /// <summary>
    /// Ignores every argument, so the target device and the collection never change the root
    /// folder.
    /// </summary>
    public override string getRootFolderForNewItem(DeviceIdGeneric targetDeviceId, MediaCollectionItem oldItem, MediaCollectionItem newItem, MediaCollection list)
    {
      return PathGenerator.GetMyDocuments();
    }
  }
}
