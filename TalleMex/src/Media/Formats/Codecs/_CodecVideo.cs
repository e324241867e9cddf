/*
 * Describes video codecs for conversion: each instance owns a VideoCapabilities with size,
 * bits-per-pixel, frame-rate and bitrate ranges, built by the virtual Init, which the constructor
 * calls so subclasses can substitute their own ranges. getSettings is the main path: it clones the
 * requested properties and computes a side crop that trims overly wide sources toward the maximum
 * size's aspect ratio. It then subtracts that crop from the dimensions, fits dimensions, frame
 * rate and bitrate to the capability set, and logs input and output sizes. Subclasses mostly
 * differ in the FFmpeg and WME names they return, and a few change the rounding multiple or the
 * ranges.
 */
using System;
using TalleMex.Capabilities;
using TalleMex.Media.MediaProps;

namespace TalleMex.Media.Formats.Codecs
{
	public abstract  class CodecVideo : 
		ICodecGeneric,
		ICodecVideo
	{
		//*****************************************************************
		#region variables
		
		public VideoCapabilities Capabilities;

		#endregion

		//*****************************************************************
		#region Abstracts
		public abstract string getNameForFFMPEG();

		#endregion


		//*****************************************************************
		#region Constructors
		protected virtual void Init()
		{
			PictureDimensionsCapability pictureDimensionsCapability = new PictureDimensionsCapability(
				new PictureDimensions(64, 64)
				, new PictureDimensions(1280, 720)
				, new PictureDimensions(320, 240));

			//The BPP Can change a huge ammount of details but hardly affects encode rate, this is why the Min(max, default) are set to 32
			//The slowest encode is 8 bpp
			UInt32Capability bitsPerPixelCapability = new UInt32Capability(8, 32, 32);

			//affects encoding time at power 2
			DoubleCapability framesPerSecondCapability = new DoubleCapability(1, 60, 25);
			
			//the encoding time is proportional with the bitrate
			UInt32Capability bitrateCapability = new UInt32Capability(
				10000
				, 10000000
				, 200000);

			Capabilities = new VideoCapabilities(
				bitsPerPixelCapability,
				framesPerSecondCapability,
				bitrateCapability,
				pictureDimensionsCapability
				);
		}

		public CodecVideo()
        {
            // Init is virtual and runs from the base constructor, so an override executes before
            // the derived constructor's body; overrides must set Capabilities and must not rely on
            // fields the derived constructor assigns.
            Init();
		}

		#endregion

		#region Implementation
		public ulong estimateTargetSize(MediaPropsGeneric sourceProps,MediaCollectionItem oldItem)
		{
			MediaPropsVideo mpv = sourceProps as MediaPropsVideo;
			// sourceProps must be a MediaPropsVideo, otherwise the as-cast yields null and the
			// member access throws. The result is Duration times BitRate times 0.125 (one eighth,
			// bits to bytes) times 0.000001; Duration 60000000 with BitRate 200000 gives 60 *
			// 25000 = 1500000. Convert.ToUInt64 rounds the double to the nearest integer.
			return Convert.ToUInt64( 0.000001 * mpv.Duration * (0.125 * mpv.BitRate ));
		}

		#region Videos
		public VideoCapabilities getVideoCapabilities()
		{
			return Capabilities;
		}

		public virtual MediaPropsVideo getSettings(MediaPropsVideo settings, VideoCapabilities caps)
		{
			Util.Logger.VerboseWrite("---->Input dimensions {0}", settings.PictureDimensions);
			MediaPropsVideo mediaProps = (MediaPropsVideo)settings.Clone();

			mediaProps.BitsPerPixel = getBPP(settings.BitsPerPixel, caps);
			// The crop is computed from the requested dimensions before any fitting and subtracted
			// from the clone's width and height on the next two lines, so getDimensions below fits
			// the already cropped picture.
			mediaProps.CroppingAmount = getCroppingAmount(settings.PictureDimensions, caps);
			mediaProps.PictureDimensions.width -= mediaProps.CroppingAmount.left + mediaProps.CroppingAmount.right;
			mediaProps.PictureDimensions.height -= mediaProps.CroppingAmount.top + mediaProps.CroppingAmount.bottom;

			mediaProps.PictureDimensions = getDimensions(mediaProps.PictureDimensions, caps);

			mediaProps.Fps = getFPS(settings.Fps, caps);
			// Bitrate is fitted after the frame rate because its low-frame-rate limits use the
			// fitted value, not the requested one.
			mediaProps.BitRate = getBitrate(settings.BitRate, mediaProps.Fps, caps);
            

			Util.Logger.VerboseWrite("Cropping amount l{0} r{1} t{2} b{3}",
				mediaProps.CroppingAmount.left, mediaProps.CroppingAmount.right, mediaProps.CroppingAmount.top, mediaProps.CroppingAmount.bottom);

			Util.Logger.VerboseWrite("<----Output dimensions {0}", mediaProps.PictureDimensions);
			return mediaProps;
		}
            
        /// <summary>
        /// The base answer is null; among the shown subclasses only WMV7 and WMV8 return a name
        /// here.
        /// </summary>
        public virtual string getNameForWME()
        {
            return null;
		}
		#region dimensions
		/// <summary>
		/// Default rounding multiple is 2; H263 overrides this to skip the multiple, and WMV7 and
		/// WMV8 use 4.
		/// </summary>
		protected virtual PictureDimensions getDimensions(PictureDimensions dim, VideoCapabilities caps)
		{
			return getDimensions(dim, 2, caps);
		}
		protected virtual PictureDimensions getDimensions(PictureDimensions dim, int multiple, VideoCapabilities caps)
		{
			// A new object is built so that setting multiplicity does not alter the caller's
			// dimensions, and the multiplicity carries the required multiple into the Size
			// capability product.
			PictureDimensions pdDim = new PictureDimensions(dim.width, dim.height);
			pdDim.multiplicity = (uint)multiple;

			PictureDimensions pdim = caps.Size * pdDim;
			return pdim;
		}

		public virtual PictureDimensions getDefaultDimensions(VideoCapabilities caps)
		{
			return caps.Size.DefaultValue;
		}
		#endregion

		#region cropping
		/// <summary>
		/// Returns a symmetric left/right crop that trims a source wider than the capability's
		/// maximum size toward that maximum's aspect ratio, while top and bottom stay 0. Aspect
		/// ratios are compared as integer width*1000/height, and the crop is capped at half the
		/// width and rounded up to the multiple.
		/// </summary>
		protected CroppingAmount getCroppingAmount(PictureDimensions dim, int multiple,
			VideoCapabilities caps)
		{
			uint maxCropPercent = 50;
			// No crop when any size is zero (which also guards the divisions below), when caps is
			// null, or when the source width already fits within the maximum width.
			if (dim.width == 0 || dim.height == 0 ||
				caps == null ||
				caps.Size.MaxValue.width == 0 || caps.Size.MaxValue.height == 0
				|| caps.Size.MaxValue.width >= dim.width
				)
				return new CroppingAmount(0, 0, 0, 0);
			
			CroppingAmount ca = new CroppingAmount(0, 0, 0, 0);
			
			uint arDim = dim.width * 1000 / dim.height;
			uint arMaxValue = caps.Size.MaxValue.width * 1000 / caps.Size.MaxValue.height;

			//check the aspect ratio
			if (arDim != arMaxValue)
			{
				// Width the source would have at the maximum's aspect ratio, never below the
				// maximum width. Example: source 1920x800 against maximum 1280x720 gives arDim
				// 2400, arMaxValue 1777 and outW 1777*800/1000 = 1421.
				uint outW = arMaxValue * dim.height / 1000;
				if (outW < caps.Size.MaxValue.width)
					outW = caps.Size.MaxValue.width;

				uint outH = dim.width * 1000 / arMaxValue;
				if (outH < caps.Size.MaxValue.height)
					outH = caps.Size.MaxValue.height;

				// Only a source wider than outW is cropped; a narrower one such as 1440x1080 gives
				// outW 1919 and keeps a zero crop.
				if (outW < dim.width)
				{
					// Percentage of the width removed: for 1920 and 1421 it is 100 - 74 = 26,
					// within the 50 limit, so left and right become (1920 - 1421) / 2 = 249 each.
					uint outCut = 100 - (outW * 100 / dim.width);
					// When more than half would be cut, outW is raised to half the source width,
					// so the crop removes at most 50 percent.
					if (outCut > maxCropPercent)
						outW = dim.width * (100 - maxCropPercent) / 100;
					
					ca.left = ca.right = (dim.width - outW) / 2;
				}
			}

			//round the rest so it's in the multiple
			if (multiple != 0)
			{
				// Rounds up to the next multiple and mirrors the value to the opposite side: the
				// 249 of the example becomes 250 with multiple 2, leaving a 1420-pixel-wide
				// picture before fitting. A multiple of 0 skips rounding.
				if (ca.left % multiple != 0)
					ca.left = ca.right = ca.left + (uint)(multiple - ca.left % multiple);
				if (ca.top % multiple != 0)
					ca.top = ca.bottom = ca.top + (uint)(multiple - ca.top % multiple);
			}
			return ca;
		}
		

		/// <summary>
		/// Public entry that fixes the multiple at 2; WMV7 and WMV8 override it to use 4.
		/// </summary>
		public virtual CroppingAmount getCroppingAmount(PictureDimensions dim, VideoCapabilities caps)
		{
			//cut it by 2, because some codecs ( H263) only accept even hori/vertical offsets
			return getCroppingAmount(dim, 2, caps);
		}
		#endregion


		#region bitrate
		/// <summary>
		/// Bits per pixel are fitted through the Bpp capability's multiplication operator applied
		/// to the requested value.
		/// </summary>
		protected virtual uint getBPP(uint bpp, VideoCapabilities caps)
		{
			uint bpp2 = caps.Bpp * bpp;

			return bpp2;
		}

		public virtual uint getDefaultBPP(VideoCapabilities caps)
		{
			return caps.Bpp.DefaultValue;
		}
		#endregion

		#region fps
		/// <summary>
		/// Frame rate is fitted the same way, through the Fps capability's multiplication operator.
		/// </summary>
		public virtual double getFPS(double fps, VideoCapabilities caps)
		{
			double fps2 = caps.Fps * fps;

			return fps2;
		}

		public virtual double getDefaultFPS(VideoCapabilities caps)
		{
			return caps.Fps.DefaultValue;
		}
		#endregion

		#region bitrate
		/// <summary>
		/// A requested bitrate of 0 selects the capability default, and any other value goes
		/// through the Bitrate capability. The result is then limited to 4000000 when fps is at
		/// most 1 and to 8000000 when fps is at most 2; fps 1.5 with a fitted 9000000 returns
		/// 8000000, and fps 1 with 5000000 returns 4000000.
		/// </summary>
		protected uint getBitrate(uint bitrate, double fps, VideoCapabilities caps)
		{
			uint bitrate2;

			if (bitrate > 0)
			{
				bitrate2 = caps.Bitrate * bitrate;
			}
			else
			{
				bitrate2 = caps.Bitrate.DefaultValue;
			}

			//this fixes the HIGH BITRATE AVI issue

			if (fps <= 1 && bitrate2 > 4000000)
				bitrate2 = 4000000;
			else if (fps <= 2 && bitrate2 > 8000000)
				bitrate2 = 8000000;

			return bitrate2;
		}

		/// <summary>
		/// Same rule that 0 means the default, but without the frame-rate limits.
		/// </summary>
		protected virtual uint getBitrate (uint bitrate, VideoCapabilities caps)
		{
			if (bitrate > 0)
			{
				return caps.Bitrate * bitrate;
			}
			else
			{
				return caps.Bitrate.DefaultValue;
			}
		}

		

		public virtual uint getDefaultBitrate
			(PictureDimensions dim, double fps, VideoCapabilities caps)
		{
			// Scales the default bitrate by the ratio of the requested pixel rate (width * height
			// * fps) to the default one. With the base defaults of 320x240 at 25 fps and 200000, a
			// 640x480 request at 25 fps has four times the pixels and gives 800000. The cast
			// truncates any fraction.
			return (uint)
				(
				(double)caps.Bitrate.DefaultValue *
				(((double) dim.width * (double) dim.height * fps) /
				((double)caps.Size.DefaultValue.width * (double) caps.Size.DefaultValue.height * (double) caps.Fps.DefaultValue)
				)
				)
				;
			
		}
		#endregion

		#region aspectRatio
		protected virtual double getAspectRatio(double aspectRatio, VideoCapabilities caps)
		{
			// The negated comparison sends NaN to the default as well as zero and negatives, since
			// NaN > 0 is false.
			if (!(aspectRatio > 0))
			{
				return getDefaultAspectRatio(caps);
			}
			else
				return aspectRatio;
		}


		public virtual double getDefaultAspectRatio(VideoCapabilities caps)
		{
			return caps.Size.DefaultValue.AspectRatio;
		}
		#endregion
		#endregion

		#region ICmparable
		/// <summary>
		/// Same type-hash comparison as for pictures: equal types give 0 regardless of
		/// capabilities, and o must not be null.
		/// </summary>
		public int CompareTo(object o)
		{
			return (this.GetType().GetHashCode() - o.GetType().GetHashCode());
		}
		#endregion

		#region ICloneable
		public virtual object Clone()
		{
			// Requires a public parameterless constructor; the Init run by that constructor builds
			// fresh capabilities, which are then replaced with a clone of this instance's.
			CodecVideo cv = Activator.CreateInstance(this.GetType()) as CodecVideo;
			cv.Capabilities = Capabilities.Clone() as VideoCapabilities;

			return cv;
		}
		#endregion
		#endregion

	}

