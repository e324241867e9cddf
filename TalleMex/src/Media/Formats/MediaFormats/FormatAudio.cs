/*
 * Describes audio container formats, each pairing a list of file extensions with one audio codec.
 * The base constructor calls the abstract Init to fill the extensions, then each subclass
 * constructor stores its codec, either passed in or a default; the protected AAC and WMA formats
 * default to no codec. Size estimates and valid target properties are delegated to the codec and
 * to AudioCapabilitiesProcessor. Equality, hashing and comparison rest on the runtime types of the
 * format and its codec.
 */
using System;
using TalleMex.Media.MediaProps;
using TalleMex.Media.Formats.Codecs;

namespace TalleMex.Media.Formats.MediaFormats
{
	public abstract class FormatAudio :
		IFormatGeneric,
		IFormatAudio
	{
		//*****************************************************************
		#region Implementation
		protected string[] defaultExtensions;

		protected ICodecAudio iCodecAudio;
		protected System.Collections.ArrayList codecList;

		/// <summary>
		/// Runs from the base constructor before any subclass constructor body, so it may set
		/// fields such as defaultExtensions but must not depend on the codec.
		/// </summary>
		protected abstract void Init();

		public FormatAudio()
		{
			Init();
		}
		public virtual ulong estimateTargetSize(MediaPropsGeneric sourceProps, MediaCollectionItem oldItem)
		{
			IFormatAudio ifa = this;
			// Delegates to the codec through the interface property; a format with a null codec,
			// such as the protected variants built by default, throws here.
			return ifa.CodecAudio.estimateTargetSize(sourceProps, oldItem);
		}

		public virtual string getDefaultExtension()
		{
			// The first entry is the default, so Init must set a non-empty array.
			return defaultExtensions[0];
		}

		public virtual string[] getExtensions()
		{
			return defaultExtensions;
		}

		public virtual MediaTypeFlags getMediaType()
		{
			return MediaTypeFlags.Audio;
		}

		public virtual MediaPropsGeneric GenerateValidMediaProps(MediaPropsGeneric sourceProps, Capabilities.DeviceCapabilities devCap)
		{
			return AudioCapabilitiesProcessor.GenerateValidMediaProps
				(this, sourceProps, devCap);
		}

		#region codecs
		public virtual ICodecGeneric GetCodecByIndex(int index)
		{
			// Each format holds a single codec, so only index 0 returns it, which matches
			// GetCodecsCount returning 1.
			if (index == 0)
				return iCodecAudio as ICodecGeneric;
			else
				return null;
		}

		public virtual int GetCodecsCount()
		{
			return 1;
		}

		public virtual ICodecAudio getDefaultCodec()
		{
			return iCodecAudio;
		}

		public ICodecAudio CodecAudio
		{
			get
			{
				return iCodecAudio;
			}
			set
			{
				iCodecAudio = value;
			}
		}
		#endregion

		#region ICmparable
		/// <summary>
		/// A null argument gives 1, and different format types are ordered by their type-hash
		/// difference. For the same format type the codec types are compared the same way: both
		/// codecs null gives 0, only the other's codec set gives -1, and only this one's set leaves
		/// 1.
		/// </summary>
		public virtual int CompareTo(object o)
		{
			int ret = 1;
			if (o != null)
			{
				if ((ret = (this.GetType().GetHashCode() - o.GetType().GetHashCode())) == 0)
				{
					ret = 1;
					IFormatAudio ifa = o as IFormatAudio;
					if (ifa != null)
					{
						if (ifa.CodecAudio != null && this.iCodecAudio != null)
						{
							ret = this.iCodecAudio.GetType().GetHashCode() - ifa.CodecAudio.GetType().GetHashCode();
						}
						else if (ifa.CodecAudio == null && this.iCodecAudio == null)
						{
							ret = 0;
						}
						else if (ifa.CodecAudio != null)
							ret = -1;
					}
				}
			}
			return ret;
		}
		#endregion

		#region ICloneable
		public object Clone()
		{
			// The runtime type's default constructor installs its default codec, which is then
			// replaced by a clone of this codec, or by null to match this instance.
			FormatAudio fa = Activator.CreateInstance(this.GetType()) as FormatAudio;

			if (this.iCodecAudio != null)
				fa.iCodecAudio = (iCodecAudio as ICodecGeneric).Clone() as ICodecAudio;
			else
				fa.iCodecAudio = null;
			return fa;
		}
		#endregion

		#region overrides
		/// <summary>
		/// Equality follows CompareTo, so two formats are equal when both their types and codec
		/// types match; GetHashCode combines the same two type hashes, so equal objects get equal
		/// hashes.
		/// </summary>
		public override bool Equals(object obj)
		{
			return (this.CompareTo(obj) == 0);
		}
		public override int GetHashCode()
		{
			return (this.GetType().GetHashCode() ^ (this.iCodecAudio != null ? this.iCodecAudio.GetType().GetHashCode() : 0));
		}
		#endregion
		#endregion
	}

