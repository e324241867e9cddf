/*
 * Shows a borderless, centered splash form over a background image, with version, vendor,
 * protection and rights text beside localized captions. The constructor builds the labels, fills
 * them from Localizer, then scales them through SlingShot.Program. The form starts fully
 * transparent, and a timer that is already running when the form is created makes it opaque on its
 * first tick. Callers can replace label text through the string properties.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VelraLor.LabelsEx;
using TalleMex.Util;
using TalleMex.Util.Localization;

namespace SlingShotGUI
{
	/// <summary>
	/// Summary description for SplashWindow.
	/// </summary>
	public class SplashWindow : Form
	{
		private LanguageLabel labelVersion;
		private LanguageLabel labelVersionTitle;
		private LanguageLabel labelDistributedBy;
		private LanguageLabel labelDistributedByTitle;
		private LanguageLabel labelProtectedBy;
		private LanguageLabel labelRights;
		private LanguageLabel labelInitiating;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// InitializeComponent creates this timer enabled with a 1 ms interval and adds it to
		/// components, so disposing the form also disposes the timer.
		/// </summary>
		public System.Windows.Forms.Timer timerOpacity;

		/// <summary>
		/// Init never sets this label, so it shows "1.0.0" unless Version is assigned.
		/// </summary>
		public string Version
		{
			get { return labelVersion.Text; }
			set { labelVersion.Text = value; }
		}
		/// <summary>
		/// Like Vendor and ProtectedBy, this reads and writes the label's Text directly, so a value
		/// set after construction overrides the localized string from Init.
		/// </summary>
		public string Rights
		{
			get { return labelRights.Text; }
			set { labelRights.Text = value; }
		}
		public string Vendor
		{
			get { return labelDistributedBy.Text; }
			set { labelDistributedBy.Text = value; }
		}
		public string ProtectedBy
		{
			get { return labelProtectedBy.Text; }
			set { labelProtectedBy.Text = value; }
		}

		public SplashWindow()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// InitializeComponent must run first, since Init and Scale use the labels it creates.
			// Values later set through Rights, Vendor or ProtectedBy replace the localized text
			// from Init.
			Init();
			Scale();
		}

		private void Init()
		{
			// set some strings
			labelVersionTitle.Text = Localizer.GetString("VersionColon");

			labelRights.Text = Localizer.GetString("TalvetraCopyright");
			labelDistributedBy.Text = Localizer.GetString("DistributedBy");
			labelDistributedByTitle.Text = Localizer.GetString("DistributedByTitle");
			labelProtectedBy.Text = Localizer.GetString("ProtectedBy");
			// labelInitiating has no public property, so this localized text is the only text it
			// shows.
			labelInitiating.Text = Localizer.GetString("Initiating");
		}

		/// <summary>
		/// AutoScale is off and the labels sit at fixed pixel positions, so the factor that
		/// GetScale returns for this form is passed to ScaleChildControls for the child controls.
		/// </summary>
		private void Scale()
		{
			// Scale the Fixed Layout
			float fScale = SlingShot.Program.GetScale(this);
			SlingShot.Program.ScaleChildControls(this, fScale);
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components holds only timerOpacity; the labels are in Controls and are disposed
				// by base.Dispose.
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SplashWindow));
			this.labelVersion = new VelraLor.LabelsEx.LanguageLabel();
			this.labelVersionTitle = new VelraLor.LabelsEx.LanguageLabel();
			this.labelDistributedBy = new VelraLor.LabelsEx.LanguageLabel();
			this.labelDistributedByTitle = new VelraLor.LabelsEx.LanguageLabel();
			this.labelProtectedBy = new VelraLor.LabelsEx.LanguageLabel();
			this.labelRights = new VelraLor.LabelsEx.LanguageLabel();
			this.labelInitiating = new VelraLor.LabelsEx.LanguageLabel();
			this.timerOpacity = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// labelVersion
			// 
			this.labelVersion.BackColor = System.Drawing.Color.Transparent;
			this.labelVersion.Font = new System.Drawing.Font("Verdana", 6.75F);
			this.labelVersion.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.labelVersion.Location = new System.Drawing.Point(64, 120);
			this.labelVersion.Name = "labelVersion";
			this.labelVersion.Size = new System.Drawing.Size(304, 16);
			this.labelVersion.TabIndex = 3;
			this.labelVersion.Text = "1.0.0";
			// 
			// labelVersionTitle
			// 
			this.labelVersionTitle.BackColor = System.Drawing.Color.Transparent;
			this.labelVersionTitle.Font = new System.Drawing.Font("Verdana", 6.75F);
			this.labelVersionTitle.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.labelVersionTitle.Location = new System.Drawing.Point(8, 120);
			this.labelVersionTitle.Name = "labelVersionTitle";
			this.labelVersionTitle.Size = new System.Drawing.Size(48, 16);
			this.labelVersionTitle.TabIndex = 2;
			// 
			// labelDistributedBy
			// 
			this.labelDistributedBy.BackColor = System.Drawing.Color.Transparent;
			this.labelDistributedBy.Font = new System.Drawing.Font("Verdana", 6.75F);
			this.labelDistributedBy.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.labelDistributedBy.Location = new System.Drawing.Point(96, 144);
			this.labelDistributedBy.Name = "labelDistributedBy";
			this.labelDistributedBy.Size = new System.Drawing.Size(48, 16);
			this.labelDistributedBy.TabIndex = 5;
			// 
			// labelDistributedByTitle
			// 
			this.labelDistributedByTitle.BackColor = System.Drawing.Color.Transparent;
			this.labelDistributedByTitle.Font = new System.Drawing.Font("Verdana", 6.75F);
			this.labelDistributedByTitle.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.labelDistributedByTitle.Location = new System.Drawing.Point(8, 144);
			this.labelDistributedByTitle.Name = "labelDistributedByTitle";
			this.labelDistributedByTitle.Size = new System.Drawing.Size(80, 16);
			this.labelDistributedByTitle.TabIndex = 4;
			// 
			// labelProtectedBy
			// 
			this.labelProtectedBy.BackColor = System.Drawing.Color.Transparent;
			this.labelProtectedBy.Font = new System.Drawing.Font("Verdana", 6.75F);
			this.labelProtectedBy.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.labelProtectedBy.Location = new System.Drawing.Point(8, 160);
			this.labelProtectedBy.Name = "labelProtectedBy";
			this.labelProtectedBy.Size = new System.Drawing.Size(371, 21);
			this.labelProtectedBy.TabIndex = 6;
			// 
			// labelRights
			// 
			this.labelRights.BackColor = System.Drawing.Color.Transparent;
			this.labelRights.Font = new System.Drawing.Font("Verdana", 6.75F);
			this.labelRights.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.labelRights.Location = new System.Drawing.Point(8, 208);
			this.labelRights.Name = "labelRights";
			this.labelRights.Size = new System.Drawing.Size(368, 32);
			this.labelRights.TabIndex = 7;
			// 
			// labelInitiating
			// 
			this.labelInitiating.BackColor = System.Drawing.Color.Transparent;
			this.labelInitiating.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.labelInitiating.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.labelInitiating.Location = new System.Drawing.Point(8, 184);
			this.labelInitiating.Name = "labelInitiating";
			this.labelInitiating.Size = new System.Drawing.Size(83, 16);
			this.labelInitiating.TabIndex = 8;
			// 
			// timerOpacity
			// 
			this.timerOpacity.Enabled = true;
			this.timerOpacity.Interval = 1;
			this.timerOpacity.Tick += new System.EventHandler(this.timerOpacity_Tick);
			// 
			// SplashWindow
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(400, 250);
			this.Controls.Add(this.labelInitiating);
			this.Controls.Add(this.labelRights);
			this.Controls.Add(this.labelProtectedBy);
			this.Controls.Add(this.labelDistributedBy);
			this.Controls.Add(this.labelDistributedByTitle);
			this.Controls.Add(this.labelVersion);
			this.Controls.Add(this.labelVersionTitle);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "SplashWindow";
			this.Opacity = 0;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SplashWindow";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The form is created with Opacity 0 and this timer already enabled, so the window stays
		/// invisible until the first tick shows it fully. Disabling the timer here makes that
		/// happen only once.
		/// </summary>
		private void timerOpacity_Tick(object sender, System.EventArgs e)
		{
			this.Opacity = 1.0;
			timerOpacity.Enabled = false;
		}
	}
}