    public class CodecVideo_MSMPEG4V2 : CodecVideo
    {
        //Constructors
        public CodecVideo_MSMPEG4V2():base()
        {
        }

        //Implemetation

        public override string getNameForFFMPEG()
        {
			return "msmpeg4v2";
        }
		

        public override string getNameForWME()
        {
            return null;
        }
    }

    public class CodecVideo_MPEG4 : CodecVideo
    {
        //Constructors
        public CodecVideo_MPEG4():base()
        {
        }

        //Implemetation

        public override string getNameForFFMPEG()
        {
            return "mpeg4";
        }

        public override string getNameForWME()
        {
            return null;
        }
    }

    public class CodecVideo_RAW : CodecVideo
    {
        //Constructors
        public CodecVideo_RAW():base()
        {
        }

        //Implemetation

        public override string getNameForFFMPEG()
        {
           // Returns more than a codec name: a pixel-format option follows it, so the caller
           // receives the option together with the name.
           return "rawvideo -pix_fmt yuv420p";
        }
        public override string getNameForWME()
        {
            return null;
        }
    }

    public class CodecVideo_RV10 : CodecVideo
    {
        //Constructors
        public CodecVideo_RV10():base()
        {
        }

        //Implemetation

        public override string getNameForFFMPEG()
        {
			return "rv10";
        }

