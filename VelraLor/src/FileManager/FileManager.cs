/*
 * Builds a control with a header strip of five bitmap buttons docked on top and a grid filling the
 * space below. Public properties pass enabled state, click subscriptions and images straight
 * through to those buttons and the header, so the host wires the add, delete and add-to-profile
 * actions itself. Both constructors run InitializeComponent before init, because init hands the
 * components container to every child it creates. IsSimpleView picks one of two button layouts
 * through _buttonsLocate. The thumbnail and list buttons switch the grid's bitmap drawing mode and
 * disable add and delete.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TalleMex.Util.Localization;

namespace FileManager
{
	/// <summary>
	/// Summary description for FileManager.
	/// </summary>
	public class FileManager : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Gives the host direct access to the grid built in init so it can work with it without
		/// going through this control.
		/// </summary>
		public Grid.TalvetraGridEx Grid {
			get {
				return this.grid;
			}
		}


		/// <summary>
		/// Setting this reruns _buttonsLocate at once, so button visibility, positions and the
		/// header separator follow the new mode without waiting for a resize; it starts false, the
		/// layout with add and delete.
		/// </summary>
		public bool IsSimpleView {
			get {
				return this._isSimpleView;
			}
			set {
				this._isSimpleView = value;
				this._buttonsLocate();
			}
		}

		#region Working With Events
		
		/// <summary>
		/// Subscriptions go straight onto the button's own Click event, so handlers receive the
		/// button, not this control, as sender, and removal only works with the same delegate that
		/// was added.
		/// </summary>
		public event EventHandler AddClick{
			add{
				this.addFileButton.Click += value;
			}
			remove{
				this.addFileButton.Click -= value;
			}
		}

		public event EventHandler DeleteClick{
			add{
				this.deleteFileButton.Click += value;
			}
			remove{
				this.deleteFileButton.Click -= value;
			}
		}

		public event EventHandler AddFilesToProfileClick{
			add{
				this.addFilesToProfileButton.Click += value;
			}
			remove{
				this.addFilesToProfileButton.Click -= value;
			}
		}

 		#endregion
		
		#region Working with buttons
		
		/// <summary>
		/// Writes through to the button; clicking the thumbnail or list button sets delete back to
		/// disabled, so a host that enabled it must do so again after a view switch.
		/// </summary>
		public bool DeleteButtonEnabled{
			get{
				return this.deleteFileButton.Enabled;
			}
			set{
				this.deleteFileButton.Enabled = value;
			}
		}

		/// <summary>
		/// Same write-through as delete, and also reset to disabled by either view button.
		/// </summary>
		public bool AddButtonEnabled{
			get{ 
				return this.addFileButton.Enabled;
			}
			set{ 
				this.addFileButton.Enabled = value;
			}
		}

		public bool AddFilesToProfileButtonEnabled{
			get{ 
				return this.addFilesToProfileButton.Enabled;
			}
			set{ 
				this.addFilesToProfileButton.Enabled = value;
			}
		}

		/// <summary>
		/// Disabling a view button only blocks further clicks; the bitmap drawing mode already set
		/// on the grid stays as it is.
		/// </summary>
		public bool ThumbnailButtonEnabled{
			get{
				return this.thumbnailViewButton.Enabled;
			}
			set{
				this.thumbnailViewButton.Enabled = value;
			}
		}
		
		public bool ListButtonEnabled{
			get{
				return this.listViewButton.Enabled;
			}
			set{
				this.listViewButton.Enabled = value;
			}
		}
		#endregion

		#region Working with bitmaps
		/// <summary>
		/// The header stores these images and paints them itself; the RefreshProperties attribute
		/// asks the designer to repaint after a change, while at run time nothing here invalidates
		/// the header, so a new image shows at its next paint.
		/// </summary>
		[
		RefreshProperties(RefreshProperties.Repaint), 
		Category("HeaderImages"), 
		Description("SeparatorImage"),		
		DefaultValue(null),
		Browsable(true)]
		public Image SeparatorImage{ 
			get{
				return this.managerHeader.SeparatorImage;
			}
			set{
				this.managerHeader.SeparatorImage = value;
			}
		} 

		/// <summary>
		/// Drawn by the header at its top-left corner, point (0, 0).
		/// </summary>
		[
		RefreshProperties(RefreshProperties.Repaint), 
		Category("HeaderImages"), 
		Description("LeftCornenrImage"),		
		DefaultValue(null),
		Browsable(true)]
		public Image LeftCornerImage{ 
			get{ 
				return this.managerHeader.LeftCorner;
			}
			set{ 
				this.managerHeader.LeftCorner = value;
			}
		} 

		/// <summary>
		/// Drawn flush with the header's right edge, at an x of header width minus image width,
		/// recomputed on each paint.
		/// </summary>
		[
		RefreshProperties(RefreshProperties.Repaint), 
		Category("HeaderImages"), 
		Description("RightCornerImage"),		
		DefaultValue(null),
		Browsable(true)]
		public Image RightCornerImage{ 
			get{
				return this.managerHeader.RightCorner;
			}
			set{ 
				this.managerHeader.RightCorner = value;
			}
		} 

		/// <summary>
		/// Goes to the header panel's own BackgroundImage property rather than to one of the images
		/// its paint code draws.
		/// </summary>
		[
		RefreshProperties(RefreshProperties.Repaint), 
		Category("HeaderImages"), 
		Description("BackGroundImage"),
		DefaultValue(null),
		Browsable(true)]
		public Image BackGroundImage{ 
			get{
				return this.managerHeader.BackgroundImage; 
			}
			set{ 
				this.managerHeader.BackgroundImage = value;
			}
		} 

		/// <summary>
		/// Up, Down, Over and Disabled map onto the button's normal, mouse-down, mouse-enter and
		/// disabled images; the same mapping holds for every button below.
		/// </summary>
		[
		RefreshProperties(RefreshProperties.Repaint), 
		Category("HeaderButtonsImages"), 
		Description("ThumbnailButtonUp"),
		DefaultValue(null),
		Browsable(true)]
		public Image ThumbnailButtonImageUp{ 
			get{
				return this.thumbnailViewButton.ImageButtonNormal; 
			}
			set{
				this.thumbnailViewButton.ImageButtonNormal = value;
			}
		} 

		[
		RefreshProperties(RefreshProperties.Repaint), 
		Category("HeaderButtonsImages"), 
		Description("ThumbnailButtonDown"),
		DefaultValue(null),
		Browsable(true)]
		public Image ThumbnailButtonImageDown{ 
			get{
				return this.thumbnailViewButton.ImageButtonMouseDown;
			}
			set{
				this.thumbnailViewButton.ImageButtonMouseDown = value;
			}
		} 

		[
		RefreshProperties(RefreshProperties.Repaint), 
		Category("HeaderButtonsImages"), 
		Description("ThumbnailButtonOver"),
		DefaultValue(null),
		Browsable(true)]
		public Image ThumbnailButtonImageOver{ 
			get{
				return this.thumbnailViewButton.ImageButtonMouseEnter;
			}
			set{
				this.thumbnailViewButton.ImageButtonMouseEnter = value;
			}
		} 

		[
		RefreshProperties(RefreshProperties.Repaint), 
		Category("HeaderButtonsImages"), 
		Description("ThumbnailButtonDisabled"),
		DefaultValue(null),
		Browsable(true)]
		public Image ThumbnailButtonImageDisabled{ 
			get{ 
				return this.thumbnailViewButton.ImageButtonDisabled; 
			}
			set{ 
				this.thumbnailViewButton.ImageButtonDisabled = value;
			}
		} 

		/// <summary>
		/// Images for the list-view button, the one that takes the grid out of bitmap drawing mode.
		/// </summary>
		[
		RefreshProperties(RefreshProperties.Repaint), 
		Category("HeaderButtonsImages"), 
		Description("ListViewButtonUp"),
		DefaultValue(null),
		Browsable(true)]
		public Image ListViewButtonImageUp{ 
			get{
				return this.listViewButton.ImageButtonNormal;
			}
			set{ 
				this.listViewButton.ImageButtonNormal = value;
			}
		} 

		[
		RefreshProperties(RefreshProperties.Repaint), 
		Category("HeaderButtonsImages"), 
		Description("ListViewButtonDown"),
		DefaultValue(null),
		Browsable(true)]
		public Image ListViewButtonImageDown{ 
			get{ 
				return this.listViewButton.ImageButtonMouseDown;
			}
			set{ 
				this.listViewButton.ImageButtonMouseDown = value;
			}
		} 

		[
		RefreshProperties(RefreshProperties.Repaint), 
		Category("HeaderButtonsImages"), 
		Description("ListViewButtonOver"),
		DefaultValue(null),
		Browsable(true)]
		public Image ListViewButtonImageOver{ 
			get{ 
				return this.listViewButton.ImageButtonMouseEnter; 
			}
			set{ 
				this.listViewButton.ImageButtonMouseEnter = value;
			}
		} 

		/// <summary>
		/// Images for the add-file button; init creates this button disabled.
		/// </summary>
		[
		RefreshProperties(RefreshProperties.Repaint), 
		Category("HeaderButtonsImages"), 
		Description("AddFileButtonUp"),
		DefaultValue(null),
		Browsable(true)]
		public Image AddFileButtonImageUp{ 
			get{
				return this.addFileButton.ImageButtonNormal;
			}
			set{ 
				this.addFileButton.ImageButtonNormal = value;
			}
		} 

		[
		RefreshProperties(RefreshProperties.Repaint), 
		Category("HeaderButtonsImages"), 
		Description("AddFileButtonDisable"),
		DefaultValue(null),
		Browsable(true)]
		public Image AddFileButtonImageDisable{ 
			get{ 
				return this.addFileButton.ImageButtonDisabled; 
			}
			set{ 
				this.addFileButton.ImageButtonDisabled = value;
			}
		} 
		

		[
		RefreshProperties(RefreshProperties.Repaint), 
		Category("HeaderButtonsImages"), 
		Description("AddFileButtonDown"),
		DefaultValue(null),
		Browsable(true)]
		public Image AddFileButtonImageDown{ 
			get{
				return this.addFileButton.ImageButtonMouseDown;
			}
			set{ 
				this.addFileButton.ImageButtonMouseDown = value;
			}
		} 

		[
		RefreshProperties(RefreshProperties.Repaint), 
		Category("HeaderButtonsImages"), 
		Description("AddFileButtonOver"),
		DefaultValue(null),
		Browsable(true)]
		public Image AddFileButtonImageOver{ 
			get{
				return this.addFileButton.ImageButtonMouseEnter;
			}
			set{ 
				this.addFileButton.ImageButtonMouseEnter = value;
			}
		} 

		/// <summary>
		/// Images for the delete-file button, which also starts disabled.
		/// </summary>
		[
		RefreshProperties(RefreshProperties.Repaint), 
		Category("HeaderButtonsImages"), 
		Description("DeleteFileButtonUp"),
		DefaultValue(null),
		Browsable(true)]
		public Image DeleteFileButtonImageUp{ 
			get{
				return this.deleteFileButton.ImageButtonNormal;
			}
			set{ 
				this.deleteFileButton.ImageButtonNormal = value;
			}
		} 

		[
		RefreshProperties(RefreshProperties.Repaint), 
		Category("HeaderButtonsImages"), 
		Description("DeleteFileButtonDisable"),
		DefaultValue(null),
		Browsable(true)]
		public Image DeleteFileButtonImageDisable{ 
			get{ 
				return this.deleteFileButton.ImageButtonDisabled; 
			}
			set{ 
				this.deleteFileButton.ImageButtonDisabled = value;
			}
		} 

		[
		RefreshProperties(RefreshProperties.Repaint), 
		Category("HeaderButtonsImages"), 
		Description("DeleteFileButtonDown"),
		DefaultValue(null),
		Browsable(true)]
		public Image DeleteFileButtonImageDown{ 
			get{
				return this.deleteFileButton.ImageButtonMouseDown;
			}
			set{ 
				this.deleteFileButton.ImageButtonMouseDown = value;
			}
		} 

		[
		RefreshProperties(RefreshProperties.Repaint), 
		Category("HeaderButtonsImages"), 
		Description("DeleteFileButtonOver"),
		DefaultValue(null),
		Browsable(true)]
		public Image DeleteFileButtonImageOver{ 
			get{ 
				return this.deleteFileButton.ImageButtonMouseEnter;
			}
			set{ 
				this.deleteFileButton.ImageButtonMouseEnter = value;
			}
		} 

		/// <summary>
		/// Images for the add-to-profile button, which is visible only in the simple view.
		/// </summary>
		[
		RefreshProperties(RefreshProperties.Repaint), 
		Category("HeaderButtonsImages"), 
		Description("AddFilesToProfileButtonImageUp"),
		DefaultValue(null),
		Browsable(true)]
		public Image AddFilesToProfileButtonImageUp{ 
			get{ 
				return this.addFilesToProfileButton.ImageButtonNormal;
			}
			set{ 
				this.addFilesToProfileButton.ImageButtonNormal = value;
			}
		} 

		[
		RefreshProperties(RefreshProperties.Repaint), 
		Category("HeaderButtonsImages"), 
		Description("AddFilesToProfileButtonImageOver"),
		DefaultValue(null),
		Browsable(true)]
		public Image AddFilesToProfileButtonImageOver{ 
			get{ 
				return this.addFilesToProfileButton.ImageButtonMouseEnter; 
			}
			set{ 
				this.addFilesToProfileButton.ImageButtonMouseEnter = value;
			}
		} 

		[
		RefreshProperties(RefreshProperties.Repaint), 
		Category("HeaderButtonsImages"), 
		Description("AddFilesToProfileButtonImageDown"),
		DefaultValue(null),
		Browsable(true)]
		public Image AddFilesToProfileButtonImageDown{ 
			get{ 
				return this.addFilesToProfileButton.ImageButtonMouseDown; 
			}
			set{ 
				this.addFilesToProfileButton.ImageButtonMouseDown = value;
			}
		} 

		[
		RefreshProperties(RefreshProperties.Repaint), 
		Category("HeaderButtonsImages"), 
		Description("AddFilesToProfileButtonImageDisabled"),
		DefaultValue(null),
		Browsable(true)]
		public Image AddFilesToProfileButtonImageDisabled{ 
			get{ 
				return this.addFilesToProfileButton.ImageButtonDisabled;
			}
			set{ 
				this.addFilesToProfileButton.ImageButtonDisabled = value;
			}
		} 


		#endregion


		#region ControlsDeclaration
		
		// Controls
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Header, grid and buttons stay null until init creates them; both constructors call init.
		/// </summary>
		private FileManagerControl.FileManagerControlPanel managerHeader = null;
		private Grid.TalvetraGridEx grid = null;
		private ButtonsEx.BitmapButton listViewButton = null;
		private ButtonsEx.BitmapButton deleteFileButton = null;
		private ButtonsEx.BitmapButton addFileButton = null;
		private ButtonsEx.BitmapButton thumbnailViewButton = null;
		#endregion
		#region loglocStrings
		#endregion 
			
		#region Binded_Vars
		/// <summary>
		/// Visible only when _isSimpleView is true; _buttonsLocate toggles it against add and
		/// delete.
		/// </summary>
		private ButtonsEx.BitmapButton addFilesToProfileButton = null;
		#endregion

		#region Vars
		private bool _isSimpleView = false;
		#endregion

		#region 

		/// <summary>
		/// Adds itself to the given container so it is disposed with it, then runs
		/// InitializeComponent before init, because init passes this.components to every child
		/// constructor and would otherwise hand over null.
		/// </summary>
		public FileManager(System.ComponentModel.IContainer container)
		{
			// Required for Windows.Forms Class Composition Designer support
			container.Add(this);
			InitializeComponent();
			this.init();
		}

		/// <summary>
		/// Same order as the container constructor: InitializeComponent, then init.
		/// </summary>
		public FileManager()
		{
			// Required for designer support
			InitializeComponent();
			this.init();

		}
		
		/// <summary>
		/// Creates, sizes and nests every child inside suspended layout, so this control lays
		/// itself out once at ResumeLayout instead of after each Add.
		/// </summary>
		private void init(){
			base.SuspendLayout();

			// Set control Style
			SetStyle(	ControlStyles.DoubleBuffer | 
						ControlStyles.UserPaint | 
						ControlStyles.AllPaintingInWmPaint, 
						true);

			//Create buttons
			this.listViewButton             = new ButtonsEx.BitmapButton(this.components); 
			this.deleteFileButton           = new ButtonsEx.BitmapButton(this.components);
			this.addFileButton              = new ButtonsEx.BitmapButton(this.components);
			this.thumbnailViewButton        = new ButtonsEx.BitmapButton(this.components);
			this.addFilesToProfileButton    = new ButtonsEx.BitmapButton(this.components);

			// Create fragments
			this.managerHeader              = new FileManagerControl.FileManagerControlPanel(this.components);
			// The header's container constructor adds it to this.components, so Dispose releases
			// it through that container.
			this.grid						= new Grid.TalvetraGridEx(this.components);
            

			// UI ListView Button
			this.listViewButton.BackColor    = System.Drawing.Color.Transparent;
			this.listViewButton.Name         = "listViewButton";
			// The small buttons are 19 by 23 pixels, which fits the 27-pixel header at the y
			// offsets of 2 or 3 that _buttonsLocate uses.
			this.listViewButton.Size         = new System.Drawing.Size(19, 23);
			this.listViewButton.TabIndex     = 2;

			// UI DeleteButton
			this.deleteFileButton.BackColor   = System.Drawing.Color.Transparent;
			this.deleteFileButton.Name        = "deleteFileButton";
			this.deleteFileButton.Size        = new System.Drawing.Size(19, 23);
			this.deleteFileButton.TabIndex    = 1;
			// Add and delete begin disabled; only the host turns them on, through AddButtonEnabled
			// and DeleteButtonEnabled.
			this.deleteFileButton.Enabled     = false;
			
			// UI AddButton
			this.addFileButton.BackColor     = System.Drawing.Color.Transparent;
			this.addFileButton.Name          = "addFileButton";
			this.addFileButton.Size          = new System.Drawing.Size(19, 23);
			this.addFileButton.TabIndex      = 0;
			this.addFileButton.Enabled       = false;

			// UI ThambnailButton
			this.thumbnailViewButton.Name    = "thumbnailViewButton";
			this.thumbnailViewButton.Size    = new System.Drawing.Size(19, 23);
			this.thumbnailViewButton.TabIndex = 3;
				
			// UI AddFilesToProfileButton
			this.addFilesToProfileButton.Name     = "addFilesToProfileButton";
			// At 160 by 27 this button is as tall as the header; its caption is looked up by key
			// from the localizer.
			this.addFilesToProfileButton.Size     = new System.Drawing.Size(160, 27);
			this.addFilesToProfileButton.TabIndex = 4;
			this.addFilesToProfileButton.Text     = Localizer.GetString("AddFilesToProfile");

			// UI Header
			this.managerHeader.Location    = new System.Drawing.Point(0, 0);
			// Docked to the top at 27 pixels high, the header keeps that height while its width
			// follows this control.
			this.managerHeader.Size        = new System.Drawing.Size(420, 27);
			this.managerHeader.Dock        = DockStyle.Top;
			this.managerHeader.Name        = "managerHeader";
			// As children of the header, the buttons are placed in header coordinates by
			// _buttonsLocate.
			this.managerHeader.Controls.Add(this.thumbnailViewButton);
			this.managerHeader.Controls.Add(this.listViewButton);
			this.managerHeader.Controls.Add(this.deleteFileButton);
			this.managerHeader.Controls.Add(this.addFileButton);
			this.managerHeader.Controls.Add(this.addFilesToProfileButton);

			// UI Grid
			this.grid.Width = 420;
			// These values only matter until docking takes over, since Dock Fill resizes the grid
			// to whatever space the header leaves.
			this.grid.Location = new Point(0,27);
			this.grid.Height = 250;
			this.grid.Dock = DockStyle.Fill;

			// Add to control collection
			this.Controls.Add(this.managerHeader);
			this.Controls.Add(this.grid);

			//Bring to the front
			this.grid.BringToFront();

			// Reposition
			this._buttonsLocate();
			
			// Add handler
			this.thumbnailViewButton.Click += new EventHandler(this.ThumbnailViewButton_Click);
			this.listViewButton.Click += new EventHandler(this.ListViewButton_Click);
			// The header must repaint on resize because its right corner is drawn relative to its
			// width.
			this.Resize += new EventHandler(this._resize);

			// Init grid
			this.grid.IsBitmapDrawingMode = true;

			base.ResumeLayout();
		}
		#endregion
		#region Work With Components
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposing the components container releases what was added to it, such as the
			// header; the base Control also disposes the child controls in Controls.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Events
		/// <summary>
		/// Switches the grid to bitmap drawing and disables add and delete, leaving the host to
		/// enable them again; unlike the list handler it does not call grid.Change.
		/// </summary>
		private void ThumbnailViewButton_Click(object sender, EventArgs e)
		{
			this.grid.IsBitmapDrawingMode = true;
			this.deleteFileButton.Enabled = false;
			this.addFileButton.Enabled    = false;
		}

		private void ListViewButton_Click(object sender, EventArgs e)
		{
			// Same button resets as the thumbnail handler, plus a call to grid.Change made after
			// the mode flag is cleared.
			this.grid.IsBitmapDrawingMode = false;
			this.deleteFileButton.Enabled = false;
			this.addFileButton.Enabled    = false;
			this.grid.Change();
		}
		#endregion

		#region Some Functions
		/// <summary>
		/// Sets visibility from _isSimpleView, then places buttons in header coordinates. Full
		/// view: add at (8, 3), delete at (32, 3), list at (72, 2), thumbnail at (104, 2),
		/// separator at x 60. Simple view: list at (8, 2), thumbnail at (32, 2), add-to-profile
		/// docked right, separator at x -60.
		/// </summary>
		private void _buttonsLocate(){
			// Init
			int Shift = 3;
			int cordX = 8;
			int addButtonCordX = 32;

			//
			// Determ what mode wanted
			//
			this.addFileButton.Visible = !this._isSimpleView;
			this.deleteFileButton.Visible = !this._isSimpleView;
			this.addFilesToProfileButton.Visible = this._isSimpleView;
			
			//
			// Locate buttons
			//
			if(this._isSimpleView){
				// In simple view the view buttons take the slots that add and delete use in the
				// full view, one pixel higher.
				this.listViewButton.Location = new Point(cordX, Shift - 1);
				this.thumbnailViewButton.Location = new Point(addButtonCordX, Shift - 1);
				// Docking right pins the 160-pixel-wide button to the header's right edge at full
				// header height, whatever the header width.
				this.addFilesToProfileButton.Dock = DockStyle.Right;
				// The header draws its separator starting at this x, so -60 begins it 60 pixels
				// left of the panel, and a separator image narrower than that is not seen.
				this.managerHeader.SeparatorPosition = -60;
			}
			else{
				this.addFileButton.Location = new System.Drawing.Point(cordX, Shift);
				this.deleteFileButton.Location = new System.Drawing.Point(addButtonCordX, Shift);
				this.listViewButton.Location = new System.Drawing.Point(72, Shift - 1);
				this.thumbnailViewButton.Location = new System.Drawing.Point(104, Shift - 1);
				this.managerHeader.SeparatorPosition = 60;
			}

			// Without this the header would keep showing the separator at its old position until
			// something else repaints it.
			this.managerHeader.Invalidate();
		}

		#endregion
		/// <summary>
		/// Only creates the components container that init needs, which is why both constructors
		/// call it first.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		/// <summary>
		/// Repaints the header, whose right corner image is placed from its current width.
		/// </summary>
		private void _resize(object sender, EventArgs e)
		{
			this.managerHeader.Invalidate();	
		}
	}
}
