namespace TalleMex.Media.MediaConverters
{
	using System;
	using System.IO;
	using System.Windows.Forms;
	using System.Collections;
	using TalleMex.Media.Formats.MediaFormats;
	using TalleMex.Media.MediaProps;
	using TalleMex.Media.Exceptions;
	using TalleMex.Media.Pathes;
	using TalleMex.Util;
	using TalleMex.Util.Transcoder;
using TalleMex.Media.Formats;

	public abstract class MediaConverterGeneric
	{

		/// <summary>Returns all formats, which are supported as input media by this converter.</summary>
		/// <returns>Returns a MediaFormatCollection object.</returns>
		abstract public MediaFormatCollection getInputFormats();
		
		/// <summary>Returns all formats, which are supported as output media by this converter.</summary>
		/// <returns>Returns a MediaFormatCollection object.</returns>
		abstract public MediaFormatCollection getOutputFormats(IFormatGeneric inputFormat);

		abstract public MediaCodecCollection getInputCodecs();
		abstract public MediaCodecCollection getOutputCodecs();

		abstract public bool convert(MediaCollectionItem from, MediaCollectionItem to, ref ExceptionList errorList);

		abstract public bool tryLoadProps(MediaCollectionItem item);

		abstract public bool tryLoadMediaFormat(MediaCollectionItem item);

		abstract public bool fillTargetItemProperties(MediaCollectionItem from, MediaCollectionItem to, ref ExceptionList errorList);

		abstract public TalleMex.Media.MediaLocations.UniversalLocation createTemporaryLocation(IFormatGeneric outputFormat);

		public MediaConverterGeneric() 
		{
			// The log entry records the concrete converter type, not this base class.
			Logger.Write("Ctor \"{0}()\"", Logger.LogStyle.none, GetType());
		}

		/// <summary>Just creates a FormatGenericCollection and assigns the given
		/// ICollection to the appropriate internal array.</summary>
		/// <param name="formats">Collection to assign to the internal array.</param>
		/// <returns>A FormatGenericCollection with the passed collection.</returns>
		protected MediaFormatCollection createFormatCollection(ICollection formats)
		{
			MediaFormatCollection fgCollection = new MediaFormatCollection();
			// The formats are copied into a new ArrayList, so later changes to the argument do not
			// reach the collection. A null argument throws here, unlike createCodecCollection.
			fgCollection.formats = new ArrayList(formats);
			return fgCollection;
		}

		/// <summary>Just creates a MediaCodecCollection and assigns the given
		/// ICollection to the appropriate internal array.
		/// 
		/// If given collection is no valid collection, the internal ArrayList object
		/// will just be created.</summary>
		/// <param name="codecs">Collection to assign to the internal array.</param>
		/// <returns>A MediaCodecCollection with the passed collection.</returns>
		protected MediaCodecCollection createCodecCollection(ICollection codecs)
		{
			MediaCodecCollection fgCollection = new MediaCodecCollection();
			if (codecs != null)
			{
				fgCollection.codecs = new ArrayList(codecs);
			}
			else 
			{
				fgCollection.codecs = new ArrayList();
			}
			return fgCollection;
		}

		public virtual IFormatGeneric tryGetMediaFormat(MediaCollectionItem item)
		{
			IFormatGeneric format = null;
			MediaFormatCollection possibleInputFormats = getInputFormats();

			// Only file-system paths can be matched by extension; any other location yields null.
			PathFileSystem filePath = item.location.nativePath as PathFileSystem;

			if (filePath != null)
			{
				string fileExtension = Path.GetExtension(filePath.devicePath);
				// Path.GetExtension keeps the leading dot and the original case, while format
				// extensions are stored upper case without a dot. For example, "clip.flv" becomes
				// "FLV".
				fileExtension = fileExtension.TrimStart(".".ToCharArray());
				fileExtension = fileExtension.ToUpper();

				foreach (IFormatGeneric iFormat in  possibleInputFormats.formats)
				{
					if (Array.IndexOf(iFormat.getExtensions(), fileExtension) >= 0)
					{
						// The first matching format in collection order wins. It is cloned so the
						// caller cannot change the shared input format.
						format = iFormat.Clone() as IFormatGeneric;
						break;
					}
				}
			}
			return format;
		}




	}
}
