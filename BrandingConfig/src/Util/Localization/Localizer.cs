using System;
using System.Text;
using System.Resources;
using System.Reflection;


namespace BrandingConfig.Util.Localization
{
    public class Localizer
    {
        static ResourceManager resourceManager = null;

        /// <summary>
        /// The base name must match the embedded resource's namespace-qualified name, or every
        /// lookup returns an empty string.
        /// </summary>
        static Localizer()
        {
            resourceManager = new ResourceManager("BrandingConfig.Util.Localization.Strings", Assembly.GetExecutingAssembly());
        }

        public static string GetString(string strResourceId)
        {
            string s = null;

            // A missing resource set throws here; it is swallowed so callers get an empty string
            // instead.
            try
            {
                s = resourceManager.GetString(strResourceId);
            }
            catch (MissingManifestResourceException)
            {
            }

            if (s == null)
            {
                s = ""; //Return empty string.
            }
            else
            {
                //For some reason, the escapes are not inserted properly inside a resx file,
                //thus the workaround by manually translating the escaped sequences with the
                //native unicode ones. 

                s = s.Replace("\\n", "\n");
                s = s.Replace("\\r", "\r");
                s = s.Replace("\\t", "\t");
            }

            return s;
        }
    }
}
