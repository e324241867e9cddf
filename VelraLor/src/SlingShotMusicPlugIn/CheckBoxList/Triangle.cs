/*
 * A transparent PictureBox showing the image ImageSetup returns for its current direction flag.
 * IsAsc sets the flag and swaps the image, and ChangeState flips the flag and swaps the image.
 * init sizes the box to the first image.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Grid;

namespace SlingShotMusicPlugIn.CheckBoxList
{
    public class Triangle : PictureBox
    {
        #region Constructors        
        public Triangle(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
            init();
        }
        public Triangle()
        {
            InitializeComponent();
            init();
        }
        #endregion

        

        #region Variables
        /// <summary>
        /// Starts true, so a new control shows the image for true and IsAsc reads true.
        /// </summary>
        private bool _isDown = true;
        public bool IsAsc
        {
            get { return _isDown; }
            set 
            {
                _isDown = value;
                Image = setuper.GetImage(_isDown);
            }
        }

        /// <summary>
        /// The field initializer runs before the constructor body, so init can already use setuper.
        /// </summary>
        private ImageSetup setuper = new ImageSetup();

        private System.ComponentModel.Container components = null;
        #endregion

        #region Private methods
        /// <summary>
        /// Make picture boxes backgrounund transparency by setting transparency for
        /// buffer (stack) and then Updating Style  
        /// </summary>
        private void init()
        {
            // SupportsTransparentBackColor must be on before BackColor is set to Transparent,
            // which the control rejects otherwise; UpdateStyles applies the new styles.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.DoubleBuffer |
                           ControlStyles.AllPaintingInWmPaint |
                           ControlStyles.UserPaint,
                            true);
            UpdateStyles();

            this.Image = setuper.GetImage(_isDown);

            // Size follows the first image only; later images from IsAsc or ChangeState do not
            // resize the box.
            this.Size = this.Image.Size;
            
            this.BackColor = Color.Transparent;
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        public void ChangeState()
        {
            _isDown = !_isDown;
            this.Image = setuper.GetImage(_isDown);
        }
    }
}
