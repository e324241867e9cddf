/*
 * A skin section that adds two profile picture buttons, one for adding and one for removing, to
 * what Scale9Section loads from its XML node, and hosts them as child controls. Callers reach them
 * through AddProfileButton and RemoveProfileButton, which stay null until InitFromXmlNode has run.
 * The handlers wired there pass presses, releases and double-clicks to the base class's caption
 * logic, so the caption area can drag, maximize or restore the parent form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using VelraLor.Buttons;

namespace SlingShotGUI.Tools.Scale9
{
	public class Scale9ButtonListSection : Scale9Section 
	{
		private PictureButtonAligned _add_profile_btn;
		private PictureButtonAligned _remove_profile_btn; 

		public VelraLor.Buttons .PictureButton AddProfileButton
		{
			get
			{
				return _add_profile_btn;
			}
		}

		public VelraLor.Buttons .PictureButton RemoveProfileButton 
		{
			get
			{
				return _remove_profile_btn;
			}
		}


		private System.ComponentModel.Container components = null;

		public Scale9ButtonListSection()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.Size = new System.Drawing.Size(300, 300);
			this.Text = "Scale9ButtonListSection";
		}
		/// <summary>
		/// Builds the two profile buttons from the section's Button nodes named AddProfile and
		/// RemoveProfile, and lets presses on the section reach the caption handling.
		/// </summary>
		public override void InitFromXmlNode(System.Xml.XmlNode n, string TempPath)
		{
			// The base call must come first because it sets Section, the caption rectangle and the
			// background before the buttons are layered on top.
			base.InitFromXmlNode(n, TempPath);

			Scale9Button parser = new Scale9Button();
			_add_profile_btn = parser.ParsePictureButtonAligned(n.SelectSingleNode("Button[@name='AddProfile']"), TempPath);
			_remove_profile_btn = parser.ParsePictureButtonAligned(n.SelectSingleNode("Button[@name='RemoveProfile']"), TempPath);
			this.Controls.Add(_add_profile_btn);
			this.Controls.Add(_remove_profile_btn);

			// A press either starts a window drag or completes a double-click, and a release
			// resets the stored press position so the next press cannot pair with a stale one.
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseDown);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mouseUp);
			this.DoubleClick += new System.EventHandler(this.mouseDblClick);
		}

		#region Mouse Events
		private void mouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			MouseClicked(e.X, e.Y);
		}

		private void mouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ClearMousePosition();
		}

		private void mouseDblClick(object sender, System.EventArgs e)
		{
			DoDoubleClick();
		}
		#endregion
		
	}
}
