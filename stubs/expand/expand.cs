// Stand-in for expand.exe, the Windows tool that unpacks a cabinet file, as the skin loader
// (Scale9Factory.ExtractFiles) calls it: expand "<cab>" -F:<files> "<folder>", with Windows paths
// (read by WindowsPath). It hands the work to Debian's cabextract and returns its exit code.
using System;
using System.Diagnostics;

namespace Expand
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			string pattern = "*";
			string cab = null;
			string folder = ".";
			foreach (string arg in args)
			{
				if (arg.StartsWith("-F:", StringComparison.OrdinalIgnoreCase))
					pattern = arg.Substring(3);
				else if (cab == null)
					cab = WindowsPath.Local(arg);
				else
					folder = WindowsPath.Local(arg);
			}
			if (cab == null)
			{
				Console.Error.WriteLine("usage: expand <cabinet> -F:<files> <folder>");
				return 1;
			}

			ProcessStartInfo psi = new ProcessStartInfo("cabextract");
			psi.Arguments = "-q -F \"" + pattern + "\" -d \"" + folder + "\" \"" + cab + "\"";
			psi.UseShellExecute = false;
			Process p = Process.Start(psi);
			p.WaitForExit();
			return p.ExitCode;
		}
	}
}
