/*
 * Gives a control a disabled look by covering it with a panel that shows a snapshot of the
 * control. Form must be set first, which sizes the panel and adds it to the control. MakeFormImage
 * captures the picture, and setting IsEnable to false shows it, darkened if IsGray is true.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using TalleMex.Util;

namespace SlingShotGUI.Disable
{						
	public class Disabler
	{
		private Control form = null;
		private Panel disablePanel = new Panel();
		private Image formImage = null;
		private bool _isEnable = true;
		private bool _isGray = false;

		public event PaintEventHandler Paint
		{
			add
			{
				disablePanel.Paint += value;
			}
			remove
			{
				disablePanel.Paint -= value;
			}
		}

		public bool IsGray
		{
			get
			{
				return _isGray;
			}

			set
			{
				_isGray = value;
			}
		}

		public Disabler()
		{
			disablePanel.Location = new Point(0, 0);
			disablePanel.Visible = false;
		}

		public bool IsEnable
		{
			get
			{
				return _isEnable;
			}

			set
			{
				_isEnable = value;

				if(_isEnable)
				{
					Enable();
				}
				else
				{
					Disable();
				}
			}
		}

		public void Invalidate()
		{
			disablePanel.Invalidate();
		}

		public Control Form
		{
			set
			{
				form = value;
				// The size is copied once, so a later resize of the control does not resize the
				// panel.
				disablePanel.Size = form.Size;

				if(!form.Controls.Contains(disablePanel))
				{
					form.Controls.Add(disablePanel);
				}
			}
		}

		public void MakeFormImage()
		{
			// Captures only when no snapshot is held, so an old image stays until ResetFormImage
			// clears it.
			if(formImage==null)
			{
				try
				{
					Graphics gp = form.CreateGraphics();
					IntPtr ParenthDC = gp.GetHdc();

					IntPtr MemHDC = Win32.CreateCompatibleDC(ParenthDC);
					IntPtr hBitmap = Win32.CreateCompatibleBitmap(ParenthDC, form.Width, form.Height);

					Win32.SelectObject(MemHDC, hBitmap);
					// BitBlt transfers the control's area from the window DC into the memory
					// bitmap, and FromHbitmap then builds a managed Image from that bitmap.
					Win32.BitBlt(MemHDC,0,0,form.Width, form.Height,ParenthDC, 0,0,0x00CC0020);

					formImage = Image.FromHbitmap(hBitmap);

					Win32.DeleteDC(MemHDC);
					Win32.DeleteObject(hBitmap);
					gp.ReleaseHdc(ParenthDC);
				}
				catch(Exception e)
				{
					// On failure the snapshot stays null, so Disable later shows nothing.
					Logger.Write(e);
					Logger.Write("Win32Error = {0}", Marshal.GetLastWin32Error());
					formImage = null;
				}
			}
		}

		public void ResetFormImage()
		{
			formImage = null;
		}

		private void Disable()
		{
			if(formImage!=null)
			{
				// The tint is drawn into the snapshot itself, so repeated disables with IsGray
				// darken the same image again until it is reset.
				if(_isGray)
				{
					Graphics g = Graphics.FromImage(formImage);
					SolidBrush sb = new SolidBrush(Color.FromArgb(170, Color.Black));

					g.FillRectangle(sb, 0, 0, formImage.Width, formImage.Height);
				}

				disablePanel.BackgroundImage = formImage;
				disablePanel.Visible = true;
				disablePanel.BringToFront();				
			}
		}

		private void Enable()
		{
			form.Refresh();

			disablePanel.Visible = false;
		}
	}
}
