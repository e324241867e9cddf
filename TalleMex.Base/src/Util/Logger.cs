/*
 * Appends timestamped, optionally colored and styled messages to one UTF-8 HTML log file through a
 * single shared instance. Every static Write overload funnels into the instance's _Write, which
 * formats the text, wraps it in HTML tags and writes it through the lazily opened Writer, flushing
 * after each line. The path must be set through SetLogFilePath before the first write, because the
 * stream stays open afterwards. Failures inside _Write are swallowed.
 */
using System;
using System.Text;
using System.IO;

namespace TalleMex.Util
{
    public class Logger
    {
        [FlagsAttribute]
        public enum LogStyle
        {
            none = 0,
            Black = 0,
            Red = 1,
            Blue = 2,
            Green = 4,
            DarkRed = 8,
            DarkBlue = 16,
            DarkGreen = 32,
            Bold = 64,
            UnderLine = 128
        };

        const string LogFileCaption = @"<html><META http-equiv=""Content-Type"" content=""text/html;charset=UTF-8""><TITLE>TalvetraMobile MEDIA Log File</TITLE><TT>";
        const string LogMessageFormat = "{0}: {1}<br>";
        
        /// <summary>
        /// Checked only when the stream is first opened, so the file can grow past this size during
        /// one run.
        /// </summary>
        const int MAX_LOG_FILE_SIZE = 6 * 1024 * 1024; // 6 Meg

        /// <summary>
        /// A relative path, resolved against the working directory when the stream opens.
        /// </summary>
        private static string LogFilePath = "MobileMediaLog.htm";
        private StreamWriter streamWriter = null;
        private static Logger instance = null;
        /// <summary>
        /// The static constructor builds the single instance that every static write locks on.
        /// </summary>
        private Logger() { }
        static Logger() { instance = new Logger(); }

        public static Logger Instance
        {
            get { return instance; }
        }

        public static void SetLogFilePath(String path)
        {
            LogFilePath = path;
        }

        public static String GetLogFilePath()
        {
            return LogFilePath;
        }


        /// <summary>
        /// Opens the stream on first use under the instance lock. A new file, or one over
        /// MAX_LOG_FILE_SIZE, is overwritten and gets the HTML caption. A smaller existing file is
        /// appended to with no caption, and so is the file when the size check throws.
        /// </summary>
        StreamWriter Writer
        {
            get
            {
                lock (this)
                {
                    if (streamWriter == null)
                    {
                        bool bAppend = true;
                        bool bPutHeader = true;

                        if (File.Exists(LogFilePath))
                        {
                            bPutHeader = false;
                            try
                            {
                                FileInfo logFile = new FileInfo(LogFilePath);
                                if (logFile.Length > MAX_LOG_FILE_SIZE)
                                {
                                    bAppend = false;
                                    bPutHeader = true;
                                }
                            }
                            catch { }

                        }

                        streamWriter = new StreamWriter(LogFilePath, bAppend, System.Text.Encoding.UTF8);
                        if (bPutHeader) streamWriter.Write(LogFileCaption);

                        streamWriter.Flush();
                    }

                    return streamWriter; ;
                }
            }
        }


