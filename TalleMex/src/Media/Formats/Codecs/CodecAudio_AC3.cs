/*
 * Chooses AC3 encoding settings. Init declares its capabilities. getSettings resolves the sample
 * rate first, then a bitrate whose limits depend on that rate, and finally the channels, which are
 * resolved on their own.
 */
using TalleMex.Media.MediaProps;
using TalleMex.Capabilities;

namespace TalleMex.Media.Formats.Codecs
{
    public class CodecAudio_AC3 : CodecAudio
    {
        public CodecAudio_AC3()
            : base()
        {

        }

        protected override void Init()
        {
            UInt32Capability bitrates = new UInt32Capability(8000, 512000, 128000);
            UInt32Capability channels = new UInt32Capability(1, 6, 2);
            uint[] array = { 8000, 11025, 16000, 22050, 44100, 48000 };
            UInt32Capability sampleFormats = new UInt32Capability(array, 4);
            this.Capabilities = new AudioCapabilities(bitrates, sampleFormats, channels);
        }

        private uint getBitrate(uint bitrate, uint sampleRate, AudioCapabilities caps)
        {
			// From 44100 Hz up the limits become 32000 to 512000, and from 16000 Hz up they become
			// 16000 to 320000. Lower rates, such as 11025 Hz, keep the constructor values.
			UInt32Capability scale = new UInt32Capability(8000, 160000, 128000);
			if (sampleRate >= 44100)
			{
				scale.MinValue = 32000;
				scale.MaxValue = 512000;
			}
			else if (sampleRate >= 16000)
			{
				scale.MinValue = 16000;
				scale.MaxValue = 320000;
			}

			return scale * bitrate;
        }

        public override MediaPropsAudio getSettings(MediaPropsAudio settings, AudioCapabilities caps)
        {
			MediaPropsAudio materialized = (MediaPropsAudio)settings.Clone();

			// The sample rate comes first because getBitrate picks its limits from the resolved
			// rate; channels play no part in the bitrate here.
			materialized.SampleRate = getSampleRate(settings.SampleRate, caps);
			uint bitrate = settings.BitRate;
			if (bitrate == 0)
				bitrate = getDefaultBitrate(caps);
			materialized.BitRate = getBitrate(bitrate, materialized.SampleRate, caps);
			materialized.Channels = getChannels(settings.Channels, caps);
			return materialized;
        }

        public override string getNameForFFMPEG()
        {
            return "ac3";
        }

        public override string getNameForWME()
        {
            return null;
        }
    }
}
