/*
 * Shows one portable device's name, total capacity and free space on a black panel. The
 * constructor builds the labels and two hidden device pictures, then Init loads the localized
 * captions. The caller then sets DeviceGeneric and calls FillFields, which queries the device,
 * shows the flash or mobile picture and writes the sizes. Every size is shown in MB or GB by the
 * same threshold rule, using localized unit and format strings read from Localizer at each use.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;

using System.Windows.Forms;
using TalleMex.DeviceManager;
using TalleMex.Util.Localization;


namespace VelraLor.DeviceInfo
{
	/// <summary>
	/// Panel describing one portable device; assign DeviceGeneric, then call FillFields to show its
	/// name, capacity and free space.
	/// </summary>
	public class DeviceInfo : System.Windows.Forms.UserControl
	{
		private VelraLor.LabelsEx.LanguageLabel lblNameCaption;
		private VelraLor.LabelsEx.LanguageLabel lblTotalCapacityCaption;
		private VelraLor.LabelsEx.LanguageLabel lblFreeSpaceCaption;
		private VelraLor.LabelsEx.LanguageLabel lblName;
		private VelraLor.LabelsEx.LanguageLabel lblFreeSpace;
		/// <summary>
		/// Both pictures sit at the same spot and start hidden; FillFields makes at most one of
		/// them visible.
		/// </summary>
		private PictureBox pbImageMobile;
		private PictureBox pbImageFlash;
		private VelraLor.LabelsEx.LanguageLabel lblTotalCapacity;
		private Label labelDevice;

		/// <summary>
		/// Read on each use, so a language change applies at the next FillFields call.
		/// </summary>
		private static string TotalCapacityForFlashFormat
		{
			get { return Localizer.GetString("TotalCapacityForFlashFormat"); }
		}

		private static string TotalCapacityForPhoneFormat
		{
			get { return Localizer.GetString("TotalCapacityForPhoneFormat"); }
		}

		private static string GBText
		{
			get { return Localizer.GetString("GBText"); }
		}

		private static string MBText
		{
			get { return Localizer.GetString("MBText"); }
		}

		/// <summary>
		/// Stays null until the caller assigns it, and FillFields does nothing while it is null.
		/// </summary>
		private DeviceGeneric deviceGeneric;

		public DeviceGeneric DeviceGeneric
		{
			get { return deviceGeneric; }
			set { deviceGeneric = value; }
		}

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public DeviceInfo()
		{
			// InitializeComponent must run first, since Init writes to labels that it creates.
			InitializeComponent();
			Init();
		}

		/// <summary>
		/// Public so captions can be reloaded after the language changes.
		/// </summary>
		public void Init()
		{
			// Overwrites English designer defaults such as "Name:"; labelDevice has no designer
			// text, so its caption comes only from here.
			lblNameCaption.Text = Localizer.GetString("NameText");
			lblTotalCapacityCaption.Text = Localizer.GetString("TotalCapacityText");
			lblFreeSpaceCaption.Text = Localizer.GetString("FreeSpaceText");
			labelDevice.Text = Localizer.GetString("DeviceText");
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is disposed only on an explicit Dispose call, not from a finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DeviceInfo));
			this.pbImageMobile = new System.Windows.Forms.PictureBox();
			this.lblNameCaption = new VelraLor.LabelsEx.LanguageLabel();
			this.lblTotalCapacityCaption = new VelraLor.LabelsEx.LanguageLabel();
			this.lblFreeSpaceCaption = new VelraLor.LabelsEx.LanguageLabel();
			this.lblFreeSpace = new VelraLor.LabelsEx.LanguageLabel();
			this.lblTotalCapacity = new VelraLor.LabelsEx.LanguageLabel();
			this.lblName = new VelraLor.LabelsEx.LanguageLabel();
			this.pbImageFlash = new System.Windows.Forms.PictureBox();
			this.labelDevice = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// pbImageMobile
			// 
			this.pbImageMobile.BackColor = System.Drawing.Color.Transparent;
			this.pbImageMobile.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbImageMobile.BackgroundImage")));
			this.pbImageMobile.Image = ((System.Drawing.Image)(resources.GetObject("pbImageMobile.Image")));
			this.pbImageMobile.Location = new System.Drawing.Point(200, 8);
			this.pbImageMobile.Name = "pbImageMobile";
			this.pbImageMobile.Size = new System.Drawing.Size(64, 88);
			this.pbImageMobile.TabIndex = 0;
			this.pbImageMobile.TabStop = false;
			this.pbImageMobile.Visible = false;
			// 
			// lblNameCaption
			// 
			this.lblNameCaption.BackColor = System.Drawing.Color.Transparent;
			this.lblNameCaption.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.lblNameCaption.ForeColor = System.Drawing.Color.White;
			this.lblNameCaption.Location = new System.Drawing.Point(280, 24);
			this.lblNameCaption.Name = "lblNameCaption";
			this.lblNameCaption.Size = new System.Drawing.Size(64, 23);
			this.lblNameCaption.TabIndex = 1;
			this.lblNameCaption.Text = "Name:";
			// 
			// lblTotalCapacityCaption
			// 
			this.lblTotalCapacityCaption.BackColor = System.Drawing.Color.Transparent;
			this.lblTotalCapacityCaption.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.lblTotalCapacityCaption.ForeColor = System.Drawing.Color.White;
			this.lblTotalCapacityCaption.Location = new System.Drawing.Point(48, 96);
			this.lblTotalCapacityCaption.Name = "lblTotalCapacityCaption";
			this.lblTotalCapacityCaption.Size = new System.Drawing.Size(120, 32);
			this.lblTotalCapacityCaption.TabIndex = 2;
			this.lblTotalCapacityCaption.Text = "Total Capacity:";
			// 
			// lblFreeSpaceCaption
			// 
			this.lblFreeSpaceCaption.BackColor = System.Drawing.Color.Transparent;
			this.lblFreeSpaceCaption.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.lblFreeSpaceCaption.ForeColor = System.Drawing.Color.White;
			this.lblFreeSpaceCaption.Location = new System.Drawing.Point(48, 136);
			this.lblFreeSpaceCaption.Name = "lblFreeSpaceCaption";
			this.lblFreeSpaceCaption.Size = new System.Drawing.Size(104, 32);
			this.lblFreeSpaceCaption.TabIndex = 3;
			this.lblFreeSpaceCaption.Text = "Free Space:";
			// 
			// lblFreeSpace
			// 
			this.lblFreeSpace.BackColor = System.Drawing.Color.Transparent;
			this.lblFreeSpace.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.lblFreeSpace.ForeColor = System.Drawing.Color.White;
			this.lblFreeSpace.Location = new System.Drawing.Point(168, 136);
			this.lblFreeSpace.Name = "lblFreeSpace";
			this.lblFreeSpace.Size = new System.Drawing.Size(288, 32);
			this.lblFreeSpace.TabIndex = 6;
			this.lblFreeSpace.Text = "{0} GB";
			// 
			// lblTotalCapacity
			// 
			this.lblTotalCapacity.BackColor = System.Drawing.Color.Transparent;
			this.lblTotalCapacity.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.lblTotalCapacity.ForeColor = System.Drawing.Color.White;
			this.lblTotalCapacity.Location = new System.Drawing.Point(168, 96);
			this.lblTotalCapacity.Name = "lblTotalCapacity";
			this.lblTotalCapacity.Size = new System.Drawing.Size(376, 40);
			this.lblTotalCapacity.TabIndex = 5;
			this.lblTotalCapacity.Text = "{0} GB (Internal memory: {1} GB / External memory: {0})";
			// 
			// lblName
			// 
			this.lblName.BackColor = System.Drawing.Color.Transparent;
			this.lblName.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.lblName.ForeColor = System.Drawing.Color.White;
			this.lblName.Location = new System.Drawing.Point(344, 24);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(216, 56);
			this.lblName.TabIndex = 4;
			this.lblName.Text = "<Name>";
			// 
			// pbImageFlash
			// 
			this.pbImageFlash.BackColor = System.Drawing.Color.Black;
			this.pbImageFlash.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbImageFlash.BackgroundImage")));
			this.pbImageFlash.Image = ((System.Drawing.Image)(resources.GetObject("pbImageFlash.Image")));
			this.pbImageFlash.Location = new System.Drawing.Point(200, 8);
			this.pbImageFlash.Name = "pbImageFlash";
			this.pbImageFlash.Size = new System.Drawing.Size(64, 88);
			this.pbImageFlash.TabIndex = 7;
			this.pbImageFlash.TabStop = false;
			this.pbImageFlash.Visible = false;
			// 
			// labelDevice
			// 
			this.labelDevice.BackColor = System.Drawing.Color.Transparent;
			this.labelDevice.Font = new System.Drawing.Font("Times New Roman", 26.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelDevice.ForeColor = System.Drawing.Color.White;
			this.labelDevice.Location = new System.Drawing.Point(8, 8);
			this.labelDevice.Name = "labelDevice";
			this.labelDevice.Size = new System.Drawing.Size(184, 56);
			this.labelDevice.TabIndex = 8;
			this.labelDevice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// DeviceInfo
			// 
			this.BackColor = System.Drawing.Color.Black;
			this.Controls.Add(this.labelDevice);
			this.Controls.Add(this.pbImageMobile);
			this.Controls.Add(this.pbImageFlash);
			this.Controls.Add(this.lblFreeSpace);
			this.Controls.Add(this.lblTotalCapacity);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.lblFreeSpaceCaption);
			this.Controls.Add(this.lblTotalCapacityCaption);
			this.Controls.Add(this.lblNameCaption);
			this.ForeColor = System.Drawing.Color.Black;
			this.Name = "DeviceInfo";
			this.Size = new System.Drawing.Size(624, 184);
			this.ResumeLayout(false);
		}
		#endregion


		public void FillFields()
		{
			// With no device assigned the labels keep their previous text.
			if (DeviceGeneric == null)
				return;
			// Layout is suspended so the label updates cause one layout pass instead of several.
			SuspendLayout();
			// Free space is read across all storage, while capacity is also read per storage type
			// so the phone branch can show internal and external parts separately.
			double freeSpace = DeviceGeneric.getDeviceFreeSpaceMB(DeviceStorage.StorageType.All);
			double internalCapacity = (DeviceGeneric.getDeviceTotalSpaceMB(DeviceStorage.StorageType.Internal));
			double externalCapacity = (DeviceGeneric.getDeviceTotalSpaceMB(DeviceStorage.StorageType.External));
			double totalCapacity = DeviceGeneric.getDeviceTotalSpaceMB(DeviceStorage.StorageType.All);
			DeviceType devType = DeviceGeneric.getDeviceType();
			// Flash is checked first, so a type with both flash and mobile bits set is shown as a
			// flash drive.
			if ((devType & (DeviceType.FlashDrive) ) != 0)
			{
				pbImageFlash.Visible = true;
				pbImageMobile.Visible = false;
				// Values under 1024 MB stay in MB; larger ones are shown in GB, e.g. 3584 MB
				// becomes 3.5 GB.
				double totalCapValue = (totalCapacity < 1024.0) ? (totalCapacity) : (totalCapacity / 1024.0);
				totalCapValue = Math.Round(totalCapValue, 2);
				string totalCapUnit = (totalCapacity < 1024.0) ? (MBText) : (GBText);
				// The localized flash format takes the rounded value as {0} and the unit as {1}.
				lblTotalCapacity.Text = String.Format(TotalCapacityForFlashFormat, totalCapValue, totalCapUnit);
			}
			else if ((devType & (DeviceType.Phone | DeviceType.PELRINOR | DeviceType.BREW)) != 0)
			{
				// Reached for phone, PELRINOR or BREW types; any other type leaves the pictures
				// and lblTotalCapacity unchanged, though the name and free space are still
				// refreshed below.
				pbImageMobile.Visible = true;
				pbImageFlash.Visible = false;
				double totalValue = totalCapacity < 1024 ? totalCapacity : totalCapacity / 1024.0;
				totalValue = Math.Round(totalValue, 2);
				string totalUnit = totalCapacity < 1024 ? MBText : GBText;

				// Each part picks its unit on its own, so 512 MB internal stays "512 MB" while
				// 2048 MB external becomes "2 GB".
				double internalValue = internalCapacity < 1024 ? internalCapacity : internalCapacity / 1024.0;
				internalValue = Math.Round(internalValue, 2);
				string internalUnit = internalCapacity < 1024 ? MBText : GBText;

				double externalValue = externalCapacity < 1024 ? externalCapacity : externalCapacity / 1024.0;
				externalValue = Math.Round(externalValue, 2);
				string externalUnit = externalCapacity < 1024 ? MBText : GBText;
				// The localized phone format must take six arguments in this order: total, unit,
				// internal, unit, external, unit.
				lblTotalCapacity.Text = String.Format(TotalCapacityForPhoneFormat, totalValue, totalUnit, internalValue, internalUnit, externalValue, externalUnit);

			}
			lblName.Text = DeviceGeneric.getDisplayName();
			// For example 1500 MB gives 1.46484375, rounded to 1.46 GB, and exactly 1024 MB shows
			// as 1 GB.
			double freeSpaceValue = freeSpace < 1024.0 ? freeSpace : (freeSpace / 1024.0);
			freeSpaceValue = Math.Round(freeSpaceValue, 2);
			string freeSpaceUnit = (freeSpace < 1024.0) ? (MBText) : (GBText);
			// Free space uses the same MB/GB rule for every device type, rounded to two decimals.
			lblFreeSpace.Text = String.Format("{0} {1}", freeSpaceValue, freeSpaceUnit);
			// Passing false resumes without forcing an immediate layout; the early return above
			// happens before SuspendLayout, so suspend and resume stay paired.
			ResumeLayout(false);
		}
	}
}
