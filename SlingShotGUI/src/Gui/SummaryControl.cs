/*
 * Shows a black, 340 by 240 summary strip of five stacked rows for photos, music, video, contacts
 * and calendar. Each row is a panel with a background image, a bold caption on the left and a
 * smaller text label on the right. The constructor first builds and lays out every control, then
 * fills the captions and text labels with localized strings. The public properties let a host or
 * the designer hide any row or replace its text, reading and writing the panels and labels
 * directly and keeping no state of their own.
 */
using System.Drawing;
using System.Windows.Forms;
using TalleMex.Util.Localization;

namespace Gui
{
    public class SummaryControl : UserControl
    {
        private System.Windows.Forms.Panel panelPhotos;
        private System.Windows.Forms.Panel panelMusic;
        private System.Windows.Forms.Panel panelVideo;
        private System.Windows.Forms.Panel panelContacts;
        private System.Windows.Forms.Panel panelCalendar;
        private VelraLor.LabelsEx.LanguageLabel labelPhotos;
        private VelraLor.LabelsEx.LanguageLabel labelMusic;
        private VelraLor.LabelsEx.LanguageLabel labelVideo;
        private VelraLor.LabelsEx.LanguageLabel labelContacts;
        private VelraLor.LabelsEx.LanguageLabel labelCalendar;
        private VelraLor.LabelsEx.LanguageLabel labelPhotosText;
        private VelraLor.LabelsEx.LanguageLabel labelMusicText;
        private VelraLor.LabelsEx.LanguageLabel labelVideoText;
        private VelraLor.LabelsEx.LanguageLabel labelContactsText;
        private VelraLor.LabelsEx.LanguageLabel labelCalendarText;
        private System.ComponentModel.Container components = null;

