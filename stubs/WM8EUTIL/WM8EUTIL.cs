// Stand-in for WM8EUTIL.EXE, the Windows Media 8 Encoding Utility that TalleMex's WM8 converters
// run from the folder its registry key names (InstallDir under HKLM Software\Microsoft\wm8eutil or
// HKCU Software\Microsoft\WMV8EncUtil). It does its two jobs through Debian's ffprobe and ffmpeg:
//   -input "<file>"  prints the file's report (CRLF lines) and exits 0:
//        WM8EUTIL stand-in (ffprobe)
//        <WAV|AVI|ASF|...> source:
//        \tTotal file length: <n> ms
//        \tAudio:   then \t\tFormat: <codec>, Sampling rate (Hz): <n>, Number of channels: <n>, Bits per sample: <n>
//        \tVideo:   then \t\tFormat: <codec>, Width: <n>, Height: <n>, Frame rate: <n>, Bits per pixel: <n>, Number of frames: <n>
//   -input "<in>" -output "<out>" -a_setting <kbit/s>_<kHz>_<channels>
//        [-v_bitrate <bit/s> -v_framerate <fps> -v_width <n> -v_height <n> -v_quality <0..100> [-v_clip <left> <top> <right> <bottom>]]
//        encodes to Windows Media (ASF with WMA 2 audio and, with the video settings, WMV 8 video),
//        clipping the source to that rectangle first; the bit rate sets the quality.
// The files are Windows paths, read by WindowsPath. A failure prints a first line "ERROR: ..." and exits 1.
using System;
using System.Collections;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;