        /// <summary>
        /// Does all formatting and writing under the instance lock, so lines from several threads
        /// do not interleave.
        /// </summary>
        void _Write(string format, LogStyle style, params object[] arg)
		{
			try
			{
				lock(this)
				{
					string time	= System.DateTime.Now.ToString("HH:mm:ss:fffffff");

					// Builds one non-breaking-space entity per timestamp character plus two, so
					// lines after a newline line up under the message text; the 16-character
					// timestamp gives 18.
					string tabs	= new string('*', time.Length+2);
					tabs = tabs.Replace("*", "&nbsp");
		
					string fullText = null;

					// With no arguments the format is used as plain text, so braces need no
					// escaping; otherwise a stray brace makes string.Format throw, the outer catch
					// swallows it, and the message is dropped.
					if(arg == null || arg.Length == 0)
						fullText = format.Replace("\n", "<br>" + tabs);
					else
						fullText = string.Format(format, arg).Replace("\n", "<br>" + tabs);

					if ((style & LogStyle.Bold) != 0)
						fullText = "<B>" + fullText + "</B>";

					if ((style & LogStyle.UnderLine) != 0)
						fullText = "<U>" + fullText + "</U>";


                    // Each channel, in red, green, blue order, is FF for its bright flag, 7F for
                    // its dark flag and 00 otherwise, and the bright flag wins; Red | DarkBlue
                    // gives #FF007F and DarkBlue alone gives #00007F.
                    if ((style & (LogStyle.Red | LogStyle.Blue | LogStyle.Green | LogStyle.DarkRed | LogStyle.DarkBlue | LogStyle.DarkGreen)) != 0)
                    {
                        string color = null;

                        if ((style & LogStyle.Red) != 0)
                            color += "FF";
                        else
                        {
                            if ((style & LogStyle.DarkRed) != 0)
                                color += "7F";
                            else
                                color += "00";
                        }

                        if ((style & LogStyle.Green) != 0)
                            color += "FF";
                        else
                        {
                            if ((style & LogStyle.DarkGreen) != 0)
                                color += "7F";
                            else
                                color += "00";
                        }


                        if ((style & LogStyle.Blue) != 0)
                            color += "FF";
                        else
                        {
                            if ((style & LogStyle.DarkBlue) != 0)
                                color += "7F";
                            else
                                color += "00";
                        }

                        fullText = "<FONT COLOR=\"#" + color + "\">" + fullText + "</FONT>";
                    }

                    
                    Writer.WriteLine(string.Format(LogMessageFormat, time, fullText));

					// Writer has already created streamWriter at this point, so the field can be
					// flushed directly.
					streamWriter.Flush();
				}
			}
			catch{}
		}

		
		/// <summary>
		/// The VerboseWrite overloads forward to the matching Write with no filtering of their own.
		/// </summary>
		public static void VerboseWrite(Exception ex)				{ Write(ex);						}

		/// <summary>
		/// Logs the exception text and its stack trace in red, separated by a marker line.
		/// </summary>
		public static void Write(Exception ex)
		{
			Write("Exception occurred \"{0}\"\n<----->\n{1}", LogStyle.Red, ex, ex.StackTrace);			
		}

		/// <summary>
		/// Logs the error code and details in red, then a fixed "Inner exception:" line, which is
		/// written even when there is none, and then the inner exception if present.
		/// </summary>
		public static void Write(System.Runtime.InteropServices.SEHException sehEx)
		{
			Write("Structured Exception occurred. Error code {0}\nMessage: '{1}'\nHelpLink '{2}'\nTargetSite '{3}' \nSTACK TRACE:\n{4}", 
                LogStyle.Red, sehEx.ErrorCode, sehEx.Message, sehEx.HelpLink, sehEx.TargetSite, sehEx.StackTrace);

			Write("Inner exception:", LogStyle.Red);			
			if (sehEx.InnerException != null)
				Write(sehEx.InnerException);						
		}

		public static void VerboseWrite(string format)				{ Write(format);					}
		public static void VerboseWrite(string format, params object[] arg) { Write(format, arg);		}
		public static void VerboseWrite(string format, LogStyle style, params object[] arg) { Write(format, style, arg);}
		public static void VerboseWrite(StreamReader stream)		{ Write(stream);					}
		
		public static void Write(string format)
		{
			Instance._Write(format, LogStyle.none);
		}

		public static void Write(string format, params object[] arg)
		{
			Instance._Write(format, LogStyle.none, arg);			
		}

		public static void Write(string format, LogStyle style, params object[] arg)
		{
			Instance._Write(format, style, arg);						
		}

		/// <summary>
		/// Reads to the end of the stream and joins lines with newlines, which _Write turns into
		/// breaks with indent; a null stream writes nothing and read errors are swallowed.
		/// </summary>
		public static void Write(StreamReader stream)
		{
			try
			{
				if(stream != null)
				{
					string strLine= stream.ReadLine();

                    StringBuilder sbMerged = new StringBuilder();
                    
					while(strLine != null)
					{
                        sbMerged.Append(strLine);
                        sbMerged.Append("\n");                        
						strLine= stream.ReadLine();
					}

                    Write(sbMerged.ToString());
				}
			}
			catch(Exception){}
		}

		/// <summary>
		/// Writes the text in bold red.
		/// </summary>
		public static void WriteError(string error)
		{
			Write(error, LogStyle.Red | LogStyle.Bold);
		}
	}
}
