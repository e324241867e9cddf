/*
 * Holds the video properties of a media item and orders such items for comparison. SetMediaInfo
 * fills them from the video stream info of a MediaInfo, casting height, width, duration, bit rate
 * and bits per pixel to unsigned types. It also builds the audio properties from the same
 * MediaInfo. AudioProps hands out an empty audio object when none is held. CompareTo defers to the
 * base comparison first, then breaks ties field by field.
 */
#region

using TalleMex.Util.Transcoder;
using TalleMex.Media.Formats.Codecs;
using System;

#endregion

namespace TalleMex.Media.MediaProps {
    public class MediaPropsVideo : MediaPropsGeneric {
        /// <summary>
        /// Kind of screen resolution, eg 640x480, 800x600, 1024x768, ...
        /// </summary>
        public PictureDimensions PictureDimensions;

        /// <summary>
        /// duration in seconds, if zero then unknown
        /// </summary>
        public UInt64 Duration;

        /// <summary>
        /// frames per second, if zero then unknown
        /// </summary>
        public double Fps;

        /// <summary>
        /// bits per second
        /// </summary>
        public UInt32 BitRate;

        /// <summary>
        /// bits per pixel
        /// </summary>
        public UInt32 BitsPerPixel;

        /// <summary>
        /// crop properties (eg 4/3 in (16/9;4/3)=(720x576;540x576)->(720x404->540x405))
        /// </summary>
        public CroppingAmount CroppingAmount;

        MediaPropsAudio m_audioProps = null;

        public MediaPropsVideo() {
        }


        public MediaPropsVideo(MediaInfo mediaInfo) { SetMediaInfo(mediaInfo); }

        /// <summary>
        /// Overwrites every field it touches and replaces any audio props assigned earlier through
        /// AudioProps. CroppingAmount is left as it was, since nothing in MediaInfo is read for it.
        /// </summary>
        public override void SetMediaInfo(MediaInfo mediaInfo) {
            PictureDimensions.height = (UInt32)mediaInfo.videoStreamInfo.height;
            PictureDimensions.width = (UInt32)mediaInfo.videoStreamInfo.width;
            Duration = (UInt64)mediaInfo.videoStreamInfo.duration;
            Fps = mediaInfo.videoStreamInfo.framerate;
            BitRate = (UInt32)mediaInfo.videoStreamInfo.bitrate;
            BitsPerPixel = (UInt32)mediaInfo.videoStreamInfo.bits_per_pixel;
            m_audioProps = new MediaPropsAudio(mediaInfo);
        }

        public double AspectRatio {
            get { return PictureDimensions.AspectRatio; }
        }

        /// <summary>
        /// The getter never returns null: if no audio props were built or assigned, or null was
        /// assigned, it creates an empty MediaPropsAudio and keeps it.
        /// </summary>
        public MediaPropsAudio AudioProps {
            get {
                if (m_audioProps == null)
                    m_audioProps = new MediaPropsAudio();
                return m_audioProps;
            }
            set { m_audioProps = value; }
        }

        /// <summary>
        /// Dimensions text, then the duration in seconds, e.g. dimensions followed by ", 120".
        /// </summary>
        public override string ToString() { return String.Format("{0}, {1}", PictureDimensions.ToString(), Duration); }

        /// <summary>
        /// A nonzero base result wins outright. After that the order is duration, dimensions, frame
        /// rate, bit rate, bits per pixel, aspect ratio and cropping, each consulted only while all
        /// earlier ones tie. For example, equal durations and dimensions with 25 and 30 fps give a
        /// negative result for the 25 fps item.
        /// </summary>
        public override int CompareTo(Object obj) {
            int cmp = base.CompareTo(obj);

            if (cmp == 0) {
                MediaPropsVideo param = obj as MediaPropsVideo;
                cmp = Duration.CompareTo(param.Duration);

                if (cmp == 0) {
                    cmp = PictureDimensions.CompareTo(param.PictureDimensions);

                    if (cmp == 0) {
                        cmp = Fps.CompareTo(param.Fps);

                        if (cmp == 0) {
                            cmp = BitRate.CompareTo(param.BitRate);

                            if (cmp == 0) {
                                cmp = BitsPerPixel.CompareTo(param.BitsPerPixel);

                                if (cmp == 0) {
                                    cmp = AspectRatio.CompareTo(param.AspectRatio);

                                    if (cmp == 0) {
                                        cmp = CroppingAmount.CompareTo(param.CroppingAmount);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return cmp;
        }
    }
}
