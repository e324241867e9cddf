// Stand-in for ffmpeg.exe, the converter that TalleMex's FFMPEG converters start by its bare name
// (so it is looked for in the current folder, then on PATH). It hands the work on to Debian's
// ffmpeg, taking the arguments as the code writes them for the old ffmpeg it shipped with: the
// crop options -cropleft/-cropright/-croptop/-cropbottom become a crop filter, -b and -ab are the
// video and audio bit rates, and encoders that ffmpeg no longer has are replaced by the ones that
// took their place (libfaac by aac, the experimental vorbis by libvorbis). The input (-i) and the
// output (the last argument) are Windows paths, read by WindowsPath. Returns ffmpeg's exit code.
using System;
using System.Collections;
using System.Diagnostics;
using System.Text;

namespace FFmpeg
{
	public static class Program
	{
		private static readonly string[] cropOptions = { "-cropleft", "-cropright", "-croptop", "-cropbottom" };

		public static int Main(string[] args)
		{
			ArrayList real = new ArrayList();
			real.Add("-nostdin");
			int[] crop = new int[4];
			int cropAt = -1;
			for (int i = 0; i < args.Length; i++)
			{
				string arg = args[i];
				int side = Array.IndexOf(cropOptions, arg);
				if (side >= 0 && i + 1 < args.Length)
				{
					crop[side] = int.Parse(args[++i]);
					if (cropAt < 0)
						cropAt = real.Count;
					continue;
				}
				if (i == args.Length - 1 || i > 0 && args[i - 1] == "-i")
					arg = WindowsPath.Local(arg);
				else if (arg == "-b")
					arg = "-b:v";
				else if (arg == "-ab")
					arg = "-b:a";
				else if ((arg == "-acodec" || arg == "-vcodec") && i + 1 < args.Length)
				{
					real.Add(arg);
					arg = args[++i] == "libfaac" ? "aac" : args[i] == "vorbis" ? "libvorbis" : args[i];
				}
				real.Add(arg);
			}
			if (crop[0] + crop[1] + crop[2] + crop[3] > 0)
				real.InsertRange(cropAt, new string[] { "-vf", string.Format("crop=iw-{0}:ih-{1}:{2}:{3}", crop[0] + crop[1], crop[2] + crop[3], crop[0], crop[2]) });

			StringBuilder line = new StringBuilder();
			foreach (string arg in real)
				line.Append(" \"").Append(arg.Replace("\\", "\\\\").Replace("\"", "\\\"")).Append('"');
			ProcessStartInfo psi = new ProcessStartInfo("ffmpeg", line.ToString());
			psi.UseShellExecute = false;
			Process p = Process.Start(psi);
			p.WaitForExit();
			return p.ExitCode;
		}
	}
}
