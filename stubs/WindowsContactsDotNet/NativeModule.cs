// Stand-in for the native functions of part 010 that WindowsContactsDotNet.cs calls (its Module.cs,
// decompiled native glue that Mono cannot run, declares them only by these names): td loads the
// shell's contacts library (jp, its loader), vl makes the contacts manager (vm returns it), te
// releases both. Here loading the library makes the user's contacts folder if it is not there yet.
using System;
using System.IO;
using WindowsContactsDotNet;

internal partial class Module
{
	/// <summary>The loader of the shell's contacts library; zero until it is loaded.</summary>
	internal static IntPtr jp;
	private static IntPtr manager;

	internal static void td()
	{
		if (jp == IntPtr.Zero)
		{
			Directory.CreateDirectory(CWindowsContacts.Folder);
			jp = new IntPtr(1);
		}
	}

	internal static void vl()
	{
		if (jp != IntPtr.Zero)
			manager = new IntPtr(1);
	}

	internal static IntPtr vm()
	{
		return manager;
	}

	internal static void te()
	{
		manager = jp = IntPtr.Zero;
	}
}
