using System;
using System.Runtime.InteropServices;

namespace SlingShotGUI
{
	/// <summary>
	/// The Windows calls and message numbers the windows use directly: the GDI calls that copy a
	/// window's picture (Disabler) and the messages the main window handles itself.
	/// </summary>
	public class Win32
	{
		public const int WM_ERASEBKGND = 0x14;
		public const int WM_SETTINGCHANGE = 0x1A;
		public const int WM_NCACTIVATE = 0x86;

		[DllImport("gdi32.dll")]
		public static extern IntPtr CreateCompatibleDC(IntPtr hdc);

		[DllImport("gdi32.dll")]
		public static extern IntPtr CreateCompatibleBitmap(IntPtr hdc, int nWidth, int nHeight);

		[DllImport("gdi32.dll")]
		public static extern IntPtr SelectObject(IntPtr hdc, IntPtr hgdiobj);

		[DllImport("gdi32.dll", SetLastError = true)]
		public static extern bool BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight,
			IntPtr hdcSrc, int nXSrc, int nYSrc, int dwRop);

		[DllImport("gdi32.dll")]
		public static extern bool DeleteObject(IntPtr hObject);

		[DllImport("gdi32.dll")]
		public static extern bool DeleteDC(IntPtr hdc);
	}
}
