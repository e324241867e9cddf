using TalleMex.Media.Formats.Codecs;

namespace TalleMex.Media.Formats.MediaFormats
{
	/// <summary>Flash video format (FLV video with MP3 audio).</summary>
	public class FormatVideo_FLV : FormatVideo, IFormatConvertableFFMPEG
	{
		/// <summary>Default ctor, inits with FLV video and MP3 audio.</summary>
		public FormatVideo_FLV()
		{
			Codecs.CodecAudio_MP3 mp3Codec = new Codecs.CodecAudio_MP3();
			// The allowed MP3 sample rates are narrowed to these three for FLV.
			uint[] sampleRates =  new uint[] {11025, 22050, 44100};
			// The default is given as index 2 into sampleRates, which is 44100.
			uint defaultRate = 2;
			mp3Codec.Capabilities.SampleRate.SetValues(sampleRates, defaultRate);

			iCodecVideo = new Codecs.CodecVideo_FLV();
			iCodecAudio = mp3Codec;
		}
		/// <summary>
		/// Init has already filled the extensions through the base constructor, so only the codecs
		/// are set here.
		/// </summary>
		public FormatVideo_FLV(ICodecVideo iCodecVideo, ICodecAudio iCodecAudio)
		{
			this.iCodecVideo = iCodecVideo;
			this.iCodecAudio = iCodecAudio;
		}

		protected override void Init() 
		{
			defaultExtensions = new string[] {"FLV"};

		}

		/// <summary>
		/// The name handed to FFmpeg to pick the container.
		/// </summary>
		public string getNameForFFMPEG() {
			return "flv";
		}
	}
}
