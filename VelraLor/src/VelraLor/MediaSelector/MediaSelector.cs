/*
 * Hosts four picture buttons in a 570 by 90 strip, each built in InitializeComponent with images
 * read from the control's resources under keys prefixed by the button's name, then added to
 * Controls. Callers reach the buttons through the read-only properties or the bulk methods.
 * EnableMediaButtons and CheckMediaButtons apply one value to all four, UpdateMediaButtons flushes
 * pending paints, and SetActiveMediaButton turns a MediaTypeFlags value into one checked button.
 * The components container is created before the buttons, which take it in their constructors.
 */
namespace VelraLor.MediaSelector
{
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	using VelraLor;
	using VelraLor.Buttons;

	using TalleMex.Media;

	/// <summary>
	/// Strip of four toggle buttons (photos, music, video, contacts), exposed as read-only
	/// properties so callers can set captions and state directly.
	/// </summary>
	public class MediaSelector : UserControl
	{
		#region Private Fields

		private PictureListBoxButton plbPhotos;
		private PictureListBoxButton plbMusic;
		private PictureListBoxButton plbVideo;
		private PictureListBoxButton plbContacts;

		private System.ComponentModel.IContainer components;

		#endregion

		#region Public Properties

		public PictureListBoxButton Photos	{ get { return plbPhotos; } }
		public PictureListBoxButton Music	{ get { return plbMusic; } }
		public PictureListBoxButton Video	{ get { return plbVideo; } }
		public PictureListBoxButton Contacts { get { return plbContacts; } }

		#endregion

