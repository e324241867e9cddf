/*
 * A black user control that wraps one MediaGroupsCheckedListBox between two bitmap buttons and
 * exposes the list's Checked, Enabled and Visible flags for each group as designer properties that
 * read and write straight through to the inner list. When the inner list raises a check change,
 * mediaGroupsCheckedListBox_onItemCheckedChanged passes it to _onItemCheckedChanged, which raises
 * this control's own onItemCheckedChanged event with the same item type and state. Both buttons
 * share one MouseDown handler. That handler swaps which of the Photos and Calendar rows is shown
 * and flips which button is enabled, so the two buttons act as a two-position pager over the list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Gui
{
	public class MediaGroupsCheckedListBoxScroll : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// The Up button starts disabled, so in the initial state only the Down button is
        /// clickable.
        /// </summary>
        private ButtonsEx.BitmapButton buttonBitmapUp;
        private ButtonsEx.BitmapButton buttonBitmapDown;
        /// <summary>
        /// The inner list holds the real check, enable and visibility state. Every public property
        /// of this control reads and writes it directly, so this control keeps no copy of its own.
        /// </summary>
        private MediaGroupsCheckedListBox mediaGroupsCheckedListBox;

        /// <summary>
        /// This delegate has the same parameter list as the inner list's delegate, so the forwarded
        /// call passes the item type and check state through unchanged.
        /// </summary>
        public delegate void onItemCheckedChangedDelegate(MediaGroupsCheckedListBox.ItemType itemType, bool check);
        public event onItemCheckedChangedDelegate onItemCheckedChanged;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public MediaGroupsCheckedListBoxScroll()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// This method is public, so code outside the control can also raise onItemCheckedChanged
		/// with any values.
		/// </summary>
		public void _onItemCheckedChanged(MediaGroupsCheckedListBox.ItemType itemType, bool check)
		{
			// An event with no subscribers is null, so calling it without this check would throw a
			// NullReferenceException whenever nothing listens.
			if (this.onItemCheckedChanged != null)
				this.onItemCheckedChanged(itemType, check);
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MediaGroupsCheckedListBoxScroll));
            this.mediaGroupsCheckedListBox = new Gui.MediaGroupsCheckedListBox();
            this.buttonBitmapUp = new ButtonsEx.BitmapButton();
            this.buttonBitmapDown = new ButtonsEx.BitmapButton();
            this.SuspendLayout();
            // 
            // mediaGroupsCheckedListBox
            // 
            this.mediaGroupsCheckedListBox.BackColor = System.Drawing.Color.Black;
            this.mediaGroupsCheckedListBox.CalendarChecked = true;
            this.mediaGroupsCheckedListBox.CalendarEnabled = true;
            this.mediaGroupsCheckedListBox.CalendarVisible = true;
            this.mediaGroupsCheckedListBox.ContactsChecked = true;
            this.mediaGroupsCheckedListBox.ContactsEnabled = true;
            this.mediaGroupsCheckedListBox.ContactsVisible = true;
            this.mediaGroupsCheckedListBox.LabelsForeColorEnter = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(0)));
            this.mediaGroupsCheckedListBox.LabelsForeColorLeave = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(64)), ((System.Byte)(64)));
            this.mediaGroupsCheckedListBox.Location = new System.Drawing.Point(0, 37);
            this.mediaGroupsCheckedListBox.MusicChecked = true;
            this.mediaGroupsCheckedListBox.MusicEnabled = true;
            this.mediaGroupsCheckedListBox.MusicVisible = true;
            this.mediaGroupsCheckedListBox.Name = "mediaGroupsCheckedListBox";
            this.mediaGroupsCheckedListBox.PhotosChecked = true;
            this.mediaGroupsCheckedListBox.PhotosEnabled = true;
            this.mediaGroupsCheckedListBox.PhotosVisible = true;
            this.mediaGroupsCheckedListBox.Size = new System.Drawing.Size(401, 216);
            this.mediaGroupsCheckedListBox.TabIndex = 0;
            this.mediaGroupsCheckedListBox.VideoChecked = true;
            this.mediaGroupsCheckedListBox.VideoEnabled = true;
            this.mediaGroupsCheckedListBox.VideoVisible = true;
            this.mediaGroupsCheckedListBox.onItemCheckedChanged += new MediaGroupsCheckedListBox.onItemCheckedChangedDelegate(this.mediaGroupsCheckedListBox_onItemCheckedChanged);
            // 
            // buttonBitmapUp
            // 
            this.buttonBitmapUp.Enabled = false;
            this.buttonBitmapUp.Image = ((System.Drawing.Image)(resources.GetObject("buttonBitmapUp.Image")));
            this.buttonBitmapUp.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("buttonBitmapUp.ImageDisable")));
            this.buttonBitmapUp.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("buttonBitmapUp.ImageMouseDown")));
            this.buttonBitmapUp.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("buttonBitmapUp.ImageMouseEnter")));
            this.buttonBitmapUp.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("buttonBitmapUp.ImageNormal")));
            this.buttonBitmapUp.Location = new System.Drawing.Point(185, 5);
            this.buttonBitmapUp.Name = "buttonBitmapUp";
            this.buttonBitmapUp.Size = new System.Drawing.Size(24, 23);
            this.buttonBitmapUp.TabIndex = 1;
            this.buttonBitmapUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonBitmapUp_MouseDown);
            // 
            // buttonBitmapDown
            // 
            this.buttonBitmapDown.Image = ((System.Drawing.Image)(resources.GetObject("buttonBitmapDown.Image")));
            this.buttonBitmapDown.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("buttonBitmapDown.ImageDisable")));
            this.buttonBitmapDown.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("buttonBitmapDown.ImageMouseDown")));
            this.buttonBitmapDown.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("buttonBitmapDown.ImageMouseEnter")));
            this.buttonBitmapDown.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("buttonBitmapDown.ImageNormal")));
            this.buttonBitmapDown.Location = new System.Drawing.Point(185, 262);
            this.buttonBitmapDown.Name = "buttonBitmapDown";
            this.buttonBitmapDown.Size = new System.Drawing.Size(24, 23);
            this.buttonBitmapDown.TabIndex = 2;
            this.buttonBitmapDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonBitmapUp_MouseDown);
            // 
            // MediaGroupsCheckedListBoxScroll
            // 
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.buttonBitmapDown);
            this.Controls.Add(this.buttonBitmapUp);
            this.Controls.Add(this.mediaGroupsCheckedListBox);
            this.Name = "MediaGroupsCheckedListBoxScroll";
            this.Size = new System.Drawing.Size(400, 290);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Both buttons use this handler, so it ignores the sender and toggles the same state.
        /// Starting from the designer state (both rows visible, Up disabled, Down enabled), the
        /// first click hides Photos, shows Calendar, enables Up and disables Down. The next click
        /// reverses each of these, and the two buttons stay opposite unless something else sets
        /// them.
        /// </summary>
        private void buttonBitmapUp_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.mediaGroupsCheckedListBox.PhotosVisible = !this.mediaGroupsCheckedListBox.PhotosVisible;
            // This line reads PhotosVisible after the toggle above, so Calendar ends up the
            // opposite of Photos; swapping the two lines would change which row is shown.
            this.mediaGroupsCheckedListBox.CalendarVisible = !this.mediaGroupsCheckedListBox.PhotosVisible;
            this.buttonBitmapUp.Enabled = !this.buttonBitmapUp.Enabled;
            this.buttonBitmapDown.Enabled = !this.buttonBitmapDown.Enabled;
        }

        /// <summary>
        /// Relays the inner list's event through _onItemCheckedChanged, so outside code subscribes
        /// only to this control.
        /// </summary>
        private void mediaGroupsCheckedListBox_onItemCheckedChanged(MediaGroupsCheckedListBox.ItemType itemType, bool check)
        {
            this._onItemCheckedChanged(itemType, check);
        }

        /// <summary>
        /// Category and Browsable list this property and the fourteen pass-through properties after
        /// it under a "Media Groups" heading in the designer's property grid.
        /// </summary>
        [Category("Media Groups"), Browsable(true)]
        public bool PhotosChecked
        {
            get
            {
                return this.mediaGroupsCheckedListBox.PhotosChecked;
            }
            set
            {
                this.mediaGroupsCheckedListBox.PhotosChecked = value;
            }
        }
        [Category("Media Groups"), Browsable(true)]
        public bool MusicChecked
        {
            get
            {
                return this.mediaGroupsCheckedListBox.MusicChecked;
            }
            set
            {
                this.mediaGroupsCheckedListBox.MusicChecked = value;
            }
        }
        [Category("Media Groups"), Browsable(true)]
        public bool VideoChecked
        {
            get
            {
                return this.mediaGroupsCheckedListBox.VideoChecked;
            }
            set
            {
                this.mediaGroupsCheckedListBox.VideoChecked = value;
            }
        }
        [Category("Media Groups"), Browsable(true)]
        public bool ContactsChecked
        {
            get
            {
                return this.mediaGroupsCheckedListBox.ContactsChecked;
            }
            set
            {
                this.mediaGroupsCheckedListBox.ContactsChecked = value;
            }
        }
        [Category("Media Groups"), Browsable(true)]
        public bool CalendarChecked
        {
            get
            {
                return this.mediaGroupsCheckedListBox.CalendarChecked;
            }
            set
            {
                this.mediaGroupsCheckedListBox.CalendarChecked = value;
            }
        }

        [Category("Media Groups"), Browsable(true)]
        public bool PhotosEnabled
        {
            get
            {
                return this.mediaGroupsCheckedListBox.PhotosEnabled;
            }
            set
            {
                this.mediaGroupsCheckedListBox.PhotosEnabled = value;
            }
        }
        [Category("Media Groups"), Browsable(true)]
        public bool MusicEnabled
        {
            get
            {
                return this.mediaGroupsCheckedListBox.MusicEnabled;
            }
            set
            {
                this.mediaGroupsCheckedListBox.MusicEnabled = value;
            }
        }
        [Category("Media Groups"), Browsable(true)]
        public bool VideoEnabled
        {
            get
            {
                return this.mediaGroupsCheckedListBox.VideoEnabled;
            }
            set
            {
                this.mediaGroupsCheckedListBox.VideoEnabled = value;
            }
        }
        [Category("Media Groups"), Browsable(true)]
        public bool ContactsEnabled
        {
            get
            {
                return this.mediaGroupsCheckedListBox.ContactsEnabled;
            }
            set
            {
                this.mediaGroupsCheckedListBox.ContactsEnabled = value;
            }
        }
        [Category("Media Groups"), Browsable(true)]
        public bool CalendarEnabled
        {
            get
            {
                return this.mediaGroupsCheckedListBox.CalendarEnabled;
            }
            set
            {
                this.mediaGroupsCheckedListBox.CalendarEnabled = value;
            }
        }

        /// <summary>
        /// Setting PhotosVisible or CalendarVisible through these properties leaves the buttons'
        /// Enabled flags as they are. Only the MouseDown handler keeps the two in step.
        /// </summary>
        [Category("Media Groups"), Browsable(true)]
        public bool PhotosVisible
        {
            get
            {
                return this.mediaGroupsCheckedListBox.PhotosVisible;
            }
            set
            {
                this.mediaGroupsCheckedListBox.PhotosVisible = value;
            }
        }
        [Category("Media Groups"), Browsable(true)]
        public bool MusicVisible
        {
            get
            {
                return this.mediaGroupsCheckedListBox.MusicVisible;
            }
            set
            {
                this.mediaGroupsCheckedListBox.MusicVisible = value;
            }
        }
        [Category("Media Groups"), Browsable(true)]
        public bool VideoVisible
        {
            get
            {
                return this.mediaGroupsCheckedListBox.VideoVisible;
            }
            set
            {
                this.mediaGroupsCheckedListBox.VideoVisible = value;
            }
        }
        [Category("Media Groups"), Browsable(true)]
        public bool ContactsVisible
        {
            get
            {
                return this.mediaGroupsCheckedListBox.ContactsVisible;
            }
            set
            {
                this.mediaGroupsCheckedListBox.ContactsVisible = value;
            }
        }
        [Category("Media Groups"), Browsable(true)]
        public bool CalendarVisible
        {
            get
            {
                return this.mediaGroupsCheckedListBox.CalendarVisible;
            }
            set
            {
                this.mediaGroupsCheckedListBox.CalendarVisible = value;
            }
        }
    }
}
