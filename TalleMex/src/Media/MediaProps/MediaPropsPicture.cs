/*
 * Holds picture properties: dimensions, bits per pixel, cropping and aspect ratio. The MediaInfo
 * constructor delegates filling them to SetMediaInfo. ToString shows only the dimensions, and
 * CompareTo orders pictures after the base comparison.
 */
using System;

using TalleMex.Util;
using TalleMex.Util.Transcoder;
using TalleMex.Media.Formats.MediaFormats;
using TalleMex.Media.Formats.Codecs;

namespace TalleMex.Media.MediaProps
{
    public partial class MediaPropsPicture : MediaPropsGeneric
    {
        public PictureDimensions PictureDimensions;   // Width and Height in pixels
        public uint BitsPerPixel;
        public CroppingAmount CroppingAmount;
        public double AspectRatio;     // width / height

        public MediaPropsPicture()
        {
        }

        public MediaPropsPicture(MediaInfo mediaInfo)
        {
            SetMediaInfo(mediaInfo);
        }

        public override string ToString()
        {
            return String.Format("{0}", PictureDimensions.ToString());
        }

        /// <summary>
        /// Tie-break order is dimensions, then bits per pixel, then aspect ratio, then cropping.
        /// For the double ratio, CompareTo ranks NaN below every number and equal to another NaN.
        /// </summary>
        public override int CompareTo(object obj)
        {
            int result = base.CompareTo(obj);

            if (result == 0)
            {
                MediaPropsPicture _obj = obj as MediaPropsPicture;

                result = PictureDimensions.CompareTo(_obj.PictureDimensions);

                if (result == 0)
                {
                    result = BitsPerPixel.CompareTo(_obj.BitsPerPixel);

                    if (result == 0)
                    {
                        result = AspectRatio.CompareTo(_obj.AspectRatio);
                        if (result == 0)
                        {
                            result = CroppingAmount.CompareTo(_obj.CroppingAmount);
                        }
                    }
                }
            }

            return result;
        }
    }
}