        public override string getNameForWME()
        {
            return null;
        }
    }

    public class CodecVideo_RV20 : CodecVideo
    {
        //Constructors
        public CodecVideo_RV20():base()
        {
        }

        //Implemetation

        public override string getNameForFFMPEG()
        {
			return "rv20";
        }

        public override string getNameForWME()
        {
            return null;
        }
    }

    public class CodecVideo_RV40 : CodecVideo
    {
        //Constructors
        public CodecVideo_RV40():base()
        {
        }

        //Implemetation

        public override string getNameForFFMPEG()
        {
			// No FFmpeg encoder name is given for this codec; RV30 and the UNSUPPORTED and
			// SUPPORTED classes also return null.
			return null;
        }

        public override string getNameForWME()
        {
            return null;
        }
    }

    public class CodecVideo_RV30 : CodecVideo
    {
        //Constructors
        public CodecVideo_RV30():base()
        {
        }

        //Implemetation

        public override string getNameForFFMPEG()
        {
			return null;
        }

        public override string getNameForWME()
        {
            return null;
        }
    }

    public class CodecVideo_FLV : CodecVideo
    {
        //Constructors
        public CodecVideo_FLV():base()
        {
        }

        //Implemetation

        public override string getNameForFFMPEG()
        {
			return "flv";
        }

