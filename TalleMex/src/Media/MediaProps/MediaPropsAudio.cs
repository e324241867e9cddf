/*
 * Holds an audio item's stream properties (duration, bit rate, sample rate, channels) and its
 * tags, copied from a MediaInfo. Instances are ordered first by the base comparison and then field
 * by field. Title, author, album and genre do not take part in the ordering.
 */
using System;

using TalleMex.Util;
using TalleMex.Util.Transcoder;
using TalleMex.Media.Formats.MediaFormats;
using TalleMex.Media.Formats.Codecs;

namespace TalleMex.Media.MediaProps
{
	public class MediaPropsAudio : MediaPropsGeneric
	{
		public ulong   Duration;     // microseconds
		public uint    BitRate;      // bits per second
		public uint    SampleRate;   // Hertz
		public uint    Channels;     // 1 - mono, 2 - stereo, etc
		public string  Title;
		public string  Author;
		public string  Album;
		public string  Genre;

        public MediaPropsAudio()
        {
        }

		public MediaPropsAudio(MediaInfo mediaInfo)
		{
				SetMediaInfo(mediaInfo);
		}

		override public void SetMediaInfo(MediaInfo mediaInfo)
		{
			// The explicit casts convert MediaInfo's audio stream values into the unit-commented
			// fields declared above.
			Duration = (ulong)mediaInfo.audioStreamInfo.duration;
			BitRate = (uint)mediaInfo.audioStreamInfo.bitRate;
			SampleRate = (uint)mediaInfo.audioStreamInfo.sampleRate;
			Channels = (uint)mediaInfo.audioStreamInfo.channels;
			Author = mediaInfo.author;
			Title = mediaInfo.title;
			Album = mediaInfo.album;
			Genre = mediaInfo.genre;
		}

		public override string ToString()
		{
			// Only the duration in microseconds is shown, e.g. a three-minute track prints
			// 180000000.
			return Duration.ToString();
		}

		/// <summary>
		/// Each field is compared only when all earlier ones tie: equal durations with bit rates
		/// 128000 and 192000 give a negative result.
		/// </summary>
		public override int CompareTo(object obj)
		{
			int result = base.CompareTo(obj);

			if(result == 0)
			{
				MediaPropsAudio _obj = obj as MediaPropsAudio;

				result = Duration.CompareTo(_obj.Duration);

				if(result == 0)
				{
					result = BitRate.CompareTo(_obj.BitRate);

					if(result == 0)
					{
						result = SampleRate.CompareTo(_obj.SampleRate);
						if(result == 0) {
							result = Channels.CompareTo(_obj.Channels);
						}
					}
				}
			}

			return result;
		}

	}

}
