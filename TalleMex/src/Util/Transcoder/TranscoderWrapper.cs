/*
 * Runs ffprobe on a media file, parses its text report into sections and fills a MediaInfo from
 * the format section and the first audio and first usable video stream, in report order.
 * GetMediaInfo calls runProbe, which returns the sections as case-insensitive hashtables, then
 * reads values through getNumber, getMicroseconds, getPixelFormat and getBitsPerPixel. Stream
 * values the report leaves out are filled from file values only after every section is read, so
 * section order does not matter for them. Each call starts its own process and keeps no state
 * between calls.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Globalization;
using System.IO;

namespace TalleMex.Util.Transcoder
{
    /// <summary>
    /// Reads a media file's streams and tags with the ffprobe program, which gets the file's
    /// Windows path as WindowsPath reads it. Durations are in microseconds, bit rates in bits per
    /// second.
    /// </summary>
    public class TranscoderWrapper
    {
        private const string FFPROBE_EXE = "ffprobe";

        /// <summary>
        /// Only static members are used, so no instance is ever made.
        /// </summary>
        private TranscoderWrapper()
        {
        }

        /// <summary>
        /// Fills info from the file's first audio and first video stream (cover pictures are not
        /// counted as video). False when the file cannot be read as media.
        /// </summary>
        public static bool GetMediaInfo(string path, ref MediaInfo info)
        {
            // Null covers a missing path, a program that cannot start and a nonzero exit; info is
            // then left as the caller passed it.
            ArrayList sections = runProbe(path);
            if (sections == null)
                return false;

            info = new MediaInfo();
            // Held apart from info because it is used only for the audio-only bit-rate fallback
            // after the loop.
            int fileBitRate = 0;
            foreach (Hashtable section in sections)
            {
                // runProbe stores the bracketed header here, e.g. "[FORMAT]" becomes "FORMAT".
                string kind = (string)section["["];
                if (kind == "FORMAT")
                {
                    // The report gives seconds; "12.5" becomes 12500000 microseconds.
                    info.duration = getMicroseconds(section, "duration");
                    fileBitRate = (int)getNumber(section, "bit_rate");
                    // A tag the file lacks is empty, as the lists that show it expect.
                    info.title = (string)section["TAG:title"] ?? "";
                    info.author = (string)section["TAG:artist"] ?? "";
                    info.copyright = (string)section["TAG:copyright"] ?? "";
                    info.comment = (string)section["TAG:comment"] ?? "";
                    info.album = (string)section["TAG:album"] ?? "";
                    info.genre = (string)section["TAG:genre"] ?? "";
                    // A date such as "2008-05-01" is read by its leading digits as 2008.
                    info.year = (int)getNumber(section, "TAG:date");
                    info.track = (int)getNumber(section, "TAG:track");
                }
                else if (kind == "STREAM" && (string)section["codec_type"] == "audio" && !info.audioStreamInfo.exist)
                {
                    // Set first, so later audio sections fail the !exist test and only the first
                    // audio stream counts.
                    info.audioStreamInfo.exist = true;
                    info.audioStreamInfo.codecId = (int)CodecsHelper.getCodecIDByName((string)section["codec_name"]);
                    info.audioStreamInfo.duration = getMicroseconds(section, "duration");
                    info.audioStreamInfo.bitRate = (int)getNumber(section, "bit_rate");
                    info.audioStreamInfo.sampleRate = (int)getNumber(section, "sample_rate");
                    info.audioStreamInfo.channels = (int)getNumber(section, "channels");
                }
                else if (kind == "STREAM" && (string)section["codec_type"] == "video" && !info.videoStreamInfo.exist
                    && (string)section["DISPOSITION:attached_pic"] != "1")
                {
                    info.videoStreamInfo.exist = true;
                    info.videoStreamInfo.codecId = (int)CodecsHelper.getCodecIDByName((string)section["codec_name"]);
                    info.videoStreamInfo.duration = getMicroseconds(section, "duration");
                    info.videoStreamInfo.bitrate = (int)getNumber(section, "bit_rate");
                    info.videoStreamInfo.width = (int)getNumber(section, "width");
                    info.videoStreamInfo.height = (int)getNumber(section, "height");
                    // A fraction such as "30000/1001" gives about 29.97; "0/0" gives 0, which
                    // selects r_frame_rate below.
                    info.videoStreamInfo.framerate = getNumber(section, "avg_frame_rate");
                    if (info.videoStreamInfo.framerate == 0)
                        info.videoStreamInfo.framerate = getNumber(section, "r_frame_rate");
                    info.videoStreamInfo.pixelFormat = getPixelFormat((string)section["pix_fmt"]);
                    info.videoStreamInfo.bits_per_pixel = getBitsPerPixel(info.videoStreamInfo.pixelFormat);
                }
            }
            // A stream without its own duration lasts as long as the file; the only stream of a
            // file without its own bit rate has the file's.
            if (info.audioStreamInfo.exist && !info.videoStreamInfo.exist && info.audioStreamInfo.bitRate == 0)
                info.audioStreamInfo.bitRate = fileBitRate;
            if (info.audioStreamInfo.exist && info.audioStreamInfo.duration == 0)
                info.audioStreamInfo.duration = info.duration;
            if (info.videoStreamInfo.exist && info.videoStreamInfo.duration == 0)
                info.videoStreamInfo.duration = info.duration;
            // False also when the file has only a format section or only cover pictures, though
            // info has then already been replaced.
            return info.audioStreamInfo.exist || info.videoStreamInfo.exist;
        }

        /// <summary>
        /// The probe's report as a list of sections ("[" holds the section name), or null when the
        /// probe fails.
        /// </summary>
        private static ArrayList runProbe(string path)
        {
            // Checked before a process is started, so a missing file costs no ffprobe run.
            if (path == null || !File.Exists(path))
                return null;
            Process process = new Process();
            process.StartInfo.FileName = FFPROBE_EXE;
            // The report prints each section between "[NAME]" and "[/NAME]" lines with key=value
            // lines in between; the quotes keep a path with spaces as one argument.
            process.StartInfo.Arguments = String.Format("-v quiet -show_format -show_streams \"{0}\"", WindowsPath.Local(path));
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.RedirectStandardOutput = true;
            string output;
            try
            {
                process.Start();
                // Output is read to the end before waiting, because a full pipe would block
                // ffprobe while this thread waited for it to exit.
                output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                // Any output already read is dropped when the exit code is nonzero.
                if (process.ExitCode != 0)
                    return null;
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                // Logged and turned into null rather than thrown, so GetMediaInfo only reports
                // false.
                Logger.Write("TranscoderWrapper: {0} cannot be started: {1}", FFPROBE_EXE, ex.Message);
                return null;
            }
            finally
            {
                process.Close();
            }

            ArrayList sections = new ArrayList();
            Hashtable section = null;
            foreach (string rawLine in output.Split('\n'))
            {
                // Trimming '\r' lets reports with Windows line endings parse the same way.
                string line = rawLine.TrimEnd('\r');
                // Tested before "[" because closing lines also start with "["; lines outside a
                // section are ignored.
                if (line.StartsWith("[/"))
                    section = null;
                else if (line.StartsWith("["))
                {
                    // Keys match regardless of case; a repeated key keeps its last value.
                    section = new Hashtable(StringComparer.OrdinalIgnoreCase);
                    section["["] = line.Trim('[', ']');
                    sections.Add(section);
                }
                else if (section != null && line.IndexOf('=') > 0)
                    section[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
            }
            return sections;
        }

        /// <summary>
        /// A number such as "44100", "2.5", "25/1" or "2008-05-01" (its leading digits); 0 when
        /// absent or "N/A".
        /// </summary>
        private static double getNumber(Hashtable section, string key)
        {
            string text = section[key] as string;
            if (text == null)
                return 0;
            // "N/A" also splits into two parts, but neither parses, so it falls through to the
            // tests below.
            string[] parts = text.Split('/');
            double value, divisor;
            // Parsing with the invariant culture reads "2.5" as 2.5 whatever the machine's locale.
            if (parts.Length == 2
                && Double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out value)
                && Double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out divisor))
                return divisor == 0 ? 0 : value / divisor;
            if (Double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                return value;
            // Last resort: leading digits only, so "2008-05-01" gives 2008 and text with no
            // leading digit gives 0.
            int digits = 0;
            while (digits < text.Length && Char.IsDigit(text[digits]))
                digits++;
            return digits == 0 ? 0 : Double.Parse(text.Substring(0, digits), CultureInfo.InvariantCulture);
        }

        private static long getMicroseconds(Hashtable section, string key)
        {
            // The cast truncates: 2.5 seconds gives 2500000.
            return (long)(getNumber(section, key) * 1000000);
        }

        private static PixelFormat getPixelFormat(string name)
        {
            if (name == null)
                return PixelFormat.PIX_FMT_NONE;
            try
            {
                // "yuv420p" becomes "PIX_FMT_YUV420P"; a name with no such member throws
                // ArgumentException and maps to PIX_FMT_NONE.
                return (PixelFormat)Enum.Parse(typeof(PixelFormat), "PIX_FMT_" + name.ToUpper());
            }
            catch (ArgumentException)
            {
                return PixelFormat.PIX_FMT_NONE;
            }
        }

        private static int getBitsPerPixel(PixelFormat format)
        {
            // Average bits per pixel over the frame, counting subsampled chroma: YUV420P has 8
            // luma bits plus two chroma planes at a quarter each, 8 + 2 + 2 = 12; YUV410P at a
            // sixteenth each gives 8 + 0.5 + 0.5 = 9.
            switch (format)
            {
                case PixelFormat.PIX_FMT_MONOWHITE:
                case PixelFormat.PIX_FMT_MONOBLACK: return 1;
                case PixelFormat.PIX_FMT_YUV410P: return 9;
                case PixelFormat.PIX_FMT_GRAY8:
                case PixelFormat.PIX_FMT_PAL8: return 8;
                case PixelFormat.PIX_FMT_YUV420P:
                case PixelFormat.PIX_FMT_YUVJ420P:
                case PixelFormat.PIX_FMT_YUV411P: return 12;
                case PixelFormat.PIX_FMT_YUYV422:
                case PixelFormat.PIX_FMT_YUV422P:
                case PixelFormat.PIX_FMT_YUVJ422P: return 16;
                case PixelFormat.PIX_FMT_RGBA:
                case PixelFormat.PIX_FMT_BGRA: return 32;
                case PixelFormat.PIX_FMT_NONE: return 0;
            }
            // Reached by RGB24, BGR24, YUV444P and YUVJ444P, which all carry three full 8-bit
            // channels.
            return 24;
        }
    }
}
