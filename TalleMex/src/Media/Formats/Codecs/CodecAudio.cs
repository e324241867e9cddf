/*
 * Base class for audio codecs: it holds the bitrate, sample-rate and channel capabilities, fits
 * requested settings to them and estimates output size. The constructor calls the virtual Init, so
 * a subclass's override fills Capabilities before the subclass constructor body runs. getSettings
 * clones the requested props and passes each value through a protected helper that combines it
 * with a capability; subclasses may replace these helpers. Clone builds a new instance of the
 * runtime type and gives it a copy of the capabilities.
 */
using System;
using TalleMex.Media.MediaProps;
using TalleMex.Capabilities;

namespace TalleMex.Media.Formats.Codecs
{
    public abstract class CodecAudio: ICodecGeneric, IComparable, ICloneable, ICodecAudio
    {
        /// <summary>
        /// Init and Clone replace this object wholesale, so callers holding the previous object
        /// keep the previous ranges.
        /// </summary>
        public AudioCapabilities Capabilities;

		public abstract String getNameForFFMPEG();
		public abstract String getNameForWME();

        virtual protected void Init()
        {
            UInt32Capability bitRate = new UInt32Capability(
                8000,                                           //MinValue
                320000,                                         //MaxValue
                128000);                                        //Default

            UInt32Capability channels = new UInt32Capability(  //Range
                1,                                              //MinValue
                8,                                              //MaxValue
                2);                                             //Default

            UInt32Capability sampleRates = new UInt32Capability(
                new uint[] { 
                    8000,   // 8 kHz
                    11025,  // 11.025 kHz
                    16000,  // 16 kHz
                    22050,  // 22.05 kHz
                    44100,  // 44.1 kHz
                    48000   // 48 kHz
                },                                          //Range values
                4);                                         //Default

            Capabilities = new AudioCapabilities(bitRate, sampleRates, channels);
        }

        public CodecAudio()
        {
            Init();
        }
        public ulong estimateTargetSize(MediaPropsGeneric sourceProps, MediaCollectionItem oldItem)
        {
            MediaPropsAudio audioProps = sourceProps as MediaPropsAudio;
            // Multiplies Duration by 0.000001 and BitRate by 0.125, which turns bits into bytes.
            // For example, a Duration of 180,000,000 at a BitRate of 128000 gives 180 × 16000 =
            // 2,880,000. sourceProps must be MediaPropsAudio; otherwise the cast yields null and
            // this line throws.
            return Convert.ToUInt64((audioProps.Duration * 0.000001) * (audioProps.BitRate * 0.125));
        }

        public AudioCapabilities getAudioCapabilities()
        {
            return Capabilities;
        }

        virtual public MediaProps.MediaPropsAudio getSettings(MediaProps.MediaPropsAudio settings, AudioCapabilities caps)
        {
            MediaProps.MediaPropsAudio ret = (MediaProps.MediaPropsAudio)settings.Clone();

            ret.BitRate = getBitrate(settings.BitRate, caps);

            ret.Channels = getChannels(settings.Channels, caps);

            ret.SampleRate = getSampleRate(settings.SampleRate, caps);

            return ret;
        }

        virtual protected UInt32 getBitrate(UInt32 bitrate, AudioCapabilities caps)
        {
            // The result is whatever UInt32Capability's multiplication operator makes of the
            // capability and the requested value. getChannels and getSampleRate work the same way.
            UInt32 brate = caps.BitRate * bitrate;
            return brate;
        }
        virtual public UInt32 getDefaultBitrate(AudioCapabilities caps)
        {
            UInt32Capability brate = caps.BitRate;
            return brate.DefaultValue;
        }

        virtual protected UInt32 getChannels(UInt32 channels, AudioCapabilities caps)
        {
            UInt32 ch = caps.Channels * channels;
            return ch;
        }

        virtual public UInt32 getDefaultChannels(AudioCapabilities caps)
        {
            UInt32Capability ch = caps.Channels;
            return ch.DefaultValue;
        }

        virtual protected UInt32 getSampleRate(UInt32 sampleRate, AudioCapabilities caps)
        {
            UInt32 ch = caps.SampleRate * sampleRate;
            return ch;
        }
        virtual public UInt32 getDefaultSampleRate(AudioCapabilities caps)
        {
            UInt32Capability ch = caps.SampleRate;
            return ch.DefaultValue;
        }

        // compares codecs by the hash codes of their types
        public virtual int CompareTo(object o)
        {
            // Instances of the same codec type compare as 0, so ordering groups codecs by type,
            // not by their settings.
            return this.GetType().GetHashCode() - o.GetType().GetHashCode();
        }
        
        #region ICloneable Members

        virtual public object Clone()
        {
            // Needs a public parameterless constructor. That constructor runs Init, and the fresh
            // capabilities are then replaced by a clone of this codec's.
            CodecAudio ret = Activator.CreateInstance(this.GetType()) as CodecAudio;
            ret.Capabilities = Capabilities.Clone() as AudioCapabilities;
            return ret;
        }

        #endregion
    }
}
