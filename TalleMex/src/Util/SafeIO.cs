/*
 * Wraps common File, Directory and Path calls so that none of them throws. Each one catches any
 * exception, logs it through Logger.VerboseWrite and returns a fallback: false, an empty array, 0
 * or an empty string. The listing methods call DirectoryExists first, so a missing directory gives
 * an empty array and nothing is logged. Callers cannot tell a failure from an empty or absent
 * result.
 */
using System;
using System.IO;
using TalleMex.Util;

namespace TalleMex.Util
{
	/// <summary>
	/// Summary description for SafeIO.
	/// </summary>
	public class SafeIO
	{
		public static void FileDelete(string path)
		{
			try
			{
				File.Delete(path);
			}
			catch(Exception ex)
			{
				Logger.VerboseWrite(ex);
			}
		}


		/// <summary>
		/// A false result covers both a missing file and any exception raised while checking.
		/// </summary>
		public static bool FileExists(string path)
		{
			bool result = false;
			try
			{
				result = File.Exists(path);
			}
			catch(Exception ex)
			{
				Logger.VerboseWrite(ex);
			}
			return result;
		}


		public static bool DirectoryExists(string path)
		{
			bool result = false;
			try
			{
				result = Directory.Exists(path);
			}
			catch(Exception ex)
			{
				Logger.VerboseWrite(ex);
			}
			return result;
		}

		/// <summary>
		/// Retrieves the names of files in a specified directory. 
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public static string[] GetFiles(string path)
		{
			// Starts as an empty array, so a missing directory and a thrown exception both return
			// zero entries rather than null.
			string[] retVal = new string[]{};

			try
			{
				if (DirectoryExists(path))
				{
					retVal = Directory.GetFiles(path);
				}
			}
			catch(Exception ex)
			{
				Logger.VerboseWrite(ex);
			}

			return retVal;
		}

		/// <summary>
		/// Retrieves the names of files in a specified directory.
		/// </summary>
		/// <param name="path"></param>
		/// <param name="searchPattern">serchPattern: *.mp3 or name.* or *name*</param>
		/// <returns></returns>
		public static string[] GetFiles(string path, string searchPattern)
		{
			string[] retVal = new string[]{};

			try
			{
				if (DirectoryExists(path))
				{
					retVal = Directory.GetFiles(path, searchPattern);
				}
			}
			catch(Exception ex)
			{
				Logger.VerboseWrite(ex);
			}

			return retVal;
		}


		/// <summary>
		/// Retrieves the names of the directories in a specified directory. 
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public static string[] GetDirectories(string path)
		{
			string[] retVal = new string[]{};

			try
			{
				if (DirectoryExists(path))
				{
					retVal = Directory.GetDirectories(path);
				}
			}
			catch(Exception ex)
			{
				Logger.VerboseWrite(ex);
			}

			return retVal;
		}

		/// <summary>
		/// Retrieves the names of directories in a specified directory.
		/// </summary>
		/// <param name="path"></param>
		/// <param name="searchPattern">serchPattern: *.mp3 or name.* or *name*</param>
		/// <returns></returns>
		public static string[] GetDirectories(string path, string searchPattern)
		{
			string[] retVal = new string[]{};

			try
			{
				if (DirectoryExists(path))
				{
					retVal = Directory.GetDirectories(path, searchPattern);
				}
			}
			catch(Exception ex)
			{
				Logger.VerboseWrite(ex);
			}

			return retVal;
		}

		public static string[] GetFileSystemEntries(string path, string searñhPattern)
		{
			string[] retVal = new string[]{};

			try
			{
				if (DirectoryExists(path))
				{
					retVal = Directory.GetFileSystemEntries(path, searñhPattern);
				}
			}
			catch(Exception ex)
			{
				Logger.VerboseWrite(ex);
			}

			return retVal;
		}

		public static string[] GetFileSystemEntries(string path)
		{
			string[] retVal = new string[]{};

			try
			{
				if (DirectoryExists(path))
				{
					retVal = Directory.GetFileSystemEntries(path);
				}
			}
			catch(Exception ex)
			{
				Logger.VerboseWrite(ex);
			}

			return retVal;
		}

		/// <summary>
		/// Unlike the direct Path call, an exception becomes string.Empty, but a root path still
		/// yields null.
		/// </summary>
		public static string GetDirrectoryName(string path)
		{
			string retVal = string.Empty;
			try
			{
				retVal = Path.GetDirectoryName(path);
			}
			catch(Exception ex)
			{
				Logger.VerboseWrite(ex);
			}
			return retVal;
		}

		/// <summary>
		/// Returns the last segment of path. Example: for C:\Music\Rock the directory is C:\Music
		/// (8 chars), Substring(8) leaves \Rock, and trimming gives Rock. For a root such as C:\
		/// the directory is null and the path comes back unchanged; for C:\Music\ the result is
		/// empty.
		/// </summary>
		public static string GetLatestDirrectoryName(string path)
		{
			string retVal = path;
			try
			{
				string dir = GetDirrectoryName(path);
				if (dir != null)
				{
				    // If GetDirrectoryName failed it returned an empty string, so Substring(0)
				    // keeps the whole path and only leading backslashes are trimmed.
				    retVal = retVal.Substring(dir.Length);
				if (retVal != null)
				{
				    retVal = retVal.TrimStart("\\".ToCharArray());
				}
				}
			}
			catch(Exception ex)
			{
				Logger.VerboseWrite(ex);
			}
			return retVal;
		}

		/// <summary>
		/// Returns 0 for a missing file as well as for an empty one, because FileInfo.Length throws
		/// when the file does not exist.
		/// </summary>
		public static long FileSize(string path)
		{
			long retVal = 0;
			try
			{
				System.IO.FileInfo f = new FileInfo(path);
				retVal = f.Length;
			}
			catch(Exception ex)
			{
				Logger.VerboseWrite(ex);
			}

			return retVal;
		}

		/// <summary>
		/// Gives string.Empty instead of throwing for a null, empty or malformed path.
		/// </summary>
		public static string GetFullPath(string path)
		{
			string retPath = string.Empty;
			try
			{
				retPath = Path.GetFullPath(path);
			}
			catch(Exception ex)
			{
				Logger.VerboseWrite(ex);
				retPath = string.Empty;
			}
			return retPath;
		}
	}
}
