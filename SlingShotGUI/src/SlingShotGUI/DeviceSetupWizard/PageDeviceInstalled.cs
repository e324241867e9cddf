/*
 * Final page of the device setup flow: the host calls setInstallationSuccess to choose which
 * localized result the label shows, and Finish only raises ClickFinish so the host can close.
 */
using System;
using System.Windows.Forms;
using TalleMex.DeviceManager;
using TalleMex.Util.Localization;

namespace SlingShotGUI.DeviceSetupWizard
{
	/// <summary>
	/// Last page: says whether the client was installed on the device; Finish closes.
	/// </summary>
	public class PageDeviceInstalled : UserControl
	{
		public event EventHandler ClickFinish;

		private DeviceIdGeneric deviceId = null;
		private VelraLor.LabelsEx.LanguageLabel labelMessage;
		private Button buttonFinish;

		/// <summary>
		/// The device the result is about.
		/// </summary>
		public DeviceIdGeneric DeviceID
		{
			set { deviceId = value; }
		}

		public PageDeviceInstalled()
		{
			labelMessage = new VelraLor.LabelsEx.LanguageLabel();
			labelMessage.Location = new System.Drawing.Point(16, 16);
			// No text is set here, so the label stays empty until setInstallationSuccess is
			// called.
			labelMessage.Size = new System.Drawing.Size(390, 160);

			buttonFinish = new Button();
			buttonFinish.Location = new System.Drawing.Point(316, 200);
			buttonFinish.Text = Localizer.GetString("Finish");
			buttonFinish.Click += new EventHandler(buttonFinish_Click);

			Controls.Add(labelMessage);
			Controls.Add(buttonFinish);
		}

		public void setInstallationSuccess(bool success)
		{
			// true picks the installed message, false the not-installed one; a later call replaces
			// the text.
			labelMessage.Text = Localizer.GetString(success ? "DeviceClientInstalled" : "DeviceClientNotInstalled");
		}

		private void buttonFinish_Click(object sender, EventArgs e)
		{
			if (ClickFinish != null)
				ClickFinish(this, e);
		}
	}
}
