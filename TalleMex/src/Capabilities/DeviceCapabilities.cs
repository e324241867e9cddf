using System;
using System.Collections;
using TalleMex.Media.Formats.Codecs;

namespace TalleMex.Capabilities
{
    /// <summary>
    /// What a device can hold and play, filled from devcfg.xml and by the device itself. A null
    /// capability set means no limits; a null SupportedMediaFormats means every format.
    /// </summary>
    public class DeviceCapabilities : ICloneable
    {
        public AudioCapabilities AudioCapabilities;
        public VideoCapabilities VideoCapabilities;
        public PictureCapabilities PictureCapabilities;
        public PictureDimensions ScreenSize;
        /// <summary>IFormatGeneric objects, preferred first.</summary>
        public ArrayList SupportedMediaFormats;
        /// <summary>Device folders (strings) for each kind of media.</summary>
        public ArrayList MusicLocations = new ArrayList();
        public ArrayList PicturesLocations = new ArrayList();
        public ArrayList VideosLocations = new ArrayList();

        public DeviceCapabilities()
        {
        }

        /// <summary>
        /// The capability sets and the screen size are copied, so the copy can be rotated or
        /// narrowed without touching this one.
        /// </summary>
        public object Clone()
        {
            DeviceCapabilities c = (DeviceCapabilities)MemberwiseClone();
            if (AudioCapabilities != null)
                c.AudioCapabilities = (AudioCapabilities)AudioCapabilities.Clone();
            if (VideoCapabilities != null)
                c.VideoCapabilities = (VideoCapabilities)VideoCapabilities.Clone();
            if (PictureCapabilities != null)
                c.PictureCapabilities = (PictureCapabilities)PictureCapabilities.Clone();
            if (SupportedMediaFormats != null)
                c.SupportedMediaFormats = new ArrayList(SupportedMediaFormats);
            c.MusicLocations = new ArrayList(MusicLocations);
            c.PicturesLocations = new ArrayList(PicturesLocations);
            c.VideosLocations = new ArrayList(VideosLocations);
            return c;
        }
    }
}
