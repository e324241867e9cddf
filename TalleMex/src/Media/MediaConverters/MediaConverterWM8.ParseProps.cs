/*
 * Turns the text report of an external media utility into the audio and video props of a media
 * collection item. ParseProps reads the whole report into one buffer, takes the format from the
 * first line ending in the format postfix, then reads each part's values by their prefixes through
 * parseProp and parseNumber. It returns false on an error line or when no format was found; values
 * parseNumber cannot read become 0.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;

using TalleMex.Media.Formats.Codecs;
using TalleMex.Media.Formats.MediaFormats;
using TalleMex.Media.MediaProps;

namespace TalleMex.Media.MediaConverters
{
	public abstract partial class MediaConverterWM8
	{
		/// <summary>
		/// Reads the utility's "-input" report: "WAV source:" or "AVI source:", the total length in
		/// ms, then an "Audio:" and a "Video:" part. The item gets new props of the reported format
		/// when it has none.
		/// </summary>
		private bool ParseProps(MediaCollectionItem item, StreamReader output)
		{
			StringBuilder buffer = new StringBuilder();
			IFormatGeneric format = null;
			string line;
			while ((line = output.ReadLine()) != null)
			{
				if (line.StartsWith(ERROR_PREFIX))
				{
					// An error line stops parsing at once, before the item is changed.
					return false;
				}
				if (format == null && line.EndsWith(MEDIA_FORMAT_POSTFIX))
				{
					// Only the first line ending in the postfix sets the format; its text before
					// the postfix, trimmed, goes to StrToMediaFormat.
					format = StrToMediaFormat(line.Substring(0, line.Length - MEDIA_FORMAT_POSTFIX.Length).Trim());
				}
				buffer.Append(line).Append("\r\n");
			}
			if (format == null)
			{
				return false;
			}
			if (item.MediaProps == null)
			{
				item.MediaProps = MediaManager.createMediaProps(format.getMediaType());
				item.MediaProps.MediaFormat = format;
			}

			string text = buffer.ToString();
			string length = parseProp(text, TOTAL_FILE_LENGTH_PREFIX);
			// Only the whole number counts, times 1000: "95.7" gives 95, so 95000; a report
			// without the line gives 0.
			ulong duration = length == null ? 0 : 1000 * parseNumber(length.Replace(TOTAL_FILE_LENGTH_POSTFIX, ""));

			MediaPropsVideo video = item.MediaProps as MediaPropsVideo;
			MediaPropsAudio audio = video != null ? video.AudioProps : item.MediaProps as MediaPropsAudio;
			int audioStart = text.IndexOf(AUDIO_START_LINE);
			if (audio != null && audioStart >= 0)
			{
				string part = text.Substring(audioStart);
				audio.Duration = duration;
				audio.SampleRate = (uint)parseNumber(parseProp(part, SAMPLE_RATE_PREFIX));
				audio.Channels = (uint)parseNumber(parseProp(part, CHANNELS_NUMBER_PREFIX));
				// Sample rate times channels times bits per sample, for example 44100 times 2
				// times 16 gives 1411200.
				audio.BitRate = audio.SampleRate * audio.Channels * (uint)parseNumber(parseProp(part, BPS_PREFIX));
			}
			int videoStart = text.IndexOf(VIDEO_START_LINE);
			if (video != null && videoStart >= 0)
			{
				string part = text.Substring(videoStart);
				video.Duration = duration;
				video.PictureDimensions = new PictureDimensions((uint)parseNumber(parseProp(part, WIDTH_PREFIX)), (uint)parseNumber(parseProp(part, HEIGHT_PREFIX)));
				string fps = parseProp(part, FRAME_RATE_PREFIX);
				if (fps != null)
				{
					// Only the first word is parsed; TryParse leaves Fps at 0 when it is not a
					// number.
					Double.TryParse(fps.Trim().Split(' ')[0], NumberStyles.Float, CultureInfo.InvariantCulture, out video.Fps);
				}
				video.BitsPerPixel = (uint)parseNumber(parseProp(part, BPP_PREFIX));
			}
			return true;
		}

		/// <summary>
		/// The leading whole number of a value; 0 when there is none.
		/// </summary>
		private static ulong parseNumber(string value)
		{
			if (value == null)
			{
				return 0;
			}
			value = value.Trim();
			int digits = 0;
			while (digits < value.Length && Char.IsDigit(value[digits]))
			{
				digits++;
			}
			// For example " 25 fps" gives 25, while "fps" gives 0.
			return digits == 0 ? 0 : UInt64.Parse(value.Substring(0, digits));
		}
	}
}
