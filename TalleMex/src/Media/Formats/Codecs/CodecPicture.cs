/*
 * Describes still-image codecs: each instance owns a PictureCapabilities built in the constructor
 * (sizes 64x64 to 4000x3000 with default 320x240, and 8 to 32 bits per pixel with default 32), and
 * subclasses only add an FFmpeg codec name. getSettings clones requested picture properties and
 * replaces bits per pixel, dimensions and cropping with values derived from a capability set. The
 * size estimate passes the source size through, and comparison and cloning work on the runtime
 * type.
 */
using System;
using TalleMex.Capabilities;
using TalleMex.Media.MediaProps;

namespace TalleMex.Media.Formats.Codecs
{
	public abstract class CodecPicture :
		ICodecGeneric,
		ICodecPicture
	{
		//*****************************************************************
		#region variables

		public PictureCapabilities Capabilities;
		#endregion

		//*****************************************************************
		#region Abstracts

		public abstract string getNameForFFMPEG();

		#endregion

		//*****************************************************************
		#region Constructors

		public CodecPicture()
		{
			PictureDimensionsCapability pictureDimensionsCapability = new PictureDimensionsCapability(
				new PictureDimensions(64, 64)
				, new PictureDimensions(4000, 3000)
				, new PictureDimensions(320, 240));

			//The BPP Can change a huge ammount of details but hardly affects encode rate, this is why the Min(max, default) are set to 32
			//The slowest encode is 8 bpp
			UInt32Capability bitsPerPixelCapability = new UInt32Capability(8, 32, 32);

			Capabilities = new PictureCapabilities(
				pictureDimensionsCapability, bitsPerPixelCapability);
		}
		#endregion

		//*****************************************************************
		#region Implementation
		public ulong estimateTargetSize(MediaPropsGeneric sourceProps, MediaCollectionItem oldItem)
		{
			// The estimate is the source size itself, and no settings or capabilities change it.
			return sourceProps.SizeInBytes;
		}

		#region Pictures
		public PictureCapabilities getPictureCapabilities()
		{
			return Capabilities;
		}

		public virtual MediaPropsPicture getSettings(MediaPropsPicture settings, PictureCapabilities caps)
		{
			MediaPropsPicture mediaProps = (MediaPropsPicture)settings.Clone();

			mediaProps.BitsPerPixel = getBPP(settings.BitsPerPixel, caps);

			mediaProps.PictureDimensions = getDimensions(settings.PictureDimensions, caps);
            // Cropping is checked against the requested dimensions from settings, not the adjusted
            // ones set on the line above.
            mediaProps.CroppingAmount = getCroppingAmount(settings.CroppingAmount,settings.PictureDimensions, caps);
			
			return mediaProps;
		}



		public virtual PictureDimensions getDimensions(PictureDimensions dim, PictureCapabilities caps)
		{
			PictureDimensions pdDim = caps.Size * dim;

			return pdDim;
		}

		public virtual PictureDimensions getDefaultDimensions(PictureCapabilities caps)
		{
			return caps.Size.DefaultValue;
		}

        

        /// <summary>
        /// When an axis's two sides together would consume the whole width or height, that axis's
        /// crop is dropped; then each odd side is rounded up to the next even number. Example:
        /// width 100 with left 3 and right 4 yields left 4, right 4; left 60 and right 40 sum to
        /// 100, so both become 0. The ca argument is modified and returned.
        /// </summary>
        public virtual CroppingAmount getCroppingAmount(CroppingAmount ca, PictureDimensions dim, PictureCapabilities caps)
        {
				if (ca.left + ca.right >= dim.width)
				{
					ca.left = 0;
					ca.right = 0;
				}

				if (ca.bottom + ca.top >= dim.height)
				{
					ca.bottom = 0;
					ca.top = 0;
				}
			if (ca.left % 2 != 0)
				ca.left = ca.left + 1;
			if (ca.right % 2 != 0)
				ca.right = ca.right + 1;
			if (ca.bottom % 2 != 0)
				ca.bottom = ca.bottom + 1;
			if (ca.top % 2 != 0)
				ca.top = ca.top + 1;

            return ca;
        }



        public virtual uint getBPP(uint bpp, PictureCapabilities caps)
        {
			uint bpp2 = caps.Bpp * bpp;

			return bpp2;
        }

        public virtual uint getDefaultBPP(PictureCapabilities caps)
        {
			return caps.Bpp.DefaultValue;
        }
		#endregion

		#region ICmparable
		/// <summary>
		/// Orders codecs by the hash codes of their runtime types only, so two instances of one
		/// class compare as 0 whatever their capabilities; o must not be null.
		/// </summary>
		public int CompareTo(object o)
		{
			return (this.GetType().GetHashCode() -  o.GetType().GetHashCode() );
		}
		#endregion

		#region ICloneable
		public virtual object Clone()
		{
			// Needs a public parameterless constructor on the runtime type; the new instance's
			// capabilities are then replaced with a clone of this one's.
			CodecPicture cp = Activator.CreateInstance(this.GetType()) as CodecPicture;
			cp.Capabilities = Capabilities.Clone() as PictureCapabilities;
			
			return cp;			
		}
		#endregion
		#endregion
	}
}