	public class FormatAudio_MP3 : FormatAudio, IFormatConvertableFFMPEG
	{
		//*****************************************************************
		#region Constructors
		public FormatAudio_MP3()
			: this(new CodecAudio_MP3())
		{
		}

		public FormatAudio_MP3(ICodecAudio iCodecAudio)
		{
			this.iCodecAudio = iCodecAudio;
		}
		#endregion

		//*****************************************************************
		#region Implementation
		protected override void Init()
		{
			defaultExtensions = new string[] { "MP3" };
		}

		public String getNameForFFMPEG()
		{
			return "mp3";
		}
		#endregion
	}

	public class FormatAudio_WAV : FormatAudio, IFormatConvertableFFMPEG
	{
		//*****************************************************************
		#region Constructors
		public FormatAudio_WAV()
			: this(new CodecAudio_PCM_S16LE())
		{
		}

		public FormatAudio_WAV(ICodecAudio iCodecAudio)
		{
			this.iCodecAudio = iCodecAudio;
		}
		#endregion

		//*****************************************************************
		#region Implementation
		protected override void Init()
		{
			defaultExtensions = new string[] { "WAV" };
		}

		public String getNameForFFMPEG()
		{
			return "wav";
			
		}
		#endregion
	}

	public class FormatAudio_RA : FormatAudio, IFormatConvertableFFMPEG
	{
		//*****************************************************************
		#region Constructors
		public FormatAudio_RA()
			: this(new CodecAudio_AC3())
		{
		}

		public FormatAudio_RA(ICodecAudio iCodecAudio)
		{
			this.iCodecAudio = iCodecAudio;
		}
		#endregion

		//*****************************************************************
		#region Implementation
		protected override void Init()
		{
			// Three extensions map to this format; its default codec is AC3 and its FFmpeg format
			// name is ac3.
			defaultExtensions = new string[] { "RA", "RM", "RAM" };
		}

		public string getNameForFFMPEG()
		{
			return "ac3";
		}
		#endregion
	}

    /// <summary>
    /// Does not implement IFormatConvertableFFMPEG, so it offers no FFmpeg format name.
    /// </summary>
    public class FormatAudio_WMA : FormatAudio
    {

        #region Constructors
        public FormatAudio_WMA()
            : this(new CodecAudio_WMA())
        {

        }

        public FormatAudio_WMA(ICodecAudio iCodecAudio)
        {
            this.iCodecAudio = iCodecAudio;
        }
        #endregion

        #region Implementation
        protected override void Init()
        {
            defaultExtensions = new string[] { "WMA" };
        }

		#endregion
    }

	public class FormatAudio_M4A : FormatAudio, IFormatConvertableFFMPEG
	{
		//*****************************************************************
		#region Constructors
		public FormatAudio_M4A()
			: this(new CodecAudio_AAC())
		{
		}

		public FormatAudio_M4A(ICodecAudio iCodecAudio)
		{
			this.iCodecAudio = iCodecAudio;
		}
		#endregion

		//*****************************************************************
		#region Implementation
		protected override void Init()
		{
			defaultExtensions = new string[] { "M4A" };
		}

		/// <summary>
		/// M4A files use the mp4 FFmpeg format name, and AAC below uses adts.
		/// </summary>
		public String getNameForFFMPEG()
		{
			return "mp4";
		}
		#endregion
	}

    public class FormatAudio_AAC : FormatAudio, IFormatConvertableFFMPEG
    {
        #region Constructors
        public FormatAudio_AAC()
            : this(new CodecAudio_AAC())
        {
        }

        public FormatAudio_AAC(ICodecAudio iCodecAudio)
        {
            this.iCodecAudio = iCodecAudio;
        }
        #endregion

		//*****************************************************************
		#region Implementation
		protected override void Init()
		{
			defaultExtensions = new string[] { "AAC" };
		}

		public String getNameForFFMPEG()
		{
			return "adts";
		}
		#endregion

	}

    /// <summary>
    /// Has no codec by default and no FFmpeg format name; the protected WMA format below follows
    /// the same pattern.
    /// </summary>
    public class FormatAudio_protected_AAC : FormatAudio
    {
        #region Constructors
        public FormatAudio_protected_AAC()
            : this(null)
        {
        }

        public FormatAudio_protected_AAC(ICodecAudio iCodecAudio)
        {
            this.iCodecAudio = iCodecAudio;
        }
        #endregion

		//*****************************************************************
		#region Implementation
		protected override void Init()
		{
			defaultExtensions = new string[] { "M4P" };
		}
		#endregion

	}
	public class FormatAudio_protected_WMA : FormatAudio
	{
		#region Constructors
		public FormatAudio_protected_WMA()
			: this(null)
		{
		}

		public FormatAudio_protected_WMA(ICodecAudio iCodecAudio)
		{
			this.iCodecAudio = iCodecAudio;
		}
		#endregion

		//*****************************************************************
		#region Implementation
		protected override void Init()
		{
			defaultExtensions = new string[] { "WMA" };
		}
		#endregion
	}
}