namespace WM8EUtil
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			Hashtable options = new Hashtable();
			for (int i = 0; i + 1 < args.Length; i++)
				if (args[i].StartsWith("-"))
					options[args[i]] = args[i] == "-v_clip" && i + 4 < args.Length ? string.Join(" ", args, i + 1, 4) :
						args[i] == "-input" || args[i] == "-output" ? WindowsPath.Local(args[i + 1]) : args[i + 1];
			string input = (string)options["-input"];
			if (input == null || !File.Exists(input))
				return Fail("cannot open the input file " + input);
			return options.Contains("-output") ? Encode(input, (string)options["-output"], options) : Report(input);
		}

		private static int Report(string input)
		{
			ArrayList sections = Probe("-show_entries format=format_name,duration:stream=codec_type,codec_name,sample_rate,channels,bits_per_sample,width,height,avg_frame_rate,nb_frames,pix_fmt \"" + input + "\"");
			Hashtable format = null, audio = null, video = null;
			foreach (Hashtable section in sections)
				if ((string)section[""] == "format")
					format = section;
				else if ((string)section["codec_type"] == "audio" && audio == null)
					audio = section;
				else if ((string)section["codec_type"] == "video" && video == null)
					video = section;
			if (format == null)
				return Fail("the input file is not a media file");
			double seconds = Number(format["duration"]);
			StringBuilder text = new StringBuilder();
			Line(text, "WM8EUTIL stand-in (ffprobe)");
			Line(text, ((string)format["format_name"]).Split(',')[0].ToUpperInvariant() + " source:");
			Line(text, "\tTotal file length: " + (long)Math.Round(seconds * 1000) + " ms");
			if (audio != null)
			{
				Line(text, "\tAudio:");
				Line(text, "\t\tFormat: " + audio["codec_name"]);
				Line(text, "\t\tSampling rate (Hz): " + audio["sample_rate"]);
				Line(text, "\t\tNumber of channels: " + audio["channels"]);
				Line(text, "\t\tBits per sample: " + audio["bits_per_sample"]);
			}
			if (video != null)
			{
				string[] rate = ((string)video["avg_frame_rate"]).Split('/');
				double fps = Number(rate[1]) > 0 ? Number(rate[0]) / Number(rate[1]) : 0;
				string frames = (string)video["nb_frames"];
				string bpp = "0";
				foreach (Hashtable pixelFormat in Probe("-show_entries pixel_format=name,bits_per_pixel"))
					if ((string)pixelFormat["name"] == (string)video["pix_fmt"])
						bpp = (string)pixelFormat["bits_per_pixel"];
				Line(text, "\tVideo:");
				Line(text, "\t\tFormat: " + video["codec_name"]);
				Line(text, "\t\tWidth: " + video["width"]);
				Line(text, "\t\tHeight: " + video["height"]);
				Line(text, "\t\tFrame rate: " + Math.Round(fps, 3).ToString(CultureInfo.InvariantCulture));
				Line(text, "\t\tBits per pixel: " + bpp);
				Line(text, "\t\tNumber of frames: " + (frames == null || frames == "N/A" ? ((long)Math.Round(seconds * fps)).ToString() : frames));
			}
			Console.Out.Write(text.ToString());
			return 0;
		}

		private static int Encode(string input, string output, Hashtable options)
		{
			string[] audio = ((string)options["-a_setting"] ?? "64_44_2").Split('_');
			int kHz = int.Parse(audio[1]);
			int sampleRate = kHz == 11 || kHz == 22 || kHz == 44 ? kHz * 11025 / 11 : kHz * 1000;
			StringBuilder args = new StringBuilder("-nostdin -v error -y -i \"" + input + "\"");
			if (options.Contains("-v_bitrate"))
			{
				if (options.Contains("-v_clip"))
				{
					string[] clip = ((string)options["-v_clip"]).Split(' ');
					int left = int.Parse(clip[0]), top = int.Parse(clip[1]);
					args.AppendFormat(" -vf crop={0}:{1}:{2}:{3}", int.Parse(clip[2]) - left, int.Parse(clip[3]) - top, left, top);
				}
				args.AppendFormat(" -c:v wmv2 -b:v {0} -r {1} -s {2}x{3}", options["-v_bitrate"], options["-v_framerate"], options["-v_width"], options["-v_height"]);
			}
			else
				args.Append(" -vn");
			args.AppendFormat(" -c:a wmav2 -b:a {0}k -ar {1} -ac {2} -f asf \"{3}\"", audio[0], sampleRate, audio[2], output);
			Process ffmpeg = Start("ffmpeg", args.ToString(), false);
			ffmpeg.WaitForExit();
			if (ffmpeg.ExitCode != 0)
				return Fail("encoding failed (ffmpeg exit code " + ffmpeg.ExitCode + ")");
			StringBuilder text = new StringBuilder();
			Line(text, "WM8EUTIL stand-in (ffmpeg)");
			Line(text, "Encoded " + input + " to " + output);
			Console.Out.Write(text.ToString());
			return 0;
		}

		/// <summary>ffprobe's compact output: one table per line, "" keys its section name.</summary>
		private static ArrayList Probe(string args)
		{
			Process ffprobe = Start("ffprobe", "-v error -of compact " + args, true);
			ArrayList sections = new ArrayList();
			string line;
			while ((line = ffprobe.StandardOutput.ReadLine()) != null)
			{
				Hashtable section = new Hashtable();
				string[] fields = line.Split('|');
				section[""] = fields[0];
				for (int i = 1; i < fields.Length; i++)
				{
					int eq = fields[i].IndexOf('=');
					if (eq > 0)
						section[fields[i].Substring(0, eq)] = fields[i].Substring(eq + 1);
				}
				sections.Add(section);
			}
			ffprobe.WaitForExit();
			return sections;
		}

		private static Process Start(string file, string args, bool readOutput)
		{
			ProcessStartInfo psi = new ProcessStartInfo(file, args);
			psi.UseShellExecute = false;
			psi.RedirectStandardOutput = readOutput;
			return Process.Start(psi);
		}

		private static double Number(object value)
		{
			double number;
			return double.TryParse(value as string, NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? number : 0;
		}

		private static void Line(StringBuilder text, string line)
		{
			text.Append(line).Append("\r\n");
		}

		private static int Fail(string message)
		{
			Console.Out.Write("ERROR: " + message + "\r\n");
			return 1;
		}
	}
}
