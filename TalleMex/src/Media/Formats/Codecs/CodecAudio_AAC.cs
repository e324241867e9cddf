/*
 * Picks AAC encoding settings. Init declares the accepted bitrate, channel and sample-rate
 * capabilities. getSettings first resolves channels and sample rate through the inherited helpers,
 * then sets bitrate limits keyed on both of them before computing the bitrate. The restricted
 * subclass adds nothing beyond its constructor, so it behaves exactly like the plain codec.
 */
using TalleMex.Media.MediaProps;
using TalleMex.Capabilities;

namespace TalleMex.Media.Formats.Codecs
{
    public class CodecAudio_AAC : CodecAudio
    {
        public CodecAudio_AAC()
            : base()
        {

        }

        protected override void Init()
        {
            UInt32Capability bitrates = new UInt32Capability(8000, 512000, 128000);
            UInt32Capability channels = new UInt32Capability(1, 6, 2);
            // These are the sample rates, in Hz, offered for AAC; the same list appears in every
            // codec here that overrides Init or sets its capabilities.
            uint[] array = { 8000, 11025, 16000, 22050, 44100, 48000 };
            UInt32Capability sampleFormats = new UInt32Capability(array, 4);
            this.Capabilities = new AudioCapabilities(bitrates, sampleFormats, channels);
        }

        private uint getBitrate(uint bitrate, uint sampleRate, uint channels, AudioCapabilities caps)
        {
            // The branches below raise or lower the scale's maximum by sample rate and channel
            // count, so 22050 Hz stereo gets a maximum of 128000 * 2 = 256000. Below 8000 Hz no
            // branch applies, and the scale keeps its constructor values.
            UInt32Capability scale = new UInt32Capability(8000, 160000, 128000);
            if (sampleRate >= 44100)
            {
                if (channels == 1)
                    scale.MaxValue = 256000;
                else
                    scale.MaxValue = 512000;
            }
            else if (sampleRate >= 22050)
            {
                if (channels <= 3)
                    scale.MaxValue = 128000 * channels;
                else
                    scale.MaxValue = 512000;
            }
            else if (sampleRate >= 16000)
            {
                if (channels == 1)
                    scale.MaxValue = 64000;
                else if (channels == 2)
                    scale.MaxValue = 160000;
                else if (channels == 3)
                    scale.MaxValue = 256000;
                else if (channels == 4)
                    scale.MaxValue = 384000;
                else if (channels == 5)
                    scale.MaxValue = 480000;
                else
                    scale.MaxValue = 512000;
            }
            else if (sampleRate >= 11025)
            {
                if (channels == 1)
                    scale.MaxValue = 64000;
                else if (channels == 2)
                    scale.MaxValue = 128000;
                else if (channels == 3)
                    scale.MaxValue = 196000;
                else if (channels == 4)
                    scale.MaxValue = 256000;
                else if (channels == 5)
                    scale.MaxValue = 320000;
                else
                    scale.MaxValue = 384000;
            }
            else if (sampleRate >= 8000)
            {
                if (channels == 1)
                    scale.MaxValue = 48000;
                else if (channels == 2)
                    scale.MaxValue = 64000;
                else if (channels == 3)
                    scale.MaxValue = 128000;
                else if (channels == 4)
                    scale.MaxValue = 160000;
                else if (channels == 5)
                    scale.MaxValue = 196000;
                else
                    scale.MaxValue = 256000;
            }

            // The result comes from UInt32Capability's multiplication of the scale tuned above
            // with the requested bitrate.
            return scale * bitrate;
        }

        public override MediaPropsAudio getSettings(MediaPropsAudio settings, AudioCapabilities caps)
        {
			// The resolved values are written to the object returned by Clone, while settings is
			// only read.
			MediaPropsAudio materialized = (MediaPropsAudio)settings.Clone();

			uint bitrate = settings.BitRate;
			// Zero means no bitrate was requested, so the capability default is used instead.
			if (bitrate == 0)
				bitrate = getDefaultBitrate(caps);
			// Channels and sample rate are fixed before the bitrate because getBitrate reads the
			// resolved values, not the requested ones.
			materialized.Channels = getChannels(settings.Channels, caps);
			materialized.SampleRate = getSampleRate(settings.SampleRate, caps);
			materialized.BitRate = getBitrate(bitrate, materialized.SampleRate, materialized.Channels, caps);
			return materialized;
        }

        public override string getNameForFFMPEG()
        {
            return "libfaac";
        }

        public override string getNameForWME()
        {
            return null;
        }

    }

    /// <summary>
    /// This class inherits all AAC behaviour unchanged; only the type differs.
    /// </summary>
    public class CodecAudio_AAC_restricted : CodecAudio_AAC
    {
        public CodecAudio_AAC_restricted()
            : base()
        {
        }
    }
}
