using System.Diagnostics;
using System.IO;
using System.Collections;

namespace TalleMex.Util
{
	/// <summary>
	/// Summary description for ProcUtil.
	/// </summary>
	public class ProcUtil
	{
		/// <summary>
		/// Tracks running children so KillAll can end them; not every access below locks it.
		/// </summary>
		private static ArrayList processes = new ArrayList();

		public static void KillAll()
		{
			lock(processes.SyncRoot)
			{
				foreach(Process p in processes)
				{
					try
					{
						// Processes already exited throw here; the error is ignored so the rest
						// are still killed.
						p.Kill();
					}
					catch
					{
					}
				}
				processes.Clear();
			}
		}

		//Execute with default "ignoreAbort" = true
		public static bool execAndSilentWait(string file, string paramStr)
		{
			return execAndSilentWait(file, paramStr, true);
		}

		//Execute 
		public static bool execAndSilentWait(string file, string paramStr, bool ignoreAbort)
		{
			StreamReader outputText = null;
			return execAndSilentWait(file, paramStr, ref outputText, ignoreAbort);
		}

		//Execute with default "ignoreAbort" = true
		public static bool execAndSilentWait(string file, string paramStr, ref StreamReader outputText)
		{
			return execAndSilentWait(file, paramStr, ref outputText, true);
		}

		/// <summary>
		/// Returns true only when the process starts and exits with code 0; the loop waits with no
		/// timeout.
		/// </summary>
		public static bool execAndSilentWait(string file, string paramStr, ref StreamReader outputText, bool ignoreAbort)
		{
			Logger.Write("Executing command: {0}\nwith parameters: {1}", file, paramStr);

			if(file == null) return false;

			bool ret = false;
			Process process = new Process();
			try
			{                   
				process.StartInfo.FileName	=	file;
				process.StartInfo.Verb		=	"open";
				process.StartInfo.Arguments	=	paramStr;
				process.StartInfo.ErrorDialog			=	false;
				process.StartInfo.CreateNoWindow		=	true;
				process.StartInfo.RedirectStandardOutput = true;
				process.StartInfo.UseShellExecute		=	false;
				
				processes.Add(process);
				// Standard output is redirected but only read after exit, so a child that fills
				// the pipe buffer can block forever.
				if(process.Start())
				{
					process.WaitForExit();
					processes.Remove(process);
					// The reader belongs to the process, and Close in finally runs before the
					// caller can read it.
					outputText = process.StandardOutput;
				
					if(process.ExitCode == 0)
					{
						ret = true;
					}
				}
			}
			catch(System.ComponentModel.Win32Exception)
			{
				;
			}
			finally
			{
				// If Thread aborted then ResetAbort!
				try
				{
					processes.Remove(process);
					// Kill after exit throws and is ignored; it matters only when the wait was
					// interrupted.
					process.Kill();
				}
				catch(System.Threading.ThreadAbortException )
				{
					// With ignoreAbort, an abort arriving here is cancelled so the calling thread
					// keeps running.
					if (ignoreAbort)
					{
						System.Threading.Thread.ResetAbort();
					}
				}
				catch
				{
				}

				process.Close();
			}
			
			return ret;
		}

		private ProcUtil()
		{
		}

	}
}
