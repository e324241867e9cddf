/*
 * Loads the ascending and descending triangle images from resources embedded in this assembly on
 * first request. It caches them in static fields, so every instance shares one copy of each.
 * GetImage chooses between them with a flag.
 */
using System.IO;
using System.Drawing;

namespace Grid
{
    public class ImageSetup
    {
        private static Image _ascTriagle;
        private static Image _descTriagle;

        private Image AscTriagle
        {
            get
            {
                if (_ascTriagle == null)
                {
                    _ascTriagle = _image("VelraLor.Grid.Resource.AscTriagle.png");
                }
                return _ascTriagle;
            }
        }

        private Image DescTriagle
        {
            get
            {
                if (_descTriagle == null)
                {
                    _descTriagle = _image("VelraLor.Grid.Resource.DescTriagle.png");
                }
                return _descTriagle;
            }
        }

        /// <summary>
        /// true gives the ascending image, false the descending one.
        /// </summary>
        public Image GetImage(bool isDown)
        {
            if (isDown)
            {
                return AscTriagle;
            }
            return DescTriagle;
        }

        private Image _image(string name)
        {
            // GetManifestResourceStream returns null when no resource has exactly this name.
            Stream stream = GetType().Assembly.GetManifestResourceStream(name);
            return Image.FromStream(stream);
        }
    }
}
