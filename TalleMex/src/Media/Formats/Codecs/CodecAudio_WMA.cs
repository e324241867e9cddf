/*
 * Chooses WMA settings from a fixed table of bitrates, each listed with the sample rates it
 * allows. getSettings snaps the bitrate down to a table row, picks a sample rate from that row,
 * and then derives the channel count from both, so these steps must run in that order.
 * Capabilities are set in the constructor rather than in an Init override.
 */
using TalleMex.Media.MediaProps;
using TalleMex.Capabilities;

namespace TalleMex.Media.Formats.Codecs
{
    public class CodecAudio_WMA : CodecAudio
    {
        #region Variables

        /// <summary>
        /// Each row is a bitrate followed by its allowed sample rates. Rows are sorted by ascending
        /// bitrate, with rates ascending inside each row, and getBitrate and getSampleRate both
        /// rely on that order.
        /// </summary>
        private uint[][] bitrates;

        #endregion

        public CodecAudio_WMA()
        {
            //Parameters for FFMPEG encoding of WM
            //http://ffmpeg.org/ffmpeg-doc.html#SEC200
            //wmav2 (decoders: wmav1 wmav2 ) (encoders: wmav1 wmav2 )

            // The encoding of mono bitstreams of more than 44.1kHz and stereo bitstreams of more than 96kHz is not supported. 

            UInt32Capability bitrates = new UInt32Capability(8000, 192000, 64000);
            UInt32Capability channels = new UInt32Capability(1, 2, 2);
            uint[] array = { 8000, 11025, 16000, 22050, 44100, 48000 };
            UInt32Capability sampleFormats = new UInt32Capability(array, 4);
            this.Capabilities = new AudioCapabilities(bitrates, sampleFormats, channels);

            this.bitrates = new uint[][] { 
                new uint[] {  5000,  8000 },
                new uint[] {  6000,  8000 },
                new uint[] {  8000,  8000, 11025 },
                new uint[] { 10000, 11025, 16000 },
                new uint[] { 12000,  8000, 16000 },
                new uint[] { 16000, 16000, 22050 },
                new uint[] { 20000, 16000, 22050, 32000 },
                new uint[] { 22000, 22050 },
                new uint[] { 32000, 22050, 32000, 44100 },
                new uint[] { 40000, 32000 },
                new uint[] { 48000, 32000, 44100 },
                new uint[] { 64000, 44100 },
                new uint[] { 80000, 44100 },
                new uint[] { 96000, 44100 },
                new uint[] { 128000, 44100, 48000 },
                new uint[] { 160000, 44100, 48000 },
                new uint[] { 192000, 44100, 48000 },
            };
        }

        public override string getNameForFFMPEG()
        {
            return "wmav2";
        }

        public override string getNameForWME()
        {
            return null;
        }



        protected override uint getBitrate(uint bitrate, AudioCapabilities caps)
        {
            bitrate = base.getBitrate(bitrate, caps);

            // Scanning from the highest row down returns the largest table bitrate not above the
            // value. So 100000 after the base call becomes 96000, and anything from 192000 up
            // becomes 192000.
            for (int x = bitrates.Length - 1; x >= 0; x--)
            {
                if (bitrate >= bitrates[x][0])
                {
                    return bitrates[x][0];
                }
            }

            // This line is reached only when the value is below the smallest row bitrate, 5000.
            return base.getDefaultBitrate(caps);
        }

        /// <summary>
        /// Returns the first allowed rate at or above the requested one, or the row's last entry.
        /// For 32000 bit/s, a request of 22050 gives 22050 and 8000 gives 22050.
        /// </summary>
        private uint getSampleRate(uint bitrate, uint sampleRate, AudioCapabilities caps)
        {
            sampleRate = base.getSampleRate(sampleRate, caps);

            for (int x = 0; x < bitrates.Length; x++)
            {
                if (bitrate == bitrates[x][0])
                {
                    for (int y = 1; y < bitrates[x].Length; y++)
                    {
                        // The check for the last index makes a request above every listed rate
                        // take the row's highest rate, so 48000 at 32000 bit/s becomes 44100.
                        if (sampleRate <= bitrates[x][y] || y == bitrates[x].Length - 1)
                        {
                            return bitrates[x][y];
                        }
                    }
                }
            }

            // A bitrate that matches no row falls back to the default sample rate.
            return base.getDefaultSampleRate(caps);
        }

        private uint getChannels(uint bitrate, uint sampleRate, uint channels, AudioCapabilities caps)
        {
            // Bitrates up to 10000 force mono, and 64000 or more force stereo. Between them, each
            // table bitrate has its own rule, and where both layouts are allowed the request
            // decides: 2 or more channels gives stereo.
            if (bitrate <= 10000)
                return 1;
            else if (bitrate >= 64000)
                return 2;
            else
            {
                if(bitrate == 12000)
                    if (sampleRate == 8000)
                        return 2;
                    else
                        return 1;
                // For example, 16000 bit/s at 22050 Hz gives mono, while at 16000 Hz a request for
                // 6 channels gives 2.
                if(bitrate == 16000)
                    if (sampleRate == 22050)
                        return 1;
                    else
                        return (channels >= 2) ? (uint)2 : 1;
                if(bitrate == 20000)
                    if (sampleRate == 16000)
                        return 2;
                    else if (sampleRate == 32000)
                        return 1;
                    else
                        return (channels >= 2) ? (uint)2 : 1;
                if (bitrate == 22000)
                    return 2;
                if(bitrate == 32000)
                    if( (sampleRate == 22050) || (sampleRate == 32000) )
                        return 2;
                    else
                        return (channels >= 2) ? (uint)2 : 1;
                if(bitrate == 40000)
                    return 2;
                if (bitrate == 48000)
                    if (sampleRate == 32000)
                        return 2;
                    else
                        return (channels >= 2) ? (uint)2 : 1;
            }

            // Mid-range bitrates with no rule above, such as 24000, get the default channel count.
            return base.getDefaultChannels(caps);
        }

        public override MediaPropsAudio getSettings(MediaPropsAudio settings, AudioCapabilities caps)
        {
            MediaPropsAudio materialized = (MediaPropsAudio)settings.Clone();

            uint bitrate = settings.BitRate;
            // Zero means unset and takes the default before being snapped to the table.
            if (bitrate == 0)
                bitrate = getDefaultBitrate(caps);

            // The bitrate must be resolved first, because the sample-rate lookup needs an exact
            // row bitrate and the channel rule reads both resolved values.
            materialized.BitRate = getBitrate(bitrate, caps);
            materialized.SampleRate = getSampleRate(materialized.BitRate, settings.SampleRate, caps);
            materialized.Channels = getChannels(materialized.BitRate, materialized.SampleRate, settings.Channels, caps);

            return materialized;
        }
    }
}
