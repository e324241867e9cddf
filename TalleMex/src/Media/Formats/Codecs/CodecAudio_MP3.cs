/*
 * Audio codec for MP3, handed to FFmpeg as 'libmp3lame' with no Windows Media Encoder name. Init
 * builds two bitrate tables, a low-rate one up to 160000 and a high-rate one from 32000 to 320000,
 * and publishes the high-rate one as Capabilities.BitRate. getSettings settles the sample rate
 * first, then picks a table based on it.
 */
using System;
using TalleMex.Media.MediaProps;
using TalleMex.Capabilities;

namespace TalleMex.Media.Formats.Codecs
{
    public class CodecAudio_MP3 : CodecAudio
    {
        /// <summary>
        /// Filled by Init, which the base constructor calls after this null initializer has already
        /// run, so both tables are set by the time the constructor body runs.
        /// </summary>
        private UInt32Capability bitrate_s = null;
        private UInt32Capability bitrate_l = null;

		public CodecAudio_MP3():base()
		{
		}

        protected override void Init()
        {
            // Read as zero-based positions in their lists, the defaults 11 here and 8 below both
            // point at 128000.
            bitrate_s = new UInt32Capability(
                new uint[] { 
                    8000, 16000, 24000, 32000,           
                    40000, 48000, 56000, 64000,          
                    80000, 96000, 112000, 128000,        
                    144000, 160000 },//Range values
                11);                                 //Default

            bitrate_l = new UInt32Capability(
                new uint[] { 
                    32000, 40000, 48000, 56000,          
                    64000, 80000, 96000, 112000,         
                    128000, 144000, 160000, 192000,      
                    224000, 256000, 320000 },//Range values
                8);                                 //Default

            UInt32Capability channels = new UInt32Capability(  //Range
                1,                                              //MinValue
                2,                                              //MaxValue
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

            Capabilities = new AudioCapabilities(bitrate_l, sampleRates, channels);

        }

        #region overrrides from CodecAudio

        private UInt32 getBitrate(UInt32 bitrate, UInt32 sampleRate, AudioCapabilities caps)
        {
            // Works on clones so that the *= below never alters the stored tables. Below 44100 Hz
            // the low-rate table is used; for example, 22050 Hz picks the 8000–160000 table.
            UInt32Capability brate = (UInt32Capability)bitrate_s.Clone();

            if (sampleRate >= 44100)
            {
                brate = (UInt32Capability)bitrate_l.Clone();
            }

            // The chosen table is combined with caps.BitRate before the requested value is
            // applied.
            brate *= caps.BitRate;
            return brate*bitrate;
        }

        public override MediaPropsAudio getSettings(MediaPropsAudio settings, AudioCapabilities caps)
        {
            MediaPropsAudio ret = (MediaPropsAudio)settings.Clone();

            ret.SampleRate = getSampleRate(settings.SampleRate, caps);

            UInt32 bitrate = settings.BitRate;
            // A zero bitrate is replaced by the default of caps.BitRate.
            if (bitrate == 0)
                bitrate = getDefaultBitrate(caps);

            ret.BitRate = getBitrate(bitrate, ret.SampleRate, caps);

            ret.Channels = getChannels(settings.Channels, caps);

            return ret;
        }

        #endregion

        public override string getNameForFFMPEG()
        {
            return "libmp3lame";
        }

        public override string getNameForWME()
        {
            return null;
        }
    }
}
