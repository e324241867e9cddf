/*
 * Chooses FLAC encoding settings. Init differs from the AAC one only in its channel capability
 * arguments (1, 2, 2). getSettings resolves sample rate, bitrate and channels in that order, each
 * through the inherited two-argument helpers.
 */
using TalleMex.Media.MediaProps;
using TalleMex.Capabilities;

namespace TalleMex.Media.Formats.Codecs
{
    public class CodecAudio_FLAC : CodecAudio
    {
        public CodecAudio_FLAC()
            : base()
        {

        }

        protected override void Init()
        {
            UInt32Capability bitrates = new UInt32Capability(8000, 512000, 128000);
            UInt32Capability channels = new UInt32Capability(1, 2, 2);
            uint[] array = { 8000, 11025, 16000, 22050, 44100, 48000 };
            UInt32Capability sampleFormats = new UInt32Capability(array, 4);
            this.Capabilities = new AudioCapabilities(bitrates, sampleFormats, channels);
        }

        public override MediaPropsAudio getSettings(MediaPropsAudio settings, AudioCapabilities caps)
        {
			MediaPropsAudio materialized = (MediaPropsAudio)settings.Clone();
			
			materialized.SampleRate = getSampleRate(settings.SampleRate, caps);
			// A zero bitrate means none was requested and is replaced by the capability default.
			// The inherited getBitrate then resolves it without reference to the sample rate.
			uint bitrate = settings.BitRate;
			if (bitrate == 0)
				bitrate = getDefaultBitrate(caps);
			materialized.BitRate = getBitrate(bitrate, caps);
			materialized.Channels = getChannels(settings.Channels, caps);
			return materialized;
        }

        public override string getNameForFFMPEG()
        {
            return "flac";
        }

        public override string getNameForWME()
        {
            return null;
        }

    }
}
