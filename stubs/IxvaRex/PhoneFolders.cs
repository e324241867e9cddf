// Stand-in for the phones and their connection kits (ActiveSync/RAPI, Nokia PC connectivity,
// the PELRINOR connection watcher, BREW serial ports, BlackBerry desktop access, the Windows
// device-change window for memory cards). Every phone is a folder:
//   $LORREREN_PHONES/<kind>/<id>/     kind: winmobile (id is a GUID), symbian, pelrinor, brew
//                                     (id is a number), blackberry, flash
//   device.ini                        optional lines key=value: name, model, os, type, screen, totalMB, client
//   files/                            the phone's storage ("C:\x", "\\C:\x", "\x", "/x" -> files/C/x, files/x)
//   contacts/                         the phone's contacts, one file each
//   apps/                             applications installed on the phone
// A folder appearing is that phone plugged in; removing it unplugs it.
using System;
using System.Collections;
using System.IO;
using System.Threading;

namespace IxvaRex
{
	internal static class PhoneFolders
	{
		public const string RootVariable = "LORREREN_PHONES";
		public const string WinMobile = "winmobile";
		public const string Symbian = "symbian";
		public const string PELRINOR = "pelrinor";
		public const string BREW = "brew";
		public const string BlackBerry = "blackberry";
		public const string Flash = "flash";

		public delegate void PhoneChanged(string id, bool plugged);

		private static Hashtable watched = new Hashtable();
		private static Hashtable known = new Hashtable();
		private static Timer pollTimer;

		/// <summary>The phone folders of one kind, sorted by name; empty when the root is not set.</summary>
		public static ArrayList ListIds(string kind)
		{
			ArrayList ids = new ArrayList();
			string root = Environment.GetEnvironmentVariable(RootVariable);
			if (root != null && root.Length > 0 && Directory.Exists(Path.Combine(root, kind)))
			{
				foreach (string folder in Directory.GetDirectories(Path.Combine(root, kind)))
					ids.Add(Path.GetFileName(folder));
				ids.Sort();
			}
			return ids;
		}

		/// <summary>The folder of a plugged-in phone, or null when it is not there.</summary>
		public static string PhoneFolder(string kind, string id)
		{
			string root = Environment.GetEnvironmentVariable(RootVariable);
			if (root == null || root.Length == 0 || id == null || id.Length == 0)
				return null;
			string folder = Path.Combine(Path.Combine(root, kind), id);
			return Directory.Exists(folder) ? folder : null;
		}

		public static Hashtable ReadIni(string phoneFolder)
		{
			Hashtable values = new Hashtable();
			string ini = Path.Combine(phoneFolder, "device.ini");
			if (File.Exists(ini))
			{
				foreach (string line in File.ReadAllLines(ini))
				{
					int eq = line.IndexOf('=');
					if (eq > 0)
						values[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
				}
			}
			return values;
		}

		/// <summary>Reports every phone of this kind that is plugged in or unplugged from now on.</summary>
		public static void Watch(string kind, PhoneChanged changed)
		{
			lock (watched)
			{
				known[kind] = ListIds(kind);
				watched[kind] = changed;
				if (pollTimer == null)
					pollTimer = new Timer(new TimerCallback(Poll), null, 500, 500);
			}
		}

		public static void Unwatch(string kind)
		{
			lock (watched)
			{
				watched.Remove(kind);
				if (watched.Count == 0 && pollTimer != null)
				{
					pollTimer.Dispose();
					pollTimer = null;
				}
			}
		}

		private static void Poll(object state)
		{
			lock (watched)
			{
				foreach (string kind in new ArrayList(watched.Keys))
				{
					PhoneChanged changed = (PhoneChanged)watched[kind];
					ArrayList before = (ArrayList)known[kind];
					ArrayList now = ListIds(kind);
					known[kind] = now;
					foreach (string id in now)
						if (!before.Contains(id))
							changed(id, true);
					foreach (string id in before)
						if (!now.Contains(id))
							changed(id, false);
				}
			}
		}
	}
}
