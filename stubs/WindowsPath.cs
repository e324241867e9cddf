// Shared by the stand-ins that the program starts as processes (expand, ffmpeg, WM8EUTIL) and by
// TalleMex's TranscoderWrapper, which starts ffprobe (linked into each one's project). The paths the
// program hands them are written for Windows; they are read here as the Windows API stand-in
// (stubs/win32, unix_path) reads them: backslashes are separators, a memory card's drive (D: the
// first of $LORREREN_PHONES/flash/<name>/ by name, E: the next ...) is its folder, any other drive
// stands for / ("C:\a\b" is /a/b).
using System;
using System.IO;

static class WindowsPath
{
	public static string Local(string path)
	{
		string root = "";
		if (path.Length > 1 && path[1] == ':')
		{
			root = char.IsLetter(path[0]) ? Card(char.ToUpperInvariant(path[0]) - 'D') : "";
			path = path.Substring(2);
		}
		path = root + path.Replace('\\', '/');
		return path.Length == 0 ? "/" : path;
	}

	private static string Card(int k)
	{
		string phones = Environment.GetEnvironmentVariable("LORREREN_PHONES");
		if (string.IsNullOrEmpty(phones) || k < 0 || !Directory.Exists(phones + "/flash"))
			return "";
		string[] cards = Array.FindAll(Directory.GetDirectories(phones + "/flash"), card => !Path.GetFileName(card).StartsWith("."));
		Array.Sort(cards, StringComparer.Ordinal);
		return k < cards.Length ? cards[k] : "";
	}
}
