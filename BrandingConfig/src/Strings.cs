/*
 * Exposes the third-party offer text, caption and URL as static properties, each looked up through
 * Localizer on every read.
 */
using System.Text;

using BrandingConfig.Util.Localization;

namespace BrandingConfig
{
    public class Strings
    {
        #region ThirdPartyOffer

        public static string ThirdPartyOffer
        {
            // Localizer returns an empty string for a missing key and turns escaped \n, \r and \t
            // into real control characters.
            get { return Localizer.GetString("ThirdPartyOffer"); }
        }

        #endregion

        #region ThirdPartyOfferCaption

        public static string ThirdPartyOfferCaption
        {
            get { return Localizer.GetString("ThirdPartyOfferCaption"); }
        }

        #endregion

        #region ThirdPartyOfferURL

        public static string ThirdPartyOfferURL
        {
            get { return Localizer.GetString("ThirdPartyOfferURL"); }
        }

        #endregion

    }
}