        public override string getNameForWME()
        {
            return null;
        }
    }

    public class CodecVideo_MPEG1 : CodecVideo
    {
        //Constructors
        public CodecVideo_MPEG1():base()
        {
        }

		/// <summary>
		/// Same ranges as the base Init except the frame rate, whose minimum is 25 instead of 1;
		/// MPEG2 repeats this override.
		/// </summary>
		protected override void Init()
		{
			PictureDimensionsCapability pictureDimensionsCapability = new PictureDimensionsCapability(
					new PictureDimensions(64, 64)
					, new PictureDimensions(1280, 720)
					, new PictureDimensions(320, 240));

			//The BPP Can change a huge ammount of details but hardly affects encode rate, this is why the Min(max, default) are set to 32
			//The slowest encode is 8 bpp
			UInt32Capability bitsPerPixelCapability = new UInt32Capability(8, 32, 32);

			//affects encoding time at power 2
			DoubleCapability framesPerSecondCapability = new DoubleCapability(25, 60, 25);

			//the encoding time is proportional with the bitrate
			UInt32Capability bitrateCapability = new UInt32Capability(
				10000
				, 10000000
				, 200000);

			Capabilities = new VideoCapabilities(
				bitsPerPixelCapability,
				framesPerSecondCapability,
				bitrateCapability,
				pictureDimensionsCapability
				);
		}
        //Implementation

