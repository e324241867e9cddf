/*
 * A wizard page that lists media items with check boxes, shows the count and size of the whole set
 * and of the checked items, and shows album art, artist and album for the highlighted item.
 * SetMediaCollection fills the list through Invoke and selects the first item. Check changes from
 * the list update the checked totals, which the caller reads back with GetResultItemsCount and
 * GetResultItemsSizeMB. Selection changes refresh the details panel and artwork through a per-path
 * image cache. The three buttons only raise onCancel, onGoBack and onContinue, leaving navigation
 * to whoever subscribes.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using VelraLor.LabelsEx;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Drawing;
using TalleMex.Util.Localization;
using TalleMex.Util.ArtWork;
using SlingShotMusicPlugIn.CheckBoxList;

namespace SlingShotMusicPlugIn.MusicPlugInWizardPages
{
	/// <summary>
	/// Summary description for SelectionScreen.
	/// </summary>
	public class SelectionScreen : System.Windows.Forms.UserControl
	{
		#region Members
		/// <summary>
		/// Measuring surface kept for the control's lifetime; trimText is its only reader.
		/// </summary>
		private Graphics graphics;
		#endregion

		#region Constructor
		/// <summary>
		/// Designer-supplied image, shown whenever no artwork can be loaded for a path.
		/// </summary>
		private System.Drawing.Image defaultArtWork = null;
		/// <summary>
		/// Cache of scaled artwork keyed by file path; only successful loads are stored, so a
		/// failed path is retried on every selection.
		/// </summary>
		private System.Collections.SortedList artWorksList = new System.Collections.SortedList();
		/// <summary>
		/// InitializeComponent must run first: init sets text on the labels it creates, and the
		/// default artwork is read from the picture box it fills.
		/// </summary>
		public SelectionScreen()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			init();
			defaultArtWork = pictureBoxAlbumArt.Image;
		}
		#endregion

		#region Dispose
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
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

		#region Properties
		private VelraLor.LabelsEx.LanguageLabel labelTotalInfo;
		private SlingShotMusicPlugIn.CheckBoxList.TalvetraCheckBoxList talvetraCheckBoxList;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private VelraLor.LabelsEx.LanguageLabel label1;
		/// <summary>
		/// Number and total megabytes of the checked items, as of the last check-change event; both
		/// are reset to zero by SetMediaCollection.
		/// </summary>
		private int mediaItemsCount = 0;

		private static String TotalInfoFormat
		{
			get
			{
				return Localizer.GetString("TotalInfoFormat");
			}
		}	

		private static String CheckBoxInfoFormat
		{
			get
			{
				return Localizer.GetString("CheckBoxInfoFormat");
			}
		}	
		private ButtonsEx.BitmapButton bitmapButtonCancel;
		private ButtonsEx.BitmapButton bitmapButtonGoBack;
		private ButtonsEx.BitmapButton bitmapButtonContinue;
		private System.Windows.Forms.PictureBox pictureBoxAlbumArt;
		private VelraLor.LabelsEx.LanguageLabel labelArtistTitle;
		private VelraLor.LabelsEx.LanguageLabel labelAlbumTitle;
		private VelraLor.LabelsEx.LanguageLabel labelArtist;
		private VelraLor.LabelsEx.LanguageLabel labelAlbum;
		private ButtonsEx.BitmapCheckBox bitmapCheckBoxAutoFill;
		private double mediaItemsSizeMB = 0;
		private VelraLor.LabelsEx.LanguageLabel label2;

		public bool AutoFill
		{
			get
			{
				return this.bitmapCheckBoxAutoFill.Checked;
			}
		}
		#endregion
		#region Methods
		#region Private
		/// <summary>
		/// Returns null on a cache miss, because the as-cast yields null for an absent key.
		/// </summary>
		private System.Drawing.Image getArtWork(String path)
		{
			System.Drawing.Image artWork = artWorksList[path] as System.Drawing.Image;
			return artWork;
		}
		
		/// <summary>
		/// The key check keeps a second Add for the same path from throwing.
		/// </summary>
		private void addArtWork(String path, System.Drawing.Image artWork)
		{
			if (!artWorksList.ContainsKey(path))
			{
				artWorksList.Add(path, artWork);
			}
		}

		/// <summary>
		/// Order of lookup: cache, then loading and scaling to the picture box width, then the
		/// default image; any exception while loading counts as no artwork.
		/// </summary>
		private void changeAlbumArt(String path)
		{
			System.Drawing.Image artWork = this.getArtWork(path); 
			if (artWork == null)
			{
				try
				{
					artWork = ArtWork.getArtWork(path);
					if (artWork != null)
						artWork = Grid.TalvetraGridEx.RangingImage(artWork, pictureBoxAlbumArt.Width, Color.Black);
				}
				catch
				{
					artWork = null;
				}
				if (artWork != null)
					this.addArtWork(path, artWork);
			}
			if (artWork == null)
				artWork = defaultArtWork;
			if (artWork != null)
			{
				lock (pictureBoxAlbumArt.Image)
				{
					pictureBoxAlbumArt.Image = artWork;
				}
			}
		}
		#endregion
		// Cancel
		public event CancelDelegate onCancel;
		/// <summary>
		/// With no subscriber the click does nothing.
		/// </summary>
		private void _onCancel()
		{
			if (onCancel != null)
				onCancel();
		}
		public delegate void CancelDelegate();

		// GoBack
		public event GoBackDelegate onGoBack;
		private void _onGoBack()
		{
			if (onGoBack != null)
				onGoBack();
		}
		public delegate void GoBackDelegate();

		// Continue
		public event ContinueDelegate onContinue;
		private void _onContinue()
		{
			if (onContinue != null)
				onContinue();
		}
		public delegate void ContinueDelegate();

		private void updateTotalInfo(int count, double sizeMB)
		{
			this.labelTotalInfo.Text = String.Format(TotalInfoFormat, count, sizeMB);	
		}

		private void updateCheckBoxInfo(int count, double sizeMB)
		{
			this.label1.Text = String.Format(CheckBoxInfoFormat, count, sizeMB);
		}

		private void clearTalvetraCheckBoxListInvoke()
		{
			// Invoke runs Clear on the list's UI thread and blocks until it finishes, so
			// SetMediaCollection can be called from a worker thread.
			this.talvetraCheckBoxList.Invoke(new ClearTalvetraCheckBoxListDelegate(this.talvetraCheckBoxList.Clear));
		}
		private delegate void ClearTalvetraCheckBoxListDelegate();

		private void addTalvetraCheckBoxListInvoke(MediaItemDisplay item)
		{
			object[] pList = new object[]{item};
			this.talvetraCheckBoxList.Invoke(new AddTalvetraCheckBoxListDelegate(this.talvetraCheckBoxList.Add), pList);
		}
		private delegate void AddTalvetraCheckBoxListDelegate(MediaItemDisplay item);

		private void changeAlbumArtInvoke(String path)
		{
			object[] pList = new object[]{path};
			// The art change goes through this control's own Invoke, for the same reason as the
			// list calls.
			this.Invoke(new ChangeAlbumArtDelegate(this.changeAlbumArt), pList);
		}
		private delegate void ChangeAlbumArtDelegate(String path);

		/// <summary>
		/// Replaces the list contents and resets the checked totals, so Continue stays disabled
		/// until the user checks an item.
		/// </summary>
		public void SetMediaCollection(MediaItemCollectionDisplay mediaItems)
		{
			this.clearTalvetraCheckBoxListInvoke();
			foreach(MediaItemDisplay mediaItem in mediaItems.Items)
			{
				this.addTalvetraCheckBoxListInvoke(mediaItem);
			}
			// The total size is rounded up to one decimal, e.g. 12.31 MB becomes Ceiling(123.1) /
			// 10 = 12.4.
			this.updateTotalInfo(mediaItems.Items.Count, Math.Ceiling(mediaItems.TotalSizeMB * 10) / 10);
			mediaItemsCount = 0;
			mediaItemsSizeMB = 0;
			updateCheckBoxInfo(mediaItemsCount, mediaItemsSizeMB);
			bitmapButtonContinue.Enabled = mediaItemsCount == 0 ? false : true;
			// An empty collection leaves the details panel and artwork as they were.
			if (mediaItems.Items.Count != 0)
			{
				this.talvetraCheckBoxList.SetFirst();	
				lock (this.labelAlbum.Text)
				{
					// Ampersands are doubled after trimming, since Windows Forms labels read a
					// lone & as a mnemonic prefix.
					this.labelAlbum.Text = trimText(this.talvetraCheckBoxList.SelectedItem.Album).Replace("&", "&&");
				}
				lock (this.labelArtist.Text)
				{
					this.labelArtist.Text = trimText(this.talvetraCheckBoxList.SelectedItem.Author).Replace("&", "&&");
				}
				this.changeAlbumArtInvoke(talvetraCheckBoxList.SelectedItem.Path);
			}
		}

		/// <summary>
		/// Returns the checked state of the first item whose path compares equal; a path not in the
		/// list gives false.
		/// </summary>
		public bool GetUserChoice(String path)
		{
			bool itemChecked = false;
			for (int i = 0; i < this.talvetraCheckBoxList.Count; i++)
			{
				MediaItemDisplay mediaItem = this.talvetraCheckBoxList[i];
				if (mediaItem.Path.CompareTo(path) == 0)
				{
					itemChecked = this.talvetraCheckBoxList.GetItemChecked(i);
					break;
				}
			}
			return itemChecked;
		}
		/// <summary>
		/// Returns every path in list order, checked or not.
		/// </summary>
		public System.Collections.ArrayList GetPaths()
		{
			System.Collections.ArrayList paths = new System.Collections.ArrayList();
			for (int i = 0; i < this.talvetraCheckBoxList.Count; i++)
			{
				MediaItemDisplay mediaItem = this.talvetraCheckBoxList[i];
				paths.Add(mediaItem.Path);
			}
			return paths;
		}
		/// <summary>
		/// Both results reflect only the most recent check-change event.
		/// </summary>
		public int GetResultItemsCount()
		{
			return this.mediaItemsCount;
		}
		public double GetResultItemsSizeMB()
		{
			return this.mediaItemsSizeMB;
		}
		public void ClearPage()
		{
			this.talvetraCheckBoxList.DeSelectAll();
		}
		#endregion
		#region Initialize

		/// <summary>
		/// Adds the check-box list in code and hooks its events before the page is used; each
		/// label's text is taken from localized resources.
		/// </summary>
		private void init()
		{
			// The Graphics created here is kept for the control's lifetime and is used only by
			// trimText for measuring. A throwaway button supplies it: this page's own window,
			// made now while the page has no parent, would stay where Mono parks it, off the form.
			graphics = new Button().CreateGraphics();
			talvetraCheckBoxList = new TalvetraCheckBoxList();
			this.Controls.Add(talvetraCheckBoxList);
			this.talvetraCheckBoxList.Location = new System.Drawing.Point(30, 140);
			this.talvetraCheckBoxList.Size = new System.Drawing.Size(650, 364);
			talvetraCheckBoxList.CheckChange.CheckedChangeEvent += new CheckedChangeHandler(CheckChange_CheckedChangeEvent);
			talvetraCheckBoxList.SelectdItemChangeEvent += new SelectdItemChangeHandler(talvetraCheckBoxList_SelectdItemChangeEvent);
			label1.Text = Localizer.GetString("SelectedMusic");
			label2.Text = Localizer.GetString("ChooseMusicTitle");	
			labelTotalInfo.Text = Localizer.GetString("TotalInfo");
			labelArtistTitle.Text = Localizer.GetString("ArtistTitle");
			labelArtist.Text = Localizer.GetString("ArtistData");
			labelAlbumTitle.Text = Localizer.GetString("AlbumTitle");
			labelAlbum.Text = Localizer.GetString("AlbumData");
		}
		#endregion
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SelectionScreen));
            this.labelTotalInfo = new VelraLor.LabelsEx.LanguageLabel();
            this.label1 = new VelraLor.LabelsEx.LanguageLabel();
            this.bitmapButtonCancel = new ButtonsEx.BitmapButton(this.components);
            this.bitmapButtonGoBack = new ButtonsEx.BitmapButton(this.components);
            this.bitmapButtonContinue = new ButtonsEx.BitmapButton(this.components);
            this.pictureBoxAlbumArt = new System.Windows.Forms.PictureBox();
            this.labelArtistTitle = new VelraLor.LabelsEx.LanguageLabel();
            this.labelAlbumTitle = new VelraLor.LabelsEx.LanguageLabel();
            this.labelArtist = new VelraLor.LabelsEx.LanguageLabel();
            this.labelAlbum = new VelraLor.LabelsEx.LanguageLabel();
            this.bitmapCheckBoxAutoFill = new ButtonsEx.BitmapCheckBox(this.components);
            this.label2 = new VelraLor.LabelsEx.LanguageLabel();
            this.SuspendLayout();
            // 
            // labelTotalInfo
            // 
            this.labelTotalInfo.BackColor = System.Drawing.Color.Transparent;
            this.labelTotalInfo.Font = new System.Drawing.Font("Arial Black", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(204)));
            this.labelTotalInfo.Location = new System.Drawing.Point(272, 112);
            this.labelTotalInfo.Name = "labelTotalInfo";
            this.labelTotalInfo.Size = new System.Drawing.Size(312, 16);
            this.labelTotalInfo.TabIndex = 8;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Arial Black", 9F);
            this.label1.Location = new System.Drawing.Point(24, 112);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(248, 16);
            this.label1.TabIndex = 23;
            // 
            // bitmapButtonCancel
            // 
            this.bitmapButtonCancel.BackColor = System.Drawing.Color.Transparent;
            this.bitmapButtonCancel.Image = ((System.Drawing.Image)(resources.GetObject("bitmapButtonCancel.Image")));
            this.bitmapButtonCancel.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("bitmapButtonCancel.ImageButtonDisabled")));
            this.bitmapButtonCancel.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("bitmapButtonCancel.ImageButtonMouseDown")));
            this.bitmapButtonCancel.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapButtonCancel.ImageButtonMouseEnter")));
            this.bitmapButtonCancel.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("bitmapButtonCancel.ImageButtonNormal")));
            this.bitmapButtonCancel.Location = new System.Drawing.Point(556, 521);
            this.bitmapButtonCancel.Name = "bitmapButtonCancel";
            this.bitmapButtonCancel.Size = new System.Drawing.Size(91, 40);
            this.bitmapButtonCancel.TabIndex = 24;
            this.bitmapButtonCancel.Text = "Cancel";
            this.bitmapButtonCancel.Click += new System.EventHandler(this.bitmapButtonCancel_Click);
            // 
            // bitmapButtonGoBack
            // 
            this.bitmapButtonGoBack.BackColor = System.Drawing.Color.Transparent;
            this.bitmapButtonGoBack.Image = ((System.Drawing.Image)(resources.GetObject("bitmapButtonGoBack.Image")));
            this.bitmapButtonGoBack.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("bitmapButtonGoBack.ImageButtonDisabled")));
            this.bitmapButtonGoBack.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("bitmapButtonGoBack.ImageButtonMouseDown")));
            this.bitmapButtonGoBack.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapButtonGoBack.ImageButtonMouseEnter")));
            this.bitmapButtonGoBack.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("bitmapButtonGoBack.ImageButtonNormal")));
            this.bitmapButtonGoBack.Location = new System.Drawing.Point(652, 521);
            this.bitmapButtonGoBack.Name = "bitmapButtonGoBack";
            this.bitmapButtonGoBack.Size = new System.Drawing.Size(91, 40);
            this.bitmapButtonGoBack.TabIndex = 25;
            this.bitmapButtonGoBack.Text = "GoBack";
            this.bitmapButtonGoBack.Click += new System.EventHandler(this.bitmapButtonGoBack_Click);
            // 
            // bitmapButtonContinue
            // 
            this.bitmapButtonContinue.BackColor = System.Drawing.Color.Transparent;
            this.bitmapButtonContinue.Image = ((System.Drawing.Image)(resources.GetObject("bitmapButtonContinue.Image")));
            this.bitmapButtonContinue.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("bitmapButtonContinue.ImageButtonDisabled")));
            this.bitmapButtonContinue.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("bitmapButtonContinue.ImageButtonMouseDown")));
            this.bitmapButtonContinue.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapButtonContinue.ImageButtonMouseEnter")));
            this.bitmapButtonContinue.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("bitmapButtonContinue.ImageButtonNormal")));
            this.bitmapButtonContinue.Location = new System.Drawing.Point(748, 521);
            this.bitmapButtonContinue.Name = "bitmapButtonContinue";
            this.bitmapButtonContinue.Size = new System.Drawing.Size(91, 40);
            this.bitmapButtonContinue.TabIndex = 26;
            this.bitmapButtonContinue.Text = "Continue";
            this.bitmapButtonContinue.Click += new System.EventHandler(this.bitmapButtonContinue_Click);
            // 
            // pictureBoxAlbumArt
            // 
            this.pictureBoxAlbumArt.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxAlbumArt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxAlbumArt.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxAlbumArt.Image")));
            this.pictureBoxAlbumArt.Location = new System.Drawing.Point(712, 128);
            this.pictureBoxAlbumArt.Name = "pictureBoxAlbumArt";
            this.pictureBoxAlbumArt.Size = new System.Drawing.Size(92, 85);
            this.pictureBoxAlbumArt.TabIndex = 27;
            this.pictureBoxAlbumArt.TabStop = false;
            // 
            // labelArtistTitle
            // 
            this.labelArtistTitle.BackColor = System.Drawing.Color.Transparent;
            this.labelArtistTitle.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(204)));
            this.labelArtistTitle.ForeColor = System.Drawing.Color.Gray;
            this.labelArtistTitle.Location = new System.Drawing.Point(712, 224);
            this.labelArtistTitle.Name = "labelArtistTitle";
            this.labelArtistTitle.Size = new System.Drawing.Size(80, 16);
            this.labelArtistTitle.TabIndex = 28;
            // 
            // labelAlbumTitle
            // 
            this.labelAlbumTitle.BackColor = System.Drawing.Color.Transparent;
            this.labelAlbumTitle.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(204)));
            this.labelAlbumTitle.ForeColor = System.Drawing.Color.Gray;
            this.labelAlbumTitle.Location = new System.Drawing.Point(712, 284);
            this.labelAlbumTitle.Name = "labelAlbumTitle";
            this.labelAlbumTitle.Size = new System.Drawing.Size(80, 16);
            this.labelAlbumTitle.TabIndex = 29;
            // 
            // labelArtist
            // 
            this.labelArtist.BackColor = System.Drawing.Color.Transparent;
            this.labelArtist.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(204)));
            this.labelArtist.ForeColor = System.Drawing.Color.Black;
            this.labelArtist.Location = new System.Drawing.Point(712, 240);
            this.labelArtist.Name = "labelArtist";
            this.labelArtist.Size = new System.Drawing.Size(104, 44);
            this.labelArtist.TabIndex = 30;
            // 
            // labelAlbum
            // 
            this.labelAlbum.BackColor = System.Drawing.Color.Transparent;
            this.labelAlbum.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(204)));
            this.labelAlbum.ForeColor = System.Drawing.Color.Black;
            this.labelAlbum.Location = new System.Drawing.Point(712, 300);
            this.labelAlbum.Name = "labelAlbum";
            this.labelAlbum.Size = new System.Drawing.Size(104, 100);
            this.labelAlbum.TabIndex = 31;
            // 
            // bitmapCheckBoxAutoFill
            // 
            this.bitmapCheckBoxAutoFill.BackColor = System.Drawing.Color.Transparent;
            this.bitmapCheckBoxAutoFill.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((System.Byte)(204)));
            this.bitmapCheckBoxAutoFill.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBoxAutoFill.Image")));
            this.bitmapCheckBoxAutoFill.ImageCheckedDisabled = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBoxAutoFill.ImageCheckedDisabled")));
            this.bitmapCheckBoxAutoFill.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBoxAutoFill.ImageCheckedMouseEnter")));
            this.bitmapCheckBoxAutoFill.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBoxAutoFill.ImageCheckedNormal")));
            this.bitmapCheckBoxAutoFill.ImageUncheckedDisabled = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBoxAutoFill.ImageUncheckedDisabled")));
            this.bitmapCheckBoxAutoFill.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBoxAutoFill.ImageUncheckedMouseEnter")));
            this.bitmapCheckBoxAutoFill.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBoxAutoFill.ImageUncheckedNormal")));
            this.bitmapCheckBoxAutoFill.Location = new System.Drawing.Point(24, 528);
            this.bitmapCheckBoxAutoFill.Name = "bitmapCheckBoxAutoFill";
            this.bitmapCheckBoxAutoFill.Size = new System.Drawing.Size(200, 24);
            this.bitmapCheckBoxAutoFill.TabIndex = 32;
            this.bitmapCheckBoxAutoFill.Text = "Auto fill my device with songs.";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(40, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(376, 56);
            this.label2.TabIndex = 32;
            // 
            // SelectionScreen
            // 
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.bitmapCheckBoxAutoFill);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.labelAlbum);
            this.Controls.Add(this.labelArtist);
            this.Controls.Add(this.labelAlbumTitle);
            this.Controls.Add(this.labelArtistTitle);
            this.Controls.Add(this.pictureBoxAlbumArt);
            this.Controls.Add(this.bitmapButtonContinue);
            this.Controls.Add(this.bitmapButtonGoBack);
            this.Controls.Add(this.bitmapButtonCancel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelTotalInfo);
            this.Name = "SelectionScreen";
            this.Size = new System.Drawing.Size(850, 568);
            this.ResumeLayout(false);

		}


		#endregion
		#region Event Callbacks
		#region CheckChange
		/// <summary>
		/// The count is the number of items carried by the event, and the size is the unrounded sum
		/// of their sizes, e.g. 3.5 + 4.25 = 7.75 MB.
		/// </summary>
		private void CheckChange_CheckedChangeEvent(object sender, CheckedChangeEventArgs args)
		{
			mediaItemsCount = args.MediaItemList.Count;
			mediaItemsSizeMB = 0;
			for (int i = 0; i < args.MediaItemList.Count; i++)
			{
				MediaItemDisplay mediaItem = (MediaItemDisplay)args.MediaItemList[i];
				mediaItemsSizeMB += mediaItem.FileSizeMB;
			}
			updateCheckBoxInfo(mediaItemsCount, mediaItemsSizeMB);
			// Continue is enabled only while at least one item is counted.
			bitmapButtonContinue.Enabled = mediaItemsCount == 0 ? false : true;
		}

		#endregion
		#region bitmapbutton
		private void bitmapButtonCancel_Click(object sender, System.EventArgs e)
		{
			_onCancel();
		}

		private void bitmapButtonGoBack_Click(object sender, System.EventArgs e)
		{
			_onGoBack();
		}

		private void bitmapButtonContinue_Click(object sender, System.EventArgs e)
		{
			_onContinue();
		}

		#endregion
		#region talvetraCheckBoxList
		/// <summary>
		/// Same detail refresh as SetMediaCollection performs for the first item.
		/// </summary>
		private void talvetraCheckBoxList_SelectdItemChangeEvent(object sender, SelectdItemChangeEventArgs arg)
		{
			lock (this.labelAlbum.Text)
			{
				this.labelAlbum.Text = trimText(arg.item.Album).Replace("&", "&&");
			}
			lock (this.labelArtist.Text)
			{
				this.labelArtist.Text = trimText(arg.item.Author).Replace("&", "&&");
			}
			this.changeAlbumArtInvoke(arg.item.Path);
		}
		#endregion
		/// <summary>
		/// Drops characters from the end and appends "..." until the text measures at most 270
		/// pixels in the artist label's font. For example, a title measuring 300 px is tried one
		/// character shorter, then two, and so on. If every character would be removed, an empty
		/// string is returned.
		/// </summary>
		private string trimText(string text) 
		{
			string s1 = text;
			int count = 0;
			while ((this.graphics.MeasureString(s1, this.labelArtist.Font).ToSize()).Width > 270)
			{
				count ++;
				// Once the cut would leave nothing, the loop stops rather than measuring "..."
				// alone.
				if ((text.Length - count) > 0)
				{
					string s = text.Substring(0, text.Length - count);
					s1 = string.Format("{0}...", s);
				}
				else
				{
					s1 = string.Empty;
					break;
				}
			}
			return s1;
		}
		#endregion
	}
}
