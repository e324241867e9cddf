/*
 * Converts between picture files with ffmpeg, using fixed tables of BMP, GIF, JPEG and PNG formats
 * plus a universal input entry. convert follows the same check-out, convert-or-copy, check-in path
 * as the audio converter. It decides only by comparing formats and passes no settings besides
 * forcing an RGB24 pixel format. A file's format is guessed from its extension in
 * tryGetMediaFormat. tryLoadProps relies on the shared probe in the base class.
 */
using System;
using System.IO;
using System.Xml.XPath;
using System.Xml.Xsl;
using TalleMex.Media.Formats.Codecs;
using TalleMex.Media.Formats.MediaFormats;
using TalleMex.Media.MediaLocations;
using TalleMex.Util;
using TalleMex.Media.MediaProps;
using TalleMex.Media.Exceptions;
using TalleMex.Media.Pathes;
using TalleMex.Util.Transcoder;
namespace TalleMex.Media.MediaConverters
{
    /// <summary>
    /// MediaConverterGeneric class for FFMPEG picture conversion.
    /// </summary>
    public class MediaConverterFFMPEGPicture : MediaConverterFFMPEG
    {

        /// <summary>
        /// Placeholders: {0} source path, {1} destination path, {2} ffmpeg format name; -y
        /// overwrites the destination and -pix_fmt rgb24 forces 24-bit RGB pixels.
        /// </summary>
        protected const string CONVERT_PARAM_FMT = "-i \"{0}\" -f {2} -y -pix_fmt rgb24 \"{1}\"";

        private static readonly IFormatGeneric[] supportedInputFormats;
        static readonly IFormatGeneric[] supportedOutputFormats;
        static readonly ICodecGeneric[] supportedInputCodecs;


        public MediaConverterFFMPEGPicture() :
            base()
        {
            // Sorts the shared static input array in place on each construction;
            // getSupportedInputFormats hands out this same array.
            Array.Sort(supportedInputFormats);
        }

        static MediaConverterFFMPEGPicture()
        {
            supportedInputFormats = new IFormatGeneric[]{
                new FormatPicture_BMP(null),
                new FormatPicture_GIF(null),
                new FormatPicture_JPEG(null),
                new FormatPicture_PNG(null),
                new FormatPicture_Universal()
            };
            supportedOutputFormats = new IFormatGeneric[]{
                new FormatPicture_BMP(null),
                new FormatPicture_GIF(null),
                new FormatPicture_PNG(null),
                new FormatPicture_JPEG(null)
            };

            supportedInputCodecs = new ICodecGeneric[]{
                                                          new CodecPicture_BMP(), 
                                                          new CodecPicture_GIF(),
                                                          new CodecPicture_JPEG(),
                                                          new CodecPicture_PNG()
                                                      };
        }

        #region MediaConverterGeneric overrides

        public override MediaFormatCollection getInputFormats()
        {
            return createFormatCollection(supportedInputFormats);
        }

        public override MediaFormatCollection getOutputFormats(IFormatGeneric inputFormat)
        {
            return createFormatCollection(supportedOutputFormats);
        }

        public override MediaCodecCollection getInputCodecs()
        {
            return createCodecCollection(supportedInputCodecs);
        }

        public override MediaCodecCollection getOutputCodecs()
        {
            return createCodecCollection(supportedInputCodecs);
        }

