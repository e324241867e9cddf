/*
 * Audio codec for 16-bit little-endian PCM, handed to FFmpeg as 'pcm_s16le' with no Windows Media
 * Encoder name. It supplies only its own capability ranges: a bitrate from 8000 up to 10,000,000
 * and up to 8 channels. It keeps the base getSettings, which passes the requested values straight
 * to the capability helpers and does not substitute a default for a zero bitrate.
 */
using System;
using TalleMex.Media.MediaProps;
using TalleMex.Capabilities;

namespace TalleMex.Media.Formats.Codecs
{
    //! Encodes 16-bit little-endian PCM audio
    public class CodecAudio_PCM_S16LE : CodecAudio
    {
		public CodecAudio_PCM_S16LE():base()
		{
		}

        protected override void Init()
        {
            // The ceiling covers uncompressed rates: 48000 Hz × 16 bits × 8 channels is 6,144,000
            // bits per second.
            UInt32Capability bitRate = new UInt32Capability(
                8000,                                           //MinValue
                10000000,                                       //MaxValue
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

        public override string getNameForFFMPEG()
        {
            return "pcm_s16le";
        }

        public override string getNameForWME()
        {
            return null;
        }
    }
}
