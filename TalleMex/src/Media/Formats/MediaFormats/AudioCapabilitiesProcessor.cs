/*
 * Works out the audio properties that a format's codec should produce for a device. Without device
 * audio capabilities, the codec's own capabilities are used unless the licensing check reports a
 * full GUI, in which case the source properties come back unchanged. With device capabilities, the
 * codec's and the device's capabilities are combined first.
 */
using TalleMex.Media.MediaProps;
using TalleMex.Media.Formats.Codecs;
using TalleMex.Capabilities;
using TalleMex.Util.Licensing;

namespace TalleMex.Media.Formats.MediaFormats
{
	public class AudioCapabilitiesProcessor
	{
		//*****************************************************************
		#region Implementation
		public static MediaPropsGeneric GenerateValidMediaProps(IFormatGeneric iFormatGeneric,
			MediaPropsGeneric sourceProps, DeviceCapabilities devCap)
		{
			if (devCap.AudioCapabilities == null)
			{
				if (!LicensingManager.isFullGui())
				{
					IFormatAudio iFormatAudio = iFormatGeneric as IFormatAudio;
					if (iFormatAudio != null)
					{
						ICodecAudio iCodecAudio = iFormatAudio.CodecAudio;

						MediaPropsGeneric targetProps;

						// sourceProps goes through an as-cast, so a properties object that is not
						// audio reaches getSettings as null.
						targetProps = iCodecAudio.getSettings(sourceProps as MediaPropsAudio, iCodecAudio.getAudioCapabilities());

						return targetProps;
					}
				}
				return sourceProps;
			}

			IFormatAudio iFormatAudio2 = iFormatGeneric as IFormatAudio;
			if (iFormatAudio2 != null)
			{
				ICodecAudio iCodecAudio = iFormatAudio2.CodecAudio;

				// When this product is null, no settings are made and null is returned; here a
				// non-audio format also yields null, whereas in the branch above it yields the
				// source properties.
				AudioCapabilities audioCapabilities = iCodecAudio.getAudioCapabilities() * devCap.AudioCapabilities;

				MediaPropsGeneric targetProps = null;
				if (audioCapabilities != null)
				{
					targetProps = iCodecAudio.getSettings(sourceProps as MediaPropsAudio, audioCapabilities);
				}
				return targetProps;
			}
			return null;
		}
		#endregion
	}
}
