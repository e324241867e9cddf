using System;
using Microsoft.Win32;
using System.Windows.Forms;
using TalleMex.Util.Localization;

namespace TalleMex.Util
{
	/// <summary>
	/// Compilation of web browser tools and functions that don't currently have a place to live.
	/// </summary>
	public class BrowserUtil
	{
        #region LocalizedStrings
        /// <summary>
        /// Looked up on every access, so a change in the current language takes effect on the next
        /// message.
        /// </summary>
        static private string ErrorText { get { return Localizer.GetString("ErrorText"); } }
        static private string FailedToStartBrowserMessageFormat { get { return Localizer.GetString("FailedToStartBrowserMessageFormat"); } }
        #endregion

        /// <summary>
        /// Constructor only instantiates this object; most member functions are static.
        /// </summary>
        public BrowserUtil()
        {
            
        }



		/// <summary>
		/// Retrieves default web browser installed by the host.
		/// </summary>
		public static string GetDefaultBrowserPath()
		{
            //Registry path of the command that opens html files.
			string strKey = @"htmlfile\shell\open\command";

			//Getting the registry key
			RegistryKey objKey = Registry.ClassesRoot.OpenSubKey(strKey,false);

            // Getting the value of the path from registry.
			string strBrowserPath =(string)objKey.GetValue(null);
            //Path will be of the form: "c:\abc.txt" %1
            //We need to extract the path from this string.
            return strBrowserPath.Split(new char[] { '\"' })[1];
		}


		/// <summary>
		/// Launches default or IE web browser with the url specified as a parameter.
		/// </summary>
		/// <param name="url">The location of the page which needs to be viewed.</param>
		public static bool OpenUrl(string url)
		{
            // Tries the registered html handler first, then lets the shell open the url, and shows
            // an error only if both fail.
            bool bSuccess = true;
			try
			{
				// Any failure in the registry lookup or the path parsing ends up in the catch,
				// which moves on to the shell.
				string strHtmlBrowserPath = GetDefaultBrowserPath();
				System.Diagnostics.Process.Start(strHtmlBrowserPath,url);
			}
            catch (System.Exception )
			{
				bSuccess = false;
			}
            
            //Try another way.
            if (!bSuccess)
            {
                bSuccess = true;
                try
                {
                    // The shell picks the program from the url scheme or file type.
                    System.Diagnostics.Process.Start(url);
                }
                catch (System.Exception)
                {
                    bSuccess = false;
                }

            }

            //Something Failed.
            if (!bSuccess)
            {
                // The message box is modal and has no owner; the same false is returned after it
                // closes.
                string strError = string.Format(FailedToStartBrowserMessageFormat, url);
                MessageBox.Show(null, strError, ErrorText, MessageBoxButtons.OK, MessageBoxIcon.Error); 
            }

            return bSuccess;
		}

	}
}
