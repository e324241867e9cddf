/*
 * Base for converters that drive an external WM8 utility and read its text output. tryLoadProps
 * accepts a file only if its extension belongs to a format the subclass supplies, runs the utility
 * with "-input" on a checked-out copy, and passes the output to ParseProps, storing the file size
 * and the loaded flag on success. The prefix constants are the markers looked for in that output,
 * and parseProp reads the text following one. convert runs the utility with caller-built arguments
 * and inspects its first two output lines for ERROR_PREFIX.
 */
using System;
using System.IO;

using TalleMex.DeviceManager;
using TalleMex.Media.Exceptions;
using TalleMex.Media.Formats.MediaFormats;
using TalleMex.Media.MediaLocations;
using TalleMex.Media.MediaProps;
using TalleMex.Media.Pathes;
using TalleMex.Util;
using TalleMex.Media.Formats.Codecs;

namespace TalleMex.Media.MediaConverters
{
	public abstract partial class MediaConverterWM8 : MediaConverterGeneric
	{
		#region Constants

		/// <summary>
		/// A line of utility output starting with this text marks a failed conversion in convert.
		/// </summary>
		protected const string ERROR_PREFIX = "ERROR: ";
        protected const string FORMAT_WAV = "WAV";
        protected const string FORMAT_AVI = "AVI";
        protected const string FORMAT_ASF = "ASF";
			   
		protected const string MEDIA_FORMAT_POSTFIX = " source:";
		/// <summary>
		/// Report lines are tab-indented, so the tab is part of the prefix; the length value is
		/// followed by TOTAL_FILE_LENGTH_POSTFIX.
		/// </summary>
		protected const string TOTAL_FILE_LENGTH_PREFIX = "\tTotal file length: ";
		protected const string TOTAL_FILE_LENGTH_POSTFIX = " ms";
		protected const string AUDIO_START_LINE = "\tAudio:";
		protected const string VIDEO_START_LINE = "\tVideo:";
		protected const string SAMPLE_RATE_PREFIX = "Sampling rate (Hz): ";
		protected const string CHANNELS_NUMBER_PREFIX = "Number of channels: ";
		protected const string BPS_PREFIX = "Bits per sample: ";
		protected const string WIDTH_PREFIX = "Width: ";
		protected const string HEIGHT_PREFIX = "Height: ";
		protected const string FRAME_RATE_PREFIX = "Frame rate: ";
		protected const string FORMAT_PREFIX = "Format: ";
		protected const string BPP_PREFIX = "Bits per pixel: ";
		protected const string FRAMES_NUMBER_PREFIX = "Number of frames: ";

		#endregion

		#region Methods

		#region Abstract

        /// <summary>
        /// Formats whose extensions CheckExtension accepts; subclasses decide which files this
        /// converter handles.
        /// </summary>
        protected abstract IFormatGeneric[] GetSupportedFormats();

        #endregion

		static MediaConverterWM8()
		{
		}

		#region Private

		/// <summary>
		/// Strips one leading dot and upper-cases the rest, so ".wmv" becomes "WMV", then looks for
		/// an exact entry in each format's extension array. An empty string returns false before
		/// any lookup.
		/// </summary>
		private bool CheckExtension(string extension)
		{
			if (extension.Length == 0)
			{
				return false;
			}
			if (extension[0] == '.')
			{
				extension = extension.Remove(0, 1);
			}
			extension = extension.ToUpper();
			IFormatGeneric[] formats = GetSupportedFormats();
			foreach(IFormatGeneric format in formats)
			{
				int res = Array.IndexOf(format.getExtensions(), extension);
				if (-1 != res)
				{
					return true;
				}
			}
			return false;
		}

		#endregion

		#region Protected

