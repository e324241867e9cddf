/*
 * Shows five stacked rows of media groups, each a panel holding a localized caption label and a
 * check picture, and lets the user toggle and hover them. Each row keeps two private flags,
 * enabled and checked, which the click handlers, hover handlers and properties all read. The check
 * picture's visibility mirrors the checked flag. A click on an enabled row flips both, then raises
 * onItemCheckedChanged through _onItemCheckedChanged with the new state. Hover handlers swap the
 * caption between the enter and leave colours, while the Enabled setters apply the grey colour
 * that hover then leaves alone. The constructor must run InitializeComponent before Init and the
 * colour reset, since both touch the labels it creates.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using TalleMex.Util.Localization;
using System.Resources;

namespace Gui
{
	/// <summary>
	/// Five clickable rows, one per ItemType. Each row's panel, label and check picture share one
	/// Click handler, so a click anywhere in the row toggles that item once. Rows are stacked with
	/// Dock Top, 5 rows of 54 px filling the 270 px height.
	/// </summary>
	public class MediaGroupsCheckedListBox : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Music is 0 and the rest follow in declaration order. Hosts storing these values depend
		/// on that order.
		/// </summary>
		public enum ItemType{Music = 0, Photos, Video, Contacts, Calendar};

		/// <summary>
		/// Handlers receive the toggled item and its checked state as it stands after the toggle,
		/// not before.
		/// </summary>
		public delegate void onItemCheckedChangedDelegate(ItemType itemType, bool check);
		/// <summary>
		/// Raised only through _onItemCheckedChanged. A null field means no subscribers, and
		/// raising is then skipped.
		/// </summary>
		public event onItemCheckedChangedDelegate onItemCheckedChanged;
		/// <summary>
		/// Raises onItemCheckedChanged for the given item and state. It is public, so callers
		/// outside this control can raise the event without changing any row.
		/// </summary>
		public void _onItemCheckedChanged(ItemType itemType, bool check)
		{
			// With no subscribers nothing is raised. A click still changes the state.
			if(onItemCheckedChanged != null)
				onItemCheckedChanged(itemType, check);
		}
		/// <summary>
		/// Each row is one panel docked Top, and its Visible value decides whether the row takes up
		/// space in the stack.
		/// </summary>
		private System.Windows.Forms.Panel panelPhotos;
		private System.Windows.Forms.Panel panelMusic;
		private System.Windows.Forms.Panel panelVideo;
		private System.Windows.Forms.Panel panelContacts;
		private System.Windows.Forms.Panel panelCalendar;
		/// <summary>
		/// These pictures are the visible half of each checked flag. A shown picture means checked,
		/// a hidden one means unchecked.
		/// </summary>
		private System.Windows.Forms.PictureBox pictureBoxVPhotos;
		private System.Windows.Forms.PictureBox pictureBoxVVideo;
		private System.Windows.Forms.PictureBox pictureBoxVCalendar;
		private System.Windows.Forms.PictureBox pictureBoxVMusic;
		private System.Windows.Forms.PictureBox pictureBoxVContacts;
		private VelraLor.LabelsEx.LanguageLabel labelPhotos;
		private VelraLor.LabelsEx.LanguageLabel labelMusic;
		private VelraLor.LabelsEx.LanguageLabel labelVideo;
		private VelraLor.LabelsEx.LanguageLabel labelContacts;
		private VelraLor.LabelsEx.LanguageLabel labelCalendar;
	
		/// <summary>
		/// Written to a label by MouseEnter only while its row is enabled. Changing the field later
		/// affects only the next hover.
		/// </summary>
		private System.Drawing.Color labelsForeColorEnter = Color.FromArgb(255, 128, 0);
		/// <summary>
		/// Same RGB values the designer writes on every label, so the constructor reset changes
		/// nothing visible unless this default changes.
		/// </summary>
		private System.Drawing.Color labelsForeColorLeave = Color.FromArgb(64, 64, 64);
		/// <summary>
		/// Applied only by the constructor and the Enabled setters when a row is disabled. No
		/// property exposes it, so hosts cannot change it.
		/// </summary>
		private System.Drawing.Color labelsForeColorDisabled = Color.Gray;
		
		/// <summary>
		/// The enabled flags gate both clicks and hover. All start true, so every row responds
		/// until a host clears one.
		/// </summary>
		private bool photosEnabled = true;
		private bool musicEnabled = true;
		private bool videoEnabled = true;
		private bool contactsEnabled = true;
		private bool calendarEnabled = true;

		/// <summary>
		/// The checked flags start true to match the designer's visible check pictures. Only the
		/// click handlers and the Checked setters write them.
		/// </summary>
		private bool photosChecked = true;
		private bool musicChecked = true;
		private bool videoChecked = true;
		private bool contactsChecked = true;
		private bool calendarChecked = true;


		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public MediaGroupsCheckedListBox()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
	
			// Must follow InitializeComponent, because the labels do not exist before it runs. Any
			// captions set by the designer are replaced by localized text.
			Init();

			// The designer hard-codes the leave colour on every label. Re-applying it from the
			// fields here makes the enabled defaults and the field colours decide the starting
			// look.
			labelPhotos.ForeColor = photosEnabled ? labelsForeColorLeave : labelsForeColorDisabled;
			labelMusic.ForeColor = musicEnabled ? labelsForeColorLeave : labelsForeColorDisabled;
			labelVideo.ForeColor = videoEnabled ? labelsForeColorLeave : labelsForeColorDisabled;
			labelContacts.ForeColor = contactsEnabled ? labelsForeColorLeave : labelsForeColorDisabled;
			labelCalendar.ForeColor = calendarEnabled ? labelsForeColorLeave : labelsForeColorDisabled;
		}

		/// <summary>
		/// Called from the constructor. The captions fetched here stay in place until something
		/// else sets Text on the labels.
		/// </summary>
		private void Init()
		{
			labelVideo.Text = Localizer.GetString("VIDEOCAPS");
			labelPhotos.Text = Localizer.GetString("PHOTOSCAPS");
			labelMusic.Text = Localizer.GetString("MUSICCAPS");
			labelContacts.Text = Localizer.GetString("CONTACTSCAPS");
			labelCalendar.Text = Localizer.GetString("CALENDARCAPS");
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed here. The child controls are disposed by the
			// base class through the Controls collection.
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MediaGroupsCheckedListBox));
			this.panelPhotos = new System.Windows.Forms.Panel();
			this.labelPhotos = new VelraLor.LabelsEx.LanguageLabel();
			this.pictureBoxVPhotos = new System.Windows.Forms.PictureBox();
			this.panelMusic = new System.Windows.Forms.Panel();
			this.labelMusic = new VelraLor.LabelsEx.LanguageLabel();
			this.pictureBoxVMusic = new System.Windows.Forms.PictureBox();
			this.panelVideo = new System.Windows.Forms.Panel();
			this.labelVideo = new VelraLor.LabelsEx.LanguageLabel();
			this.pictureBoxVVideo = new System.Windows.Forms.PictureBox();
			this.panelContacts = new System.Windows.Forms.Panel();
			this.labelContacts = new VelraLor.LabelsEx.LanguageLabel();
			this.pictureBoxVContacts = new System.Windows.Forms.PictureBox();
			this.panelCalendar = new System.Windows.Forms.Panel();
			this.labelCalendar = new VelraLor.LabelsEx.LanguageLabel();
			this.pictureBoxVCalendar = new System.Windows.Forms.PictureBox();
			this.panelPhotos.SuspendLayout();
			this.panelMusic.SuspendLayout();
			this.panelVideo.SuspendLayout();
			this.panelContacts.SuspendLayout();
			this.panelCalendar.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelPhotos
			// 
			this.panelPhotos.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelPhotos.BackgroundImage")));
			this.panelPhotos.Controls.Add(this.labelPhotos);
			this.panelPhotos.Controls.Add(this.pictureBoxVPhotos);
			this.panelPhotos.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelPhotos.Location = new System.Drawing.Point(0, 0);
			this.panelPhotos.Name = "panelPhotos";
			this.panelPhotos.Size = new System.Drawing.Size(400, 54);
			this.panelPhotos.TabIndex = 0;
			this.panelPhotos.Click += new System.EventHandler(this.labelPhotos_Click);
			this.panelPhotos.MouseEnter += new System.EventHandler(this.labelPhotos_MouseEnter);
			this.panelPhotos.MouseLeave += new System.EventHandler(this.labelPhotos_MouseLeave);
			// 
			// labelPhotos
			// 
			this.labelPhotos.BackColor = System.Drawing.Color.Transparent;
			this.labelPhotos.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.labelPhotos.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(64)), ((System.Byte)(64)));
			this.labelPhotos.Location = new System.Drawing.Point(144, 10);
			this.labelPhotos.Name = "labelPhotos";
			this.labelPhotos.Size = new System.Drawing.Size(112, 32);
			this.labelPhotos.TabIndex = 1;
			this.labelPhotos.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelPhotos.Click += new System.EventHandler(this.labelPhotos_Click);
			this.labelPhotos.MouseEnter += new System.EventHandler(this.labelPhotos_MouseEnter);
			this.labelPhotos.MouseLeave += new System.EventHandler(this.labelPhotos_MouseLeave);
			// 
			// pictureBoxVPhotos
			// 
			this.pictureBoxVPhotos.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxVPhotos.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxVPhotos.Image")));
			this.pictureBoxVPhotos.Location = new System.Drawing.Point(264, 10);
			this.pictureBoxVPhotos.Name = "pictureBoxVPhotos";
			this.pictureBoxVPhotos.Size = new System.Drawing.Size(48, 32);
			this.pictureBoxVPhotos.TabIndex = 0;
			this.pictureBoxVPhotos.TabStop = false;
			this.pictureBoxVPhotos.Click += new System.EventHandler(this.labelPhotos_Click);
			this.pictureBoxVPhotos.MouseEnter += new System.EventHandler(this.labelPhotos_MouseEnter);
			this.pictureBoxVPhotos.MouseLeave += new System.EventHandler(this.labelPhotos_MouseLeave);
			// 
			// panelMusic
			// 
			this.panelMusic.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelMusic.BackgroundImage")));
			this.panelMusic.Controls.Add(this.labelMusic);
			this.panelMusic.Controls.Add(this.pictureBoxVMusic);
			this.panelMusic.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelMusic.Location = new System.Drawing.Point(0, 54);
			this.panelMusic.Name = "panelMusic";
			this.panelMusic.Size = new System.Drawing.Size(400, 54);
			this.panelMusic.TabIndex = 1;
			this.panelMusic.Click += new System.EventHandler(this.labelMusic_Click);
			this.panelMusic.MouseEnter += new System.EventHandler(this.labelMusic_MouseEnter);
			this.panelMusic.MouseLeave += new System.EventHandler(this.labelMusic_MouseLeave);
			// 
			// labelMusic
			// 
			this.labelMusic.BackColor = System.Drawing.Color.Transparent;
			this.labelMusic.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.labelMusic.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(64)), ((System.Byte)(64)));
			this.labelMusic.Location = new System.Drawing.Point(144, 11);
			this.labelMusic.Name = "labelMusic";
			this.labelMusic.Size = new System.Drawing.Size(112, 32);
			this.labelMusic.TabIndex = 2;
			this.labelMusic.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelMusic.Click += new System.EventHandler(this.labelMusic_Click);
			this.labelMusic.MouseEnter += new System.EventHandler(this.labelMusic_MouseEnter);
			this.labelMusic.MouseLeave += new System.EventHandler(this.labelMusic_MouseLeave);
			// 
			// pictureBoxVMusic
			// 
			this.pictureBoxVMusic.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxVMusic.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxVMusic.Image")));
			this.pictureBoxVMusic.Location = new System.Drawing.Point(264, 11);
			this.pictureBoxVMusic.Name = "pictureBoxVMusic";
			this.pictureBoxVMusic.Size = new System.Drawing.Size(50, 33);
			this.pictureBoxVMusic.TabIndex = 0;
			this.pictureBoxVMusic.TabStop = false;
			this.pictureBoxVMusic.Click += new System.EventHandler(this.labelMusic_Click);
			this.pictureBoxVMusic.MouseEnter += new System.EventHandler(this.labelMusic_MouseEnter);
			this.pictureBoxVMusic.MouseLeave += new System.EventHandler(this.labelMusic_MouseLeave);
			// 
			// panelVideo
			// 
			this.panelVideo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelVideo.BackgroundImage")));
			this.panelVideo.Controls.Add(this.labelVideo);
			this.panelVideo.Controls.Add(this.pictureBoxVVideo);
			this.panelVideo.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelVideo.Location = new System.Drawing.Point(0, 108);
			this.panelVideo.Name = "panelVideo";
			this.panelVideo.Size = new System.Drawing.Size(400, 54);
			this.panelVideo.TabIndex = 2;
			this.panelVideo.Click += new System.EventHandler(this.labelVideo_Click);
			// 
			// labelVideo
			// 
			this.labelVideo.BackColor = System.Drawing.Color.Transparent;
			this.labelVideo.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.labelVideo.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(64)), ((System.Byte)(64)));
			this.labelVideo.Location = new System.Drawing.Point(144, 11);
			this.labelVideo.Name = "labelVideo";
			this.labelVideo.Size = new System.Drawing.Size(112, 32);
			this.labelVideo.TabIndex = 2;
			this.labelVideo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelVideo.Click += new System.EventHandler(this.labelVideo_Click);
			this.labelVideo.MouseEnter += new System.EventHandler(this.labelVideo_MouseEnter);
			this.labelVideo.MouseLeave += new System.EventHandler(this.labelVideo_MouseLeave);
			// 
			// pictureBoxVVideo
			// 
			this.pictureBoxVVideo.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxVVideo.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxVVideo.Image")));
			this.pictureBoxVVideo.Location = new System.Drawing.Point(264, 13);
			this.pictureBoxVVideo.Name = "pictureBoxVVideo";
			this.pictureBoxVVideo.Size = new System.Drawing.Size(48, 32);
			this.pictureBoxVVideo.TabIndex = 1;
			this.pictureBoxVVideo.TabStop = false;
			this.pictureBoxVVideo.Click += new System.EventHandler(this.labelVideo_Click);
			// 
			// panelContacts
			// 
			this.panelContacts.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelContacts.BackgroundImage")));
			this.panelContacts.Controls.Add(this.labelContacts);
			this.panelContacts.Controls.Add(this.pictureBoxVContacts);
			this.panelContacts.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelContacts.Location = new System.Drawing.Point(0, 162);
			this.panelContacts.Name = "panelContacts";
			this.panelContacts.Size = new System.Drawing.Size(400, 54);
			this.panelContacts.TabIndex = 3;
			this.panelContacts.Click += new System.EventHandler(this.labelContacts_Click);
			this.panelContacts.MouseEnter += new System.EventHandler(this.labelContacts_MouseEnter);
			this.panelContacts.MouseLeave += new System.EventHandler(this.labelContacts_MouseLeave);
			// 
			// labelContacts
			// 
			this.labelContacts.BackColor = System.Drawing.Color.Transparent;
			this.labelContacts.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.labelContacts.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(64)), ((System.Byte)(64)));
			this.labelContacts.Location = new System.Drawing.Point(152, 11);
			this.labelContacts.Name = "labelContacts";
			this.labelContacts.Size = new System.Drawing.Size(104, 32);
			this.labelContacts.TabIndex = 2;
			this.labelContacts.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelContacts.Click += new System.EventHandler(this.labelContacts_Click);
			this.labelContacts.MouseEnter += new System.EventHandler(this.labelContacts_MouseEnter);
			this.labelContacts.MouseLeave += new System.EventHandler(this.labelContacts_MouseLeave);
			// 
			// pictureBoxVContacts
			// 
			this.pictureBoxVContacts.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxVContacts.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxVContacts.Image")));
			this.pictureBoxVContacts.Location = new System.Drawing.Point(264, 11);
			this.pictureBoxVContacts.Name = "pictureBoxVContacts";
			this.pictureBoxVContacts.Size = new System.Drawing.Size(41, 33);
			this.pictureBoxVContacts.TabIndex = 1;
			this.pictureBoxVContacts.TabStop = false;
			this.pictureBoxVContacts.Click += new System.EventHandler(this.labelContacts_Click);
			this.pictureBoxVContacts.MouseEnter += new System.EventHandler(this.labelContacts_MouseEnter);
			this.pictureBoxVContacts.MouseLeave += new System.EventHandler(this.labelContacts_MouseLeave);
			// 
			// panelCalendar
			// 
			this.panelCalendar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelCalendar.BackgroundImage")));
			this.panelCalendar.Controls.Add(this.labelCalendar);
			this.panelCalendar.Controls.Add(this.pictureBoxVCalendar);
			this.panelCalendar.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelCalendar.Location = new System.Drawing.Point(0, 216);
			this.panelCalendar.Name = "panelCalendar";
			this.panelCalendar.Size = new System.Drawing.Size(400, 54);
			this.panelCalendar.TabIndex = 4;
			this.panelCalendar.Click += new System.EventHandler(this.labelCalendar_Click);
			this.panelCalendar.MouseEnter += new System.EventHandler(this.labelCalendar_MouseEnter);
			this.panelCalendar.MouseLeave += new System.EventHandler(this.labelCalendar_MouseLeave);
			// 
			// labelCalendar
			// 
			this.labelCalendar.BackColor = System.Drawing.Color.Transparent;
			this.labelCalendar.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.labelCalendar.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(64)), ((System.Byte)(64)));
			this.labelCalendar.Location = new System.Drawing.Point(152, 11);
			this.labelCalendar.Name = "labelCalendar";
			this.labelCalendar.Size = new System.Drawing.Size(104, 32);
			this.labelCalendar.TabIndex = 2;
			this.labelCalendar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelCalendar.Click += new System.EventHandler(this.labelCalendar_Click);
			this.labelCalendar.MouseEnter += new System.EventHandler(this.labelCalendar_MouseEnter);
			this.labelCalendar.MouseLeave += new System.EventHandler(this.labelCalendar_MouseLeave);
			// 
			// pictureBoxVCalendar
			// 
			this.pictureBoxVCalendar.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxVCalendar.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxVCalendar.Image")));
			this.pictureBoxVCalendar.Location = new System.Drawing.Point(264, 11);
			this.pictureBoxVCalendar.Name = "pictureBoxVCalendar";
			this.pictureBoxVCalendar.Size = new System.Drawing.Size(46, 32);
			this.pictureBoxVCalendar.TabIndex = 1;
			this.pictureBoxVCalendar.TabStop = false;
			this.pictureBoxVCalendar.Click += new System.EventHandler(this.labelCalendar_Click);
			this.pictureBoxVCalendar.MouseEnter += new System.EventHandler(this.labelCalendar_MouseEnter);
			this.pictureBoxVCalendar.MouseLeave += new System.EventHandler(this.labelCalendar_MouseLeave);
			// 
			// MediaGroupsCheckedListBox
			// 
			this.BackColor = System.Drawing.Color.Black;
			this.Controls.Add(this.panelCalendar);
			this.Controls.Add(this.panelContacts);
			this.Controls.Add(this.panelVideo);
			this.Controls.Add(this.panelMusic);
			this.Controls.Add(this.panelPhotos);
			this.Name = "MediaGroupsCheckedListBox";
			this.Size = new System.Drawing.Size(400, 270);
			this.panelPhotos.ResumeLayout(false);
			this.panelMusic.ResumeLayout(false);
			this.panelVideo.ResumeLayout(false);
			this.panelContacts.ResumeLayout(false);
			this.panelCalendar.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		
		private void labelPhotos_Click(object sender, System.EventArgs e)
		{
			// Clicks on a disabled row are ignored entirely, with no toggle and no event.
			if(photosEnabled)
			{
				// The check picture's visibility and the checked flag are flipped separately. They
				// stay equal only because both start equal: the flags start true and the designer
				// leaves the pictures visible. Any other code path must set both together, as the
				// Checked setters do.
				pictureBoxVPhotos.Visible = !pictureBoxVPhotos.Visible;
				photosChecked = !photosChecked;
				// The event reports the new state, after the flip. Clicking twice reports true,
				// then false.
				_onItemCheckedChanged(ItemType.Photos, photosChecked);
			}
		}

		/// <summary>
		/// The toggle follows the same order as the Photos row: the enabled check, then the picture
		/// flip, the flag flip, and last the event with the new value.
		/// </summary>
		private void labelMusic_Click(object sender, System.EventArgs e)
		{
			if(musicEnabled)
			{
				pictureBoxVMusic.Visible = !pictureBoxVMusic.Visible;
				musicChecked = !musicChecked;
				_onItemCheckedChanged(ItemType.Music, musicChecked);
			}
		}

		/// <summary>
		/// Both the Video panel and the Video picture are wired to this handler as well, so a click
		/// on either lands here.
		/// </summary>
		private void labelVideo_Click(object sender, System.EventArgs e)
		{
			if(videoEnabled)
			{
				pictureBoxVVideo.Visible = !pictureBoxVVideo.Visible;
				videoChecked = !videoChecked;
				_onItemCheckedChanged(ItemType.Video, videoChecked);
			}
		}

		private void labelContacts_Click(object sender, System.EventArgs e)
		{
			if(contactsEnabled)
			{
				pictureBoxVContacts.Visible = !pictureBoxVContacts.Visible;
				contactsChecked = !contactsChecked;
				_onItemCheckedChanged(ItemType.Contacts, contactsChecked);
			}
		}

		/// <summary>
		/// For example, clicking a disabled Calendar row leaves calendarChecked true and raises
		/// nothing. Once the row is enabled again, the next click sets the flag to false and
		/// reports false.
		/// </summary>
		private void labelCalendar_Click(object sender, System.EventArgs e)
		{
			if(calendarEnabled)
			{
				pictureBoxVCalendar.Visible = !pictureBoxVCalendar.Visible;
				calendarChecked = !calendarChecked;
				_onItemCheckedChanged(ItemType.Calendar, calendarChecked);			
			}
		}

		private void labelPhotos_MouseEnter(object sender, System.EventArgs e)
		{
			// Disabled rows ignore hover, so the grey colour set by the Enabled setter stays until
			// the row is enabled again.
			if(photosEnabled)
				labelPhotos.ForeColor = labelsForeColorEnter;
		}

		/// <summary>
		/// Moving from the panel onto its label raises Leave on one control and then Enter on the
		/// other. The row therefore ends up highlighted while the pointer stays anywhere inside it.
		/// </summary>
		private void labelPhotos_MouseLeave(object sender, System.EventArgs e)
		{
			if(photosEnabled)
				labelPhotos.ForeColor = labelsForeColorLeave;
		}

		/// <summary>
		/// Several controls in one row can raise Enter in turn. Each writes the same colour, so the
		/// repeats are harmless.
		/// </summary>
		private void labelMusic_MouseEnter(object sender, System.EventArgs e)
		{
			if(musicEnabled)
				labelMusic.ForeColor = labelsForeColorEnter;
		}

		private void labelMusic_MouseLeave(object sender, System.EventArgs e)
		{
			if(musicEnabled)
				labelMusic.ForeColor = labelsForeColorLeave;
		}

		private void labelVideo_MouseEnter(object sender, System.EventArgs e)
		{
			if(videoEnabled)
				labelVideo.ForeColor = labelsForeColorEnter;
		}

		private void labelVideo_MouseLeave(object sender, System.EventArgs e)
		{
			if(videoEnabled)
				labelVideo.ForeColor = labelsForeColorLeave;
		}

		private void labelContacts_MouseEnter(object sender, System.EventArgs e)
		{
			if(contactsEnabled)
				labelContacts.ForeColor = labelsForeColorEnter;
		}

		private void labelContacts_MouseLeave(object sender, System.EventArgs e)
		{
			if(contactsEnabled)
				labelContacts.ForeColor = labelsForeColorLeave;
		}

		private void labelCalendar_MouseEnter(object sender, System.EventArgs e)
		{
			if(calendarEnabled)
				labelCalendar.ForeColor = labelsForeColorEnter;
		}

		private void labelCalendar_MouseLeave(object sender, System.EventArgs e)
		{
			if(calendarEnabled)
				labelCalendar.ForeColor = labelsForeColorLeave;
		}

		#region Props
		/// <summary>
		/// Browsable and Category list this property under Media Groups in the designer's property
		/// grid, like every property in the regions below.
		/// </summary>
		[
		System.ComponentModel.Browsable (true),
		System.ComponentModel.Category ("Media Groups")
		]		
		public System.Drawing.Color LabelsForeColorEnter
		{
			set
			{
				// Only stored. Labels already showing the old colour keep it until the next hover
				// or Enabled change.
				labelsForeColorEnter = value;
			}
			get
			{
				return labelsForeColorEnter;
			}
		}
		[
		System.ComponentModel.Browsable (true),
		System.ComponentModel.Category ("Media Groups")
		]		
		public System.Drawing.Color LabelsForeColorLeave
		{
			set
			{
				// Only stored. It takes effect at the next MouseLeave or Enabled set, not
				// immediately.
				labelsForeColorLeave = value;
			}
			get
			{
				return labelsForeColorLeave;
			}
		}

		/// <summary>
		/// No field backs this property, because it reads and writes the panel's Visible directly.
		/// For example, hiding Music moves Video from y=108 up to y=54, and the rows below it shift
		/// by 54 as well.
		/// </summary>
		[
		System.ComponentModel.Browsable (true),
		System.ComponentModel.Category ("Media Groups")
		]		
		public bool PhotosVisible
		{
			set
			{
				// Hiding a docked panel lets the rows below it move up. The hidden item keeps its
				// checked and enabled state.
				panelPhotos.Visible = value;
			}
			// WinForms reports Visible as false whenever this control or one of its parents is
			// hidden. The getter can therefore return false even right after the property was set
			// to true.
			get
			{
				return panelPhotos.Visible;
			}
		}
		[
		System.ComponentModel.Browsable (true),
		System.ComponentModel.Category ("Media Groups")
		]		
		public bool MusicVisible
		{
			set
			{
				panelMusic.Visible = value;
			}
			get
			{
				return panelMusic.Visible;
			}
		}
		[
		System.ComponentModel.Browsable (true),
		System.ComponentModel.Category ("Media Groups")
		]		
		public bool VideoVisible
		{
			set
			{
				panelVideo.Visible = value;
			}
			get
			{
				return panelVideo.Visible;
			}
		}
		[
		System.ComponentModel.Browsable (true),
		System.ComponentModel.Category ("Media Groups")
		]		
		public bool ContactsVisible
		{
			set
			{
				panelContacts.Visible = value;
			}
			get
			{
				return panelContacts.Visible;
			}
		}
		[
		System.ComponentModel.Browsable (true),
		System.ComponentModel.Category ("Media Groups")
		]		
		public bool CalendarVisible
		{
			set
			{
				panelCalendar.Visible = value;
			}
			get
			{
				return panelCalendar.Visible;
			}
		}
		#endregion

		#region Checked Props
		[
		System.ComponentModel.Browsable (true),
		System.ComponentModel.Category ("Media Groups")
		]		
		public bool PhotosChecked
		{
			set
			{
				// Setting Checked from code updates the flag and the picture but never raises
				// onItemCheckedChanged. Hosts pre-checking a row get no callback for it.
				photosChecked = value;
				pictureBoxVPhotos.Visible = value;
			}
			get
			{
				return photosChecked;
			}
		}
		/// <summary>
		/// Setting false hides the check picture, and later clicks flip from that state. After
		/// MusicChecked = false, the next click shows the picture and reports true.
		/// </summary>
		[
		System.ComponentModel.Browsable (true),
		System.ComponentModel.Category ("Media Groups")
		]		
		public bool MusicChecked
		{
			set
			{
				musicChecked = value;
				pictureBoxVMusic.Visible = value;
			}
			get
			{
				return musicChecked;
			}
		}
		[
		System.ComponentModel.Browsable (true),
		System.ComponentModel.Category ("Media Groups")
		]		
		public bool VideoChecked
		{
			set
			{
				videoChecked = value;
				pictureBoxVVideo.Visible = value;
			}
			get
			{
				return videoChecked;
			}
		}
		[
		System.ComponentModel.Browsable (true),
		System.ComponentModel.Category ("Media Groups")
		]		
		public bool ContactsChecked
		{
			set
			{
				contactsChecked = value;
				pictureBoxVContacts.Visible = value;
			}
			get
			{
				return contactsChecked;
			}
		}
		[
		System.ComponentModel.Browsable (true),
		System.ComponentModel.Category ("Media Groups")
		]		
		public bool CalendarChecked
		{
			set
			{
				calendarChecked = value;
				pictureBoxVCalendar.Visible = value;
			}
			get
			{
				return calendarChecked;
			}
		}
		#endregion

		#region Enabled Props
		[
		System.ComponentModel.Browsable (true),
		System.ComponentModel.Category ("Media Groups")
		]		
		public bool PhotosEnabled
		{
			set
			{
				// The colour is reset to the leave colour even if the pointer is over the row. The
				// row loses its hover highlight until the pointer enters the row again.
				photosEnabled = value;
				labelPhotos.ForeColor = photosEnabled ? labelsForeColorLeave : labelsForeColorDisabled;
			}
			get
			{
				return photosEnabled;
			}
		}
		/// <summary>
		/// A disabled row keeps its checked value. Disabling only blocks clicks and hover and greys
		/// the caption.
		/// </summary>
		[
		System.ComponentModel.Browsable (true),
		System.ComponentModel.Category ("Media Groups")
		]		
		public bool MusicEnabled
		{
			set
			{
				musicEnabled = value;
				labelMusic.ForeColor = musicEnabled ? labelsForeColorLeave : labelsForeColorDisabled;
			}
			get
			{
				return musicEnabled;
			}
		}
		[
		System.ComponentModel.Browsable (true),
		System.ComponentModel.Category ("Media Groups")
		]		
		public bool VideoEnabled
		{
			set
			{
				videoEnabled = value;
				labelVideo.ForeColor = videoEnabled ? labelsForeColorLeave : labelsForeColorDisabled;
			}
			get
			{
				return videoEnabled;
			}
		}
		[
		System.ComponentModel.Browsable (true),
		System.ComponentModel.Category ("Media Groups")
		]		
		public bool ContactsEnabled
		{
			set
			{
				contactsEnabled = value;
				labelContacts.ForeColor = contactsEnabled ? labelsForeColorLeave : labelsForeColorDisabled;
			}
			get
			{
				return contactsEnabled;
			}
		}
		/// <summary>
		/// For example, CalendarEnabled = false and then true leaves the caption in the leave
		/// colour, 64,64,64 unless LabelsForeColorLeave was changed in between.
		/// </summary>
		[
		System.ComponentModel.Browsable (true),
		System.ComponentModel.Category ("Media Groups")
		]		
		public bool CalendarEnabled
		{
			set
			{
				calendarEnabled = value;
				labelCalendar.ForeColor = calendarEnabled ? labelsForeColorLeave : labelsForeColorDisabled;
			}
			get
			{
				return calendarEnabled;
			}
		}
		#endregion
	}
}
