/*
 * Loads the third-party offer button pictures for each button state from images embedded in the
 * running assembly, building each one as needed.
 */
using System.Drawing;
using System.Reflection;
using System.IO;

namespace BrandingConfig
{
    public class Images
    {
        /// <summary>
        /// DEFAULT is 0, so NORMAL through MOUSE_ENTER take the values 1 to 4.
        /// </summary>
        private enum ImageStates
        {
            DEFAULT = 0
            , NORMAL
            , DISABLED
            , MOUSE_DOWN
            , MOUSE_ENTER
        };

        public static Image ThirdPartyOfferButtonNormal
        {
            get
            {
                // Each read opens the embedded stream again and builds a new Bitmap, so every
                // access returns a separate image object.
                Assembly a = Assembly.GetExecutingAssembly();
                // If no embedded resource matches this name, the stream is null and the Bitmap
                // constructor throws.
                Stream s = a.GetManifestResourceStream("BrandingConfig.pictures.ThirdPartyButton.Nokia_up.png");
                Bitmap image = new Bitmap(s);
                return image;
            }
        }

        public static Image ThirdPartyOfferButtonDisabled
        {
            get
            {
                // The disabled state shows the same picture as the normal state, loaded as a fresh
                // copy.
                return Images.ThirdPartyOfferButtonNormal;
            }
        }

        public static Image ThirdPartyOfferButtonMouseDown
        {
            get
            {
                Assembly a = Assembly.GetExecutingAssembly();
                Stream s = a.GetManifestResourceStream("BrandingConfig.pictures.ThirdPartyButton.Nokia_down.png");
                Bitmap image = new Bitmap(s);
                return image;
            }
        }

        public static Image ThirdPartyOfferButtonMouseEnter
        {
            get
            {
                Assembly a = Assembly.GetExecutingAssembly();
                Stream s = a.GetManifestResourceStream("BrandingConfig.pictures.ThirdPartyButton.Nokia_over.png");
                Bitmap image = new Bitmap(s);
                return image;
            }
        }
    }
}