        public override string getNameForFFMPEG()
        {
			return "mpeg1video";
        }

        public override string getNameForWME()
        {
            return null;
        }
    }

    public class CodecVideo_MPEG2 : CodecVideo
    {
        //Constructors
        public CodecVideo_MPEG2():base()
        {
        }
		
        //Implemetation

        public override string getNameForFFMPEG()
        {
			return "mpeg2video";
		}

        public override string getNameForWME()
        {
            return null;
        }

		protected override void Init()
		{
			PictureDimensionsCapability pictureDimensionsCapability = new PictureDimensionsCapability(
				new PictureDimensions(64, 64)
				, new PictureDimensions(1280, 720)
				, new PictureDimensions(320, 240));

			//The BPP Can change a huge ammount of details but hardly affects encode rate, this is why the Min(max, default) are set to 32
			//The slowest encode is 8 bpp
			UInt32Capability bitsPerPixelCapability = new UInt32Capability(8, 32, 32);

			//affects encoding time at power 2
			DoubleCapability framesPerSecondCapability = new DoubleCapability(25, 60, 25);

			//the encoding time is proportional with the bitrate
			UInt32Capability bitrateCapability = new UInt32Capability(
				10000
				, 10000000
				, 200000);

			Capabilities = new VideoCapabilities(
				bitsPerPixelCapability,
				framesPerSecondCapability,
				bitrateCapability,
				pictureDimensionsCapability
				);
		}

		
    }

    public class CodecVideo_H263 : CodecVideo
    {
        //Constructors
        public CodecVideo_H263():base()
        {
        }

        //Implemetation

        public override string getNameForFFMPEG()
        {
			return "h263";
        }

        public override string getNameForWME()
        {
            return null;
        }

		/// <summary>
		/// Skips the base copy and the multiple of 2, so the caller's dimensions go straight into
		/// the Size capability product with whatever multiplicity they already carry.
		/// </summary>
		protected override PictureDimensions getDimensions(PictureDimensions dim, VideoCapabilities caps)
		{
			PictureDimensions pdDim = caps.Size * dim;

			return pdDim;
		}

		
    }

    public class CodecVideo_H264 : CodecVideo
    {
        //Constructors
        public CodecVideo_H264():base()
        {
        }

        //Implemetation

        public override string getNameForFFMPEG()
        {
			return "libx264";
		}

