/*
 * Asks whether to go on with an item in a protected media format, offering Yes, No and a checkbox
 * to remember the choice. Show first reads the remembered flag from the shared settings store.
 * When the flag is set, the dialog is built but never shown and Yes is returned. Otherwise the
 * dialog runs modally and its outcome is written back under the same key. The item constructor
 * fills in the localized texts before inserting the item name into the message.
 */
using System.Drawing;
using System.Windows.Forms;
using VelraLor.LabelsEx;

namespace SlingShotGUI
{
	/// <summary>
	/// Summary description for MessageBoxProtectedMediaFormat.
	/// </summary>
	public class MessageBoxProtectedMediaFormat : Form
	{
		/// <summary>
		/// Key under which the remember flag is kept in SettingsStore.
		/// </summary>
		private const string DialogID = "MessageBoxProtectedMediaFormat";
		private static string ProtectedMediaFormat
		{
			get
			{
				return TalleMex.Util.Localization.Localizer.GetString("ProtectedMediaFormat");
			}
		}
		
		private System.Windows.Forms.CheckBox checkBox;
		private System.Windows.Forms.Button buttonNo;
		private System.Windows.Forms.Button buttonYes;
		private LanguageLabel labelMessage;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public MessageBoxProtectedMediaFormat()
		{
			InitializeComponent();
			Scale();
		}

		private void Scale()
		{
			float scale = SlingShot.Program.GetScale(this);

			SlingShot.Program.ScaleChildControls(this, scale);
		}

		public MessageBoxProtectedMediaFormat(string itemDisplayName)
		{
			InitializeComponent();

			// Init puts the raw localized message in the label, so it must run before the
			// formatted text is assigned or it would overwrite it.
			this.Init();
			// The item name replaces any {0} placeholder in the localized text.
			this.labelMessage.Text = string.Format(ProtectedMediaFormat, itemDisplayName);

		}

		public void Init()
		{
			this.Text = TalleMex.Util.Localization.Localizer.GetString("WarningText");
			this.labelMessage.Text = TalleMex.Util.Localization.Localizer.GetString("ProtectedMediaFormat");
			
			this.checkBox.Text = TalleMex.Util.Localization.Localizer.GetString("ApplyThisSelection1");
			this.buttonNo.Text = TalleMex.Util.Localization.Localizer.GetString("NoText");
			this.buttonYes.Text = TalleMex.Util.Localization.Localizer.GetString("YesText");
		}

		/// <summary>
		/// Once the remember box has been ticked and Yes chosen, later calls skip the dialog and return Yes.
		/// </summary>
		public static DialogResult Show(IWin32Window owner, string itemDisplayName)
		{
			MessageBoxProtectedMediaFormat form = 
				new MessageBoxProtectedMediaFormat(itemDisplayName);

			form.checkBox.Checked = 
				SettingsStore.Instance.GetBoolValue(DialogID);

			DialogResult retVal = DialogResult.Yes;

			// if checkbox not checked, show dialog
			if (!form.checkBox.Checked)
			{
				// The Yes and No buttons carry DialogResult values, so either one closes the
				// dialog with that result; closing by the window's close box returns Cancel, which
				// stores false.
				retVal = form.ShowDialog(owner);

				// Stored only when Yes was chosen; the store keeps it only for the process
				// lifetime.
				SettingsStore.Instance.SetValue(DialogID, form.checkBox.Checked && retVal == DialogResult.Yes);
			}

			return retVal;
		}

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MessageBoxProtectedMediaFormat));
			this.checkBox = new System.Windows.Forms.CheckBox();
			this.buttonNo = new System.Windows.Forms.Button();
			this.buttonYes = new System.Windows.Forms.Button();
			this.labelMessage = new VelraLor.LabelsEx.LanguageLabel();
			this.SuspendLayout();
			// 
			// checkBox
			// 
			this.checkBox.Location = new System.Drawing.Point(8, 80);
			this.checkBox.Name = "checkBox";
			this.checkBox.Size = new System.Drawing.Size(368, 24);
			this.checkBox.TabIndex = 7;
			// 
			// buttonNo
			// 
			this.buttonNo.DialogResult = System.Windows.Forms.DialogResult.No;
			this.buttonNo.Location = new System.Drawing.Point(304, 120);
			this.buttonNo.Name = "buttonNo";
			this.buttonNo.TabIndex = 6;
			// 
			// buttonYes
			// 
			this.buttonYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.buttonYes.Location = new System.Drawing.Point(216, 120);
			this.buttonYes.Name = "buttonYes";
			this.buttonYes.TabIndex = 5;
			// 
			// labelMessage
			// 
			this.labelMessage.Location = new System.Drawing.Point(8, 8);
			this.labelMessage.Name = "labelMessage";
			this.labelMessage.Size = new System.Drawing.Size(368, 72);
			this.labelMessage.TabIndex = 4;
			// 
			// MessageBoxProtectedMediaFormat
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(384, 150);
			this.Controls.Add(this.checkBox);
			this.Controls.Add(this.buttonNo);
			this.Controls.Add(this.buttonYes);
			this.Controls.Add(this.labelMessage);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "MessageBoxProtectedMediaFormat";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);

		}
		#endregion
	}
}
