/*
 * A wizard page built in code: a localized instruction above a Continue button whose click is only
 * passed on through ClickContinue, so the host decides what comes next.
 */
using System;
using System.Windows.Forms;
using TalleMex.Util.Localization;

namespace SlingShotGUI.DeviceSetupWizard
{
	/// <summary>
	/// Asks the user to accept the installation on the device, then Continue.
	/// </summary>
	public class PageConfirmOnDevice : UserControl
	{
		public event EventHandler ClickContinue;

		private VelraLor.LabelsEx.LanguageLabel labelMessage;
		private Button buttonContinue;

		public PageConfirmOnDevice()
		{
			labelMessage = new VelraLor.LabelsEx.LanguageLabel();
			labelMessage.Location = new System.Drawing.Point(16, 16);
			labelMessage.Size = new System.Drawing.Size(390, 160);
			labelMessage.Text = Localizer.GetString("ConfirmOnDeviceText");

			buttonContinue = new Button();
			buttonContinue.Location = new System.Drawing.Point(316, 200);
			buttonContinue.Text = Localizer.GetString("Continue");
			buttonContinue.Click += new EventHandler(buttonContinue_Click);

			Controls.Add(labelMessage);
			Controls.Add(buttonContinue);
		}

		/// <summary>
		/// Re-raises the button's Click with the page as sender and the original args; with no
		/// subscriber the click does nothing.
		/// </summary>
		private void buttonContinue_Click(object sender, EventArgs e)
		{
			if (ClickContinue != null)
				ClickContinue(this, e);
		}
	}
}
