/*
 * Maps codec names to CodecIDS values and those values to codec objects. getCodecIDByName builds
 * an enum member name from the codec name and parses it. getCodecByID picks an audio codec class
 * when the media type is exactly Audio, and a video codec class otherwise. A name or id with no
 * match gives CODEC_ID_NONE or the UNSUPPORTED codec of the requested kind rather than an
 * exception.
 */
using System;
using TalleMex.Media;
using TalleMex.Media.Formats.Codecs;

namespace TalleMex.Util.Transcoder
{
    /// <summary>
    /// Turns the codec ids that TranscoderWrapper.GetMediaInfo reports into codec objects.
    /// </summary>
    public class CodecsHelper
    {
        /// <summary>
        /// Codec ids; each is the prober's codec name in capitals (CODEC_ID_NONE: no stream or an
        /// unknown codec).
        /// </summary>
        public enum CodecIDS
        {
            /// <summary>
            /// NONE is 0, so the default CodecIDS value means no codec. The video ids that follow
            /// run from 1 (MPEG1VIDEO) to 16 (RAWVIDEO).
            /// </summary>
            CODEC_ID_NONE = 0,
            // video
            CODEC_ID_MPEG1VIDEO,
            CODEC_ID_MPEG2VIDEO,
            CODEC_ID_MPEG4,
            CODEC_ID_MSMPEG4V2,
            CODEC_ID_H263,
            CODEC_ID_H264,
            CODEC_ID_WMV1,
            CODEC_ID_WMV2,
            CODEC_ID_FLV1,
            CODEC_ID_RV10,
            CODEC_ID_RV20,
            CODEC_ID_RV30,
            CODEC_ID_RV40,
            CODEC_ID_THEORA,
            CODEC_ID_DVVIDEO,
            CODEC_ID_RAWVIDEO,
            // audio
            CODEC_ID_PCM_S16LE = 0x10000,
            /// <summary>
            /// Audio ids count up from PCM_S16LE at 0x10000, so MP2 is 0x10001 and RA_288 is
            /// 0x1000D. Every audio id is above every video id.
            /// </summary>
            CODEC_ID_MP2,
            CODEC_ID_MP3,
            CODEC_ID_AAC,
            CODEC_ID_AC3,
            CODEC_ID_VORBIS,
            CODEC_ID_FLAC,
            CODEC_ID_WMAV1,
            CODEC_ID_WMAV2,
            CODEC_ID_COOK,
            CODEC_ID_AMR_NB,
            CODEC_ID_AMR_WB,
            CODEC_ID_RA_144,
            CODEC_ID_RA_288
        }

        private CodecsHelper()
        {
        }

        /// <summary>
        /// The id of a codec name such as "mp3" or "mpeg4"; CODEC_ID_NONE for a name not listed.
        /// </summary>
        public static CodecIDS getCodecIDByName(string codecName)
        {
            // A null name gives NONE before ToUpper could throw.
            if (codecName == null)
                return CodecIDS.CODEC_ID_NONE;
            // "mp3float" is mapped to "mp3" because the enum has no CODEC_ID_MP3FLOAT member.
            if (codecName == "mp3float")
                codecName = "mp3";
            try
            {
                // Builds the member name from the codec name. For example "h264" becomes
                // "CODEC_ID_H264", which parses to 6, and "pcm_s16le" becomes
                // "CODEC_ID_PCM_S16LE". Enum.Parse is case-sensitive here, which is why the name
                // is upper-cased.
                return (CodecIDS)Enum.Parse(typeof(CodecIDS), "CODEC_ID_" + codecName.ToUpper());
            }
            catch (ArgumentException)
            {
                // Enum.Parse throws ArgumentException when no member matches, so an unlisted name
                // such as "vp8" gives NONE.
                return CodecIDS.CODEC_ID_NONE;
            }
        }

        /// <summary>
        /// The codec object of an id; an id of another kind or not known gives the UNSUPPORTED
        /// codec of the kind asked for.
        /// </summary>
        public static ICodecGeneric getCodecByID(CodecIDS id, MediaTypeFlags mediaType)
        {
            // Only the exact Audio value takes this branch. A combined flag value or any other
            // type, such as Video or Pictures, goes to the video mapping.
            if (mediaType == MediaTypeFlags.Audio)
            {
                switch (id)
                {
                    case CodecIDS.CODEC_ID_PCM_S16LE: return new CodecAudio_PCM_S16LE();
                    case CodecIDS.CODEC_ID_MP2: return new CodecAudio_MP2();
                    case CodecIDS.CODEC_ID_MP3: return new CodecAudio_MP3();
                    case CodecIDS.CODEC_ID_AAC: return new CodecAudio_AAC();
                    case CodecIDS.CODEC_ID_AC3: return new CodecAudio_AC3();
                    case CodecIDS.CODEC_ID_VORBIS: return new CodecAudio_VORBIS();
                    case CodecIDS.CODEC_ID_FLAC: return new CodecAudio_FLAC();
                    // WMAV1 and WMAV2 both give the same CodecAudio_WMA class.
                    case CodecIDS.CODEC_ID_WMAV1:
                    case CodecIDS.CODEC_ID_WMAV2: return new CodecAudio_WMA();
                    case CodecIDS.CODEC_ID_COOK: return new CodecAudio_COOK();
                    case CodecIDS.CODEC_ID_AMR_NB: return new CodecAudio_AMR_NB();
                    case CodecIDS.CODEC_ID_AMR_WB: return new CodecAudio_AMR_WB();
                    case CodecIDS.CODEC_ID_RA_144: return new CodecAudio_RA_144();
                    case CodecIDS.CODEC_ID_RA_288: return new CodecAudio_RA_288();
                }
                // Video ids and NONE asked for as audio give the unsupported audio codec.
                return new CodecAudio_UNSUPPORTED();
            }
            switch (id)
            {
                case CodecIDS.CODEC_ID_MPEG1VIDEO: return new CodecVideo_MPEG1();
                case CodecIDS.CODEC_ID_MPEG2VIDEO: return new CodecVideo_MPEG2();
                case CodecIDS.CODEC_ID_MPEG4: return new CodecVideo_MPEG4();
                case CodecIDS.CODEC_ID_MSMPEG4V2: return new CodecVideo_MSMPEG4V2();
                case CodecIDS.CODEC_ID_H263: return new CodecVideo_H263();
                case CodecIDS.CODEC_ID_H264: return new CodecVideo_H264();
                // WMV1 gives CodecVideo_WMV7 and WMV2 gives CodecVideo_WMV8, so class names and id
                // names differ for these two.
                case CodecIDS.CODEC_ID_WMV1: return new CodecVideo_WMV7();
                case CodecIDS.CODEC_ID_WMV2: return new CodecVideo_WMV8();
                case CodecIDS.CODEC_ID_FLV1: return new CodecVideo_FLV();
                case CodecIDS.CODEC_ID_RV10: return new CodecVideo_RV10();
                case CodecIDS.CODEC_ID_RV20: return new CodecVideo_RV20();
                case CodecIDS.CODEC_ID_RV30: return new CodecVideo_RV30();
                case CodecIDS.CODEC_ID_RV40: return new CodecVideo_RV40();
                case CodecIDS.CODEC_ID_THEORA: return new CodecVideo_THEORA();
                case CodecIDS.CODEC_ID_DVVIDEO: return new CodecVideo_DVVIDEO();
                case CodecIDS.CODEC_ID_RAWVIDEO: return new CodecVideo_RAW();
            }
            // Audio ids and NONE asked for as video end here. Each call returns a new codec
            // object.
            return new CodecVideo_UNSUPPORTED();
        }
    }
}
