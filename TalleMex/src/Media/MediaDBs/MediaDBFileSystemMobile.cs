/*
 * Describes a mobile device's file-system media store. Its main work is adjusting the base device
 * capabilities to the orientation of each video item. The supported-format list is created lazily
 * and starts empty.
 */
using System.Collections;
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
using TalleMex.Capabilities;

namespace TalleMex.Media.MediaDBs
{
  public class MediaDBFileSystemMobile : MediaDBFileSystem
  {
    public MediaDBFileSystemMobile(string _displayName, string mediaDBGuid, DeviceIdGeneric _deviceId, MediaTypeFlags _mediaTypeFlags,
                              MediaDBEnvironment _environment, ArrayList _locations)
                              : base(_displayName, mediaDBGuid, _deviceId, _mediaTypeFlags, _environment, _locations)
    {
    }

    public MediaDBFileSystemMobile(string _displayName, string mediaDBGuid, DeviceIdGeneric _deviceId, MediaTypeFlags _mediaTypeFlags,
                              MediaDBEnvironment _environment, ArrayList _locations, string defaultDirectory)
                              : base(_displayName, mediaDBGuid, _deviceId, _mediaTypeFlags, _environment, _locations, defaultDirectory)
    {
    }

    public override ArrayList SupportedMediaFormats
    {
      get
      {
        // Created on first access and cached in m_supportedMediaFormats, so later calls return the
        // same list.
        if (null == m_supportedMediaFormats)
        {
          m_supportedMediaFormats = new ArrayList();
        }
        return m_supportedMediaFormats;
      }
    }

    public override TalleMex.Capabilities.DeviceCapabilities getCorrectedDeviceCapabilities(TalleMex.Media.MediaProps.MediaPropsGeneric itemProps, TalleMex.Capabilities.DeviceCapabilities devCap)
    {
      TalleMex.Capabilities.DeviceCapabilities rv = base.getCorrectedDeviceCapabilities(itemProps, devCap);

      // Only video items are adjusted; for other media the base result is returned unchanged.
      if (itemProps.MediaType == MediaTypeFlags.Video)
      {
        MediaPropsVideo videoProps = itemProps as MediaPropsVideo;
        // Rotation happens only when the screen and video orientations differ. A 1.78 screen with
        // a 0.56 video fails both tests and is rotated, while an aspect ratio of exactly 1.0
        // matches either side and never triggers rotation.
        if (!((rv.ScreenSize.AspectRatio >= 1.0) && (videoProps.AspectRatio >= 1.0)) &&
            !((rv.ScreenSize.AspectRatio <= 1.0) && (videoProps.AspectRatio <= 1.0)))
        {
          // Picture size, video size and screen size are rotated together, so the returned
          // capabilities stay consistent with each other.
          rv.PictureCapabilities.Size.Rotate();
          rv.VideoCapabilities.Size.Rotate();
          rv.ScreenSize.Rotate();
        }
      }

      return rv;
    }
  }
}
