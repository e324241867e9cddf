/*
 * Audio codec for MP2, handed to FFmpeg as 'mp2' with no Windows Media Encoder name. It narrows
 * the base ranges to 1–2 channels and four sample rates. Its getSettings fixes the sample rate
 * first, because the bitrate range it uses depends on that rate.
 */
using System;
using TalleMex.Media.MediaProps;
using TalleMex.Capabilities;

namespace TalleMex.Media.Formats.Codecs
{
    //! Encodes MP2 files
    public class CodecAudio_MP2 : CodecAudio
    {
		public CodecAudio_MP2():base()
		{
		}

        protected override void Init()
        {
            UInt32Capability bitRate = new UInt32Capability(
                8000,                                           //MinValue
                512000,                                         //MaxValue
                384000);                                        //Default

            UInt32Capability channels = new UInt32Capability(  //Range
                1,                                              //MinValue
                2,                                              //MaxValue
                2);                                             //Default

            UInt32Capability sampleRates = new UInt32Capability(
                new uint[] { 
                    16000,  // 16 kHz
                    22050,  // 22.05 kHz
                    44100,  // 44.1 kHz
                    48000   // 48 kHz
                },                                          //Range values
                3);                                         //Default

            Capabilities = new AudioCapabilities(bitRate, sampleRates, channels);
        }

        #region overrrides from CodecAudio

        /// <summary>
        /// This private overload does not replace the base getBitrate. It builds its range from the
        /// sample rate alone: 8000–160000 below 44100 Hz, and 32000–384000 from 44100 Hz up.
        /// </summary>
        private UInt32 getBitrate(UInt32 bitrate, UInt32 sampleRate, AudioCapabilities caps)
        {
            UInt32Capability brate = new UInt32Capability(8000, 160000, 128000);

            if (sampleRate >= 44100)
            {
                brate.MinValue = 32000;
                brate.MaxValue = 384000;
            }

            return brate * bitrate;
        }

        public override MediaPropsAudio getSettings(MediaPropsAudio settings, AudioCapabilities caps)
        {
            MediaPropsAudio ret = (MediaPropsAudio)settings.Clone();

            ret.SampleRate = getSampleRate(settings.SampleRate, caps);

            UInt32 bitrate = settings.BitRate;
            // A zero bitrate is replaced by the default of caps.BitRate. For example, 0 at 48000
            // Hz with this codec's own caps becomes 384000, which is then combined with the
            // 32000–384000 range.
            if (bitrate == 0)
                bitrate = getDefaultBitrate(caps);

            ret.BitRate = getBitrate(bitrate, ret.SampleRate, caps);

            ret.Channels = getChannels(settings.Channels, caps);

            return ret;
        }

        #endregion

        public override string getNameForFFMPEG()
        {
            return "mp2";
        }

        public override string getNameForWME()
        {
            return null;
        }

    }
}
