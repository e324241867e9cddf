/*
 * Produces a preview image for a media file based on the instance's media type. Audio files go
 * through the artwork reader. Pictures and videos go through a native export that returns a GDI
 * bitmap handle, and video previews also get a resource strip tiled down both edges. The static
 * constructor loads that strip once for all instances. Each branch swallows its errors, so callers
 * get null instead of an exception.
 */
using System.Drawing;
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.IO;
using TalleMex.Media;
using TalleMex.Engine.MediaItems;
using TalleMex.Util.ArtWork;
using System.Windows.Forms;

namespace SlingShotGUI
{
	public class ImageGetter
	{
		[Obfuscation( Exclude = true)]
		[DllImport("ExplorerWork.dll", EntryPoint="GetThumbnailBitmap")]
		public static extern IntPtr GetThumbnailBitmap(IntPtr path, IntPtr fileName, int width, int height);

		[DllImport("gdi32.dll")]
		private static extern bool DeleteObject(IntPtr hObject);

		/// <summary>
		/// Copies the string into unmanaged global memory as UTF-16 via Marshal.StringToHGlobalUni,
		/// so the native export can read it as a wide-character pointer.
		/// </summary>
		unsafe private static IntPtr StringToWChar(string st)  
		{ 
			return (IntPtr)Marshal.StringToHGlobalUni(st).ToPointer(); 
		} 

		/// <summary>
		/// Strip image shared by every instance; the static constructor loads it once, and GetImage
		/// draws it along both sides of video previews.
		/// </summary>
		private static Image _videoFrame;
		private TalleMex.Media.MediaTypeFlags _mediaType;
		public TalleMex.Media.MediaTypeFlags MediaType
		{
			get
			{
				return _mediaType;
			}
			set
			{
				_mediaType = value;
			}
		}

		static ImageGetter()
		{
			// The manifest resource name is the namespace, folder and file name joined by dots. If
			// it does not match, the stream is null and Image.FromStream throws, so the type
			// initializer fails and every later use of ImageGetter throws.
			Stream _fileStream = (typeof (ImageGetter)).Assembly.GetManifestResourceStream("SlingShotGUI.Images.side bar_ video preview.bmp");
			_videoFrame=Image.FromStream(_fileStream);
		}

		public ImageGetter(TalleMex.Media.MediaTypeFlags mediaType)
		{
			_mediaType=mediaType;
		}

		/// <summary>
		/// Gets image from specified file path
		/// </summary>
		/// <param name="filePath">path to file</param>
		/// <returns>image</returns>
		public Image GetImage(String filePath)
		{
			Image tempImage = null;
			// Media types are compared by equality, so any other value, including combined flags,
			// matches no branch and the method returns null.
			if (_mediaType==TalleMex.Media.MediaTypeFlags.Audio)
			{				
				try
				{
					tempImage = ArtWork.getArtWork(filePath);
				}
				catch // just any error...
				{
				}	
			}
			else if (_mediaType==TalleMex.Media.MediaTypeFlags.Pictures)
			{
				try
				{
					tempImage = PictureAndVideo(filePath);
				}
				catch // just any error...
				{
				}
			}
			else if (_mediaType==TalleMex.Media.MediaTypeFlags.Video)
			{
				// addd boarders
				try
				{
					tempImage = PictureAndVideo(filePath);

					// Draw boards
					Graphics g=Graphics.FromImage(tempImage);
					//compute scale
					float scaleX = (float)(tempImage.Width) / 
						(float)(Grid.TalvetraGridEx.WidthImage);
					float scaleY = (float)(tempImage.Height) / 
						(float)(Grid.TalvetraGridEx.WidthImage);
					// Takes the larger of the two ratios, so the strip grows with whichever
					// thumbnail dimension is relatively bigger. For example, ratios 1.2 and 0.9
					// give a scale of 1.2.
					float scale=((scaleX<scaleY)?scaleY:scaleX);
					// Rows step down by the strip's scaled width, not its height, and stop once
					// the next row would start at or below the bottom edge. Each row draws one
					// copy at the left edge and one flush with the right edge. For example, a
					// strip 10 wide at scale 1 on a 120-high image gives rows i = 0 to 11.
					for (int i=0; i*_videoFrame.Width*scale<tempImage.Height; i++)
					{
						g.DrawImage(_videoFrame,0,i*_videoFrame.Width*scale, 
							(float)(_videoFrame.Width*scale),
							(float)(_videoFrame.Height*scale));
						g.DrawImage(_videoFrame,(float)(tempImage.Width-_videoFrame.Width*scale),i*_videoFrame.Width*scale,
							(float)(_videoFrame.Width*scale),
							(float)(_videoFrame.Height*scale));
					}
				}
				catch // just any error...
				{
				}
			}
			return tempImage;
		}
		
		public Image PictureAndVideo(String filePath)
		{
			IntPtr fullPath = StringToWChar(System.IO.Path.GetDirectoryName(filePath));
			IntPtr fileName = StringToWChar(System.IO.Path.GetFileName(filePath)); 
			
			// Asks the native export for a 120 by 120 thumbnail of the file, given as directory
			// plus file name.
			IntPtr hBitmap = GetThumbnailBitmap(fullPath, fileName, 120, 120);

			//if DLL has an error - executes CATCH statment in on-level upper
			try
			{
				// FromHbitmap copies the pixels into a managed Bitmap, so the GDI handle can be
				// deleted in the finally block whether or not the conversion succeeds.
				return Image.FromHbitmap(hBitmap);
			}
			finally
			{
				DeleteObject(hBitmap);
			}
		}
	}
}