        /// <summary>
        /// Only validates the pair and checks that the target format is a picture format with an
        /// ffmpeg name; no target properties are filled, since picture conversion passes no
        /// settings to ffmpeg.
        /// </summary>
        public override bool fillTargetItemProperties(MediaCollectionItem from, MediaCollectionItem to, ref ExceptionList errorList)
        {
            if (!checkConvertParameters(from, to))
            {
                return false;
            }
            IFormatPicture mp3 = to.MediaProps.MediaFormat as IFormatPicture;
            if (mp3 == null)
            {
                return false;
            }
            IFormatConvertableFFMPEG ext = to.MediaProps.MediaFormat as IFormatConvertableFFMPEG;
            if (ext == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true after an ffmpeg run reports success or after a copy; failed validation, a
        /// failed cast or a failed checkout gives false.
        /// </summary>
        public override bool convert(MediaCollectionItem from, MediaCollectionItem to, ref ExceptionList errorList)
        {
            if (!checkConvertParameters(from, to))
            {
                return false;
            }
            IFormatPicture mp3 = to.MediaProps.MediaFormat as IFormatPicture;
            if (mp3 == null)
            {
                return false;
            }
            IFormatConvertableFFMPEG ext = to.MediaProps.MediaFormat as IFormatConvertableFFMPEG;
            if (ext == null)
            {
                return false;
            }
            UniversalLocation locFrom = from.location;
            UniversalLocation locTo = to.location;
            PathGeneric pathFrom = PathGenerator.GetTempFileName(locFrom.nativePath);
            PathGeneric pathTo = PathGenerator.GetTempFileName(locTo.nativePath);
            bool retVal = false;
            // The source checkout must succeed before the destination is tried, and the nested
            // finally blocks check each one back in even if conversion throws.
            if (pathFrom != null
                && pathTo != null
                && locFrom.checkOutForRead(ref pathFrom, false, int.MaxValue, ref errorList))
            {
                try
                {
                    if (locTo.checkOutForWrite(ref pathTo, false, false, int.MaxValue, ref errorList))
                    {
                        try
                        {
                            //Checking whether media are of the same type. If not - use conversion.
                            if (from.MediaProps.MediaFormat.CompareTo(to.MediaProps.MediaFormat) != 0)
                            {
                                // The formats differ, so ffmpeg rewrites the file into the target
                                // format named by ext; no culture is passed because only strings
                                // are substituted.
                                String strParam = String.Format(CONVERT_PARAM_FMT, ((PathFileSystem)pathFrom).devicePath, ((PathFileSystem)pathTo).devicePath, ext.getNameForFFMPEG());
                                retVal = ProcUtil.execAndSilentWait(FFMPEG_EXE, strParam, false);
                            }
                            else
                            {
                                // The same format needs no re-encoding, so a byte copy overwrites
                                // the destination temp file.
                                FileEx.Copy(((PathFileSystem)pathFrom).devicePath, ((PathFileSystem)pathTo).devicePath, true);
                                retVal = true;
                            }
                        }
                        finally
                        {
                            // The size is read from the destination file in every outcome, before
                            // the write checkout is released.
                            to.MediaProps.SizeInBytes = (ulong)SafeIO.FileSize(((PathFileSystem)pathTo).devicePath);
                            locTo.checkIn();
                        }
                    }
                }
                finally
                {
                    locFrom.checkIn();
                }
            }
            return retVal;
        }

        /// <summary>
        /// Returns early once details are loaded and requires a known input format. When the item's
        /// media type is Pictures, the shared probe skips the transcoder and mainly fills
        /// SizeInBytes, written straight through the out argument.
        /// </summary>
        public override bool tryLoadProps(MediaCollectionItem item)
        {
            if (item.MediaProps.IsDetailsLoaded)
            {
                return true;
            }
            MediaFormatCollection mInputCollection = getInputFormats();
            if (!mInputCollection.Contains(item.MediaProps.MediaFormat))
            {
                return false;
            }
            MediaInfo mInfo;
            if (!getMediaInfo(item, supportedInputFormats, out mInfo, out item.MediaProps.SizeInBytes))
            {
                return false;
            }
            item.MediaProps.SetMediaInfo(mInfo);
            item.MediaProps.IsDetailsLoaded = true;
            return item.MediaProps.IsDetailsLoaded;
        }



        /// <summary>
        /// Guesses the format from the file extension: for "photo.jpg" the extension becomes "JPG"
        /// and is matched against each input format's extension list. Returns null when the
        /// location is not a file-system path or no format matches.
        /// </summary>
        public override IFormatGeneric tryGetMediaFormat(MediaCollectionItem item)
        {
            //Возвращаемый формат
            IFormatGeneric rFormat = null; 
            MediaFormatCollection formatCollection = getInputFormats();
            PathFileSystem itemPath = item.location.nativePath as PathFileSystem;
            if (itemPath != null)
            {
                //Если расширение файла является. (*.mp3, *.wma, *.wav, ...);
                string ext = Path.GetExtension(itemPath.devicePath);
                // Path.GetExtension keeps the leading dot, which is stripped here; upper-casing
                // makes the match independent of the file name's case, provided the format
                // extension lists are upper case.
                ext = ext.TrimStart(".".ToCharArray());
                ext = ext.ToUpper();

                // The first format in the collection that lists the extension wins.
                foreach (IFormatGeneric format in formatCollection.formats)
                {
                    //Обробляем каждое расширение в списке
                    if (Array.IndexOf(format.getExtensions(), ext) >= 0)
                    {
                        // A fresh instance of the matched type is returned rather than the table's
                        // shared entry; Activator.CreateInstance needs a public parameterless
                        // constructor on that type.
                        rFormat = Activator.CreateInstance(format.GetType()) as IFormatGeneric;
                        break;
                    }
                }
            }
            return rFormat;
        }

        #endregion

        /// <summary>
        /// Returns the shared array itself rather than a copy.
        /// </summary>
        public override IFormatGeneric[] getSupportedInputFormats()
        {
            return supportedInputFormats;
        }
    }
}