		public override bool tryLoadProps(MediaCollectionItem item)
		{
			if (item.MediaProps != null && item.MediaProps.IsDetailsLoaded)
			{
				return true;
			}
			UniversalLocation universalLocation = item.location;
			if (universalLocation == null)
			{
				return false;
			}
			// The extension is taken from this temporary path; a null path ends the attempt with
			// false.
			PathGeneric locationPath = PathGenerator.GetTempFileName(universalLocation.nativePath);
			if (locationPath == null)
			{
				return false;
			}
			string filePath = ((PathFileSystem)locationPath).devicePath;
			if (!CheckExtension(Path.GetExtension(filePath)))
			{
				return false;
			}
			bool res = false;
            // Passed by reference to the check-out, which receives null here.
            ExceptionList errorList = null;
    
			if (universalLocation.checkOutForRead(ref locationPath, false, Int32.MaxValue, ref errorList))
			{
				string procParams = String.Format("-input \"{0}\"", ((PathFileSystem)locationPath).devicePath);
				StreamReader output = null;
				ProcUtil.execAndSilentWait(PathGenerator.GetWM8EUtilPath(), procParams, ref output);
				// The location is checked back in right after the utility exits and before its
				// output is parsed.
				universalLocation.checkIn();
				if (output != null)
				{
					res = ParseProps(item, output);
				}
				if (res)
				{
					FileInfo fileInfo = new FileInfo(((PathFileSystem)locationPath).devicePath);
					item.MediaProps.SizeInBytes = (UInt64)fileInfo.Length;
				}
			}
			// IsDetailsLoaded is only ever set to true; a failure leaves the previous value, so
			// later calls retry.
			if (res)
			{
				item.MediaProps.IsDetailsLoaded = res;
				return item.MediaProps.IsDetailsLoaded;
			}
			return res;
		}

        /// <summary>
        /// Case-sensitive exact match: "WAV" and "AVI" map to format objects, while any other name,
        /// including "ASF", gives null.
        /// </summary>
        private static IFormatGeneric StrToMediaFormat(string strFormat)
        {
            if (strFormat == FORMAT_WAV)
            {
                return new FormatAudio_WAV();
            }
            if (strFormat == FORMAT_AVI)
            {
                return new FormatVideo_AVI();
            }
            return null;
        }

		/// <summary>
		/// Returns the text after prefix up to the next CRLF, or null when prefix is absent. For
		/// "Audio:\r\nWidth: 640\r\n" with "Width: ", the prefix sits at index 8, reading starts at
		/// 15, and the result is "640". A match at index 0 also gives null, because the test is
		/// index &gt; 0.
		/// </summary>
		private static string parseProp(string buffer, string prefix)
		{
			int index = buffer.IndexOf(prefix, 0);
			if (index > 0)
			{
				int indexBegin = index + prefix.Length;
				int indexEnd = buffer.IndexOf("\r\n", indexBegin);
				return buffer.Substring(indexBegin, indexEnd - indexBegin);
			}
			return null;
		}

        /// <summary>
        /// The first two output lines are checked for ERROR_PREFIX: an error on the first line logs
        /// every remaining line, while an error on the second logs just that line. Output ending
        /// before two lines returns false. Otherwise the rest goes to the log and the process
        /// result is returned, as it is when there is no output at all.
        /// </summary>
        protected bool convert(string converterParams, MediaCollectionItem result)
        {
            StreamReader output = null;
            bool retval = ProcUtil.execAndSilentWait(PathGenerator.GetWM8EUtilPath(), converterParams, ref output, false);
            if (output != null)
            {
                string tmp = output.ReadLine();
                if (tmp == null)
                {
                    return false;
                }

                if (tmp.StartsWith(ERROR_PREFIX))
                {
                    Logger.Write("WM8 convert Error.\n");
                    while (tmp != null)
                    {
                        Logger.Write("{0}", tmp);
                        tmp = output.ReadLine();
                    }
                    return false;
                }

                tmp = output.ReadLine();
                if (tmp == null)
                {
                    return false;
                }

                if (tmp.StartsWith(ERROR_PREFIX))
                {
                    Logger.Write("WM8 convert Error({0})", tmp);
                    return false;
                }
               
                Logger.Write(output);
            }
            return retval;
        }

        /// <summary>
        /// Builds a temporary name from "tmp." plus the format's default extension, so a default
        /// extension of "avi" asks PathGenerator for a temp name based on "tmp.avi".
        /// </summary>
        public override UniversalLocation createTemporaryLocation(IFormatGeneric outputFormat)
        {
            PathFileSystem path = PathGenerator.GetTempFileName(new PathFileSystem(null, "tmp." + 
                    outputFormat.getDefaultExtension()));
            UniversalLocation result = new UniversalLocation(path);
            return result;
        }

		#endregion

		#region Public
	    
		#endregion

		#endregion
	}
}
