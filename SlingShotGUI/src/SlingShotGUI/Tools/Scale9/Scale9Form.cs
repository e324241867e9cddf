/*
 * A form laid out as a nine-slice grid. Four gridline values from the skin XML fix the width of
 * the left and right columns and the height of the top and bottom rows, while the middle column
 * and row stretch with the form. InitializeFromXmlNode reads those values and creates one
 * Scale9Section subclass per Section node, chosen by its control attribute. It then derives the
 * minimum size from the sections' MinWidth and MinHeight and positions them. Every later size
 * change re-runs SetSectionPositions, so corner cells keep their size while the edges and middle
 * grow or shrink.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using TalleMex.Util;

namespace SlingShotGUI.Tools.Scale9
{
	public class Scale9Form : System.Windows.Forms.Form
	{
		/// <summary>
		/// Nine slots filled in XML order, not by grid position; unused slots stay null, so every
		/// loop over the array skips nulls.
		/// </summary>
		private Scale9Section[] Sections;

        /// <summary>
        /// _x1 and _y1 are the left column width and top row height; _x2 and _y2 are the right
        /// column width and bottom row height, measured from the far edges.
        /// </summary>
        private int _x1, _x2, _y1, _y2;
		protected void SetSectionPositions()
		{
			// Example: a client area of 800x600 with _x1=10, _x2=20, _y1=30, _y2=40 gives inner
			// (10, 30, 770, 530), so TopRight lands at (780, 0) sized 20x30 and BottomMid at (10,
			// 560) sized 770x40.
			Rectangle inner = new Rectangle(_x1, _y1, 
				this.ClientRectangle.Right - _x1 - _x2,
				this.ClientRectangle.Bottom - _y1 - _y2);
			foreach (Scale9Section sec in Sections)
			{
				if (sec == null)
					continue;
				if (sec.Section == Scale9Section.ScaleSection.TopLeft)
				{
					sec.Location = new Point(0, 0);
					sec.Size = new Size (_x1, _y1);
				}
				else if (sec.Section == Scale9Section.ScaleSection.TopMid)
				{
					sec.Location = new Point (_x1, 0);
					sec.Size = new Size (inner.Width, _y1);
				}
				else if (sec.Section == Scale9Section.ScaleSection.TopRight)
				{
					sec.Location = new Point (inner.Right, 0);
					sec.Size = new Size (_x2, _y1);
				}
				else if (sec.Section == Scale9Section.ScaleSection.MidLeft)
				{
					sec.Location = new Point(0, inner.Top);
					sec.Size = new Size (_x1, inner.Height);
				}
				else if (sec.Section == Scale9Section.ScaleSection.Middle)
				{
					sec.Location = new Point(inner.Left, inner.Top);
					sec.Size = new Size (inner.Width, inner.Height);
				}
				else if (sec.Section == Scale9Section.ScaleSection.MidRight)
				{
					sec.Location = new Point(inner.Right, inner.Top);
					sec.Size = new Size (_x2, inner.Height);
				}
				else if (sec.Section == Scale9Section.ScaleSection.BottomLeft)
				{
					sec.Location = new Point(0, inner.Bottom);
					sec.Size = new Size (_x1, _y2);
				}
				else if (sec.Section == Scale9Section.ScaleSection.BottomMid)
				{
					sec.Location = new Point(inner.Left, inner.Bottom);
					sec.Size = new Size (inner.Width, _y2);
				}
				else if (sec.Section == Scale9Section.ScaleSection.BottomRight)
				{
					sec.Location = new Point(inner.Right, inner.Bottom);
					sec.Size = new Size (_x2, _y2);
				}
				// Update after Invalidate paints each section immediately instead of waiting for
				// queued paint messages.
				sec.Invalidate ();
                sec.Update();
			}
		}
		public Scale9Section GetSection (Scale9Section.ScaleSection s)
		{
			// Returns the first section with the given position, or null when none was loaded for
			// it.
			Scale9Section found = null;
			foreach (Scale9Section sec in Sections)
			{
				if (sec ==null)
				{
					continue;
				}
				if (sec.Section == s)
				{
					found = sec;
					break;
				}
			}
			return found;
		}

		private Size GetMinimumSize ()
		{
			// The gridline bands give the fixed part; the stretching middle row and column then
			// add the largest minimum that any of their sections asks for.
			Size minsize = new Size (0, 0);
			minsize.Height = _y1 + _y2;
			minsize.Width = _x1 + _x2;

			Scale9Section top = GetSection(Scale9Section.ScaleSection.TopMid );
			Scale9Section mid = GetSection(Scale9Section.ScaleSection.Middle);
			Scale9Section bot = GetSection(Scale9Section.ScaleSection.BottomMid);
			Scale9Section left = GetSection(Scale9Section.ScaleSection.MidLeft);
			Scale9Section right= GetSection(Scale9Section.ScaleSection.MidRight);

			// Wanted utmost Y coord
			int my = 0;
			int ly = 0;
			int ry = 0;

			// Wanted utmost x coord
			int mx = 0;
			int xmax = 0;
			int bx = 0;

			if (top != null) 
			{				
				xmax = Math.Max (top.MinWidth, 0);
			}
			if (mid != null) 
			{
				mx = Math.Max (mid.MinWidth, 0);
				my = Math.Max (mid.MinHeight, 0);
			}
			if (bot != null) 
			{
				bx = Math.Max (bot.MinWidth, 0);
			}
			if (left != null) 
			{
				ly = Math.Max (left.MinHeight, 0);
			}
			if (right != null) 
			{
				ry = Math.Max (right.MinHeight, 0);
			}			
			
			// Example: gridlines 10, 20, 30, 40 and MinHeight 150, 200, 250 for MidLeft, Middle
			// and MidRight give a height of 70 + 250 = 320; negative minimums count as 0.
			minsize.Height += Math.Max (ly, Math.Max (my, ry));
			minsize.Width += Math.Max (xmax, Math.Max(mx, bx));

			return minsize;
		}

		public Scale9Form()
		{
			Sections = new Scale9Section[9];
            
			// Holds only until a skin is loaded; InitializeFromXmlNode replaces it with the value
			// from GetMinimumSize.
			base.MinimumSize = new System.Drawing.Size(490, 600);
			// set up double buffering and background repaint (I hope)
			base.SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer, true);
			base.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
			base.SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
			// ResizeRedraw repaints the whole form on every resize, not just the newly exposed
			// strip.
			base.SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw, true);
		}

		public virtual bool InitializeFromXmlNode (XmlNode n, string TempPath)
		{
			Logger.Write ("Loading form");
			int seccount = 0;
			XmlNode ngrid = n.SelectSingleNode ("Gridlines");
			
			// Gridlines and all four of its children must be present and numeric, otherwise a
			// NullReferenceException or FormatException reaches the caller.
			_x1 = Convert.ToInt32 (ngrid.SelectSingleNode ("X1").InnerText);
			_y1 = Convert.ToInt32 (ngrid.SelectSingleNode ("Y1").InnerText);
			
			_x2 = Convert.ToInt32 (ngrid.SelectSingleNode ("X2").InnerText);
			_y2 = Convert.ToInt32 (ngrid.SelectSingleNode ("Y2").InnerText);
			
			XmlNodeList slist;
			slist = n.SelectNodes ("Section");
			foreach (XmlNode nsec in slist)
			{
				// Check the section type
				string sectype = nsec.Attributes.GetNamedItem("control").InnerText;
				if (sectype.Equals ("SectionButtonList"))
				{
					Sections[seccount] = new Scale9ButtonListSection();
				}
				else if (sectype.Equals ("SectionProfileList"))
				{
					Sections[seccount] = new Scale9ProfileListSection();
				}
				else if (sectype.Equals ("SectionMediaAndDevices"))
				{
					Sections[seccount] = new Scale9MediaDevicesSection();
				}
				else if (sectype.Equals ("SectionPanels"))
				{
					Sections[seccount] = new Scale9WorkspaceSection();
				}
				else
				{
					// Any other control value gets a plain section that has only a background and
					// a caption area.
					Sections[seccount] = new Scale9Section();
				}
				// At most nine Section nodes fit the array; a tenth throws
				// IndexOutOfRangeException.
				Sections[seccount].InitFromXmlNode (nsec, TempPath);
				this.Controls.Add (Sections[seccount]);
				Logger.Write ("Loaded section " + Sections[seccount].Section.ToString ());
				seccount ++;
			}
			// Refresh minimum size
			this.MinimumSize = GetMinimumSize ();
			// The minimum size and positions are computed only after every section exists, since
			// both read the sections' settings and the gridlines.
			SetSectionPositions ();
			
			return true;
		}

		protected override void OnSizeChanged(EventArgs e)
		{
		    // This also runs before any skin is loaded, when every slot is null and the gridlines
		    // are zero, so the null checks make it a no-op; repositioning before the base call
		    // lets SizeChanged handlers see the laid-out sections.
		    SetSectionPositions ();

            base.OnSizeChanged (e);
		}
	}
}
