/*
 * Picks an unused playlist file name of the form plfXXXX.m3u8. It retries random names until none
 * exists in the given directory.
 */
using System;
using System.IO;

namespace TalleMex.Util
{
	/// <summary>
	/// Summary description for WinAmpUtils.
	/// </summary>
	public class WinAmpUtils
	{
		public WinAmpUtils()
		{
		}

		public static string GeneratePlaylistFilename(string path)
		{
			bool stop = false;
			string retVal = String.Empty;
			do
			{
				retVal = string.Format("plf{0}", generateRndString())+".m3u8";
				stop = !SafeIO.FileExists( Path.Combine(path, retVal) );
			} while (!stop);
			return retVal;
		}

		private static string generateRndString()
		{
			Random r = new Random();
			int n1 = r.Next(16);
			int n2 = r.Next(16);
			int n3 = r.Next(16);
			int n4 = r.Next(16);
			
			// Each value from Next(16) is 0 to 15 and is formatted as one uppercase hex digit. For
			// example, 10, 3, 15, 0 gives A3F0, so there are 65536 possible names.
			string retVal = string.Format("{0:X}{1:X}{2:X}{3:X}", n1, n2, n3, n4);
			return retVal;
		}
	}
}
