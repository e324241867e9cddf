using System;
using System.Collections;

using TalleMex.Util;
using TalleMex.Engine;
using TalleMex.FileManagers;

using TalleMex.Util.Licensing;

using TalleMex.Media.Formats.Codecs;
using TalleMex.Media.MediaConverters;
using TalleMex.Media.Exceptions;
using TalleMex.Media.Formats.MediaFormats;
using TalleMex.Media.MediaProps;
using TalleMex.Media.MediaLocations;

namespace TalleMex.Media
{
	/// <summary>
	/// Provides the actions on the media.
	/// Used to get the converter of appropriate type, to transform particular input file type (.mp3, .ogg, .wav, etc.) into output media type (.wav, .asf, .avi, etc.)
	/// </summary>
	public partial class MediaManager
	{
		/// <summary>
		/// the collection of converters used to determine the media type of MediaCollectionItem
		/// </summary>
		public static ArrayList converters = new ArrayList();
		/// <summary>
		/// Audio-only converters used solely to probe items restored through MobileTunes,
		/// independent of licensing; rebuilt at the end of every initializeConverters call.
		/// </summary>
		private static ArrayList m_mobileTunesConverters = new ArrayList();
		/// <summary>
		/// One link of a conversion chain: the converter to run and the format it must produce. A
		/// null output format marks the last step, whose format is filled in with the requested
		/// target by GetConversionChain.
		/// </summary>
		public class ConversionStep {
			private IFormatGeneric output_format;
			public MediaConverterGeneric converter;

			public ConversionStep (IFormatGeneric _output_format, MediaConverterGeneric _converter) {
				output_format = _output_format;
				converter = _converter;
			}

			/// <summary>
			/// Returns a fresh clone on every call, so callers may change the returned format
			/// without touching the shared table entry; null stays null for a final step.
			/// </summary>
			public IFormatGeneric GetOutputFormat () {
				if (output_format != null) {
					return output_format.Clone() as IFormatGeneric;
				}
				return null;
			}
		}
		/// <summary>
		/// Built lazily on first use and then kept; it holds the converter instances found at build
		/// time, so rerunning initializeConverters afterwards does not change the steps.
		/// </summary>
		private static ArrayList ConversionTable = null;

		private static object m_CS = new object();

		/// <summary>
		/// initializes all converters
		/// </summary>
		/// <remarks>in setting up file converter - one need to add it there and insert in conversion table, if needed</remarks>
		static MediaManager()
		{
			// Starts in copy-only mode for non-full licenses; call initializeConverters(false) to
			// switch to the FFMPEG and WM8 audio set instead.
			initializeConverters(true);
		}
		/// <summary>
		/// Rebuilds the probing list from the current license. Order matters: loadProps and
		/// deepLoadMediaFormat stop at the first converter that accepts an item, so earlier entries
		/// win.
		/// </summary>
		public static void initializeConverters(bool copyOnly) {
			converters.Clear();
			if (LicensingManager.isFullGui()) {
				if (LicensingManager.isAudioFeaturesEnabled() || LicensingManager.isVideoFeaturesEnabled()) {
					converters.Add (new MediaConverterProtectedWM(LicensingManager.getSupportedMediaTypes()));		    
				}
				if (LicensingManager.isAudioFeaturesEnabled()) {
					converters.Add (new MediaConverterProtectedAAC());
				}
				if (LicensingManager.isAudioFeaturesEnabled()) {
					converters.Add (new MediaConverterFFMPEGAudio());
					converters.Add (new MediaConverterWM8Audio());
				}
				if (LicensingManager.isVideoFeaturesEnabled()) {
					converters.Add (new MediaConverterFFMPEGVideo());
					converters.Add (new MediaConverterWM8Video());
				}
				if (LicensingManager.isPicturesFeaturesEnabled()) {
					converters.Add (new MediaConverterFFMPEGPicture());
				}
				if (LicensingManager.isContactsFeaturesEnabled()) {
					converters.Add (new MediaConverterContactsMBOX());
					converters.Add (new MediaConverterContactsS60());
					converters.Add (new MediaConverterContactsWinMobile());
					converters.Add (new MediaConverterContactsPELRINOR());
					converters.Add (new MediaConverterContactsBREW());
					converters.Add (new MediaConverterContactsBlackberry());
				}
				// Added last so the catch-all dummy is tried only after every real converter has
				// declined.
				converters.Add (new MediaConverterDummy());
			} else if (copyOnly) {
				converters.Add (new MediaConverterCopier());
			} else {
				converters.Add (new MediaConverterFFMPEGAudio());
				converters.Add (new MediaConverterWM8Audio());
			}
			// mobile tunes converter
			m_mobileTunesConverters.Clear();
			m_mobileTunesConverters.Add (new MediaConverterFFMPEGAudio());
			m_mobileTunesConverters.Add (new MediaConverterWM8Audio());
		}

