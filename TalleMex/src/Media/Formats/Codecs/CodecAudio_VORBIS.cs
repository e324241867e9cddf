/*
 * Chooses Vorbis encoding settings. Init declares capabilities whose channel arguments are all 2.
 * getSettings resolves sample rate, then bitrate, then channels through the inherited helpers, in
 * the same order as FLAC.
 */
using TalleMex.Media.MediaProps;
using TalleMex.Capabilities;

namespace TalleMex.Media.Formats.Codecs
{
    public class CodecAudio_VORBIS : CodecAudio
    {
        public CodecAudio_VORBIS()
            : base()
        {

        }

        protected override void Init()
        {
            UInt32Capability bitrates = new UInt32Capability(8000, 512000, 128000);
            // All three channel values are 2, unlike the ranges starting at 1 used by the other
            // codecs here.
            UInt32Capability channels = new UInt32Capability(2, 2, 2);
            uint[] array = { 8000, 11025, 16000, 22050, 44100, 48000 };
            UInt32Capability sampleFormats = new UInt32Capability(array, 4);
            this.Capabilities = new AudioCapabilities(bitrates, sampleFormats, channels);
        }

        public override MediaPropsAudio getSettings(MediaPropsAudio settings, AudioCapabilities caps)
        {
			MediaPropsAudio materialized = (MediaPropsAudio)settings.Clone();

			materialized.SampleRate = getSampleRate(settings.SampleRate, caps);
			uint bitrate = settings.BitRate;
			// Zero means unset, so the capability default is used instead.
			if (bitrate == 0)
				bitrate = getDefaultBitrate(caps);
			materialized.BitRate = getBitrate(bitrate, caps);
			materialized.Channels = getChannels(settings.Channels, caps);
			return materialized;
        }

        public override string getNameForFFMPEG()
        {
            return "vorbis";
        }

        public override string getNameForWME()
        {
            return null;
        }

    }
}