        public SummaryControl()
        {
            // InitializeComponent has to run first, since Init writes to labels that only exist
            // after it.
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Every text label gets the same "TotalInfo2" string, read once and copied, while each
        /// caption gets its own key; a host changes a row's text afterwards through the matching
        /// Text property.
        /// </summary>
        private void Init()
        {
            labelPhotosText.Text = Localizer.GetString("TotalInfo2");
            labelMusicText.Text = labelPhotosText.Text;
            labelVideoText.Text = labelPhotosText.Text;
            labelContactsText.Text = labelPhotosText.Text;
            labelCalendarText.Text = labelPhotosText.Text;

            labelVideo.Text = Localizer.GetString("VIDEOCAPS");
            labelPhotos.Text = Localizer.GetString("PHOTOSCAPS");
            labelMusic.Text = Localizer.GetString("MUSICCAPS");
            labelContacts.Text = Localizer.GetString("CONTACTSCAPS");
            labelCalendar.Text = Localizer.GetString("CALENDARCAPS");
        }
        
        /// <summary>
        /// With disposing true, this releases the components container if there is one, then lets
        /// the base class dispose the control and its children.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The panels are docked to the top and added in reverse of their on-screen order, so
        /// panelPhotos, added last, is docked first and sits at y 0, while panelCalendar sits at
        /// 190. The five heights 47, 48, 47, 48 and 47 add up to 237, leaving 3 pixels of the
        /// 240-pixel-high control empty.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SummaryControl));
            this.panelPhotos = new System.Windows.Forms.Panel();
            this.labelPhotosText = new VelraLor.LabelsEx.LanguageLabel();
            this.labelPhotos = new VelraLor.LabelsEx.LanguageLabel();
            this.panelMusic = new System.Windows.Forms.Panel();
            this.labelMusicText = new VelraLor.LabelsEx.LanguageLabel();
            this.labelMusic = new VelraLor.LabelsEx.LanguageLabel();
            this.panelVideo = new System.Windows.Forms.Panel();
            this.labelVideoText = new VelraLor.LabelsEx.LanguageLabel();
            this.labelVideo = new VelraLor.LabelsEx.LanguageLabel();
            this.panelContacts = new System.Windows.Forms.Panel();
            this.labelContactsText = new VelraLor.LabelsEx.LanguageLabel();
            this.labelContacts = new VelraLor.LabelsEx.LanguageLabel();
            this.panelCalendar = new System.Windows.Forms.Panel();
            this.labelCalendarText = new VelraLor.LabelsEx.LanguageLabel();
            this.labelCalendar = new VelraLor.LabelsEx.LanguageLabel();
            this.panelPhotos.SuspendLayout();
            this.panelMusic.SuspendLayout();
            this.panelVideo.SuspendLayout();
            this.panelContacts.SuspendLayout();
            this.panelCalendar.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelPhotos
            // 
            this.panelPhotos.BackColor = System.Drawing.Color.Transparent;
            this.panelPhotos.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelPhotos.BackgroundImage")));
            this.panelPhotos.Controls.Add(this.labelPhotosText);
            this.panelPhotos.Controls.Add(this.labelPhotos);
            this.panelPhotos.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelPhotos.Location = new System.Drawing.Point(0, 0);
            this.panelPhotos.Name = "panelPhotos";
            this.panelPhotos.Size = new System.Drawing.Size(340, 47);
            this.panelPhotos.TabIndex = 0;
            // 
            // labelPhotosText
            // 
            this.labelPhotosText.BackColor = System.Drawing.Color.Transparent;
            this.labelPhotosText.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelPhotosText.ForeColor = System.Drawing.Color.White;
            this.labelPhotosText.Location = new System.Drawing.Point(158, 4);
            this.labelPhotosText.Name = "labelPhotosText";
            this.labelPhotosText.Size = new System.Drawing.Size(171, 40);
            this.labelPhotosText.TabIndex = 1;
            this.labelPhotosText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelPhotos
            // 
            this.labelPhotos.BackColor = System.Drawing.Color.Transparent;
            this.labelPhotos.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelPhotos.ForeColor = System.Drawing.Color.White;
            this.labelPhotos.Location = new System.Drawing.Point(64, 12);
            this.labelPhotos.Name = "labelPhotos";
            this.labelPhotos.Size = new System.Drawing.Size(80, 24);
            this.labelPhotos.TabIndex = 0;
            this.labelPhotos.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelMusic
            // 
            this.panelMusic.BackColor = System.Drawing.Color.Transparent;
            this.panelMusic.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelMusic.BackgroundImage")));
            this.panelMusic.Controls.Add(this.labelMusicText);
            this.panelMusic.Controls.Add(this.labelMusic);
            this.panelMusic.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMusic.Location = new System.Drawing.Point(0, 47);
            this.panelMusic.Name = "panelMusic";
            this.panelMusic.Size = new System.Drawing.Size(340, 48);
            this.panelMusic.TabIndex = 1;
            // 
            // labelMusicText
            // 
            this.labelMusicText.BackColor = System.Drawing.Color.Transparent;
            this.labelMusicText.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelMusicText.ForeColor = System.Drawing.Color.White;
            this.labelMusicText.Location = new System.Drawing.Point(158, 4);
            this.labelMusicText.Name = "labelMusicText";
            this.labelMusicText.Size = new System.Drawing.Size(171, 40);
            this.labelMusicText.TabIndex = 2;
            this.labelMusicText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelMusic
            // 
            this.labelMusic.BackColor = System.Drawing.Color.Transparent;
            this.labelMusic.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelMusic.ForeColor = System.Drawing.Color.White;
            this.labelMusic.Location = new System.Drawing.Point(64, 12);
            this.labelMusic.Name = "labelMusic";
            this.labelMusic.Size = new System.Drawing.Size(80, 24);
            this.labelMusic.TabIndex = 1;
            this.labelMusic.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelVideo
            // 
            this.panelVideo.BackColor = System.Drawing.Color.Transparent;
            this.panelVideo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelVideo.BackgroundImage")));
            this.panelVideo.Controls.Add(this.labelVideoText);
            this.panelVideo.Controls.Add(this.labelVideo);
            this.panelVideo.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelVideo.Location = new System.Drawing.Point(0, 95);
            this.panelVideo.Name = "panelVideo";
            this.panelVideo.Size = new System.Drawing.Size(340, 47);
            this.panelVideo.TabIndex = 2;
            // 
            // labelVideoText
            // 
            this.labelVideoText.BackColor = System.Drawing.Color.Transparent;
            this.labelVideoText.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelVideoText.ForeColor = System.Drawing.Color.White;
            this.labelVideoText.Location = new System.Drawing.Point(158, 3);
            this.labelVideoText.Name = "labelVideoText";
            this.labelVideoText.Size = new System.Drawing.Size(171, 40);
            this.labelVideoText.TabIndex = 2;
            this.labelVideoText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelVideo
            // 
            this.labelVideo.BackColor = System.Drawing.Color.Transparent;
            this.labelVideo.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelVideo.ForeColor = System.Drawing.Color.White;
            this.labelVideo.Location = new System.Drawing.Point(64, 13);
            this.labelVideo.Name = "labelVideo";
            this.labelVideo.Size = new System.Drawing.Size(80, 24);
            this.labelVideo.TabIndex = 1;
            this.labelVideo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelContacts
            // 
            this.panelContacts.BackColor = System.Drawing.Color.Transparent;
            this.panelContacts.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelContacts.BackgroundImage")));
            this.panelContacts.Controls.Add(this.labelContactsText);
            this.panelContacts.Controls.Add(this.labelContacts);
            this.panelContacts.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelContacts.Location = new System.Drawing.Point(0, 142);
            this.panelContacts.Name = "panelContacts";
            this.panelContacts.Size = new System.Drawing.Size(340, 48);
            this.panelContacts.TabIndex = 3;
            // 
            // labelContactsText
            // 
            this.labelContactsText.BackColor = System.Drawing.Color.Transparent;
            this.labelContactsText.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelContactsText.ForeColor = System.Drawing.Color.White;
            this.labelContactsText.Location = new System.Drawing.Point(158, 4);
            this.labelContactsText.Name = "labelContactsText";
            this.labelContactsText.Size = new System.Drawing.Size(171, 40);
            this.labelContactsText.TabIndex = 2;
            this.labelContactsText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelContacts
            // 
            this.labelContacts.BackColor = System.Drawing.Color.Transparent;
            this.labelContacts.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelContacts.ForeColor = System.Drawing.Color.White;
            this.labelContacts.Location = new System.Drawing.Point(58, 12);
            this.labelContacts.Name = "labelContacts";
            this.labelContacts.Size = new System.Drawing.Size(88, 24);
            this.labelContacts.TabIndex = 1;
            this.labelContacts.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelCalendar
            // 
            this.panelCalendar.BackColor = System.Drawing.Color.Transparent;
            this.panelCalendar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelCalendar.BackgroundImage")));
            this.panelCalendar.Controls.Add(this.labelCalendarText);
            this.panelCalendar.Controls.Add(this.labelCalendar);
            this.panelCalendar.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCalendar.Location = new System.Drawing.Point(0, 190);
            this.panelCalendar.Name = "panelCalendar";
            this.panelCalendar.Size = new System.Drawing.Size(340, 47);
            this.panelCalendar.TabIndex = 4;
            // 
            // labelCalendarText
            // 
            this.labelCalendarText.BackColor = System.Drawing.Color.Transparent;
            this.labelCalendarText.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelCalendarText.ForeColor = System.Drawing.Color.White;
            this.labelCalendarText.Location = new System.Drawing.Point(158, 3);
            this.labelCalendarText.Name = "labelCalendarText";
            this.labelCalendarText.Size = new System.Drawing.Size(171, 40);
            this.labelCalendarText.TabIndex = 2;
            this.labelCalendarText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelCalendar
            // 
            this.labelCalendar.BackColor = System.Drawing.Color.Transparent;
            this.labelCalendar.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelCalendar.ForeColor = System.Drawing.Color.White;
            this.labelCalendar.Location = new System.Drawing.Point(58, 11);
            this.labelCalendar.Name = "labelCalendar";
            this.labelCalendar.Size = new System.Drawing.Size(88, 24);
            this.labelCalendar.TabIndex = 1;
            this.labelCalendar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SummaryControl
            // 
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.panelCalendar);
            this.Controls.Add(this.panelContacts);
            this.Controls.Add(this.panelVideo);
            this.Controls.Add(this.panelMusic);
            this.Controls.Add(this.panelPhotos);
            this.Name = "SummaryControl";
            this.Size = new System.Drawing.Size(340, 240);
            this.panelPhotos.ResumeLayout(false);
            this.panelMusic.ResumeLayout(false);
            this.panelVideo.ResumeLayout(false);
            this.panelContacts.ResumeLayout(false);
            this.panelCalendar.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Setting this to false hides the whole row, and because the rows are docked to the top,
        /// the rows below it move up to close the gap.
        /// </summary>
        [System.ComponentModel.Browsable(true), System.ComponentModel.Category("Summary"), System.ComponentModel.DefaultValue(true)]
        public bool PhotosVisible
        {
            get { return panelPhotos.Visible; }
            set { panelPhotos.Visible = value; }
        }

