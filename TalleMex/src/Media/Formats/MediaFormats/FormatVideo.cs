namespace TalleMex.Media.Formats.MediaFormats
{
	using System;
	using Microsoft.Win32;
	using TalleMex.Util.Transcoder;
	using TalleMex.Media.Formats.Codecs;
	using TalleMex.Util;
	using TalleMex.Media.MediaProps;
	using TalleMex.Capabilities;
	using TalleMex.Media.MediaLocations;
	using TalleMex.Media.Exceptions;
	using TalleMex.Media.Formats;
	using TalleMex.Media;
	using TalleMex.Media.Pathes;

	/// <summary>Provides the base for all Formats, which have at least one audio and
	/// one video codec.</summary>
	public abstract class FormatVideo : IFormatGeneric , IFormatVideo, IFormatAudio
	{

		/// <summary>Containst all default extensions for the format.</summary>
		protected string[] defaultExtensions;
		/// <summary>Depending on the FormatVideo, this object must be initialized
		/// with a valid video codec, ie. Format.codecInfoVideo = new CodecVideo_H263P();</summary>
		protected ICodecVideo iCodecVideo = null;
		/// <summary>Depending on the FormatVideo, this object must be initialized
		/// with a valid audio codec, ie. Format.codecInfoAudio = new CodecAudio_AAC();</summary>
		protected ICodecAudio iCodecAudio = null;

		/// <summary>This method must be implemented, to configure a derived FormatVideo.
		/// Assigns the extensions of the format.</summary>
		protected abstract void Init();

		/// <summary>Detaul ctor, calls FormatVideo.Init.</summary>
		public FormatVideo()
		{
			// Init runs from the base constructor, before any derived constructor body, so a
			// derived Init must not read fields that its own constructor assigns later.
			Init();
		}


		/// <summary>Tries to fit the given MediaPropsGeneric to supported target
		/// properties.</summary>
		/// <param name="sourceProps">MediaProps to compare.</param>
		public virtual MediaPropsGeneric GenerateValidMediaProps(MediaPropsGeneric sourceProps, DeviceCapabilities devCap)
		{
			// The fitting rules live in VideoCapabilitiesProcessor, which receives this format so
			// it can consult both codecs.
			MediaPropsGeneric targetProps = VideoCapabilitiesProcessor.GenerateValidMediaProps(this, sourceProps, devCap);
			return targetProps;
		}

		/// <summary>Counts the size of the video file (video and audio)</summary>
		/// <param name="sourceProps">MediaPropsGeneric, which conatins
		/// informations about the source Media.</param>
		public virtual  ulong estimateTargetSize(MediaPropsGeneric sourceProps, MediaCollectionItem oldItem)
		{

			IFormatVideo vid = (IFormatVideo)this;
			IFormatAudio aud = (IFormatAudio)this;

			// The cast assumes sourceProps is a MediaPropsVideo, and both codecs must be set; a
			// null codec or other props type throws here. The result is the audio estimate plus
			// the video estimate.
			ulong byteRate = aud.CodecAudio.estimateTargetSize((sourceProps as MediaPropsVideo).AudioProps,oldItem) 
				+ vid.CodecVideo.estimateTargetSize(sourceProps,oldItem);

			return (ulong)byteRate;
		}

		/// <summary>Returns the default extension for the format.</summary>
		/// <returns>Returns the default extension for the format.</returns>
		public virtual string getDefaultExtension()
		{
			// Needs Init to have filled defaultExtensions with at least one entry; an empty array
			// throws here.
			return defaultExtensions[0];
		}

		/// <summary>Returns all valid  extensions in an array.</summary>
		/// <returns>Returns all valid  extensions in an array.</returns>
		public virtual string[] getExtensions() 
		{
			// The internal array is returned as it is, so a caller that writes to it changes the
			// extensions of this instance.
			return defaultExtensions;
		}

		/// <summary>Returns the format type.</summary>
		/// <returns>MediaTypeFlags.Video</returns>
		public virtual MediaTypeFlags getMediaType()
		{
			return MediaTypeFlags.Video;
		}

		/// <summary>Returns a codec by its index.
		/// 
		/// <code>0</code> returns the audio codec
		/// <code>1</code> returns the video codec
		/// <code>others</code> returns <code>null</code>
		/// </summary>
		/// <param name="index">Index of the codec.</param>
		/// <returns>Returns a codec by its index.
		/// 
		/// </returns>
		public virtual ICodecGeneric GetCodecByIndex(int index)
		{
			// Index 0 is audio and 1 is video, matching the count of 2 from GetCodecsCount.
			switch (index)
			{
				case 0:
					return iCodecAudio as ICodecGeneric;
				case 1:
					return iCodecVideo as ICodecGeneric;
			}
			return null;
		}

		/// <summary>Returns the number of codecs. FormatVideo always return 2.</summary>
		/// <returns>Returns the number of codecs.</returns>
		public virtual int GetCodecsCount()
		{
			return 2;
		}

		/// <summary>Returns the default codec for this kind of format.</summary>
		/// <returns>Returns the default codec for this kind of format.</returns>
		public ICodecVideo getDefaultCodec() {

			return iCodecVideo;
		}

		/// <summary>Returns the video codec.</summary>
		/// <value>Video codec.</value>
		public ICodecVideo CodecVideo {
			get { return iCodecVideo; } 
			set { iCodecVideo = value; } 
		}

		/// <summary>Returns the audio codec.</summary>
		/// <value>Audio codec.</value>
		public ICodecAudio CodecAudio {
			get { return iCodecAudio; } 
			set { iCodecAudio = value; } 
		}

		/// <summary>Compares one object with this object, based on audio codec,
		/// video codec, and the type.</summary>
		/// <param name="o">Other object to compare to this one.</param>
		public virtual int CompareTo(object o)
		{
			int v = 1;
			if (o != null)
			{
				// The ordering comes from type hash codes, so it holds for a single run only and
				// is not meant to be stored.
				if ((v = GetType().GetHashCode() - o.GetType().GetHashCode()) == 0)
				{
					// With types equal, the result starts at 1 and is replaced only when o exposes
					// an audio codec.
					v = 1;
					IFormatAudio a = o as IFormatAudio;
					if (a != null)
					{
						if (a.CodecAudio != null && iCodecAudio != null)
						{
							v = iCodecAudio.GetType().GetHashCode() - a.CodecAudio.GetType().GetHashCode();
						}
						else if (a.CodecAudio == null && iCodecAudio == null)
						{
							v = 0;
						}
						else if (a.CodecAudio != null)
						{
							// When only o has an audio codec, this instance sorts first; when only
							// this one has it, v stays 1.
							v = -1;
						}
					}
					if (v == 0)
					{
						// Video codecs are compared only when the audio comparison ended equal.
						v = 1;
						IFormatVideo u = o as IFormatVideo;
						if (u != null)
						{
							if (u.CodecVideo != null && iCodecVideo != null)
							{
								v = iCodecVideo.GetType().GetHashCode() - u.CodecVideo.GetType().GetHashCode();
							}
							else if (u.CodecVideo == null && iCodecVideo == null)
							{
								v = 0;
							}
							else if (u.CodecVideo != null)
							{
								v = -1;
							}
						}
					}
				}
			}
			return v;
		}

		/// <summary>Clones all objects contained in this object and 
		/// creates a new instance of the clone.</summary>
		/// <returns>Returns a clone object this.</returns>
		public object Clone()
		{
			// Needs a public parameterless constructor on the derived type; that constructor sets
			// its own default codecs, which are then replaced by clones of this instance's codecs.
			FormatVideo fvClone = Activator.CreateInstance(GetType()) as FormatVideo;
			if (iCodecAudio != null)
			{
				fvClone.iCodecAudio = ((ICodecGeneric)iCodecAudio).Clone() as ICodecAudio;
			}
			else
			{
				fvClone.iCodecAudio = null;
			}
			if (iCodecVideo != null)
			{
				fvClone.iCodecVideo = ((ICodecGeneric)iCodecVideo).Clone() as ICodecVideo;
			}
			else
			{
				fvClone.iCodecVideo = null;
			}
			return fvClone;
		}

		public override bool Equals(object obj)
		{
			// Equal means the same format type and the same codec types, which ties equality to
			// CompareTo.
			return CompareTo(obj) == 0;
		}

		public override int GetHashCode()
		{
			// Codec types are combined here, as CompareTo compares codec types.
			return GetType().GetHashCode()
				^ (iCodecAudio != null ? iCodecAudio.GetType().GetHashCode() : 0)
				^ (iCodecVideo != null ? iCodecVideo.GetType().GetHashCode() : 0);
		}
	}

}
