using System.Drawing;
using System.IO;

namespace VelraLor.Preview
{
    /// <summary>
    /// Is single pattern that loaded the most common images
    /// of preview window application, singleton
    /// </summary>
    public class ImageLoader
    {
        /// <summary>
        /// Store the selected header image
        /// </summary>
        private Image _selected;
        /// <summary>
        /// Store unselected header image
        /// </summary>
        private Image _unSelected;
        /// <summary>
        /// Stores selected item, check box, mouse is over
        /// </summary>
        private Image _selectedOverCheckBox;
        /// <summary>
        /// Stores selected item, check box, mouse is not over
        /// </summary>
        private Image _selectedNormalCheckBox;
        /// <summary>
        /// Storage expander image, when it's plus item.
        /// </summary>
        private Image _expanderPlusNormal;
        /// <summary>
        /// Storage expander image, when it's minus item.
        /// </summary>
        private Image _expanderMinusNormal;
        /// <summary>
        /// Stores unselected item, check box, mouse is over
        /// </summary>
        private Image _unSelectedOverCheckBox;
        /// <summary>
        /// Stores unselected item, check box, mouse is not over
        /// </summary>
        private Image _unSelectedNormalCheckBox;
        /// <summary>
        /// Stores header background item sample
        /// </summary>
        private Image _headerSample;
        /// <summary>
        /// Store preview background item sample
        /// </summary>
        private Image _prevSample;
        /// <summary>
        /// Stores standart image folder
        /// </summary>
        private Image _stdFolder;

        /// <summary>
        /// This is a singleton with staric field or property
        /// </summary>
        public static ImageLoader Intance
        {
            // The single instance is created by the static field initializer when the type is
            // first used, so every image is loaded at that point.
            get { return _backGroundLoader; }
        }

        //Solution Collors
        private Color _selectedColor = Color.FromArgb(225, 225, 225),
        _unSelectedColor = Color.FromArgb(17, 17, 17);

        /// <summary>
        /// Singleton constructor
        /// </summary>
        private ImageLoader()
        {
            //Loading images from resources
            _selected = _getImage("VelraLor.Preview.Images.NewSelected.bmp");
            // Resource names are the default namespace plus the folder and file name, spaces
            // included. A renamed or non-embedded file makes _getImage fail, and the type
            // initializer fails with it.
            _unSelected = _getImage("VelraLor.Preview.Images.NewUnSelected.bmp");

            _selectedOverCheckBox = _getImage("VelraLor.Preview.Images.check box_checked_over.png");
            _selectedNormalCheckBox = _getImage("VelraLor.Preview.Images.check box_checked_up.png");

            _unSelectedOverCheckBox = _getImage("VelraLor.Preview.Images.check box_unchecked_over.png");
            _unSelectedNormalCheckBox = _getImage("VelraLor.Preview.Images.check box_unchecked_up.png");

            _expanderPlusNormal = _getImage("VelraLor.Preview.Images.Expander_Plus_Normal.png");
            _expanderMinusNormal = _getImage("VelraLor.Preview.Images.Expander_Minus_Normal.png");

            _stdFolder = _getImage("VelraLor.Preview.Images.std_folder.png");

            _headerSample = _getImage("VelraLor.Preview.Images.header1.bmp");
            _prevSample = _getImage("VelraLor.Preview.Images.img.png");
        }

        /// <summary>
        /// Load image from assembly resource storage
        /// </summary>
        /// <param name="name">Resource file name</param>
        /// <returns>Returns image of resource</returns>
        private Image _getImage(string name)
        {
            // GetManifestResourceStream returns null for an unknown name, and Image.FromStream
            // then throws.
            Stream iconStream =
            this.GetType().Assembly.GetManifestResourceStream(name);

            // The stream is not disposed here; GDI+ needs the stream of a FromStream image to stay
            // open for the image's lifetime.
            return Image.FromStream(iconStream);
        }

        /// <summary>
        /// Get image for header item
        /// </summary>
        /// <param name="isSelected">header item selected</param>
        /// <returns>image</returns>
        public Image GetImage(bool isSelected)
        {
            // The selected and unselected headers share the same two Image instances, so callers
            // must not dispose or modify them.
            if (isSelected)
                return _selected;
            return _unSelected;
        }

        /// <summary>
        /// Get header background colour
        /// </summary>
        /// <param name="isSelected">header item selected</param>
        /// <returns>color</returns>
        public Color GetColor(bool isSelected)
        {
            if (isSelected)
                return _selectedColor;
            return _unSelectedColor;
        }

        /// <summary>
        /// Preview Background sample
        /// </summary>
        public Image PreviewSample
        { get { return _prevSample; } }

        /// <summary>
        /// Preview Header background sample
        /// </summary>
        public Image HeaderSample
        { get { return _headerSample; } }
        /// <summary>
        /// Folder image in Preview 
        /// </summary>
        public Image StdFolder
        { get { return _stdFolder; } }
        /// <summary>
        /// Expnader image, Minus item
        /// </summary>
        public Image ExpanderMinusNormal
        { get { return _expanderMinusNormal; } }
        /// <summary>
        /// Expander image, Plus item
        /// </summary>
        public Image ExpanderPlusNormal
        { get { return _expanderPlusNormal; } }
        /// <summary>
        /// Get image for item, that has mouse over
        /// </summary>
        public Image SelectedOverCheckBox { get { return _selectedOverCheckBox; } }
        /// <summary>
        /// Get image for selected item, wo mouse over it
        /// </summary>
        public Image SelectedNormalCheckBox { get { return _selectedNormalCheckBox; } }
        /// <summary>
        /// Get image for unselect item, that has mouse over
        /// </summary>
        public Image UnSelectedOverCheckBox { get { return _unSelectedOverCheckBox; } }
        /// <summary>
        /// Get image for unselected item, wo mouse over it
        /// </summary>
        public Image UnSelectedNormalCheckBox
        { get { return _unSelectedNormalCheckBox; } }

        /// <summary>
        /// Static instance store
        /// </summary>
        private static ImageLoader _backGroundLoader = new ImageLoader();
    }
}
