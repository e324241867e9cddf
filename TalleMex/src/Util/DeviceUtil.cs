/*
 * Fills a DeviceCapabilities object for a device and then writes its contents to the verbose log.
 * The configuration tags attached to the device are applied to devCap first, and then the device
 * fills it in itself, so both write into the same caller-owned object and the device's writes come
 * last. The rest of the public method only reads devCap and the tags so it can log them section by
 * section. A private helper looks up a device from its id through the DeviceManager singleton.
 */
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using TalleMex.Capabilities;
using TalleMex.DeviceManager;
using TalleMex.Util.Xml;

namespace TalleMex.Util
{
    /// <summary>
    /// This is utility module related to DeviceManager.
    /// All methods should be static.
    /// </summary>
    public class DeviceUtil
    {
        private const string DEFAULT_CAPABILITIES = "Default";

        /// <summary>
        /// This class should not be instantiated.
        /// </summary>
        private DeviceUtil()
        {
        }


        /// <summary>
        /// get Device Capabilities.
        /// </summary>
        /// <param name="device"></param>
        /// <param name="devCap"></param>
        /// <returns></returns>
        public static bool getDeviceCapabilities(DeviceGeneric device, DeviceCapabilities devCap)
        {
            // The tag list is walked twice below, once to apply settings and once to log them, so
            // both passes see the same tags in the same order.
            ArrayList configTags = device.ConfigTags;

            // Tags are applied in list order to the same devCap, so if two tags write the same
            // field, the later write is the one that stays.
            foreach (object configTag in configTags)
                XMLDeviceConfig.getDeviceCapabilitiesFromConfig(configTag, devCap);         // Overriding SetCapabilities, set device specific default values

            // This must run after the config loop because whatever the device writes here lands
            // last, so its values win over config defaults for any field both touch.
            device.getDeviceCapabilities(devCap);     // Overriding FillInCapabilities, set constant capabilities based on device spec

            {
                // Builds a quoted, comma-separated list: tags A and B give "A", "B", and the
                // trailing comma and space are then cut off.
                StringBuilder tags = new StringBuilder();
                foreach (object configTag in configTags)
                    tags.AppendFormat("\"{0}\", ", configTag);
                // With no tags the builder stays empty and nothing is removed, so the log shows an
                // empty list.
                if (tags.Length > 2)
                    tags.Remove(tags.Length - 2, 2);

                Logger.VerboseWrite("Device Tags: {0}", tags.ToString());

                // dump DevCap
                Logger.VerboseWrite("DeviceCapabilities:");
                Logger.VerboseWrite(" Device Type : {0}", device.GetType().FullName);

                // Each capability section is optional, and a null section is left out of the dump
                // rather than dereferenced.
                if (devCap.AudioCapabilities != null)
                {
                    Logger.VerboseWrite(" AudioCapabilities:");
                    Logger.VerboseWrite("  BitRate {0}\n  Channels {1}\n  SampleRate {2}",
                        devCap.AudioCapabilities.BitRate,
                        devCap.AudioCapabilities.Channels,
                        devCap.AudioCapabilities.SampleRate);
                }

                if (devCap.VideoCapabilities != null)
                {
                    Logger.VerboseWrite(" VideoCapabilities:");
                    Logger.VerboseWrite("  BitRate {0}\n  Bpp {1}\n  Fps {2}\n  MinSize {3}\n  MaxSize {4}",
                        devCap.VideoCapabilities.Bitrate,
                        devCap.VideoCapabilities.Bpp,
                        devCap.VideoCapabilities.Fps,
                        devCap.VideoCapabilities.Size.MinValue,
                        devCap.VideoCapabilities.Size.MaxValue);
                    // Audio settings for video sit inside the video section, so they are only
                    // logged when the video section exists too.
                    if (devCap.VideoCapabilities.Audio != null)
                    {
                        Logger.VerboseWrite(" AudioCapabilitiesForVideo:");
                        Logger.VerboseWrite("  BitRate {0}\n  Channels {1}\n  SampleRate {2}",
                            devCap.VideoCapabilities.Audio.BitRate,
                            devCap.VideoCapabilities.Audio.Channels,
                            devCap.VideoCapabilities.Audio.SampleRate);
                    }
                }

                if (devCap.PictureCapabilities != null)
                {
                    Logger.VerboseWrite(" PictureCapabilities:");
                    Logger.VerboseWrite("  Bpp {0}\n  MinSize {1}\n  MaxSize {2}",
                        devCap.PictureCapabilities.Bpp,
                        devCap.PictureCapabilities.Size.MinValue,
                        devCap.PictureCapabilities.Size.MaxValue);
                }

                // ScreenSize is logged with no null check, whatever its value.
                Logger.VerboseWrite(" ScreenSize: {0}", devCap.ScreenSize);

                if (devCap.SupportedMediaFormats != null)
                {
                    Logger.VerboseWrite(" SupportedMediaFormats:");
                    foreach (object supported in devCap.SupportedMediaFormats)
                    {
                        Logger.VerboseWrite("  {0}", supported.GetType().FullName);
                        // Reflection lists every public property of each format object, so any
                        // format type can be dumped without this code knowing its fields.
                        PropertyInfo[] propers = supported.GetType().GetProperties();
                        foreach (PropertyInfo propertyInfo in propers)
                        {
                            Logger.VerboseWrite("  {0}: {1}", propertyInfo.Name, propertyInfo.GetValue(supported, null));
                        }
                    }
                }

                // The only return value is true, and failures in the calls above surface as
                // exceptions rather than as a false result.
                return true;
            }
        }

        #region Internal Functions

        /// <summary>
        /// A null id returns null at once without touching the DeviceManager singleton; any other
        /// id is passed to its lookup.
        /// </summary>
        private static DeviceGeneric getDevice(DeviceIdGeneric devId)
        {
            if (devId == null)
                return null;
            else
                return DeviceManager.DeviceManager.Instance.GetDevice(devId);
        }

        #endregion Internal Functions
    }
}
