using System;
using System.Threading;
using System.Globalization;

namespace TalleMex.Util.Localization
{
    public class LanguageManager
    {
        #region variables

        // Application supported languages.
        private CultureInfo[] appLangs = new CultureInfo[] {
            new CultureInfo("en-US"),
            new CultureInfo("fr-FR"),
            new CultureInfo("es-ES")
        };
        #endregion // variables

        #region Constructors
        /// <summary>
        /// Default constructor.
        /// </summary>
        public LanguageManager()
        {
        }
        #endregion // Constructors

        /// <summary>
        /// Get The current language based on reading the CurrentUI language and the installedUI 
        /// languageof the user's machine. If neither of thos two
        /// cultures are applicable the fallback language is "en-US"
        /// </summary>
        /// <returns></returns>
        public CultureInfo GetLanguage()
        {
            // Result when nothing matches or any step throws.
            CultureInfo lang = new CultureInfo("en-US");
            try
            {
                /*The language is conputed based on reading the CurrentUI language and the installedUI 
                 * languageof the user's machine. If neither of thos two cultures  are applicable the fallback language is "en-US"*/
                CultureInfo currUILanguage = Thread.CurrentThread.CurrentUICulture;
                // A specific culture such as fr-CA is reduced to its neutral parent fr for the
                // looser checks.
                CultureInfo currParLanguage = currUILanguage.IsNeutralCulture ? currUILanguage : currUILanguage.Parent;

                CultureInfo instUILanguage = CultureInfo.InstalledUICulture;
                CultureInfo instParLanguage = instUILanguage.IsNeutralCulture ? instUILanguage : instUILanguage.Parent;

                CultureInfo appLang = new CultureInfo("en-US");
                CultureInfo matchingNativeSpecific = null;
                CultureInfo matchingFallbackSpecific = null;

                // All the flags start false; each records which rule matched during one pass over
                // appLangs.
                bool bingo = false;
                bool bingoMatchingNativeSpecific = bingo;
                bool bingoMatchingFallback = bingo;
                bool bingoMatchingFallbackSpecific = bingo;
                bool bingoMatchingNative = bingo;
                bool bingoMatchingInsFallback = bingo;
                bool bingoMatchingInsFallbackSpecific = bingo;

                // Check if the any of the current language, the parent language or the installed laguages
                // are in the aplications supported language. The language will be choosen according to the following order
                // of language matching:
                // 1. Current UI language (ex: fr-CA ) // Current UI Language is the Language of the OS, in which the user has chosen from UI to install.
                // 2. Current parent language (ex: fr-)
                // 3. First specific language that matches the current UI language (ex: fr-*)
                // 4. Installed UI language (ex: fr-BE)
                // 5. Installed parent language (ex: fr)
                // 6. First specific language that matches the installed parent language (ex: fr-*)
                foreach (CultureInfo appLocaleLang in appLangs)
                {
                    // The first two will most likely match the language in the system:
                    // Check for current UILanguage
                    if (appLocaleLang.Equals(currUILanguage))
                    {
                        bingoMatchingNative = true;
                    }

                    // Check for current parent language
                    if (appLocaleLang.Equals(currParLanguage))
                    {
                        bingoMatchingFallback = true;
                    }

                    // Check for current Fallback language 
                    if (!bingoMatchingNativeSpecific)
                    {
                        // Only the first specific culture in appLangs with the same parent is
                        // kept, so list order decides: fr-CA gives fr-FR.
                        if ((!appLocaleLang.IsNeutralCulture) && (appLocaleLang.Parent.Equals(currParLanguage)))
                        {
                            matchingNativeSpecific = appLocaleLang;
                            bingoMatchingNativeSpecific = true;
                        }
                    }

                    // The next two will probably match if OS language and parent don't match
                    // Check installed UI language
                    if (appLocaleLang.Equals(instUILanguage))   // installed UI
                    {
                        bingoMatchingInsFallback = true;
                    }
                    // Check installed parent language
                    if (appLocaleLang.Equals(instParLanguage))  // installed parent
                    {
                        bingoMatchingInsFallbackSpecific = true;
                    }

                    // check for installed native specific
                    if (!bingoMatchingFallbackSpecific)
                    {
                        // Same first-match rule for the installed language's parent.
                        if ((!appLocaleLang.IsNeutralCulture) && (appLocaleLang.Parent.Equals(instParLanguage)))
                        {
                            matchingFallbackSpecific = appLocaleLang;
                            bingoMatchingFallbackSpecific = true;
                        }
                    }
                }

                //Choose the language to be returned:
                if (bingoMatchingNative)
                {
                    lang = currUILanguage;
                }
                else if (bingoMatchingFallback)
                {
                    lang = currParLanguage;
                }
                else if (bingoMatchingNativeSpecific)
                {
                    lang = matchingNativeSpecific;
                }
                else if (bingoMatchingInsFallback)
                {
                    lang = instUILanguage;
                }
                else if (bingoMatchingInsFallbackSpecific)
                {
                    lang = instParLanguage;
                }
                else if (bingoMatchingFallbackSpecific)
                {
                    lang = matchingFallbackSpecific;
                }
            }
            catch
            {
            }

            return lang;
        }
    }
}
