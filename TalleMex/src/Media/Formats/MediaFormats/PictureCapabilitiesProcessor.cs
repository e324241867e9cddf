/*
 * Turns source picture props into props that fit both the format's codec and the device. The
 * codec's picture limits are combined with the device's through the * operator, and the codec then
 * picks settings within that combined result.
 */
using TalleMex.Media;
using TalleMex.Media.Exceptions;
using TalleMex.Media.Formats.Codecs;
using TalleMex.Media.MediaProps;
using TalleMex.Capabilities;
using TalleMex.Util;


namespace TalleMex.Media.Formats.MediaFormats
{
    public class PictureCapabilitiesProcessor
    {
        /// <summary>
        /// Generates valid picture Media Props for target device caps.
        /// </summary>
        public static MediaPropsGeneric GenerateValidMediaProps(IFormatGeneric iFormatGeneric, MediaPropsGeneric sourceProps, DeviceCapabilities devCap)
        {
            // With no device picture limits there is nothing to fit, so the source props are
            // returned unchanged.
            if (devCap.PictureCapabilities == null) //no picture
            {
                return sourceProps;
            }

            IFormatPicture iFormatPicture = iFormatGeneric as IFormatPicture;
            if (iFormatPicture != null)
            {
                ICodecPicture codecImage = iFormatPicture.CodecPicture;
                PictureCapabilities convertedPictureCapabilities = codecImage.getPictureCapabilities() * devCap.PictureCapabilities;
                MediaPropsGeneric retVal = null;
                // A null combination leaves the result null; a source that is not a
                // MediaPropsPicture reaches getSettings as null.
                if (convertedPictureCapabilities != null)
                {
                    retVal = codecImage.getSettings(sourceProps as MediaPropsPicture, convertedPictureCapabilities);
                }
                return retVal;
            }
            else
            {
                return null;
            }
        }
    }
}
