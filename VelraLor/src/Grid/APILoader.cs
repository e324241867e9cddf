/*
 * Collects user32 interop for scrolling and window messages: Win32 constants, structures laid out
 * for scroll bar queries, P/Invoke imports, and a SendMessage wrapper that turns 64-bit arguments
 * into pointer-sized ones.
 */
namespace Grid
{
	using System;
	using System.Runtime.InteropServices; 

	public class APILoader
	{
		/// <summary>
		/// Fields follow the Win32 RECT order of left, top, right, bottom, relying on the
		/// sequential layout of C# structs.
		/// </summary>
		public struct RECT { public int left, top, right, bottom; } ;

		// Structures
		public struct SCROLLBARINFO {
			/// <summary>
			/// Callers must set this to the marshalled size of the structure before
			/// GetScrollBarInfo, as Win32 requires.
			/// </summary>
			public int cbSize; 
			public RECT rcScrollBar;
			public int dxyLineButton;
			public int xyThumbTop;
			public int xyThumbBottom;
			public int reserved;
			/// <summary>
			/// Marshalled inline as exactly six ints, each holding state flags such as
			/// STATE_SYSTEM_INVISIBLE.
			/// </summary>
			[ MarshalAs( UnmanagedType.ByValArray, SizeConst=6)]   public int[] rgstate;
		}

		// Win32 constants
		public const int SB_LINEUP       = 0;
		public const int SB_LINELEFT     = 0;
		public const int SB_LINEDOWN     = 1;
		public const int SB_LINERIGHT    = 1;
		public const int SB_PAGEUP       = 2;
		public const int SB_PAGELEFT     = 2;
		public const int SB_PAGEDOWN     = 3;
		public const int SB_PAGERIGHT    = 3;
		public const int SB_THUMBPOSITION= 4;
		public const int SB_THUMBTRACK   = 5;
		public const int SB_TOP          = 6;
		public const int SB_LEFT         = 6;
		public const int SB_BOTTOM       = 7;
		public const int SB_RIGHT        = 7;
		public const int SB_ENDSCROLL    = 8;
		public const int WM_HSCROLL      = 276; // Horizontal scroll
		public const int WM_VSCROLL      = 277; // Vertical scroll
		public const int WM_PAINT        = 15;
		public const int WM_MOUSEWHEEL   = 522;
		public const int WM_SETFOCUS			= 7;
		public const int WM_KILLFOCUS			= 8;
		public const int WM_WINDOWPOSCHANGING      = 70;
		public const int WM_ENDSESSION             = 22;
		public const int WM_WININICHANGE           = 26;
		public const int WM_SIZING      = 532;
		public const int WM_ACTIVATE    = 6;
		public const uint STATE_SYSTEM_INVISIBLE   = 32768;  
		/// <summary>
		/// Win32 defines these object ids as -5 and -6; the unchecked cast keeps those bit patterns
		/// in a uint.
		/// </summary>
		public const uint OBJID_VSCROLL            = unchecked((uint)-5);
		public const uint OBJID_HSCROLL            = unchecked((uint)-6);


		public enum ScrollInfoMask : int {  
			SIF_RANGE    = 0x01,
			SIF_PAGE     = 0x02,
			SIF_POS      = 0x04,
			SIF_DISABLENOSCROLL = 0x08, 
			SIF_TRACKPOS = 0x10,    
			/// <summary>
			/// SIF_ALL is 0x17, every flag except SIF_DISABLENOSCROLL; SIF_PARAM is 0x05.
			/// </summary>
			SIF_ALL      = (SIF_RANGE | SIF_PAGE | SIF_POS | SIF_TRACKPOS),     
			SIF_PARAM    = (SIF_RANGE | SIF_POS)
		};       


		public struct scrollInfo { 
			public uint cbSize;  
			/// <summary>
			/// cbSize must hold the structure size, and fMask the ScrollInfoMask flags naming which
			/// fields are read or filled.
			/// </summary>
			public uint fMask;  
			public int nMin;  
			public int nMax;  
			public uint nPage;  
			public int nPos;  
			public int nTrackPos;  
		};  
  
		[DllImport("user32")]   public static extern bool GetScrollInfo( int handle, int barType, ref scrollInfo ScrollInfoStructPointer);  
		[DllImport("user32")]   public static extern int GetSystemMetrics(int index);  
		[ DllImport("user32", SetLastError=true)]   public static extern Int32 GetScrollBarInfo( System.IntPtr hWnd, uint idObject, ref SCROLLBARINFO psbi) ;  
		[DllImport("user32")]   public static extern bool SetScrollInfo( int handle, int barType, ref scrollInfo ScrollInfoStructPointer, bool fRedraw);  
		[DllImport("user32", EntryPoint="SendMessage")]   private static extern int SendMessageNative( IntPtr handle, uint msg, IntPtr wParams, IntPtr lParams);
		/// <summary>
		/// Wraps the native call, passing both parameters through ToNativeParam first.
		/// </summary>
		public static int SendMessage( IntPtr handle, uint msg, long wParams, long lParams)
		{
			return SendMessageNative(handle, msg, ToNativeParam(wParams), ToNativeParam(lParams));
		}
		private static IntPtr ToNativeParam(long value)
		{
			// In a 32-bit process the value keeps only its low 32 bits, so 0x100000005 passes as
			// 5; in a 64-bit process it passes whole.
			return IntPtr.Size == 4 ? new IntPtr(unchecked((int)value)) : new IntPtr(value);
		}
	}
}
