/*
 * Four concrete picture codecs that differ from CodecPicture only in the FFmpeg codec name they
 * return: mjpeg, bmp, gif and png. Each constructor just runs the base constructor, so all share
 * its size and bits-per-pixel ranges.
 */
using TalleMex.Capabilities;

namespace TalleMex.Media.Formats.Codecs
{
	public class CodecPicture_JPEG : CodecPicture
	{
		#region Constructors
		public CodecPicture_JPEG()
			: base()
		{
		}
		#endregion

		#region Implementation

		/// <summary>
		/// JPEG output is requested under the motion-JPEG encoder name.
		/// </summary>
		public override string getNameForFFMPEG()
		{
			return "mjpeg";
		}

		#endregion
	}

    public class CodecPicture_BMP : CodecPicture
    {
        #region Constructors
        public CodecPicture_BMP():base()
        {
        }
        #endregion

        #region Implementation

        public override string getNameForFFMPEG()
        {
			return "bmp";
        }

		#endregion
    }

    public class CodecPicture_GIF : CodecPicture
    {
        #region Constructors
        public CodecPicture_GIF():base()
        {
        }
        #endregion

        #region Implementation

        public override string getNameForFFMPEG()
        {
			return "gif";
        }

		#endregion
    }

    public class CodecPicture_PNG : CodecPicture
    {
        #region Constructors
        public CodecPicture_PNG():base()
        {
        }
        #endregion

        #region Implementation

        public override string getNameForFFMPEG()
        {
			return "png";
        }

		#endregion
    }
}
