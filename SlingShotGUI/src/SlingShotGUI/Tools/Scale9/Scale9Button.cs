/*
 * Reads one button or label description from an XML element and turns it into a WinForms control.
 * Each Parse* method calls ClearButtonInfo and then StoreButtonInfo, which runs the Get* readers
 * over the element and caches every result in the private fields. The matching builder then copies
 * those cached fields onto a new control of its kind. Because the fields are shared state, a
 * builder called on its own builds another control from whichever element was stored last, and X,
 * Y, Width and Height report that element's placement. Each reader catches its own exceptions and
 * falls back to a default, so a missing or malformed attribute does not stop parsing.
 */
using System;
using System.Text;
using System.IO;
using System.Xml;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace SlingShotGUI.Tools.Scale9
{
	public partial class Scale9Button
	{
		public int X { get { return _location.X; } }
		public int Y { get { return _location.Y; } }
		public int Width { get { return _size.Width; } }
		public int Height { get { return _size.Height; } }

		// button properties
		private string _name;
		private Point _location;
		private Size _size;

		private Image _imageButtonNormal;
		private Image _imageButtonMouseDown;
		private Image _imageButtonMouseEnter;
		private Image _imageButtonDisabled;

		/// <summary>
		/// This image is loaded from the Inactive child element, and only GetPictureDeviceBoxButton
		/// uses it.
		/// </summary>
		private Image _imageButtonInactive;

		/// <summary>
		/// The second image set is loaded from the Alt_* child elements, and only
		/// GetPictureListBoxButton uses it.
		/// </summary>
		private Image _imageButtonAltNormal;
		private Image _imageButtonAltMouseDown;
		private Image _imageButtonAltMouseEnter;
		private Image _imageButtonAltDisabled;

		private string _textCaption;
		private Color _textColor;
		private Rectangle _textRect;
		private Font _textFont;

		/// <summary>
		/// The title text, color, rectangle and font come from the Title child element, and only
		/// GetPictureListBoxButton uses them.
		/// </summary>
		private string _titleCaption;
		private Color _titleColor;
		private Rectangle _titleRect;
		private Font _titleFont;


		// X/Y position from right and bottom edges
		private int _xRight = 0;
		private int _yBottom = 0;

		/// <summary>
		/// Returns an empty string when the name attribute is absent: GetNamedItem returns null,
		/// and the InnerText access throws into the empty catch.
		/// </summary>
		private string GetName(XmlNode n)
		{
			string Name = "";

			try
			{
				Name = n.Attributes.GetNamedItem("name").InnerText;
			}
			catch
			{
			}

			return Name;
		}

		/// <summary>
		/// Builds the font from the Font child of the given section, starting from Arial 8.25 and
		/// replacing each part only when its attribute parses. A section with no Font element keeps
		/// the whole default.
		/// </summary>
		private Font GetTextFont(XmlNode n, string subtitle)
		{
			Font RetFont = new Font("Arial", 8.25f);

			try
			{
				XmlNode FontNode = n.SelectSingleNode(subtitle + "/Font");
				if (FontNode != null)
				{
					string Name = "Arial";
					float Point = 8.25f;
					System.Drawing.FontStyle Style = System.Drawing.FontStyle.Regular;

					try
					{
						Name = FontNode.Attributes.GetNamedItem("name").InnerText;
					}
					catch (Exception)
					{
						Name = "Arial";
					}

					try
					{
						string sPoint = FontNode.Attributes.GetNamedItem("point").InnerText;
						// The value is parsed as a decimal and then narrowed to float, so "10.5"
						// gives 10.5f. Anything above 16 falls back to 8.25, so "18" yields 8.25.
						Point = (float) decimal.Parse(sPoint);
						if (Point > 16)
							Point = 8.25f;
					}
					catch (Exception)
					{
						Point = 8.25f;
					}

					try
					{
						string sStyle = FontNode.Attributes.GetNamedItem("style").InnerText;
						string LookFor = sStyle.ToLower();

						// Only one style is applied, and bold is tested first, so "Bold Italic"
						// gives Bold. Text containing neither word leaves Regular.
						if (LookFor.IndexOf("bold") != -1)
							Style = System.Drawing.FontStyle.Bold;
						else if (LookFor.IndexOf("italic") != -1)
							Style = System.Drawing.FontStyle.Italic;
					}
					catch (Exception)
					{
						Style = System.Drawing.FontStyle.Regular;
					}

					// The Font constructor rejects a size of 0 or a negative size, which throws
					// into the outer catch, so the method returns the plain Arial 8.25 default.
					RetFont = new Font(Name, Point, Style);
				}
			}
			catch (Exception)
			{
			}

			return RetFont;
		}

		private Color GetTextColor(XmlNode n, string subtitle)
		{
			Color RetColor = Color.Black;

			try
			{
				// The color attribute sits on the same Font element as the font settings and is
				// parsed with ColorTranslator.FromHtml, so "#FF0000" gives red. A missing element
				// or attribute, or a string FromHtml rejects, leaves black.
				string sColor = n.SelectSingleNode(subtitle + "/Font").Attributes.GetNamedItem("color").InnerText;
				RetColor = System.Drawing.ColorTranslator.FromHtml(sColor);
			}
			catch (Exception)
			{
			}

			return RetColor;
		}

		private string GetTextCaption(XmlNode n, string subtitle)
		{
			string RetCaption = "";

			try
			{
				// If the Text node is missing, SelectSingleNode returns null and the InnerText
				// access throws, and that sends control to the Resource fallback. A Text node that
				// exists but is empty returns an empty caption without trying the Resource key.
				RetCaption = n.SelectSingleNode(subtitle + "/Text").InnerText;
			}
			catch (Exception)
			{
				try
				{
					string sKey = n.SelectSingleNode(subtitle + "/Resource").InnerText;
					// The Resource element's text is used as a key into the localizer. If that
					// element is also absent, the caption stays empty.
					RetCaption = TalleMex.Util.Localization.Localizer.GetString(sKey);
				}
				catch (Exception)
				{
				}
			}

			return RetCaption;
		}

		private Rectangle GetTextRect(XmlNode n, string subtitle)
		{
			Rectangle RetRect = new Rectangle(0,0,0,0);

			try
			{
				// X, Y, W and H must all be present integers. If any one is missing or fails to
				// parse, the whole rectangle stays 0,0,0,0, and any parts that did parse are
				// discarded.
				XmlNode TextNode = n.SelectSingleNode(subtitle + "/Rectangle");
				if (TextNode != null)
				{
					int rX = int.Parse(TextNode.Attributes.GetNamedItem("X").InnerText);
					int rY = int.Parse(TextNode.Attributes.GetNamedItem("Y").InnerText);
					int rW = int.Parse(TextNode.Attributes.GetNamedItem("W").InnerText);
					int rH = int.Parse(TextNode.Attributes.GetNamedItem("H").InnerText);

					RetRect = new Rectangle(rX,rY,rW,rH);
				}
			}
			catch (Exception)
			{
			}

			return RetRect;
		}

		private Point GetLocation(XmlNode n)
		{
			Point RetPoint = new Point(0,0);

			try
			{
				string sX = n.Attributes.GetNamedItem("X").InnerText;
				RetPoint.X = int.Parse(sX);
			}
			catch (Exception)
			{
				// A missing or non-integer X becomes -1, while a missing Y becomes 0, so the two
				// coordinates fall back to different values.
				RetPoint.X = -1;
			}

			try
			{
				string sY = n.Attributes.GetNamedItem("Y").InnerText;
				RetPoint.Y = int.Parse(sY);
			}
			catch (Exception)
			{
				RetPoint.Y = 0;
			}

			return RetPoint;
		}

		/// <summary>
		/// Width and height fall back to 0 independently, so W="40" with no H gives a 40 by 0 size.
		/// </summary>
		private Size GetSize(XmlNode n)
		{
			Size RetSize = new Size(0,0);

			try
			{
				string sW = n.Attributes.GetNamedItem("W").InnerText;
				RetSize.Width = int.Parse(sW);
			}
			catch (Exception)
			{
				RetSize.Width = 0;
			}

			try
			{
				string sH = n.Attributes.GetNamedItem("H").InnerText;
				RetSize.Height = int.Parse(sH);
			}
			catch (Exception)
			{
				RetSize.Height = 0;
			}

			return RetSize;
		}


		/// <summary>
		/// Returns -1 when the element has no parseable XRight attribute, and that -1 is what
		/// PictureButtonAligned then carries. GetBottomAlignedPos applies the same rule to YBottom.
		/// </summary>
		private int GetRightAlignedPos(XmlNode n)
		{
			int RetValue = -1;

			try
			{
				string sValue = n.Attributes.GetNamedItem("XRight").InnerText;
				RetValue = int.Parse(sValue);
			}
			catch (Exception)
			{
			}

			return RetValue;
		}


		private int GetBottomAlignedPos(XmlNode n)
		{
			int RetValue = -1;

			try
			{
				string sValue = n.Attributes.GetNamedItem("YBottom").InnerText;
				RetValue = int.Parse(sValue);
			}
			catch (Exception)
			{
			}

			return RetValue;
		}


		/// <summary>
		/// Loads the image file named by the given child element from TempPath. Returns null when
		/// the element is missing, its text is empty, or the file cannot be opened or decoded.
		/// </summary>
		private Image GetButton(XmlNode n, string TempPath, string node)
		{
			Image RetImage = null;

			try
			{
				string sFile = n.SelectSingleNode(node).InnerText;

				if (!sFile.Equals(""))
				{
					System.IO.FileStream fp = new System.IO.FileStream(System.IO.Path.Combine(TempPath, sFile), System.IO.FileMode.Open);
					// An image made by Image.FromStream needs its stream to stay open for as long
					// as the image is used. Copying it into a new Bitmap and disposing the
					// original lets the next line close the file.
					using (Image StreamImage = Image.FromStream(fp))
						RetImage = new Bitmap(StreamImage);
					fp.Close();
				}
			}
			catch (Exception)
			{
			}

			return RetImage;
		}

		private Image GetUpButton(XmlNode n, string TempPath)
		{
			return GetButton(n, TempPath, "Up");
		}
		private Image GetDownButton(XmlNode n, string TempPath)
		{
			return GetButton(n, TempPath, "Down");
		}
		private Image GetOverButton(XmlNode n, string TempPath)
		{
			return GetButton(n, TempPath, "Over");
		}
		private Image GetGrayButton(XmlNode n, string TempPath)
		{
			return GetButton(n, TempPath, "Grayed");
		}
		private Image GetInactiveButton(XmlNode n, string TempPath)
		{
			return GetButton(n, TempPath, "Inactive");
		}

		private Image GetAltUpButton(XmlNode n, string TempPath)
		{
			return GetButton(n, TempPath, "Alt_Up");
		}
		private Image GetAltDownButton(XmlNode n, string TempPath)
		{
			return GetButton(n, TempPath, "Alt_Down");
		}
		private Image GetAltOverButton(XmlNode n, string TempPath)
		{
			return GetButton(n, TempPath, "Alt_Over");
		}
		private Image GetAltGrayButton(XmlNode n, string TempPath)
		{
			return GetButton(n, TempPath, "Alt_Grayed");
		}



		/// <summary>
		/// StoreButtonInfo overwrites every cached field, so the returned button reflects only this
		/// element.
		/// </summary>
		public PictureButtonAligned ParsePictureButtonAligned(XmlNode n, string TempPath)
		{
			ClearButtonInfo();

			// store info
			StoreButtonInfo(n, TempPath);

			// create button
			return GetPictureButtonAligned();
		}

		/// <summary>
		/// Sets up the button the same way as GetPictureButton, plus the right and bottom offsets,
		/// which stay -1 when the element had no XRight or YBottom attribute.
		/// </summary>
		public PictureButtonAligned GetPictureButtonAligned()
		{
			PictureButtonAligned newButton = new PictureButtonAligned();
			newButton.Alignment = StringAlignment.Near;
			newButton.LineAlignment = StringAlignment.Center;
			newButton.TabStop = false;
			newButton.Name = _name;
			newButton.Location = _location;
			newButton.Size = _size;

			newButton.ImageButtonNormal = _imageButtonNormal;
			newButton.ImageButtonMouseDown = _imageButtonMouseDown;
			newButton.ImageButtonMouseEnter = _imageButtonMouseEnter;
			newButton.ImageButtonDisabled = _imageButtonDisabled;

			newButton.Caption = _textCaption;
			newButton.TextColor = _textColor;
			newButton.TextRectangle = _textRect;

			newButton.XRight = _xRight;
			newButton.YBottom = _yBottom;

			try
			{
				newButton.TextFont = _textFont;
			}
			catch (Exception)
			{
			}

			return newButton;
		}

		public VelraLor.Buttons.PictureButton ParsePictureButton(XmlNode n, string TempPath)
		{
			ClearButtonInfo();

			// store info
			StoreButtonInfo(n, TempPath);

			// create button
			return GetPictureButton();
		}

		/// <summary>
		/// Text is left-aligned and vertically centered, and tab stops are off. The normal,
		/// pressed, hover and disabled images come from the Up, Down, Over and Grayed elements.
		/// </summary>
		public VelraLor.Buttons.PictureButton GetPictureButton()
		{
			VelraLor.Buttons.PictureButton newButton = new VelraLor.Buttons.PictureButton();
			newButton.Alignment = StringAlignment.Near;
			newButton.LineAlignment = StringAlignment.Center;

			newButton.TabStop = false;
			newButton.Name = _name;
			newButton.Location = _location;
			newButton.Size = _size;

			newButton.ImageButtonNormal = _imageButtonNormal;
			newButton.ImageButtonMouseDown = _imageButtonMouseDown;
			newButton.ImageButtonMouseEnter = _imageButtonMouseEnter;
			newButton.ImageButtonDisabled = _imageButtonDisabled;

			newButton.Caption = _textCaption;
			newButton.TextColor = _textColor;
			newButton.TextRectangle = _textRect;

			try
			{
				newButton.TextFont = _textFont;
			}
			catch (Exception)
			{
			}

			return newButton;
		}


		public VelraLor.Buttons.PictureListBoxButton ParsePictureListBoxButton(XmlNode n, string TempPath)
		{
			ClearButtonInfo();

			// store info
			StoreButtonInfo(n, TempPath);

			// create button
			return GetPictureListBoxButton();
		}

		/// <summary>
		/// This is the only builder that uses the Title section and the Alt_* images. Checked and
		/// Data start cleared, and disabled text and titles draw in black.
		/// </summary>
		public VelraLor.Buttons.PictureListBoxButton GetPictureListBoxButton()
		{
			VelraLor.Buttons.PictureListBoxButton newButton = new VelraLor.Buttons.PictureListBoxButton();
			newButton.Alignment = StringAlignment.Near;
			newButton.Checked = false;
			newButton.Data = null;
			newButton.LineAlignment = StringAlignment.Center;
			newButton.TabStop = false;
			newButton.TextColorDisabled = Color.Black;
			newButton.TitleLineAlignment = StringAlignment.Center;
			newButton.TitleColorDisabled = Color.Black;

			newButton.Name = _name;
			newButton.Location = _location;
			newButton.Size = _size;

			newButton.ImageButtonNormal = _imageButtonNormal;
			newButton.ImageButtonMouseDown = _imageButtonMouseDown;
			newButton.ImageButtonMouseEnter = _imageButtonMouseEnter;
			newButton.ImageButtonDisabled = _imageButtonDisabled;
			
			try
			{
				newButton.ImageButtonNormal2 = _imageButtonAltNormal;
				newButton.ImageButtonMouseDown2 = _imageButtonAltMouseDown;
				newButton.ImageButtonMouseEnter2 = _imageButtonAltMouseEnter;
				newButton.ImageButtonDisabled2 = _imageButtonAltDisabled;
			}
			catch (Exception)
			{
			}

			newButton.Caption = _textCaption;
			newButton.TextColor = _textColor;
			newButton.TextRectangle = _textRect;

			newButton.TitleText = _titleCaption;
			newButton.TitleColor = _titleColor;
			newButton.TitleRectangle = _titleRect;

			try
			{
				newButton.TextFont = _textFont;
				newButton.TitleFont = _titleFont;
			}
			catch (Exception)
			{
			}

			return newButton;
		}



		public VelraLor.Buttons.PictureDeviceBoxButton ParsePictureDeviceBoxButton(XmlNode n, string TempPath)
		{
			ClearButtonInfo();

			// store info
			StoreButtonInfo(n, TempPath);

			// create button
			return GetPictureDeviceBoxButton();
		}

		/// <summary>
		/// Maps the shared images onto device-box states: Up to active unselected, Down to active
		/// selected, Over to active hover, Grayed to inactive, and Inactive to inactive hover.
		/// </summary>
		public VelraLor.Buttons.PictureDeviceBoxButton GetPictureDeviceBoxButton()
		{
			VelraLor.Buttons.PictureDeviceBoxButton newButton = new VelraLor.Buttons.PictureDeviceBoxButton();
			newButton.Name = _name;
			newButton.Location = _location;
			newButton.Size = _size;

			newButton.ImageButtonActiveUnselectedUp = _imageButtonNormal;
			newButton.ImageButtonActiveSelected = _imageButtonMouseDown;
			newButton.ImageButtonActiveUnselectedOver = _imageButtonMouseEnter;
			newButton.ImageButtonInactiveUp = _imageButtonDisabled;
			newButton.ImageButtonInactiveOver = _imageButtonInactive;

			newButton.Caption = _textCaption;
			newButton.TextColor = _textColor;
			newButton.TextRectangle = _textRect;

			try
			{
				newButton.TextFont = _textFont;
			}
			catch (Exception)
			{
			}
			
			return newButton;
		}



		public ButtonsEx.BitmapButton ParseBitmapButton(XmlNode n, string TempPath)
		{
			ClearButtonInfo();

			// store info
			StoreButtonInfo(n, TempPath);

			// create button
			return GetBitmapButton();
		}

		/// <summary>
		/// The caption, color and font go onto the standard Text, ForeColor and Font properties,
		/// and the text rectangle is not used.
		/// </summary>
		public ButtonsEx.BitmapButton GetBitmapButton()
		{
			ButtonsEx.BitmapButton newButton = new ButtonsEx.BitmapButton();
			newButton.Name = _name;
			newButton.Location = _location;
			newButton.Size = _size;

			newButton.ImageButtonNormal = _imageButtonNormal;
			newButton.ImageButtonMouseDown = _imageButtonMouseDown;
			newButton.ImageButtonMouseEnter = _imageButtonMouseEnter;
			newButton.ImageButtonDisabled = _imageButtonDisabled;

			newButton.Text = _textCaption;
			newButton.ForeColor = _textColor;
			try
			{
				newButton.Font = _textFont;
			}
			catch (Exception)
			{
			}
			
			return newButton;
		}



		/// <summary>
		/// Passes an empty TempPath, so any image file names in the element are combined with an
		/// empty folder. The label uses none of the image fields.
		/// </summary>
		public System.Windows.Forms.Label ParseLabel(XmlNode n)
		{
			ClearButtonInfo();

			// store info
			StoreButtonInfo(n, "");

			// create button
			return GetLabel();
		}

		public System.Windows.Forms.Label GetLabel()
		{
			// The transparent background lets the label show whatever its parent paints behind it.
			// The label gets no name or text rectangle.
			System.Windows.Forms.Label newButton = new System.Windows.Forms.Label();
			newButton.BackColor = Color.Transparent;
			newButton.Text = _textCaption;
			newButton.ForeColor = _textColor;
			newButton.Location = _location;
			newButton.Size = _size;
			try
			{
				newButton.Font = _textFont;
			}
			catch (Exception)
			{
			}
			return newButton;
		}



		/// <summary>
		/// Each reader handles its own failures, so one bad attribute does not stop the rest. Every
		/// field is overwritten, and fields the element does not mention take the readers'
		/// defaults.
		/// </summary>
		public void StoreButtonInfo(XmlNode n, string TempPath)
		{
			_name = GetName(n);
			_location = GetLocation(n);
			_size = GetSize(n);

			_imageButtonNormal = GetUpButton(n, TempPath);
			_imageButtonMouseDown = GetDownButton(n, TempPath);
			_imageButtonMouseEnter = GetOverButton(n, TempPath);
			_imageButtonDisabled = GetGrayButton(n, TempPath);

			_imageButtonInactive = GetInactiveButton(n, TempPath);

			_imageButtonAltNormal = GetAltUpButton(n, TempPath);
			_imageButtonAltMouseDown = GetAltDownButton(n, TempPath);
			_imageButtonAltMouseEnter = GetAltOverButton(n, TempPath);
			_imageButtonAltDisabled = GetAltGrayButton(n, TempPath);

			_textCaption = GetTextCaption(n, "Text");
			_textColor = GetTextColor(n, "Text");
			_textRect = GetTextRect(n, "Text");
			_textFont = GetTextFont(n, "Text");

			_titleCaption = GetTextCaption(n, "Title");
			_titleColor = GetTextColor(n, "Title");
			_titleRect = GetTextRect(n, "Title");
			_titleFont = GetTextFont(n, "Title");

			_xRight = GetRightAlignedPos(n);
			_yBottom = GetBottomAlignedPos(n);
		}

		public Scale9Button()
		{
			ClearButtonInfo();
		}
	}
}
