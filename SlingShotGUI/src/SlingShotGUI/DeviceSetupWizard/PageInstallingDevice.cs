/*
 * A progress page built in code: a localized label, a FenteVia control used as a bar, and a Cancel
 * button that only raises ClickCancel. The timer is public and is not started here; each tick
 * while the host runs it moves the bar, and the host sets the final value itself.
 */
using System;
using System.Windows.Forms;
using TalleMex.Util.Localization;

namespace SlingShotGUI.DeviceSetupWizard
{
	/// <summary>
	/// Shown while the client is sent to the device. The wizard starts timerProgress, which
	/// moves the bar towards (never to) 100 until the wizard fills it at the upload's end.
	/// </summary>
	public class PageInstallingDevice : UserControl
	{
		public event EventHandler ClickCancel;

		public System.Windows.Forms.Timer timerProgress;
		public FenteVia.FenteVia fenteVia;
		private VelraLor.LabelsEx.LanguageLabel labelMessage;
		private Button buttonCancel;
		/// <summary>
		/// Owns the timer, so disposing the page disposes it too.
		/// </summary>
		private System.ComponentModel.IContainer components = new System.ComponentModel.Container();

		public PageInstallingDevice()
		{
			labelMessage = new VelraLor.LabelsEx.LanguageLabel();
			labelMessage.Location = new System.Drawing.Point(16, 16);
			labelMessage.Size = new System.Drawing.Size(390, 80);
			labelMessage.Text = Localizer.GetString("InstallingDeviceClientText");

			fenteVia = new FenteVia.FenteVia();
			fenteVia.Location = new System.Drawing.Point(16, 110);
			fenteVia.Size = new System.Drawing.Size(390, 64);
			fenteVia.Value = 0;

			timerProgress = new System.Windows.Forms.Timer(components);
			// At 5 per tick every 500 ms, the bar goes from 0 to 95 in 19 ticks, about 9.5
			// seconds.
			timerProgress.Interval = 500;
			timerProgress.Tick += new EventHandler(timerProgress_Tick);

			buttonCancel = new Button();
			buttonCancel.Location = new System.Drawing.Point(316, 200);
			buttonCancel.Text = Localizer.GetString("Cancel");
			buttonCancel.Click += new EventHandler(buttonCancel_Click);

			Controls.Add(labelMessage);
			Controls.Add(fenteVia);
			Controls.Add(buttonCancel);
		}

		private void timerProgress_Tick(object sender, EventArgs e)
		{
			// From 0 the steps are 5, 10 up to 95 and then stop; a value set off that grid, such
			// as 93, still gets one more step to 98.
			if (fenteVia.Value < 95)
			{
				fenteVia.Value = fenteVia.Value + 5;
			}
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			if (ClickCancel != null)
				ClickCancel(this, e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
