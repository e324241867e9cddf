// Installs the stand-ins of the outside programs as their own set-ups would, so that TalleMex finds
// them where it looks: WM8EUTIL.EXE (beside this program), the iTunes and Windows Media Player
// players, the mail program's version (Outlook 2007), the address book file (created empty,
// $WAB_FILE, else <Application Data>/Microsoft/Address Book/<user>.wab) and the current user's Run key,
// which Windows always has (the launcher opens it without creating it). Run it once from the output
// folder: mono StandInHost.exe. Mono keeps HKEY_CURRENT_USER in ~/.mono/registry, and
// HKEY_LOCAL_MACHINE in $MONO_REGISTRY_PATH, else in Mono's own folder (writable by root only).
using System;
using System.IO;
using Microsoft.Win32;

namespace StandInHost
{
	public static class Program
	{
		public static int Main()
		{
			string wab = Environment.GetEnvironmentVariable("WAB_FILE") ?? Path.Combine(
				Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Microsoft", "Address Book", Environment.UserName + ".wab");
			Directory.CreateDirectory(Path.GetDirectoryName(wab));
			if (!File.Exists(wab))
				File.WriteAllBytes(wab, new byte[0]);
			try
			{
				Set(Registry.CurrentUser, @"Software\Microsoft\WMV8EncUtil", "InstallDir", AppDomain.CurrentDomain.BaseDirectory);
				Set(Registry.CurrentUser, @"SOFTWARE\Classes\Outlook.Application\CurVer", null, "Outlook.Application.12");
				Set(Registry.CurrentUser, @"Software\Microsoft\WAB\WAB4\Wab File Name", null, wab);
				Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run").Close();
				Set(Registry.LocalMachine, @"Software\Microsoft\Windows\CurrentVersion\Uninstall\iTunes", "DisplayName", "iTunes");
				Registry.LocalMachine.CreateSubKey(@"Software\Microsoft\Multimedia\WMPlayer").Close();
			}
			catch (Exception e)
			{
				Console.Error.WriteLine("StandInHost: {0}", e.Message);
				return 1;
			}
			return 0;
		}

		private static void Set(RegistryKey hive, string key, string name, string value)
		{
			using (RegistryKey k = hive.CreateSubKey(key))
				k.SetValue(name, value);
		}
	}
}
