/*
 * Bundles three audio limits, each a UInt32Capability, and combines two bundles with * or + by
 * applying the same operator of UInt32Capability to each matching field. Both operators return
 * null when both sides are null, and a clone of the non-null side when only one is null. Results
 * and clones are built by the three-argument constructor, which stores its own Clone of each
 * non-null argument.
 */
using System;

namespace TalleMex.Capabilities
{
    public class AudioCapabilities :
          System.ICloneable
    {
        public UInt32Capability    BitRate;
        public UInt32Capability    Channels;
        public UInt32Capability    SampleRate;

        public AudioCapabilities()
        {
            BitRate      = new UInt32Capability();
            Channels     = new UInt32Capability();
            SampleRate   = new UInt32Capability();
        }
        /// <summary>
        /// Argument order is bit rate, sample rate, then channels, which differs from the field
        /// order. A null argument leaves that field null, whereas the parameterless constructor
        /// fills all three.
        /// </summary>
        public AudioCapabilities(UInt32Capability bitRate, UInt32Capability sampleRate, UInt32Capability channels)
        {
            if (bitRate != null)
                BitRate = (UInt32Capability)bitRate.Clone();
            if (sampleRate != null)
                SampleRate = (UInt32Capability)sampleRate.Clone();
            if (channels != null)
                Channels = (UInt32Capability)channels.Clone();
        }

        public static AudioCapabilities operator* (AudioCapabilities lhs, AudioCapabilities rhs)
        {
            if (lhs == null && rhs == null)
                return null;
            if (lhs == null || rhs == null)
                return (AudioCapabilities)(lhs==null?rhs.Clone():lhs.Clone());

            AudioCapabilities c = new AudioCapabilities(lhs.BitRate*rhs.BitRate, lhs.SampleRate*rhs.SampleRate,lhs.Channels*rhs.Channels);
            return c;
        }
        public static AudioCapabilities operator+ (AudioCapabilities lhs, AudioCapabilities rhs)
        {
            if (lhs == null && rhs == null)
                return null;
            if (lhs == null || rhs == null)
                return (AudioCapabilities)(lhs==null?rhs.Clone():lhs.Clone());

            AudioCapabilities c = new AudioCapabilities(lhs.BitRate + rhs.BitRate, lhs.SampleRate + rhs.SampleRate, lhs.Channels + rhs.Channels);
            return c;
        }

        public object Clone()
        {
            // A null field stays null in the copy because the constructor skips null arguments.
            AudioCapabilities c = new AudioCapabilities(BitRate, SampleRate, Channels);
            return c;
        }
    }
}
