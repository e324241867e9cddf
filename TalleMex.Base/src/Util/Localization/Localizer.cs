/*
 * Looks up localized strings in the resource set TalleMex.Localization.Strings embedded in the
 * executing assembly. When a lookup fails it logs the failure and returns an empty string. Found
 * strings have their literal escape sequences turned into real control characters.
 */
using System;
using System.Reflection;
using System.Resources;

namespace TalleMex.Util.Localization
{
    public class Localizer
    {
        private static ResourceManager resourceManager = null;
        static Localizer()
        {
            resourceManager = new ResourceManager("TalleMex.Localization.Strings", Assembly.GetExecutingAssembly());
        }
        public static string GetString(string strResourceId)
        {

            string retString = null;

            try
            {
                retString = resourceManager.GetString(strResourceId);
            }
            catch (MissingManifestResourceException e)
            {
                Logger.Write(e);                
            }

            // A null here covers both a missing key and a missing resource set, so callers get an
            // empty string and never null.
            if (retString == null)
            {
                Logger.Write("(Localizer:) Failed to get string {0}", strResourceId);                
                retString = "";
            }
            else
            {
                // Resource text holds escapes literally, so a backslash followed by n becomes a
                // newline; "a\nb" comes back as two lines.
                retString = retString.Replace(@"\n", "\n");
                retString = retString.Replace(@"\r", "\r");
                retString = retString.Replace(@"\t", "\t");
            }

            return retString;
        }
    }
}
