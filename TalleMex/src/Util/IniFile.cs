/*
 * Reads string and integer values from an INI file through the Win32 profile API. Instance methods
 * use the path held by the object and forward it to static overloads that take the file path
 * explicitly, so the static methods also work without an instance. Nothing is cached, so every
 * call goes through the API again.
 */
using System;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;

namespace TalleMex.Util
{
    /// <summary>
    /// This class implements reading *.ini file.
    /// </summary>
    public sealed class IniFile
    {
        #region Member Variables

        private string path;
        /// <summary>
        /// Size of the buffer handed to GetPrivateProfileString; longer values come back cut down
        /// to fit it.
        /// </summary>
        private const int STRING_BUILDER_CAPACITY = 512;

        #endregion Member Variables

        #region Propereties

        public string Path
        {
            get
            {
                return path;
            }
            set
            {
                path = value;
            }
        }

        #endregion Propereties

        #region Constructors

        public IniFile(string path)
        {
            this.path = path;
        }

        #endregion Constructors

        #region Public Functions

        public string GetString(string sectionName, string keyName, string defaultValue)
        {
            return GetString(sectionName, keyName, defaultValue, path);
        }

        /// <summary>
        /// A missing key yields an empty string, so an empty value and a missing key look the same
        /// here.
        /// </summary>
        public string GetString(string sectionName, string keyName)
        {
            return GetString(sectionName, keyName, String.Empty, path);
        }

        /// <summary>
        /// The default is signed but the result is unsigned, so a missing key with a default of -1
        /// comes back as 4294967295.
        /// </summary>
        public uint GetUInt32(string sectionName, string keyName, int defaultValue)
        {
            return GetUInt32(sectionName, keyName, defaultValue, path);
        }

        #endregion Public Functions

        #region Static Public Functions

        public static string GetString(string sectionName, string keyName, string defaultValue, string filePath)
        {
            StringBuilder stringBuilder = new StringBuilder(STRING_BUILDER_CAPACITY);
            // The API copies the value into the builder, or defaultValue when the section or key
            // is missing; its returned character count is not used because the builder already
            // holds the text.
            GetPrivateProfileString(sectionName, keyName, defaultValue, stringBuilder, (uint)stringBuilder.Capacity, filePath);
            return stringBuilder.ToString();
        }

        public static uint GetUInt32(string sectionName, string keyName, int defaultValue, string filePath)
        {
            return GetPrivateProfileInt(sectionName, keyName, defaultValue, filePath);
        }

        #endregion Static Functions

        #region PInvoke Functions

        /// <summary>
        /// Default P/Invoke marshalling is used here, so strings are passed as ANSI text in the
        /// system code page.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern uint GetPrivateProfileString(
                string lpAppName,
                string lpKeyName,
                string lpDefault,
                System.Text.StringBuilder lpReturnedString,
                uint nSize,
                string lpFileName);

        [DllImport("kernel32.dll")]
        private static extern uint GetPrivateProfileInt(
                 string lpAppName,
                 string lpKeyName,
                 int nDefault,
                 string lpFileName);

        #endregion PInvoke Functions
    }
}
