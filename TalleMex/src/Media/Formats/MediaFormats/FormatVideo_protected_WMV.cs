/*
 * WMV format whose codecs are supplied by the caller; the default constructor leaves both null.
 */
namespace TalleMex.Media.Formats.MediaFormats
{
	using Microsoft.Win32;
	using TalleMex.Util.Transcoder;
	using TalleMex.Media.Formats.Codecs;
	using TalleMex.Util;

	/// <summary>Default format for WMV</summary>
	public class FormatVideo_protected_WMV : FormatVideo
	{

		/// <summary>
		/// The base constructor calls Init first, so defaultExtensions is set before the codec
		/// fields are assigned.
		/// </summary>
		public FormatVideo_protected_WMV() : this(null, null) {}
		public FormatVideo_protected_WMV(ICodecVideo iCodecVideo, ICodecAudio iCodecAudio)
		{
			this.iCodecVideo = iCodecVideo;
			this.iCodecAudio = iCodecAudio;
		}
		
		protected override void Init() 
		{
			defaultExtensions = new string[] {"WMV"};
		}
	}
}