		/// <summary>
		/// InitializeComponent must run before any property or method is used, because the four
		/// button fields stay null until it assigns them.
		/// </summary>
		public MediaSelector()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#region Component Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The four buttons were created with this.components as their container, so disposing
			// the container disposes them too.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		    this.components = new System.ComponentModel.Container();
		    System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MediaSelector));
		    this.plbPhotos = new VelraLor.Buttons.PictureListBoxButton(this.components);
		    this.plbMusic = new VelraLor.Buttons.PictureListBoxButton(this.components);
		    this.plbVideo = new VelraLor.Buttons.PictureListBoxButton(this.components);
		    this.plbContacts = new VelraLor.Buttons.PictureListBoxButton(this.components);
		    this.SuspendLayout();
		    // 
		    // plbPhotos
		    // 
		    this.plbPhotos.Alignment = System.Drawing.StringAlignment.Near;
		    this.plbPhotos.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("plbPhotos.BackgroundImage")));
		    this.plbPhotos.Caption = "0 Items  0 MB";
		    this.plbPhotos.Checked = false;
		    this.plbPhotos.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("plbPhotos.ImageButtonDisabled")));
		    this.plbPhotos.ImageButtonDisabledPushed = ((System.Drawing.Image)(resources.GetObject("plbPhotos.ImageButtonDisabledPushed")));
		    this.plbPhotos.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("plbPhotos.ImageButtonMouseDown")));
		    this.plbPhotos.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("plbPhotos.ImageButtonMouseEnter")));
		    this.plbPhotos.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("plbPhotos.ImageButtonNormal")));
		    this.plbPhotos.LineAlignment = System.Drawing.StringAlignment.Center;
		    this.plbPhotos.Location = new System.Drawing.Point(6, 8);
		    this.plbPhotos.Name = "plbPhotos";
		    this.plbPhotos.Size = new System.Drawing.Size(139, 71);
		    this.plbPhotos.TabIndex = 0;
		    this.plbPhotos.TabStop = false;
		    this.plbPhotos.TextColor = System.Drawing.Color.Black;
		    this.plbPhotos.TextFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(204)));
		    this.plbPhotos.TextRectangle = new System.Drawing.Rectangle(70, 20, 60, 40);
		    this.plbPhotos.TrimTextEnabled = false;
		    // 
		    // plbMusic
		    // 
		    this.plbMusic.Alignment = System.Drawing.StringAlignment.Near;
		    this.plbMusic.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("plbMusic.BackgroundImage")));
		    this.plbMusic.Caption = "0 Items  0 MB";
		    this.plbMusic.Checked = false;
		    this.plbMusic.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("plbMusic.ImageButtonDisabled")));
		    this.plbMusic.ImageButtonDisabledPushed = ((System.Drawing.Image)(resources.GetObject("plbMusic.ImageButtonDisabledPushed")));
		    this.plbMusic.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("plbMusic.ImageButtonMouseDown")));
		    this.plbMusic.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("plbMusic.ImageButtonMouseEnter")));
		    this.plbMusic.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("plbMusic.ImageButtonNormal")));
		    this.plbMusic.LineAlignment = System.Drawing.StringAlignment.Center;
		    this.plbMusic.Location = new System.Drawing.Point(147, 8);
		    this.plbMusic.Name = "plbMusic";
		    this.plbMusic.Size = new System.Drawing.Size(139, 71);
		    this.plbMusic.TabIndex = 1;
		    this.plbMusic.TabStop = false;
		    this.plbMusic.TextColor = System.Drawing.Color.Black;
		    this.plbMusic.TextFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(204)));
		    this.plbMusic.TextRectangle = new System.Drawing.Rectangle(70, 20, 60, 40);
		    this.plbMusic.TrimTextEnabled = false;
		    // 
		    // plbVideo
		    // 
		    this.plbVideo.Alignment = System.Drawing.StringAlignment.Near;
		    this.plbVideo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("plbVideo.BackgroundImage")));
		    this.plbVideo.Caption = "0 Items  0 MB";
		    this.plbVideo.Checked = false;
		    this.plbVideo.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("plbVideo.ImageButtonDisabled")));
		    this.plbVideo.ImageButtonDisabledPushed = ((System.Drawing.Image)(resources.GetObject("plbVideo.ImageButtonDisabledPushed")));
		    this.plbVideo.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("plbVideo.ImageButtonMouseDown")));
		    this.plbVideo.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("plbVideo.ImageButtonMouseEnter")));
		    this.plbVideo.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("plbVideo.ImageButtonNormal")));
		    this.plbVideo.LineAlignment = System.Drawing.StringAlignment.Center;
		    this.plbVideo.Location = new System.Drawing.Point(287, 8);
		    this.plbVideo.Name = "plbVideo";
		    this.plbVideo.Size = new System.Drawing.Size(139, 71);
		    this.plbVideo.TabIndex = 2;
		    this.plbVideo.TabStop = false;
		    this.plbVideo.TextColor = System.Drawing.Color.Black;
		    this.plbVideo.TextFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(204)));
		    this.plbVideo.TextRectangle = new System.Drawing.Rectangle(70, 20, 60, 40);
		    this.plbVideo.TrimTextEnabled = false;
		    // 
		    // plbContacts
		    // 
		    this.plbContacts.Alignment = System.Drawing.StringAlignment.Near;
		    this.plbContacts.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("plbContacts.BackgroundImage")));
		    this.plbContacts.Caption = "0 Contacts";
		    this.plbContacts.Checked = false;
		    this.plbContacts.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("plbContacts.ImageButtonDisabled")));
		    this.plbContacts.ImageButtonDisabledPushed = ((System.Drawing.Image)(resources.GetObject("plbContacts.ImageButtonDisabledPushed")));
		    this.plbContacts.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("plbContacts.ImageButtonMouseDown")));
		    this.plbContacts.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("plbContacts.ImageButtonMouseEnter")));
		    this.plbContacts.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("plbContacts.ImageButtonNormal")));
		    this.plbContacts.LineAlignment = System.Drawing.StringAlignment.Center;
		    this.plbContacts.Location = new System.Drawing.Point(429, 8);
		    this.plbContacts.Name = "plbContacts";
		    this.plbContacts.Size = new System.Drawing.Size(139, 71);
		    this.plbContacts.TabIndex = 3;
		    this.plbContacts.TabStop = false;
		    this.plbContacts.TextColor = System.Drawing.Color.Black;
		    this.plbContacts.TextFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(204)));
		    this.plbContacts.TextRectangle = new System.Drawing.Rectangle(70, 20, 70, 40);
		    this.plbContacts.TrimTextEnabled = false;
		    // 
		    // MediaSelector
		    // 
		    this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
		    this.Controls.Add(this.plbContacts);
		    this.Controls.Add(this.plbVideo);
		    this.Controls.Add(this.plbMusic);
		    this.Controls.Add(this.plbPhotos);
		    this.Name = "MediaSelector";
		    this.Size = new System.Drawing.Size(570, 90);
		    this.ResumeLayout(false);
		}

		#endregion

		/// <summary>
		/// Only Enabled is set here, so each button keeps its current Checked value while disabled.
		/// </summary>
		public void EnableMediaButtons( bool bEnabled )
		{
			plbPhotos.Enabled	= bEnabled;
			plbMusic.Enabled	= bEnabled;
			plbVideo.Enabled	= bEnabled;
			plbContacts.Enabled = bEnabled;
		}
		/// <summary>
		/// Sets every button to the same state; SetActiveMediaButton relies on this to clear the
		/// old selection.
		/// </summary>
		public void CheckMediaButtons( bool bChecked )
		{
			plbPhotos.Checked	= bChecked;
			plbMusic.Checked	= bChecked;
			plbVideo.Checked	= bChecked;
			plbContacts.Checked	= bChecked;
		}
		public void UpdateMediaButtons( )
		{
			// Control.Update paints only regions that are already invalidated and does not
			// invalidate anything itself, so state changes need an earlier invalidation to show.
			plbPhotos.Update();
			plbMusic.Update();
			plbVideo.Update();
			plbContacts.Update();
		}
		/// <summary>
		/// Clears all buttons first, so at most one stays checked. Any value not listed leaves
		/// none checked.
		/// </summary>
		public void SetActiveMediaButton( MediaTypeFlags mediaType )
		{
			// Clearing before the switch is needed because an unmatched value should show no
			// active button.
			this.CheckMediaButtons( false );

			// The switch compares whole values, so a value that combines two members, such as
			// Pictures with Audio, matches no case.
			switch( mediaType )
			{
				case MediaTypeFlags.Pictures:
					this.plbPhotos.Checked	= true; break;
				case MediaTypeFlags.Audio:
					this.plbMusic.Checked	= true; break;
				case MediaTypeFlags.Video:
					this.plbVideo.Checked	= true; break;
				case MediaTypeFlags.Contacts:
					this.plbContacts.Checked= true; break;
			}
		}
	}
}
