/*
 * A panel that forms one cell of the nine-slice skin grid. InitFromXmlNode reads the cell's
 * location, an optional caption rectangle and an optional background image from the skin XML. The
 * image is loaded only from inside the extracted skin folder and copied into memory, and OnPaint
 * draws it stretched or tiled over the client area. Through the caption rectangle, subclasses turn
 * mouse presses into native drags of the parent form and double-clicks into maximize or restore.
 * Background-erase messages are swallowed because painting covers the whole area.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Xml;
using System.IO;
using System.Drawing.Imaging;
using TalleMex.Util;

namespace SlingShotGUI.Tools.Scale9
{
	public class Scale9Section : System.Windows.Forms.Panel
	{
		#region Form window move

		/// <summary>
		/// Sending the parent a non-client left-button-down with the caption hit-test makes Windows
		/// run its own move loop, as if the title bar were being dragged.
		/// </summary>
		public const int WM_NCLBUTTONDOWN = 0xA1;
		public const int HT_CAPTION = 0x2;
		const int WM_ERASEBKGND = 0x14;

		[DllImport("user32.dll")]
		public static extern int SendMessage(IntPtr hWnd, // handle to destination window
			int Msg, // message
			int wParam, // first message parameter
			int lParam  // second message parameter
			);

		[DllImport("user32.dll")]
		public static extern bool ReleaseCapture();

		#endregion

		/// <summary>
		/// Cells are numbered row by row from top-left to bottom-right; NotAssigned (0) is the
		/// value until InitFromXmlNode runs.
		/// </summary>
		public enum ScaleSection
		{
			NotAssigned = 0,
			TopLeft = 1,
			TopMid= 2,
			TopRight = 3,
			MidLeft = 4,
			Middle= 5,
			MidRight = 6,
			BottomLeft = 7,
			BottomMid= 8,
			BottomRight = 9,
		};

		protected Image _bkgnd_image;
		protected bool _tiled;
        protected string _tempPath;

        private ScaleSection _Section;
        public ScaleSection Section
        {
            get { return _Section; }
            set { _Section = value; }
        }

        private int _StaticWidth;
        public int StaticWidth
        {
            get { return _StaticWidth; }
            set { _StaticWidth = value; }
        }

        private int _StaticHeight;
        public int StaticHeight
        {
            get { return _StaticHeight; }
            set { _StaticHeight = value; }
        }

        /// <summary>
        /// Read by Scale9Form.GetMinimumSize for the stretching cells, where negative values count
        /// as zero.
        /// </summary>
        private int _MinWidth;
        public int MinWidth
        {
            get { return _MinWidth; }
            set { _MinWidth = value; }
        }

        private int _MinHeight;
        public int MinHeight
        {
            get { return _MinHeight; }
            set { _MinHeight = value; }
        }

        /// <summary>
        /// Maps the XML location names, which spell Middle in full, to the enum; any other text
        /// throws an XmlException that InitFromXmlNode does not catch, so loading of the form
        /// stops.
        /// </summary>
        private ScaleSection StringToSection (string sectext)
		{
			if (sectext == "TopLeft")
				return ScaleSection.TopLeft;
			if (sectext == "TopMiddle")
				return ScaleSection.TopMid;
			if (sectext == "TopRight")
				return ScaleSection.TopRight;
			if (sectext == "MiddleLeft")
				return ScaleSection.MidLeft;
			if (sectext=="Middle")
				return ScaleSection.Middle;
			if (sectext == "MiddleRight")
				return ScaleSection.MidRight;
			if (sectext == "BottomLeft")
				return ScaleSection.BottomLeft;
			if (sectext == "BottomMiddle")
				return ScaleSection.BottomMid;
			if (sectext == "BottomRight")
				return ScaleSection.BottomRight;
				
			throw new XmlException("Invalid section indicated in skin XML: " + sectext);
		}

		private bool TopSection()
		{
			return (Section == ScaleSection.TopLeft || Section == ScaleSection.TopMid ||
				Section == ScaleSection.TopRight);
		}
		private bool HorzMiddleSection()
		{
			return (Section == ScaleSection.MidLeft || Section == ScaleSection.Middle ||
				Section == ScaleSection.MidRight);
		}
		private bool BottomSection()
		{
			return (Section == ScaleSection.BottomLeft || Section == ScaleSection.BottomMid ||
				Section == ScaleSection.BottomRight);
		}
		private bool LeftSection()
		{
			return (Section == ScaleSection.TopLeft || Section == ScaleSection.MidLeft ||
				Section == ScaleSection.BottomLeft);
		}
		private bool VertMiddleSection()
		{
			return (Section == ScaleSection.TopMid || Section == ScaleSection.Middle ||
				Section == ScaleSection.BottomMid);
		}
		private bool RightSection()
		{
			return (Section == ScaleSection.TopRight || Section == ScaleSection.MidRight ||
				Section == ScaleSection.BottomRight);
		}
		/// <summary>
		/// True for the middle column, the cells Scale9Form stretches in width; CanVerticalResize
		/// likewise covers the middle row, which it stretches in height.
		/// </summary>
		private bool CanHorizontalResize()
		{
			return (Section == ScaleSection.TopMid || Section == ScaleSection.Middle ||
				Section == ScaleSection.BottomMid);
		}
		private bool CanVerticalResize()
		{
			return (Section == ScaleSection.MidLeft || Section == ScaleSection.Middle ||
				Section == ScaleSection.MidRight);
		}

		public virtual void InitFromXmlNode(XmlNode n, string TempPath)
		{
			_tempPath = TempPath;

			// Text holds the raw location name; a missing location attribute throws
			// NullReferenceException to the caller.
			this.Text = n.Attributes.GetNamedItem("location").InnerText;
			Section = StringToSection(this.Text);

			// The optional Caption node marks the area that drags the window (X, Y, W, H).
			XmlNode caption = n.SelectSingleNode("Caption");
			if (caption != null)
			{
				Scale9Button area = new Scale9Button();
				// Scale9Button is used only to parse the node into X, Y, Width and Height; the
				// button object itself is discarded.
				area.StoreButtonInfo(caption, TempPath);
				_captionRect = new Rectangle(area.X, area.Y, area.Width, area.Height);
			}
			
			// Everything in this block is best-effort: a missing background_image node or an
			// unreadable file is swallowed and leaves the section without a background.
			try
			{
				string fname = n.SelectSingleNode("background_image").InnerText;
				if (!fname.Equals(""))
				{
					try 
					{
						// A missing tile attribute throws and counts as not tiled; only the exact
						// text 1 turns tiling on.
						string tiled = n.SelectSingleNode("background_image").Attributes.GetNamedItem("tile").InnerText;
						_tiled = (tiled == "1");
					}
					catch (Exception)
					{
						_tiled = false;
					}

					// Example: a name such as ../x.png resolves to a path above the skin folder
					// and is refused.
					string imagePath = Path.GetFullPath(Path.Combine(TempPath ?? "", fname));
					if (!IsInsideFolder(TempPath, imagePath))
					{
						throw new IOException("Background image is outside the skin folder: " + fname);
					}

					FileStream fs = new FileStream(imagePath, FileMode.Open);
					using (Image decoded = Image.FromStream (fs))
					{
						// Copying into a new Bitmap detaches the image from the stream, which
						// Image.FromStream otherwise needs open for the image's lifetime, so the
						// file can be closed right after.
						_bkgnd_image = new Bitmap (decoded);
					}
					fs.Close ();
				}
			}
			catch(Exception)
			{
			}
		}


		private static bool IsInsideFolder(string baseDir, string fullPath)
		{
			string root = Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir);
			// The trailing separator stops a sibling folder such as Blue2 from matching a root of
			// Blue; the comparison ignores case.
			if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
			{
				root += Path.DirectorySeparatorChar;
			}
			return fullPath.StartsWith(root, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Returns a new bitmap of r's size, which the caller must dispose. Example: r 100x50 and
		/// img 30x20 give 100/30+1 = 4 columns and 50/20+1 = 3 rows, covering 120x60, with the
		/// excess clipped; a zero-sized image leaves the bitmap blank.
		/// </summary>
		protected Bitmap TileIntoRect (Image img, Rectangle r)
		{
			Bitmap b = new Bitmap (r.Width, r.Height);
			Graphics g = Graphics.FromImage(b);
			if (img.Width > 0 && img.Height > 0)
			{
				int width = 1;
				if (r.Width != img.Width)
				{
					width = r.Width /img.Width + 1;
				}
				int height = 1;
				if (r.Height != img.Height)
				{
					height = r.Height /img.Height + 1;
				}
				int posy = 0;
				for (int i = 0; i < height; i++)
				{
					int posx = 0;
					for (int j = 0; j < width; j++)
					{
						g.DrawImage (img, posx, posy);
						posx += img.Width;
					}
					posy += img.Height;
				}

			}
			g.Dispose();
			
			return b;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			// The background color is painted by hand here because DefWndProc suppresses the erase
			// message.
			base.OnPaintBackground (e);
			// A zero-size client area would make TileIntoRect create a zero-size Bitmap, which
			// throws.
			if (ClientRectangle.Height == 0 || ClientRectangle.Width == 0) return;

			if (_bkgnd_image != null)
			{
				if (_tiled)
				{
					// The tiled bitmap is rebuilt on every paint and disposed right after drawing.
					using (Bitmap tiled_bkgnd = TileIntoRect (_bkgnd_image, ClientRectangle))
					{
						g.DrawImage (tiled_bkgnd, 0,0);
					}
				}
				else
				{
					// An untiled image is stretched to fill the whole client area.
					g.DrawImage (_bkgnd_image, this.ClientRectangle);
				}
			}
		}

		#region Caption position

		/// <summary>
		/// All zero when the XML has no Caption node, in which case all caption mouse handling is
		/// skipped.
		/// </summary>
		protected System.Drawing.Rectangle _captionRect;
		/// <summary>
		/// Position of the previous caption press in section client coordinates; ClearMousePosition
		/// sets its X to -1.
		/// </summary>
		private Point _mousePosition;
		/// <summary>
		/// Time of day of the last press that started a drag, compared against the next press.
		/// </summary>
		private TimeSpan _lastclick;

		/// <summary>
		/// A press inside the caption completes a double-click when it comes within 5,000,000 ticks
		/// of the recorded time and within 5 pixels of the previous press on both axes; otherwise
		/// it records the time and hands the press to Windows as a caption drag. Example: presses
		/// at (100, 10) and (103, 12), 0.3 s apart, toggle maximize.
		/// </summary>
		protected void MouseClicked(int X, int Y)
		{			
			if (_captionRect.IsEmpty)
			{
				return;
			}

			if (_captionRect.Contains(X, Y))
			{
				// After mousedown, mousemove -> CLICK!!!!
				int dx = System.Math.Abs(X - _mousePosition.X);
				int dy = System.Math.Abs(Y - _mousePosition.Y);
				_mousePosition.X = X;
				_mousePosition.Y = Y;
		
				System.TimeSpan nowtime = DateTime.Now.TimeOfDay;
				double ticks = nowtime.Ticks;
				double last = _lastclick.Ticks;

				// two clicks 0.50s ( nowtime - _lastclick ) 
				// and distance < 5 pixels
				if ( (ticks - last) < 5000000 && (dx <= 5) && (dy <= 5) )
				{
					Logger.Write ("Caption mouse dblclick");
					DoDoubleClick();
				}
				else
				{
					// Mouse has moved or latest click is 0.50 second ago
					// We assume user has pressed and dragged mouse
					_lastclick = nowtime;
					// Releasing the capture the panel took on the press lets the parent's move
					// loop take over the mouse.
					ReleaseCapture();
					SendMessage(this.Parent.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
				}
			}
		}


		/// <summary>
		/// With X at -1, a following press pairs into a double-click only if its X is 4 or less.
		/// </summary>
		protected void ClearMousePosition()
		{
			_mousePosition.X = -1;
		}

		protected void DoDoubleClick()
		{
			if (_captionRect.IsEmpty)
			{
				return;
			}

			// Uses the stored press position because the DoubleClick event carries no coordinates;
			// the cast requires the section's parent to be a Form.
			if (_captionRect.Contains(_mousePosition.X, _mousePosition.Y))
			{
				// since mouse is moved -> remember to clear mouseposition
				ClearMousePosition();
				// Deal with captionclick
				Form f = (Form)this.Parent;
				if (f.WindowState == FormWindowState.Maximized)
				{
					f.WindowState = FormWindowState.Normal;
				}
				else
				{
					f.WindowState = FormWindowState.Maximized;
				}
			}
		}
		#endregion

		protected override void DefWndProc(ref Message m)
		{
			// Returning 1 tells Windows the background is already erased, so it is not cleared
			// before OnPaint, which avoids flicker.
			if (m.Msg == WM_ERASEBKGND)
			{
				// do NOT erase background!!!
				m.Result =(IntPtr)1;
			}
			else
			{
				base.DefWndProc(ref m);
			}
		}
	}
}
