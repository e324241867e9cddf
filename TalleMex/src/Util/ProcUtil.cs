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
		/// Tracks running children so KillAll can end them; every access locks its SyncRoot.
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
				
				lock(processes.SyncRoot)
				{
					processes.Add(process);
				}
				// Standard output is read to the end before waiting, so the pipe buffer cannot
				// fill and block the child.
				if(process.Start())
				{
					string output = process.StandardOutput.ReadToEnd();
					process.WaitForExit();
					lock(processes.SyncRoot)
					{
						processes.Remove(process);
					}
					// The output is copied into a new reader so it stays readable after Close
					// in finally.
					outputText = new StreamReader(new MemoryStream(process.StandardOutput.CurrentEncoding.GetBytes(output)), process.StandardOutput.CurrentEncoding);
				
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
					lock(processes.SyncRoot)
					{
						processes.Remove(process);
					}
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
