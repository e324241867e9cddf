/*
 * Declares the shell32 entry point that hands back the desktop's root shell folder as an
 * IShellFolder.
 */
using System.Runtime.InteropServices;

using ShellDll;
namespace ImagePreviewer
{
	/// <summary>
	/// Contains Dllimports.
	/// </summary>

	public class DLLImport 
	{
		 [DllImport("shell32.dll")]
		public static extern int SHGetDesktopFolder(ref IShellFolder ppshf);
        }
}