        public override string getNameForWME()
        {
            return null;
        }
    }

	public class CodecVideo_DVVIDEO : CodecVideo
	{
		//Constructors
		public CodecVideo_DVVIDEO()
			: base()
		{
		}

		/// <summary>
		/// Builds the size capability from the single size 720x576 and the bitrate capability from
		/// a one-element array holding 25000000 plus a second argument of 0; bits per pixel and
		/// frame rate keep the base ranges.
		/// </summary>
		protected override void Init()
		{
			PictureDimensionsCapability pictureDimensionsCapability = new PictureDimensionsCapability(
				new PictureDimensions(720, 576));

			//The BPP Can change a huge ammount of details but hardly affects encode rate, this is why the Min(max, default) are set to 32
			//The slowest encode is 8 bpp
			UInt32Capability bitsPerPixelCapability = new UInt32Capability(8, 32, 32);

			//affects encoding time at power 2
			DoubleCapability framesPerSecondCapability = new DoubleCapability(1, 60, 25);

			//the encoding time is proportional with the bitrate
			UInt32Capability bitrateCapability = new UInt32Capability(
				new uint[] { 25000000 }, 0);

			Capabilities = new VideoCapabilities(
				bitsPerPixelCapability,
				framesPerSecondCapability,
				bitrateCapability,
				pictureDimensionsCapability
				);
		}

		

		//Implemetation

		public override string getNameForFFMPEG()
		{
			return "dvvideo";
		}
		public override string getNameForWME()
		{
			return null;
		}
	}

	

    public class CodecVideo_WMV8 : CodecVideo
    {
        //Constructors
        public CodecVideo_WMV8():base()
        {
        }

        //Implemetation

        public override string getNameForFFMPEG()
        {
			return "wmv1";
        }

        public override string getNameForWME()
        {
            return "WMV8";
        }

		/// <summary>
		/// Fits dimensions to a multiple of 4 instead of 2, and the cropping override below uses 4
		/// as well, so crop offsets and final size follow the same rounding.
		/// </summary>
		protected override PictureDimensions getDimensions(PictureDimensions dim, VideoCapabilities caps)
		{
			return base.getDimensions (dim, 4, caps);
		}

		public override CroppingAmount getCroppingAmount(PictureDimensions dim, VideoCapabilities caps)
		{
			return getCroppingAmount(dim, 4, caps);
		}

    }

    public class CodecVideo_WMV7 : CodecVideo
    {
        //Constructors
        public CodecVideo_WMV7():base()
        {
        }

        //Implemetation

        public override string getNameForFFMPEG()
        {
			return "wmv2";
        }

        /// <summary>
        /// WMV7 reports the same WME name as WMV8, while its FFmpeg name is wmv2.
        /// </summary>
        public override string getNameForWME()
        {
            return "WMV8";
        }
		protected override PictureDimensions getDimensions(PictureDimensions dim, VideoCapabilities caps)
		{
			return base.getDimensions (dim, 4, caps);
		}

		public override CroppingAmount getCroppingAmount(PictureDimensions dim, VideoCapabilities caps)
		{
			return getCroppingAmount(dim, 4, caps);
		}

    }
	
    public class CodecVideo_THEORA : CodecVideo
    {
        //Constructors
        public CodecVideo_THEORA():base()
        {
        }

        //Implemetation

        public override string getNameForFFMPEG()
        {
            return "theora";
        }

        public override string getNameForWME()
        {
            return null;
        }
    }

    public class CodecVideo_UNSUPPORTED : CodecVideo
    {
        //Constructors
        public CodecVideo_UNSUPPORTED():base()
        {
        }

        //Implemetation

        public override string getNameForFFMPEG()
        {
            return null;
        }

        public override string getNameForWME()
        {
            return null;
        }
    }

    public class CodecVideo_SUPPORTED : CodecVideo
    {
        //Constructors
        public CodecVideo_SUPPORTED():base()
        {
        }

        //Implemetation

        public override string getNameForFFMPEG()
        {
            return null;
        }

        public override string getNameForWME()
        {
            return null;
        }
    }

}
