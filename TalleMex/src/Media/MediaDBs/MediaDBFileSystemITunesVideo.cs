/*
 * Subclasses the file-system media DB to change only where new items are placed, and passes all
 * constructor arguments to the base unchanged. Callers such as
 * MediaDBiTunes.createNewMediaCollectionItem pass a DB's getRootFolderForNewItem result to
 * createNewMediaLocation as the target root folder.
 */
using System.Collections;
using System.Windows.Forms;
using TalleMex.Util;
using TalleMex.Engine;
using TalleMex.Engine.DeviceProfiles;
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
  /// <summary>
  /// File-system media DB whose new items are always rooted at My Documents.
  /// </summary>
  public class MediaDBFileSystemITunesVideo : MediaDBFileSystem
  {
    /// <summary>
    /// Takes no GUID, so the base constructor without mediaDBGuid is used.
    /// </summary>
    public MediaDBFileSystemITunesVideo(string _displayName, DeviceIdGeneric _deviceId, MediaTypeFlags _mediaTypeFlags,
                                        MediaDBEnvironment _environment, ArrayList _locations)
                                      : base(_displayName, _deviceId, _mediaTypeFlags, _environment, _locations)
    {
    }
    /// <summary>
    /// Same as above, but with an explicit mediaDBGuid string.
    /// </summary>
    public MediaDBFileSystemITunesVideo(string _displayName, string mediaDBGuid, DeviceIdGeneric _deviceId, MediaTypeFlags _mediaTypeFlags,
                                        MediaDBEnvironment _environment, ArrayList _locations)
                                      : base(_displayName, mediaDBGuid, _deviceId, _mediaTypeFlags, _environment, _locations)
    {
    }
    /// <summary>
    /// Also forwards defaultDirectory. getRootFolderForNewItem never reads it, so it does not
    /// change the root folder for new items.
    /// </summary>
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
      // The result comes only from PathGenerator, so calls with different devices, items or
      // collections get the same folder.
      return PathGenerator.GetMyDocuments();
    }
  }
}
