/*
 * First page of the device setup flow, built in code: a localized explanation and two buttons,
 * Install and Cancel, each of which only raises its own event so the host decides what happens.
 */
using System;
using System.Windows.Forms;
using TalleMex.Util.Localization;

namespace SlingShotGUI.DeviceSetupWizard
{
	/// <summary>
	/// First page: the device lacks the program's client; Install or Cancel.
	/// </summary>
	public class PageNewDevice : UserControl
	{
		public event EventHandler ClickInstall;
		public event EventHandler ClickCancel;

		private VelraLor.LabelsEx.LanguageLabel labelMessage;
		private Button buttonInstall;
		private Button buttonCancel;

		public PageNewDevice()
		{
			labelMessage = new VelraLor.LabelsEx.LanguageLabel();
			labelMessage.Location = new System.Drawing.Point(16, 16);
			labelMessage.Size = new System.Drawing.Size(390, 160);
			labelMessage.Text = Localizer.GetString("InstallDeviceClientText");

			buttonInstall = new Button();
			// Install sits 92 pixels left of Cancel, which takes the x 316 position used by the
			// single buttons on the other pages.
			buttonInstall.Location = new System.Drawing.Point(224, 200);
			buttonInstall.Text = Localizer.GetString("Install");
			buttonInstall.Click += new EventHandler(buttonInstall_Click);

			buttonCancel = new Button();
			buttonCancel.Location = new System.Drawing.Point(316, 200);
			buttonCancel.Text = Localizer.GetString("Cancel");
			buttonCancel.Click += new EventHandler(buttonCancel_Click);

			Controls.Add(labelMessage);
			Controls.Add(buttonInstall);
			Controls.Add(buttonCancel);
		}

		/// <summary>
		/// Raises ClickInstall with the page as sender; nothing happens if no one subscribed.
		/// </summary>
		private void buttonInstall_Click(object sender, EventArgs e)
		{
			if (ClickInstall != null)
				ClickInstall(this, e);
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			if (ClickCancel != null)
				ClickCancel(this, e);
		}
	}
}