        [System.ComponentModel.Browsable(true), System.ComponentModel.Category("Summary"), System.ComponentModel.DefaultValue(true)]
        public bool MusicVisible
        {
            get { return panelMusic.Visible; }
            set { panelMusic.Visible = value; }
        }

        [System.ComponentModel.Browsable(true), System.ComponentModel.Category("Summary"), System.ComponentModel.DefaultValue(true)]
        public bool VideoVisible
        {
            get { return panelVideo.Visible; }
            set { panelVideo.Visible = value; }
        }

        [System.ComponentModel.Browsable(true), System.ComponentModel.Category("Summary"), System.ComponentModel.DefaultValue(true)]
        public bool ContactsVisible
        {
            get { return panelContacts.Visible; }
            set { panelContacts.Visible = value; }
        }

        [System.ComponentModel.Browsable(true), System.ComponentModel.Category("Summary"), System.ComponentModel.DefaultValue(true)]
        public bool CalendarVisible
        {
            get { return panelCalendar.Visible; }
            set { panelCalendar.Visible = value; }
        }

        /// <summary>
        /// Setting this replaces the string Init put in the label, including when a host form's
        /// designer code sets it after construction.
        /// </summary>
        [System.ComponentModel.Browsable(true), System.ComponentModel.Category("Summary")]
        public string PhotosText
        {
            get { return labelPhotosText.Text; }
            set { labelPhotosText.Text = value; }
        }

        [System.ComponentModel.Browsable(true), System.ComponentModel.Category("Summary")]
        public string MusicText
        {
            get { return labelMusicText.Text; }
            set { labelMusicText.Text = value; }
        }

        [System.ComponentModel.Browsable(true), System.ComponentModel.Category("Summary")]
        public string VideoText
        {
            get { return labelVideoText.Text; }
            set { labelVideoText.Text = value; }
        }

        [System.ComponentModel.Browsable(true), System.ComponentModel.Category("Summary")]
        public string ContactsText
        {
            get { return labelContactsText.Text; }
            set { labelContactsText.Text = value; }
        }

        [System.ComponentModel.Browsable(true), System.ComponentModel.Category("Summary")]
        public string CalendarText
        {
            get { return labelCalendarText.Text; }
            set { labelCalendarText.Text = value; }
        }
    }
}
