/*
 * Shows a message in a borderless modal window that draws its own caption. A top panel can be
 * dragged to move the window and holds minimize and close buttons; an OK button sits below. Show
 * builds the dialog from the message and blocks until it closes. The OK and close buttons share
 * one handler that closes the form. Init sets the localized OK caption, and Scale asks the program
 * for this form's factor and applies it to the child controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VelraLor.LabelsEx;

namespace SlingShotGUI
{
	/// <summary>
	/// Summary description for MessageBox.
	/// </summary>
	public partial class MessageBoxOK : Form
	{
		#region Private Fields

		private ButtonsEx.BitmapButton bitmapButtonClose;
		private ButtonsEx.BitmapButton bitmapButtonMinimize;
		private ButtonsEx.BitmapButton bitmapButtonOK;
		private LanguageLabel labelMessage;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Point where the mouse was pressed inside the caption panel; an X of -1 marks that no
		/// drag is in progress.
		/// </summary>
		private Point mousePosition;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.Windows.Forms.Panel panelCaption;
		private System.Windows.Forms.Panel panelControl;

		#endregion Private Fields

		#region Internal Methods

		public void Init()
		{
			this.bitmapButtonOK.Text = TalleMex.Util.Localization.Localizer.GetString("OK");
		}

		private void Scale()
		{
			float scale = SlingShot.Program.GetScale(this);

			SlingShot.Program.ScaleChildControls(this, scale);
		}

		#endregion Internal Methods

		#region Public Methods

		public static void Show(IWin32Window owner, string message)
		{
			MessageBoxOK messageBox = new MessageBoxOK(message);
			messageBox.ShowDialog(owner);
		}

		#endregion

		#region Event Handling

		private void mouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The window moves with the cursor, so the press point stays fixed relative to the
			// panel and each move shifts the form by the cursor's offset from it: pressed at
			// (10,5) and moved to (14,7), the form goes 4 right and 2 down.
			if (mousePosition.X != -1)
			{
				int deltaX = e.X - mousePosition.X;
				int deltaY = e.Y - mousePosition.Y;
				
				this.Left = this.Left + deltaX;
				this.Top = this.Top + deltaY;
			}
		}

		private void mouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			mousePosition.X = e.X;
			mousePosition.Y = e.Y;
		}

		private void mouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Only X is reset, because the move handler checks X alone.
			mousePosition.X = -1;
		}

		#endregion

		#region Designer auto generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MessageBoxOK));
			this.panelCaption = new System.Windows.Forms.Panel();
			this.panelControl = new System.Windows.Forms.Panel();
			this.bitmapButtonClose = new ButtonsEx.BitmapButton(this.components);
			this.bitmapButtonMinimize = new ButtonsEx.BitmapButton(this.components);
			this.bitmapButtonOK = new ButtonsEx.BitmapButton(this.components);
			this.labelMessage = new VelraLor.LabelsEx.LanguageLabel();
			this.panelCaption.SuspendLayout();
			this.panelControl.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelCaption
			// 
			this.panelCaption.BackColor = System.Drawing.Color.Transparent;
			this.panelCaption.Controls.Add(this.panelControl);
			this.panelCaption.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelCaption.Location = new System.Drawing.Point(0, 0);
			this.panelCaption.Name = "panelCaption";
			this.panelCaption.Size = new System.Drawing.Size(360, 32);
			this.panelCaption.TabIndex = 0;
			this.panelCaption.MouseUp += new MouseEventHandler(mouseUp);
			this.panelCaption.MouseMove += new MouseEventHandler(mouseMove);
			this.panelCaption.MouseDown += new MouseEventHandler(mouseDown);
			// 
			// panelControl
			// 
			this.panelControl.BackColor = System.Drawing.Color.Transparent;
			this.panelControl.Controls.Add(this.bitmapButtonClose);
			this.panelControl.Controls.Add(this.bitmapButtonMinimize);
			this.panelControl.Location = new System.Drawing.Point(306, 0);
			this.panelControl.Name = "panelControl";
			this.panelControl.Size = new System.Drawing.Size(54, 32);
			this.panelControl.TabIndex = 5;
			// 
			// bitmapButtonClose
			// 
			this.bitmapButtonClose.BackColor = System.Drawing.Color.Transparent;
			this.bitmapButtonClose.Image = ((System.Drawing.Image)(resources.GetObject("bitmapButtonClose.Image")));
			this.bitmapButtonClose.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("bitmapButtonClose.ImageButtonDisabled")));
			this.bitmapButtonClose.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("bitmapButtonClose.ImageButtonMouseDown")));
			this.bitmapButtonClose.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapButtonClose.ImageButtonMouseEnter")));
			this.bitmapButtonClose.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("bitmapButtonClose.ImageButtonNormal")));
			this.bitmapButtonClose.Location = new System.Drawing.Point(27, 6);
			this.bitmapButtonClose.Name = "bitmapButtonClose";
			this.bitmapButtonClose.Size = new System.Drawing.Size(21, 21);
			this.bitmapButtonClose.TabIndex = 2;
			this.bitmapButtonClose.Click += new System.EventHandler(this.bitmapButtonClose_Click);
			// 
			// bitmapButtonMinimize
			// 
			this.bitmapButtonMinimize.BackColor = System.Drawing.Color.Transparent;
			this.bitmapButtonMinimize.Image = ((System.Drawing.Image)(resources.GetObject("bitmapButtonMinimize.Image")));
			this.bitmapButtonMinimize.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("bitmapButtonMinimize.ImageButtonDisabled")));
			this.bitmapButtonMinimize.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("bitmapButtonMinimize.ImageButtonMouseDown")));
			this.bitmapButtonMinimize.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapButtonMinimize.ImageButtonMouseEnter")));
			this.bitmapButtonMinimize.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("bitmapButtonMinimize.ImageButtonNormal")));
			this.bitmapButtonMinimize.Location = new System.Drawing.Point(3, 6);
			this.bitmapButtonMinimize.Name = "bitmapButtonMinimize";
			this.bitmapButtonMinimize.Size = new System.Drawing.Size(21, 21);
			this.bitmapButtonMinimize.TabIndex = 3;
			this.bitmapButtonMinimize.Click += new System.EventHandler(this.bitmapButtonMinimize_Click);
			// 
			// bitmapButtonOK
			// 
			this.bitmapButtonOK.BackColor = System.Drawing.Color.Transparent;
			this.bitmapButtonOK.Image = ((System.Drawing.Image)(resources.GetObject("bitmapButtonOK.Image")));
			this.bitmapButtonOK.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("bitmapButtonOK.ImageButtonDisabled")));
			this.bitmapButtonOK.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("bitmapButtonOK.ImageButtonMouseDown")));
			this.bitmapButtonOK.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapButtonOK.ImageButtonMouseEnter")));
			this.bitmapButtonOK.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("bitmapButtonOK.ImageButtonNormal")));
			this.bitmapButtonOK.Location = new System.Drawing.Point(248, 205);
			this.bitmapButtonOK.Name = "bitmapButtonOK";
			this.bitmapButtonOK.Size = new System.Drawing.Size(104, 40);
			this.bitmapButtonOK.TabIndex = 1;
			this.bitmapButtonOK.Click += new System.EventHandler(this.bitmapButtonClose_Click);
			// 
			// labelMessage
			// 
			this.labelMessage.BackColor = System.Drawing.Color.Transparent;
			this.labelMessage.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(204)));
			this.labelMessage.Location = new System.Drawing.Point(16, 48);
			this.labelMessage.Name = "labelMessage";
			this.labelMessage.Size = new System.Drawing.Size(328, 136);
			this.labelMessage.TabIndex = 2;
			this.labelMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// MessageBoxOK
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(360, 250);
			this.Controls.Add(this.labelMessage);
			this.Controls.Add(this.bitmapButtonOK);
			this.Controls.Add(this.panelCaption);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "MessageBoxOK";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Mobile Media Message";
			this.panelCaption.ResumeLayout(false);
			this.panelControl.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private void bitmapButtonClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void bitmapButtonMinimize_Click(object sender, System.EventArgs e)
		{
			this.WindowState = FormWindowState.Minimized;
		}
	}
}
