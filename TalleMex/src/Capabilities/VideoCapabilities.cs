/*
 * Groups video limits (bits per pixel, frame rate, bit rate and picture size) with optional audio
 * limits, and combines two groups with * or + by applying the same operator to each matching
 * field. Audio is combined through the AudioCapabilities operators, so a missing audio part on one
 * side yields a clone of the other side's, and two missing parts stay null. Null operands follow
 * the same rule: both null gives null, and one null gives a clone of the other. Each result comes
 * from a constructor that clones each non-null argument.
 */
using System;

namespace TalleMex.Capabilities
{
    public class VideoCapabilities :
          System.ICloneable
    {
        public UInt32Capability            Bpp;
        public DoubleCapability        Fps;
        public UInt32Capability            Bitrate;
        public PictureDimensionsCapability Size;
        public AudioCapabilities           Audio;

        /// <summary>
        /// Audio is not created here, so a default instance has null Audio.
        /// </summary>
        public VideoCapabilities()
        {
            Bpp          = new UInt32Capability();
            Fps          = new DoubleCapability();
            Bitrate      = new UInt32Capability();
            Size         = new PictureDimensionsCapability();
        }
        public VideoCapabilities(UInt32Capability bpp, DoubleCapability fps, UInt32Capability bitRate, PictureDimensionsCapability size)
        {
            if (bpp != null)
                Bpp = (UInt32Capability)bpp.Clone();
            if (fps != null)
                Fps = (DoubleCapability)fps.Clone();
            if (bitRate != null)
                Bitrate = (UInt32Capability)bitRate.Clone();
            if (size != null)
                Size = (PictureDimensionsCapability)size.Clone();
        }
        /// <summary>
        /// Same as the four-argument form, plus a clone of audio when it is non-null.
        /// </summary>
        public VideoCapabilities(UInt32Capability bpp, DoubleCapability fps, UInt32Capability bitRate, PictureDimensionsCapability size, AudioCapabilities audio)
        {
            if (bpp != null)
                Bpp = (UInt32Capability)bpp.Clone();
            if (fps != null)
                Fps = (DoubleCapability)fps.Clone();
            if (bitRate != null)
                Bitrate = (UInt32Capability)bitRate.Clone();
            if (size != null)
                Size = (PictureDimensionsCapability)size.Clone();
            if (audio != null)
                Audio = (AudioCapabilities)audio.Clone();
        }

        public static VideoCapabilities operator* (VideoCapabilities lhs, VideoCapabilities rhs)
        {
            if (lhs == null && rhs == null)
                return null;
            if (lhs == null || rhs == null)
                return (VideoCapabilities)(lhs==null?rhs.Clone():lhs.Clone());

            // c is null when both sides lack Audio; the five-argument constructor then leaves
            // Audio null.
            AudioCapabilities c = lhs.Audio * rhs.Audio;
            VideoCapabilities f = new VideoCapabilities(lhs.Bpp*rhs.Bpp, lhs.Fps*rhs.Fps, lhs.Bitrate*rhs.Bitrate, lhs.Size*rhs.Size, c);
            return f;
        }
        public static VideoCapabilities operator+ (VideoCapabilities lhs, VideoCapabilities rhs)
        {
            if (lhs == null && rhs == null)
                return null;
            if (lhs == null || rhs == null)
                return (VideoCapabilities)(lhs==null?rhs.Clone():lhs.Clone());

            AudioCapabilities c = lhs.Audio + rhs.Audio;
            VideoCapabilities f = new VideoCapabilities(lhs.Bpp + rhs.Bpp, lhs.Fps + rhs.Fps, lhs.Bitrate + rhs.Bitrate, lhs.Size + rhs.Size, c);
            return f;
        }

        public object Clone()
        {
            // The audio clone made here is cloned again by the constructor. With null Audio, the
            // four-argument constructor leaves it null.
            if (Audio != null)
                return new VideoCapabilities(Bpp, Fps, Bitrate, Size, (AudioCapabilities)Audio.Clone());
            return new VideoCapabilities(Bpp, Fps, Bitrate, Size);
        }
    }
}
