/*
 * Loads the pointer bitmap from a named embedded manifest resource on first access and caches it
 * in a static field, so all instances share one Image.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace TreeContainer {
    public class PointerImage {
        private static Image _image;

        public Image Image {
            get {
                if (_image == null) {
                    Stream stream = this.GetType().Assembly.GetManifestResourceStream("VelraLor.TreeGrid.Resource.Pointer.png");
                    _image = Image.FromStream(stream);
                }
                return _image;
            }
        }
    }
}