		/// <summary>
		/// Determines media properties of the item withough determining actual media format
		/// </summary>
		/// <param name="item">media collection item to determine it's media type</param>
		/// <returns>true, if one of the converters supports reading the media file</returns>
		/// <remarks>That method is used in copy operation when determining the actual media format is unnecessary</remarks>
		public static bool loadProps (MediaCollectionItem item) {
			foreach (MediaConverterGeneric converter in converters) {
				if (converter.tryLoadProps (item)) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Used to apply media properties after determining the actual media format
		/// i.e. when restoring using MobileTunes
		/// </summary>
		private static void setMediaPropsOnMobileTunesItem (MediaCollectionItem item) {
			// Takes the first non-null format from the MobileTunes converters; if none recognises
			// the file, type stays null and the item is marked not supported.
			IFormatGeneric type = null;
			foreach (MediaConverterGeneric converter in m_mobileTunesConverters) {
				type = converter.tryGetMediaFormat (item);
				if (type != null) {
					break;
				}
			}
			if (type is IFormatAudio) {
				item.MediaProps = new MediaPropsAudio();
			} else {
				item.MediaProps = new MediaPropsNotSupported();
			}
		}

		/// <summary>
		/// The method used for determining the media type of item,
		/// the item in input should have null media type,
		/// the collection of converters is made to find one, who can determine the media type of item
		/// </summary>
		/// <param name="item">media collection item to determine it's media type</param>
		/// <returns>true, if we determined what is the type of media</returns>
		/// <remarks>That metod is used for routine backup, when determining the actual media file type and it's properties is necessary</remarks>
		public static bool loadMediaFormat (MediaCollectionItem item) {
			// Every converter is asked, not only the first match, so ambiguous files can be told
			// apart by format priority.
			ArrayList found_formats = new ArrayList();
			foreach (MediaConverterGeneric converter in converters) {
				IFormatGeneric found = converter.tryGetMediaFormat (item);
				if (found != null) {
					found_formats.Add (found);
				}
			}

			bool result = false;
			if (found_formats.Count == 1) {
				// got the one match - great !
				result = true;
				IFormatGeneric the_format = found_formats[0] as IFormatGeneric;
				// Existing props are kept; createMediaProps returns null for types other than
				// audio, video and picture, so props may still be null here for such types.
				if (item.MediaProps == null) {
					item.MediaProps = createMediaProps(the_format.getMediaType());
				}
				// A dummy match means no real converter knew the file; the MobileTunes probe then
				// replaces the props with audio or not-supported ones.
				if (the_format is FormatDummy) {
					setMediaPropsOnMobileTunesItem(item);
				}
				item.MediaProps.MediaFormat = the_format;
			} else if (found_formats.Count == 0) {
				// no matches - go deep and try to determine the media format
				result = deepLoadMediaFormat (item);
			} else {
				// got several matches - sort them
				found_formats.Sort();
				// if comaring the best match with worst match gives 0,
				// then the priority is fine and we'll use the best one
				if ((found_formats[0] as IFormatGeneric).CompareTo (found_formats[found_formats.Count - 1]) == 0) {
					result = true;
					IFormatGeneric the_format = found_formats[0] as IFormatGeneric;
					if (item.MediaProps == null) {
					  item.MediaProps = createMediaProps(the_format.getMediaType());
					}
					if (the_format is FormatDummy) {
					  setMediaPropsOnMobileTunesItem(item);
					}
					item.MediaProps.MediaFormat = the_format;
				} else {
					// go deep and try to determine the media format
					result = deepLoadMediaFormat (item);
				}
			}

			// Dummy formats carry no media type of their own, so the type is taken from the props
			// class the MobileTunes probe chose.
			if (result && item.MediaProps.MediaFormat is FormatDummy) {
				if (item.MediaProps is MediaPropsAudio) {
					item.MediaProps.MediaType = MediaTypeFlags.Audio;
				} else if (item.MediaProps is MediaPropsNotSupported) {
					item.MediaProps.MediaType = MediaTypeFlags.none;
				}
			}
			if (result && item.MediaProps.MediaType == MediaTypeFlags.none && item.MediaProps.MediaFormat != null) {
				item.MediaProps.MediaType = item.MediaProps.MediaFormat.getMediaType();
			}
			// Guarantees callers never see null props, even when every probe failed.
			if (item.MediaProps == null) {
				// the file is not supported at all !
				item.MediaProps = new MediaPropsNotSupported();
			}
			return result;
		}

		/// <summary>
		/// Returns null for any type without a dedicated props class (contacts, none), so callers
		/// must check the result.
		/// </summary>
		public static MediaPropsGeneric createMediaProps(MediaTypeFlags mediaType)
		{
			switch (mediaType) {
				case MediaTypeFlags.Audio: {
					return new MediaPropsAudio();					
				}
				case MediaTypeFlags.Video: {
					return new MediaPropsVideo();					
				}
				case MediaTypeFlags.Pictures: {
					return new MediaPropsPicture();					
				}
				default: {
					return null;					
				}
			}
		}

		/// <summary>
		/// The method used for determining the media type of item without priority checking,
		/// the item in input should have null media type,
		/// the collection of converters is made to find one, who can determine the media type of item
		/// </summary>
		/// <param name="item">media collection item to determine it's media type</param>
		/// <returns>true, if we determined what is the type of media</returns>
		/// <remarks>That metod is used when the routine media probing failed snd we need to make deep probing</remarks>
		private static bool deepLoadMediaFormat (MediaCollectionItem item) {
			// Falls back to each converter's own full load; the first that succeeds wins and no
			// priority check is made.
			foreach (MediaConverterGeneric converter in converters) {
				if (converter.tryLoadMediaFormat (item)) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Performs final initialization of the generig sub-item of the media item to convert to.
		/// Passes some info about file to convert and evaluates size of all sub-items involved.
		/// Also adds the pairs of files for deletion on conversion complete.
		/// </summary>
		/// <param name="from">Original media item.</param>
		/// <param name="to">Converted media item to perform final initialization of it's sub-item.</param>
		private static bool prepareToConvert (MediaCollectionItem from, MediaCollectionItem to, ArrayList conversionChain, ref ArrayList transitional_items, ref ExceptionList errorList) {
			bool prepared = fillTargetItemsProperties (from, to, conversionChain, ref transitional_items, ref errorList);
			if (prepared) {
				FileManagersPool.Instance.addPathAssociation (from, to);
			}
			return prepared;
		}
		
		/// <summary>
		/// Builds one temporary item per intermediate step; the final step writes straight into to.
		/// For a two-step chain, one transitional item is created and the loop runs once.
		/// </summary>
		private static bool fillTargetItemsProperties (MediaCollectionItem from, MediaCollectionItem to, ArrayList conversionChain, ref ArrayList transitional_items, ref ExceptionList errorList) {
			if (!from.location.Exists ()) {
				errorList = ExceptionList.Merge (errorList, new PathNotFoundException (from.location));
				return false;
			}
			int chainLength = conversionChain.Count;
			// Works on a clone so converters filling properties never change the caller's source
			// item.
			MediaCollectionItem from_item = (MediaCollectionItem) from.Clone();
			for (int i = 0; i < chainLength - 1; i ++) {
				if (transitional_items == null) {
					transitional_items = new ArrayList();
				}
				ConversionStep step = (ConversionStep) conversionChain[i];
				MediaCollectionItem to_item = new MediaCollectionItem();
				transitional_items.Add (to_item);
				to_item.MediaProps = (MediaPropsGeneric) to.MediaProps.Clone();
				to_item.MediaProps.MediaFormat = step.GetOutputFormat();
				// Only steps after the first get cropping, because the first reads the original
				// source.
				checkCropping (to_item, (i == 0) ? false : true);
				to_item.location = step.converter.createTemporaryLocation (step.GetOutputFormat());
				// fillTargetItemsProperties () may set transitional to_prop to other props :-(
				if (!step.converter.fillTargetItemProperties (from_item, to_item, ref errorList)) {
					return false;
				}
				from_item = to_item;
			}
			// A single-step chain leaves the target without a cropping check.
			if (chainLength > 1) {
				checkCropping (to, true);
			}
			return true;
		}

		/// <summary>
		/// Converts media file of MediaCollectionItem to another MediaCollectionItem
		/// </summary>
		/// <param name="from">MediaCollectionItem to be converted to another</param>
		/// <param name="to">MediaCollectionItem - the result of conversion</param>
		/// <returns>true, if convertion is successful</returns>
		public static bool convert (MediaCollectionItem from, MediaCollectionItem to, ref ExceptionList errorList) {
			if (to.MediaProps == null) {
				return false;
			}

			bool converted = false;

			// Identical non-contact props need no conversion, so the file is just copied. Contacts
			// always go through a chain, even when the props match.
			if (!(from.MediaProps is MediaPropsContact) && from.MediaProps.CompareTo (to.MediaProps) == 0) {
				MediaConverterDummy copier = new MediaConverterDummy();
				converted = copier.convert(from, to, ref errorList);
			} else {
				// Built on the first conversion; it is also built by GetConversionChain, so this
				// call only reads the existing table.
				CreateConversionTable();
				IFormatGeneric inpformat = from.MediaProps.MediaFormat;
				IFormatGeneric outformat = to.MediaProps.MediaFormat;
				ArrayList conversionChain = GetConversionChain (inpformat, outformat);
				if (conversionChain != null) {
					ArrayList transitional_items = null;
					converted = prepareToConvert (from, to, conversionChain, ref transitional_items, ref errorList);
					if (converted) {
						MediaCollectionItem source = (MediaCollectionItem) from.Clone();
						int conv_chain_len = conversionChain.Count;
						UniversalLocation delete_location = null;
						for (int i = 0; i < conv_chain_len - 1; i ++) {
							// Each intermediate file is deleted once the next step no longer needs
							// it; the last one is kept as the source for the final step.
							if (delete_location != null) {
								delete_location.deleteFile (Int32.MaxValue, ref errorList);
							}
							ConversionStep step = (ConversionStep) conversionChain[i];
							MediaCollectionItem transitional_item = (MediaCollectionItem) transitional_items[i];
							delete_location = transitional_item.location;
							transitional_item.MediaProps.MediaFormat = step.GetOutputFormat();
							Logger.VerboseWrite ("Converting {0} using {1}", from.displayName, step.converter);
							if (!step.converter.convert (source, transitional_item, ref errorList)) {
								errorList = ExceptionList.Merge (errorList, new ConverterException (from.location, to.location, ConverterException.Type.convertering_error, from.displayName));
								// The failed step's partial output is removed before returning.
								transitional_item.location.deleteFile (Int32.MaxValue, ref errorList);
								return false;
							}
							source = transitional_item;
						}
						ConversionStep last_step = (ConversionStep) conversionChain[conv_chain_len - 1];
						// Read before the final convert, which may update the size, so the log can
						// compare the estimate with the actual size.
						ulong target_size = to.MediaProps.SizeInBytes;
						Logger.VerboseWrite ("Converting {0} using {1}", from.displayName, last_step.converter);
						converted = last_step.converter.convert (source, to, ref errorList);
						Logger.Write ("The media '{0}' has been coverted.\tOriginal size is {1} bytes,\testimated target size is {2}, converted\tsize is\t{3}\tbytes", from.displayName, from.MediaProps.SizeInBytes, target_size, to.MediaProps.SizeInBytes);
						Exception ex = null;
						AppEngine.instance.internal_sendProgressNotification (null, new TalleMex.Engine.Notifications.NotificationItemConversionCompleted (from.displayName, from.MediaProps.MediaType), ref ex, true);
					}
				}
			}
			// couldn't convert
			if (!converted) {
				errorList = ExceptionList.Merge (errorList, new ConverterException (from.location, to.location, ConverterException.Type.convertering_error, from.displayName));
			}
			return converted;
		}

		/// <summary>
		/// Returns null when the converter type is not licensed, so table entries for it then carry
		/// a null converter and are skipped by checkFormats.
		/// </summary>
		private static MediaConverterGeneric GetConverter (Type converterType) {
			foreach (MediaConverterGeneric one in converters) {
				if (one.GetType() == converterType) {
					return one;
				}
			}
			return null;
		}
		
		private static void CreateConversionTable () {
			if (ConversionTable != null) {
				return;
			}
			
			// Rows are tried in order and the first that fits is used, so direct single-step
			// routes are listed before two-step routes through AVI, WAV or universal contacts.
			ConversionTable = new ArrayList();
			ConversionTable.Add (new ConversionStep[] {
															new ConversionStep (null, GetConverter (typeof (MediaConverterWM8Video)))
												  });
			ConversionTable.Add (new ConversionStep[] {
															new ConversionStep (new FormatVideo_AVI(), GetConverter (typeof (MediaConverterFFMPEGVideo))),
															new ConversionStep (null, GetConverter (typeof (MediaConverterWM8Video)))
												  });
			ConversionTable.Add (new ConversionStep[] {
															new ConversionStep (null, GetConverter (typeof (MediaConverterFFMPEGVideo)))
												  });
			ConversionTable.Add (new ConversionStep[] {
															new ConversionStep (null, GetConverter (typeof (MediaConverterWM8Audio)))
												  });
			ConversionTable.Add (new ConversionStep[] {
															new ConversionStep (new FormatAudio_WAV(), GetConverter (typeof (MediaConverterFFMPEGAudio))),
															new ConversionStep (null, GetConverter (typeof (MediaConverterWM8Audio)))
												  });
			ConversionTable.Add (new ConversionStep[] {
															new ConversionStep (null, GetConverter (typeof (MediaConverterFFMPEGAudio)))
												  });
			ConversionTable.Add (new ConversionStep[] {
															new ConversionStep (null, GetConverter (typeof (MediaConverterFFMPEGPicture)))
												  });
			ConversionTable.Add (new ConversionStep[] {
															new ConversionStep (null, GetConverter (typeof (MediaConverterDummy)))
												  });
			ConversionTable.Add (new ConversionStep[] {
															new ConversionStep (null, GetConverter (typeof (MediaConverterCopier)))
												  });
			ConversionTable.Add (new ConversionStep[] {
															new ConversionStep (new FormatContact_Universal(), GetConverter (typeof (MediaConverterContactsMBOX))),
															new ConversionStep (null, GetConverter (typeof (MediaConverterContactsBREW)))
														});
			ConversionTable.Add (new ConversionStep[] {
															new ConversionStep (new FormatContact_Universal(), GetConverter (typeof (MediaConverterContactsMBOX))),
															new ConversionStep (null, GetConverter (typeof (MediaConverterContactsBlackberry)))
														});
			ConversionTable.Add (new ConversionStep[] {
															new ConversionStep (new FormatContact_Universal(), GetConverter (typeof (MediaConverterContactsMBOX))),
															new ConversionStep (null, GetConverter (typeof (MediaConverterContactsS60)))
														});
			ConversionTable.Add (new ConversionStep[] {
															new ConversionStep (new FormatContact_Universal(), GetConverter (typeof (MediaConverterContactsMBOX))),
															new ConversionStep (null, GetConverter (typeof (MediaConverterContactsPELRINOR)))
														});
			ConversionTable.Add (new ConversionStep[] {
															new ConversionStep (new FormatContact_Universal(), GetConverter (typeof (MediaConverterContactsMBOX))),
															new ConversionStep (null, GetConverter (typeof (MediaConverterContactsWinMobile)))
														});
			ConversionTable.Add (new ConversionStep[] {
															new ConversionStep (new FormatContact_Universal(), GetConverter (typeof (MediaConverterContactsBREW))),
															new ConversionStep (null, GetConverter (typeof (MediaConverterContactsMBOX)))
														});
			ConversionTable.Add (new ConversionStep[] {
															new ConversionStep (new FormatContact_Universal(), GetConverter (typeof (MediaConverterContactsBlackberry))),
															new ConversionStep (null, GetConverter (typeof (MediaConverterContactsMBOX)))
														});
			ConversionTable.Add (new ConversionStep[] {
															new ConversionStep (new FormatContact_Universal(), GetConverter (typeof (MediaConverterContactsS60))),
															new ConversionStep (null, GetConverter (typeof (MediaConverterContactsMBOX)))
														});
			ConversionTable.Add (new ConversionStep[] {
															new ConversionStep (new FormatContact_Universal(), GetConverter (typeof (MediaConverterContactsPELRINOR))),
															new ConversionStep (null, GetConverter (typeof (MediaConverterContactsMBOX)))
														});
			ConversionTable.Add (new ConversionStep[] {
															new ConversionStep (new FormatContact_Universal(), GetConverter (typeof (MediaConverterContactsWinMobile))),
															new ConversionStep (null, GetConverter (typeof (MediaConverterContactsMBOX)))
														});
		}

		/// <summary>
		/// Formats match by runtime type only; codecs are compared separately in checkFormat.
		/// </summary>
		private static bool EqualFormats (IFormatGeneric first, IFormatGeneric second) {
			return first.GetType() == second.GetType();
		}
		private static bool checkFormat (IFormatGeneric format, 
			MediaFormatCollection formats, 
			MediaCodecCollection codecs) {
			bool found = false;
			// A linear scan with EqualFormats; the sorted BinarySearch in Contains is not used
			// here.
			foreach (IFormatGeneric cmpformat in formats.formats) {
				if (EqualFormats (cmpformat, format)) {
					found = true;
					break;
				}
			}
			if (found) {
				int cnt = format.GetCodecsCount();
				// Every non-null codec of the format must be supported; a format with no codecs
				// passes on the type match alone.
				for (int i = 0; i < cnt; i ++) {
					ICodecGeneric codec = format.GetCodecByIndex (i);
					if (codec != null) {
						found = false;
						foreach (ICodecGeneric cmpcodec in codecs.codecs) {
							if (cmpcodec.CompareTo (codec) == 0) {
								found = true;
								break;
							}
						}
						if (!found) {
							break;
						}
					}
				}
			}
			return found;
		}
		private static bool checkFormats (IFormatGeneric input_format, 
			IFormatGeneric output_format, 
			MediaConverterGeneric converter) {
			if (converter == null) {
				return false;
			}
			MediaFormatCollection input_formats = converter.getInputFormats();
			MediaFormatCollection output_formats = converter.getOutputFormats (input_format);
			MediaCodecCollection input_codecs = converter.getInputCodecs();
			MediaCodecCollection output_codecs = converter.getOutputCodecs();
			return checkFormat (input_format, input_formats, input_codecs) &&
				checkFormat (output_format, output_formats, output_codecs);
		}
		/// <summary>
		/// Returns a copy of the first matching row whose last step targets outformat; null when no
		/// row fits. Intermediate formats come from the row itself.
		/// </summary>
		public static ArrayList GetConversionChain (IFormatGeneric inpformat, IFormatGeneric outformat) {
			CreateConversionTable();
			foreach (ConversionStep[] conversions in ConversionTable) {
				IFormatGeneric currentInput = inpformat;
				bool succ = true;
				for (int i = 0; i < conversions.Length - 1; i ++) {
					if (!checkFormats (currentInput, conversions[i].GetOutputFormat(), conversions[i].converter)) {
						succ = false;
						break;
					}
					currentInput = conversions[i].GetOutputFormat();
				}
				if (succ) {
					succ = checkFormats (currentInput, outformat, conversions[conversions.Length - 1].converter);
				}
				if (succ) {
					ArrayList result = new ArrayList (conversions);
					// The table's final step has a null format, so a new step is made rather than
					// changing the shared row.
					result[result.Count - 1] = new ConversionStep(outformat, conversions[conversions.Length - 1].converter);
					return result;
				}
			}
			return null;
		}

		public static bool isConvertible (IFormatGeneric inpformat, IFormatGeneric outformat)
		{
			return GetConversionChain (inpformat, outformat) != null;
		}
	}

	/// <summary>
	/// The formats supported by the file converter
	/// </summary>
	public class MediaFormatCollection {
		/// <summary>
		/// Never returns null: reading on an empty collection creates and stores an empty list.
		/// </summary>
		public ArrayList formats {
			get {
				if (m_formats != null) {
					return m_formats;
				}
				return m_formats = new ArrayList();
			}
			// The setter sorts the list in place, which Contains relies on for BinarySearch; lists
			// added to later through the getter are not re-sorted.
			set {
				m_formats = value;
				m_formats.Sort();
			}
		}
		private ArrayList m_formats;
		public override string ToString ()
		{
			if (m_formats == null) {
				return "(null)";
			}
			System.Text.StringBuilder result = new System.Text.StringBuilder ("(");
			foreach (object one in m_formats) {
				// Length above 1 means an item already follows the opening parenthesis, so a comma
				// is needed.
				if (result.Length > 1) {
					result.AppendFormat (",{0}", one.ToString());
				} else {
					result.Append (one.ToString());
				}
			}
			result.Append (')');
			return result.ToString();
		}


		public bool Contains (IFormatGeneric format) {
			// Correct only while the list stays sorted by the same comparison the elements use.
			int res = formats.BinarySearch (format);
			return (res >= 0);
		}
    }

	/// <summary>
	/// The media codecs supported by the converters
	/// </summary>
	public class MediaCodecCollection {
		/// <summary>
		/// Same lazy-empty and sort-on-set rules as MediaFormatCollection.formats.
		/// </summary>
		public ArrayList codecs {
			get {
				if (m_codecs != null) {
					return m_codecs;
				}
				return m_codecs = new ArrayList();
			}
			set {
				m_codecs = value;
				m_codecs.Sort();
			}
		}
		private ArrayList m_codecs;

		public override string ToString ()
		{
			if (m_codecs == null) {
				return "(null)";
			}
			System.Text.StringBuilder result = new System.Text.StringBuilder ("(");
			foreach (object one in m_codecs) {
				if (result.Length > 1) {
					result.AppendFormat (",{0}", one.ToString());
				} else {
					result.Append (one.ToString());
				}
			}
			result.Append (')');
			return result.ToString();
		}

		/// <summary>
		/// Needs codecs sorted, as BinarySearch assumes order.
		/// </summary>
		public bool Contains (ICodecGeneric codec) {
			int res = codecs.BinarySearch (codec);
			return (res >= 0);
		}
	}
}
