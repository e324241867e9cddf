using Container;
using ButtonsEx;
using Grid;
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TalleMex.DeviceManager;
using TalleMex.Media.MediaDBs;
using TalleMex;
using System.Diagnostics;
using Microsoft.Win32;
using BrandingConfig;
using Color = System.Drawing.Color;
using Debug = System.Diagnostics.Debug;
using ExplorerPanel;
using System.Runtime.InteropServices.ComTypes;
using System.Security.Permissions;
using System.Windows.Forms.Design;

namespace SlingShotGUI
{
	public partial class DesktopWindow : System.Windows.Forms.Form
	{
		#region Designer generated code

		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DesktopWindow));
            this.panelExplorer = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.fileManager2 = new FileManager.FileManager(this.components);
            this.talvetraSplitter2 = new Container.TalvetraSplitter(this.components);
            this.explorerHeader = new ExplorerPanel.TalvetraExplorerPanel(this.components);
            this.bottomPanel1 = new TreeContainer.BottomPanel(this.components);
            this.topPanel1 = new TreeContainer.TopPanel(this.components);
            this.leftPanel1 = new TreeContainer.LeftPanel(this.components);
            this.fennoRex1 = new FennoRex.FennoRex(this.components);
            this.bottomPanel2 = new TreeContainer.BottomPanel(this.components);
            this.topPanel2 = new TreeContainer.TopPanel(this.components);
            this.leftPanel2 = new TreeContainer.LeftPanel(this.components);
            this.fennoRex3 = new FennoRex.FennoRex(this.components);
            this.profileContentsContainer = new Container.TalvetraContainer();
            this.panelContact = new System.Windows.Forms.Panel();
            this.fileManagerContact = new FileManager.FileManager(this.components);
            this.talvetraSplitterContact = new Container.TalvetraSplitter(this.components);
            this.talvetraTreeGridContact = new TreeContainer.TalvetraTreeGrid(this.components);
            this.panelVideo = new System.Windows.Forms.Panel();
            this.fileManagerVideo = new FileManager.FileManager(this.components);
            this.talvetraSplitterVideo = new Container.TalvetraSplitter(this.components);
            this.talvetraTreeGridVideo = new TreeContainer.TalvetraTreeGrid(this.components);
            this.panelMusic = new System.Windows.Forms.Panel();
            this.fileManagerMusic = new FileManager.FileManager(this.components);
            this.talvetraSplitterMusic = new Container.TalvetraSplitter(this.components);
            this.talvetraTreeGridMusic = new TreeContainer.TalvetraTreeGrid(this.components);
            this.panelPicture = new System.Windows.Forms.Panel();
            this.fileManagerPicture = new FileManager.FileManager(this.components);
            this.talvetraSplitterPicture = new Container.TalvetraSplitter(this.components);
            this.talvetraTreeGridPicture = new TreeContainer.TalvetraTreeGrid(this.components);
            this.panelInstruction = new System.Windows.Forms.Panel();
            this.labelMarker3 = new System.Windows.Forms.Label();
            this.labelMarker2 = new System.Windows.Forms.Label();
            this.labelMarker1 = new System.Windows.Forms.Label();
            this.labelInstruction3 = new VelraLor.LabelsEx.LanguageLabel();
            this.labelInstruction2 = new VelraLor.LabelsEx.LanguageLabel();
            this.labelInstruction1 = new VelraLor.LabelsEx.LanguageLabel();
            this.labelCaption = new VelraLor.LabelsEx.LanguageLabel();
            this.horizontalScrollBar7 = new BelnoTix.HorizontalScrollBar(this.components);
            this.fennoRex11 = new FennoRex.FennoRex(this.components);
            this.listViewEx4 = new Grid.ListViewEx(this.components);
            this.bitmapButton13 = new ButtonsEx.BitmapButton(this.components);
            this.bitmapButton14 = new ButtonsEx.BitmapButton(this.components);
            this.bitmapButton15 = new ButtonsEx.BitmapButton(this.components);
            this.bitmapButton16 = new ButtonsEx.BitmapButton(this.components);
            this.horizontalScrollBar5 = new BelnoTix.HorizontalScrollBar(this.components);
            this.fennoRex9 = new FennoRex.FennoRex(this.components);
            this.listViewEx3 = new Grid.ListViewEx(this.components);
            this.bitmapButton9 = new ButtonsEx.BitmapButton(this.components);
            this.bitmapButton10 = new ButtonsEx.BitmapButton(this.components);
            this.bitmapButton11 = new ButtonsEx.BitmapButton(this.components);
            this.bitmapButton12 = new ButtonsEx.BitmapButton(this.components);
            this.horizontalScrollBar3 = new BelnoTix.HorizontalScrollBar(this.components);
            this.fennoRex7 = new FennoRex.FennoRex(this.components);
            this.listViewEx2 = new Grid.ListViewEx(this.components);
            this.bitmapButton5 = new ButtonsEx.BitmapButton(this.components);
            this.bitmapButton6 = new ButtonsEx.BitmapButton(this.components);
            this.bitmapButton7 = new ButtonsEx.BitmapButton(this.components);
            this.bitmapButton8 = new ButtonsEx.BitmapButton(this.components);
            this.horizontalScrollBar1 = new BelnoTix.HorizontalScrollBar(this.components);
            this.fennoRex2 = new FennoRex.FennoRex(this.components);
            this.listViewEx1 = new Grid.ListViewEx(this.components);
            this.bitmapButton1 = new ButtonsEx.BitmapButton(this.components);
            this.bitmapButton2 = new ButtonsEx.BitmapButton(this.components);
            this.bitmapButton3 = new ButtonsEx.BitmapButton(this.components);
            this.bitmapButton4 = new ButtonsEx.BitmapButton(this.components);
            this.bottomPanel3 = new TreeContainer.BottomPanel(this.components);
            this.topPanel3 = new TreeContainer.TopPanel(this.components);
            this.leftPanel3 = new TreeContainer.LeftPanel(this.components);
            this.fennoRex4 = new FennoRex.FennoRex(this.components);
            this.bottomPanel4 = new TreeContainer.BottomPanel(this.components);
            this.topPanel4 = new TreeContainer.TopPanel(this.components);
            this.leftPanel4 = new TreeContainer.LeftPanel(this.components);
            this.fennoRex6 = new FennoRex.FennoRex(this.components);
            this.defaultPreviewImagesForListView = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuDropDown = new System.Windows.Forms.ContextMenu();
            this.menuItemCheckForUpdates = new System.Windows.Forms.MenuItem();
            this.menuItemSupport = new System.Windows.Forms.MenuItem();
            this.menuItemAbout = new System.Windows.Forms.MenuItem();
            this.fennoRex5 = new FennoRex.FennoRex(this.components);
            this.horizontalScrollBar2 = new BelnoTix.HorizontalScrollBar(this.components);
            this.bottomPanel5 = new TreeContainer.BottomPanel(this.components);
            this.topPanel5 = new TreeContainer.TopPanel(this.components);
            this.leftPanel5 = new TreeContainer.LeftPanel(this.components);
            this.fennoRex8 = new FennoRex.FennoRex(this.components);
            this.horizontalScrollBar4 = new BelnoTix.HorizontalScrollBar(this.components);
            this.bottomPanel6 = new TreeContainer.BottomPanel(this.components);
            this.topPanel6 = new TreeContainer.TopPanel(this.components);
            this.leftPanel6 = new TreeContainer.LeftPanel(this.components);
            this.fennoRex10 = new FennoRex.FennoRex(this.components);
            this.horizontalScrollBar6 = new BelnoTix.HorizontalScrollBar(this.components);
            this.bottomPanel7 = new TreeContainer.BottomPanel(this.components);
            this.topPanel7 = new TreeContainer.TopPanel(this.components);
            this.leftPanel7 = new TreeContainer.LeftPanel(this.components);
            this.fennoRex12 = new FennoRex.FennoRex(this.components);
            this.horizontalScrollBar8 = new BelnoTix.HorizontalScrollBar(this.components);
            this.bottomPanel8 = new TreeContainer.BottomPanel(this.components);
            this.topPanel8 = new TreeContainer.TopPanel(this.components);
            this.leftPanel8 = new TreeContainer.LeftPanel(this.components);
            this.devicePictures = new System.Windows.Forms.ImageList(this.components);
            this.pictureListBoxButton8 = new VelraLor.Buttons.PictureListBoxButton(this.components);
            this.pictureListBoxButton7 = new VelraLor.Buttons.PictureListBoxButton(this.components);
            this.pictureListBoxButton6 = new VelraLor.Buttons.PictureListBoxButton(this.components);
            this.pictureListBoxButton5 = new VelraLor.Buttons.PictureListBoxButton(this.components);
            this.pictureListBoxButton4 = new VelraLor.Buttons.PictureListBoxButton(this.components);
            this.pictureListBoxButton3 = new VelraLor.Buttons.PictureListBoxButton(this.components);
            this.pictureListBoxButton2 = new VelraLor.Buttons.PictureListBoxButton(this.components);
            this.pictureListBoxButton1 = new VelraLor.Buttons.PictureListBoxButton(this.components);
            this.pictureButtonProfileArrowRight = new VelraLor.Buttons.PictureButton(this.components);
            this.pictureButtonProfileArrowLeft = new VelraLor.Buttons.PictureButton(this.components);
            this.pictureDeviceBoxButton3 = new VelraLor.Buttons.PictureDeviceBoxButton(this.components);
            this.pictureDeviceBoxButton2 = new VelraLor.Buttons.PictureDeviceBoxButton(this.components);
            this.pictureDeviceBoxButton1 = new VelraLor.Buttons.PictureDeviceBoxButton(this.components);
            this.pictureButtonDeviceArrowDown = new VelraLor.Buttons.PictureButton(this.components);
            this.pictureButtonDeviceArrowUp = new VelraLor.Buttons.PictureButton(this.components);
            this.pictureListBoxButtonContacts = new VelraLor.Buttons.PictureListBoxButton(this.components);
            this.pictureListBoxButtonVideos = new VelraLor.Buttons.PictureListBoxButton(this.components);
            this.pictureListBoxButtonMusic = new VelraLor.Buttons.PictureListBoxButton(this.components);
            this.pictureListBoxButtonPhotos = new VelraLor.Buttons.PictureListBoxButton(this.components);
            this.pictureButtonSync = new VelraLor.Buttons.PictureButton(this.components);
            this.pictureButtonDeleteProfile = new VelraLor.Buttons.PictureButton(this.components);
            this.pictureButtonAddProfile = new VelraLor.Buttons.PictureButton(this.components);
            this.pictureButtonSetting = new VelraLor.Buttons.PictureButton(this.components);
            this.pictureButtonHelp = new VelraLor.Buttons.PictureButton(this.components);
            this.pictureButtonMinimize = new VelraLor.Buttons.PictureButton(this.components);
            this.pictureButtonClose = new VelraLor.Buttons.PictureButton(this.components);
            this.panelDragAndDrop = new System.Windows.Forms.Panel();
            this.labelMyMedia = new VelraLor.LabelsEx.LanguageLabel();
            this.panelDeviceInfo = new System.Windows.Forms.Panel();
            this.deviceOptions = new VelraLor.DeviceOptions.DeviceOptions();
            this.deviceInfo = new VelraLor.DeviceInfo.DeviceInfo();
            this.labelNavigationInfo = new VelraLor.LabelsEx.LanguageLabel();
            this.imageListDefaultPreviews = new System.Windows.Forms.ImageList(this.components);
            this.labelMyDevices = new VelraLor.LabelsEx.LanguageLabel();
            this.labelSync = new VelraLor.LabelsEx.LanguageLabel();
            this.panelExplorer.SuspendLayout();
            this.panel2.SuspendLayout();
            this.profileContentsContainer.SuspendLayout();
            this.panelContact.SuspendLayout();
            this.panelVideo.SuspendLayout();
            this.panelMusic.SuspendLayout();
            this.panelPicture.SuspendLayout();
            this.panelInstruction.SuspendLayout();
            this.panelDragAndDrop.SuspendLayout();
            this.panelDeviceInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelExplorer
            // 
            this.panelExplorer.BackColor = System.Drawing.Color.Transparent;
            this.panelExplorer.Controls.Add(this.panel2);
            this.panelExplorer.Controls.Add(this.explorerHeader);
            this.panelExplorer.Location = new System.Drawing.Point(159, 168);
            this.panelExplorer.Name = "panelExplorer";
            this.panelExplorer.Size = new System.Drawing.Size(782, 533);
            this.panelExplorer.TabIndex = 18;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.fileManager2);
            this.panel2.Controls.Add(this.talvetraSplitter2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 36);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(782, 497);
            this.panel2.TabIndex = 2;
            // 
            // fileManager2
            // 
            this.fileManager2.AddButtonEnabled = false;
            this.fileManager2.AddFilesToProfileButtonEnabled = true;
            this.fileManager2.AddFileButtonImageDown = ((System.Drawing.Image)(resources.GetObject("fileManager2.AddFileButtonImageDown")));
            this.fileManager2.AddFileButtonImageOver = ((System.Drawing.Image)(resources.GetObject("fileManager2.AddFileButtonImageOver")));
            this.fileManager2.AddFileButtonImageUp = ((System.Drawing.Image)(resources.GetObject("fileManager2.AddFileButtonImageUp")));
            this.fileManager2.AddFilesToProfileButtonImageDisabled = ((System.Drawing.Image)(resources.GetObject("fileManager2.AddFilesToProfileButtonImageDisabled")));
            this.fileManager2.AddFilesToProfileButtonImageDown = ((System.Drawing.Image)(resources.GetObject("fileManager2.AddFilesToProfileButtonImageDown")));
            this.fileManager2.AddFilesToProfileButtonImageOver = ((System.Drawing.Image)(resources.GetObject("fileManager2.AddFilesToProfileButtonImageOver")));
            this.fileManager2.AddFilesToProfileButtonImageUp = ((System.Drawing.Image)(resources.GetObject("fileManager2.AddFilesToProfileButtonImageUp")));
            this.fileManager2.BackGroundImage = ((System.Drawing.Image)(resources.GetObject("fileManager2.BackGroundImage")));
            this.fileManager2.DeleteButtonEnabled = true;
            this.fileManager2.DeleteFileButtonImageDown = ((System.Drawing.Image)(resources.GetObject("fileManager2.DeleteFileButtonImageDown")));
            this.fileManager2.DeleteFileButtonImageOver = ((System.Drawing.Image)(resources.GetObject("fileManager2.DeleteFileButtonImageOver")));
            this.fileManager2.DeleteFileButtonImageUp = ((System.Drawing.Image)(resources.GetObject("fileManager2.DeleteFileButtonImageUp")));
            this.fileManager2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fileManager2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.fileManager2.IsSimpleView = true;
            this.fileManager2.LeftCornerImage = ((System.Drawing.Image)(resources.GetObject("fileManager2.LeftCornerImage")));
            this.fileManager2.ListButtonEnabled = true;
            this.fileManager2.ListViewButtonImageDown = ((System.Drawing.Image)(resources.GetObject("fileManager2.ListViewButtonImageDown")));
            this.fileManager2.ListViewButtonImageOver = ((System.Drawing.Image)(resources.GetObject("fileManager2.ListViewButtonImageOver")));
            this.fileManager2.ListViewButtonImageUp = ((System.Drawing.Image)(resources.GetObject("fileManager2.ListViewButtonImageUp")));
            this.fileManager2.Location = new System.Drawing.Point(10, 0);
            this.fileManager2.Name = "fileManager2";
            this.fileManager2.RightCornerImage = ((System.Drawing.Image)(resources.GetObject("fileManager2.RightCornerImage")));
            this.fileManager2.SeparatorImage = ((System.Drawing.Image)(resources.GetObject("fileManager2.SeparatorImage")));
            this.fileManager2.Size = new System.Drawing.Size(772, 497);
            this.fileManager2.TabIndex = 2;
            this.fileManager2.ThumbnailButtonEnabled = true;
            this.fileManager2.ThumbnailButtonImageDown = ((System.Drawing.Image)(resources.GetObject("fileManager2.ThumbnailButtonImageDown")));
            this.fileManager2.ThumbnailButtonImageOver = ((System.Drawing.Image)(resources.GetObject("fileManager2.ThumbnailButtonImageOver")));
            this.fileManager2.ThumbnailButtonImageUp = ((System.Drawing.Image)(resources.GetObject("fileManager2.ThumbnailButtonImageUp")));
            this.fileManager2.AddFilesToProfileClick += new System.EventHandler(this.bitmapButtonAddFilesToProfile_Click);
            // 
            // talvetraSplitter2
            // 
            this.talvetraSplitter2.BackColor = System.Drawing.Color.LightGray;
            this.talvetraSplitter2.Location = new System.Drawing.Point(0, 0);
            this.talvetraSplitter2.Name = "talvetraSplitter2";
            this.talvetraSplitter2.Size = new System.Drawing.Size(10, 497);
            this.talvetraSplitter2.TabIndex = 1;
            this.talvetraSplitter2.TabStop = false;
            // 
            // explorerHeader
            // 
            this.explorerHeader.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("explorerHeader.BackgroundImage")));
            this.explorerHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.explorerHeader.ExplorerVisible = false;
            this.explorerHeader.Location = new System.Drawing.Point(0, 0);
            this.explorerHeader.Name = "explorerHeader";
            this.explorerHeader.Size = new System.Drawing.Size(782, 36);
            this.explorerHeader.TabIndex = 1;
            this.explorerHeader.VisibleButtonEnabled = true;
            this.explorerHeader.Change += new System.EventHandler(this.CheckedChanged);
            // 
            // bottomPanel1
            // 
            this.bottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel1.Location = new System.Drawing.Point(4, 284);
            this.bottomPanel1.Name = "bottomPanel1";
            this.bottomPanel1.Size = new System.Drawing.Size(188, 4);
            this.bottomPanel1.TabIndex = 3;
            // 
            // topPanel1
            // 
            this.topPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel1.Location = new System.Drawing.Point(4, 0);
            this.topPanel1.Name = "topPanel1";
            this.topPanel1.Size = new System.Drawing.Size(188, 4);
            this.topPanel1.TabIndex = 2;
            // 
            // leftPanel1
            // 
            this.leftPanel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftPanel1.Location = new System.Drawing.Point(0, 0);
            this.leftPanel1.Name = "leftPanel1";
            this.leftPanel1.Size = new System.Drawing.Size(4, 288);
            this.leftPanel1.TabIndex = 1;
            // 
            // fennoRex1
            // 
            this.fennoRex1.ArrowDown = ((System.Drawing.Image)(resources.GetObject("fennoRex1.ArrowDown")));
            this.fennoRex1.ArrowUp = ((System.Drawing.Image)(resources.GetObject("fennoRex1.ArrowUp")));
            this.fennoRex1.Dock = System.Windows.Forms.DockStyle.Right;
            this.fennoRex1.DownArrovDown = ((System.Drawing.Image)(resources.GetObject("fennoRex1.DownArrovDown")));
            this.fennoRex1.DownArrovUp = ((System.Drawing.Image)(resources.GetObject("fennoRex1.DownArrovUp")));
            this.fennoRex1.LargeChange = 12;
            this.fennoRex1.Location = new System.Drawing.Point(239, 0);
            this.fennoRex1.Maximum = -1;
            this.fennoRex1.Minimum = 0;
            this.fennoRex1.Name = "fennoRex1";
            this.fennoRex1.OverArrowDown = ((System.Drawing.Image)(resources.GetObject("fennoRex1.OverArrowDown")));
            this.fennoRex1.OverArrowUp = ((System.Drawing.Image)(resources.GetObject("fennoRex1.OverArrowUp")));
            this.fennoRex1.Size = new System.Drawing.Size(17, 176);
            this.fennoRex1.SmallChange = 1;
            this.fennoRex1.TabIndex = 0;
            this.fennoRex1.Value = 0;
            this.fennoRex1.Visible = false;
            // 
            // bottomPanel2
            // 
            this.bottomPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel2.Location = new System.Drawing.Point(4, 260);
            this.bottomPanel2.Name = "bottomPanel2";
            this.bottomPanel2.Size = new System.Drawing.Size(188, 4);
            this.bottomPanel2.TabIndex = 3;
            // 
            // topPanel2
            // 
            this.topPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel2.Location = new System.Drawing.Point(4, 0);
            this.topPanel2.Name = "topPanel2";
            this.topPanel2.Size = new System.Drawing.Size(188, 4);
            this.topPanel2.TabIndex = 2;
            // 
            // leftPanel2
            // 
            this.leftPanel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftPanel2.Location = new System.Drawing.Point(0, 0);
            this.leftPanel2.Name = "leftPanel2";
            this.leftPanel2.Size = new System.Drawing.Size(4, 264);
            this.leftPanel2.TabIndex = 1;
            // 
            // fennoRex3
            // 
            this.fennoRex3.ArrowDown = ((System.Drawing.Image)(resources.GetObject("fennoRex3.ArrowDown")));
            this.fennoRex3.ArrowUp = ((System.Drawing.Image)(resources.GetObject("fennoRex3.ArrowUp")));
            this.fennoRex3.Dock = System.Windows.Forms.DockStyle.Right;
            this.fennoRex3.DownArrovDown = ((System.Drawing.Image)(resources.GetObject("fennoRex3.DownArrovDown")));
            this.fennoRex3.DownArrovUp = ((System.Drawing.Image)(resources.GetObject("fennoRex3.DownArrovUp")));
            this.fennoRex3.LargeChange = 11;
            this.fennoRex3.Location = new System.Drawing.Point(175, 0);
            this.fennoRex3.Maximum = -1;
            this.fennoRex3.Minimum = 0;
            this.fennoRex3.Name = "fennoRex3";
            this.fennoRex3.OverArrowDown = ((System.Drawing.Image)(resources.GetObject("fennoRex3.OverArrowDown")));
            this.fennoRex3.OverArrowUp = ((System.Drawing.Image)(resources.GetObject("fennoRex3.OverArrowUp")));
            this.fennoRex3.Size = new System.Drawing.Size(17, 264);
            this.fennoRex3.SmallChange = 1;
            this.fennoRex3.TabIndex = 0;
            this.fennoRex3.Value = 0;
            this.fennoRex3.Visible = false;
            // 
            // profileContentsContainer
            // 
            this.profileContentsContainer.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("profileContentsContainer.BackgroundImage")));
            this.profileContentsContainer.Controls.Add(this.panelContact);
            this.profileContentsContainer.Controls.Add(this.panelVideo);
            this.profileContentsContainer.Controls.Add(this.panelMusic);
            this.profileContentsContainer.Controls.Add(this.panelPicture);
            this.profileContentsContainer.Controls.Add(this.panelInstruction);
            this.profileContentsContainer.Location = new System.Drawing.Point(159, 167);
            this.profileContentsContainer.Name = "profileContentsContainer";
            this.profileContentsContainer.Size = new System.Drawing.Size(782, 493);
            this.profileContentsContainer.TabIndex = 19;
            // 
            // panelContact
            // 
            this.panelContact.BackColor = System.Drawing.Color.Transparent;
            this.panelContact.Controls.Add(this.fileManagerContact);
            this.panelContact.Controls.Add(this.talvetraSplitterContact);
            this.panelContact.Controls.Add(this.talvetraTreeGridContact);
            this.panelContact.Location = new System.Drawing.Point(5, 5);
            this.panelContact.Name = "panelContact";
            this.panelContact.Size = new System.Drawing.Size(772, 483);
            this.panelContact.TabIndex = 4;
            this.panelContact.Visible = false;

            // 
            // fileManagerContact
            // 
            this.fileManagerContact.AddButtonEnabled = false;
            this.fileManagerContact.AddFilesToProfileButtonEnabled = true;
            this.fileManagerContact.AddFileButtonImageDisable = ((System.Drawing.Image)(resources.GetObject("fileManagerContact.AddFileButtonImageDisable")));
            this.fileManagerContact.AddFileButtonImageDown = ((System.Drawing.Image)(resources.GetObject("fileManagerContact.AddFileButtonImageDown")));
            this.fileManagerContact.AddFileButtonImageOver = ((System.Drawing.Image)(resources.GetObject("fileManagerContact.AddFileButtonImageOver")));
            this.fileManagerContact.AddFileButtonImageUp = ((System.Drawing.Image)(resources.GetObject("fileManagerContact.AddFileButtonImageUp")));
            this.fileManagerContact.BackGroundImage = ((System.Drawing.Image)(resources.GetObject("fileManagerContact.BackGroundImage")));
            this.fileManagerContact.DeleteButtonEnabled = false;
            this.fileManagerContact.DeleteFileButtonImageDisable = ((System.Drawing.Image)(resources.GetObject("fileManagerContact.DeleteFileButtonImageDisable")));
            this.fileManagerContact.DeleteFileButtonImageDown = ((System.Drawing.Image)(resources.GetObject("fileManagerContact.DeleteFileButtonImageDown")));
            this.fileManagerContact.DeleteFileButtonImageOver = ((System.Drawing.Image)(resources.GetObject("fileManagerContact.DeleteFileButtonImageOver")));
            this.fileManagerContact.DeleteFileButtonImageUp = ((System.Drawing.Image)(resources.GetObject("fileManagerContact.DeleteFileButtonImageUp")));
            this.fileManagerContact.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fileManagerContact.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.fileManagerContact.IsSimpleView = false;
            this.fileManagerContact.LeftCornerImage = ((System.Drawing.Image)(resources.GetObject("fileManagerContact.LeftCornerImage")));
            this.fileManagerContact.ListButtonEnabled = true;
            this.fileManagerContact.ListViewButtonImageDown = ((System.Drawing.Image)(resources.GetObject("fileManagerContact.ListViewButtonImageDown")));
            this.fileManagerContact.ListViewButtonImageOver = ((System.Drawing.Image)(resources.GetObject("fileManagerContact.ListViewButtonImageOver")));
            this.fileManagerContact.ListViewButtonImageUp = ((System.Drawing.Image)(resources.GetObject("fileManagerContact.ListViewButtonImageUp")));
            this.fileManagerContact.Location = new System.Drawing.Point(258, 0);
            this.fileManagerContact.Name = "fileManagerContact";
            this.fileManagerContact.RightCornerImage = ((System.Drawing.Image)(resources.GetObject("fileManagerContact.RightCornerImage")));
            this.fileManagerContact.SeparatorImage = ((System.Drawing.Image)(resources.GetObject("fileManagerContact.SeparatorImage")));
            this.fileManagerContact.Size = new System.Drawing.Size(514, 483);
            this.fileManagerContact.TabIndex = 29;
            this.fileManagerContact.ThumbnailButtonEnabled = true;
            this.fileManagerContact.ThumbnailButtonImageDisabled = ((System.Drawing.Image)(resources.GetObject("fileManagerContact.ThumbnailButtonImageDisabled")));
            this.fileManagerContact.ThumbnailButtonImageDown = ((System.Drawing.Image)(resources.GetObject("fileManagerContact.ThumbnailButtonImageDown")));
            this.fileManagerContact.ThumbnailButtonImageOver = ((System.Drawing.Image)(resources.GetObject("fileManagerContact.ThumbnailButtonImageOver")));
            this.fileManagerContact.ThumbnailButtonImageUp = ((System.Drawing.Image)(resources.GetObject("fileManagerContact.ThumbnailButtonImageUp")));
            this.fileManagerContact.Leave += new System.EventHandler(this.fileManager1_Leave);
            this.fileManagerContact.AddClick += new System.EventHandler(this.fileManager1_AddClick);
            this.fileManagerContact.DeleteClick += new System.EventHandler(this.fileManager1_DeleteClick);

            // 
            // talvetraSplitterContact
            // 
            this.talvetraSplitterContact.Location = new System.Drawing.Point(248, 0);
            this.talvetraSplitterContact.Name = "talvetraSplitterContact";
            this.talvetraSplitterContact.Size = new System.Drawing.Size(10, 483);
            this.talvetraSplitterContact.TabIndex = 28;
            this.talvetraSplitterContact.TabStop = false;
            // 
            // talvetraTreeGridContact
            // 
            this.talvetraTreeGridContact.Dock = System.Windows.Forms.DockStyle.Left;
            this.talvetraTreeGridContact.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.talvetraTreeGridContact.Location = new System.Drawing.Point(0, 0);
            this.talvetraTreeGridContact.Name = "talvetraTreeGridContact";
            this.talvetraTreeGridContact.Size = new System.Drawing.Size(248, 483);
            this.talvetraTreeGridContact.TabIndex = 27;
            this.talvetraTreeGridContact.SelectChanged += new TreeContainer.ChangedHadler(this.talvetraTreeGrid_SelectChanged);
            this.talvetraTreeGridContact.ExpandedChanged += new TreeContainer.ChangedHadler(this.talvetraTreeGrid_ExpandedChanged);
            this.talvetraTreeGridContact.CheckedChanged += new TreeContainer.ChangedHadler(this.talvetraTreeGrid_CheckedChanged);
            // 
            // panelVideo
            // 
            this.panelVideo.BackColor = System.Drawing.Color.Transparent;
            this.panelVideo.Controls.Add(this.fileManagerVideo);
            this.panelVideo.Controls.Add(this.talvetraSplitterVideo);
            this.panelVideo.Controls.Add(this.talvetraTreeGridVideo);
            this.panelVideo.Location = new System.Drawing.Point(5, 5);
            this.panelVideo.Name = "panelVideo";
            this.panelVideo.Size = new System.Drawing.Size(772, 483);
            this.panelVideo.TabIndex = 3;
            this.panelVideo.Visible = false;
            // 
            // fileManagerVideo
            // 
            this.fileManagerVideo.AddButtonEnabled = false;
            this.fileManagerVideo.AddFilesToProfileButtonEnabled = true;
            this.fileManagerVideo.AddFileButtonImageDisable = ((System.Drawing.Image)(resources.GetObject("fileManagerVideo.AddFileButtonImageDisable")));
            this.fileManagerVideo.AddFileButtonImageDown = ((System.Drawing.Image)(resources.GetObject("fileManagerVideo.AddFileButtonImageDown")));
            this.fileManagerVideo.AddFileButtonImageOver = ((System.Drawing.Image)(resources.GetObject("fileManagerVideo.AddFileButtonImageOver")));
            this.fileManagerVideo.AddFileButtonImageUp = ((System.Drawing.Image)(resources.GetObject("fileManagerVideo.AddFileButtonImageUp")));
            this.fileManagerVideo.BackGroundImage = ((System.Drawing.Image)(resources.GetObject("fileManagerVideo.BackGroundImage")));
            this.fileManagerVideo.DeleteButtonEnabled = false;
            this.fileManagerVideo.DeleteFileButtonImageDisable = ((System.Drawing.Image)(resources.GetObject("fileManagerVideo.DeleteFileButtonImageDisable")));
            this.fileManagerVideo.DeleteFileButtonImageDown = ((System.Drawing.Image)(resources.GetObject("fileManagerVideo.DeleteFileButtonImageDown")));
            this.fileManagerVideo.DeleteFileButtonImageOver = ((System.Drawing.Image)(resources.GetObject("fileManagerVideo.DeleteFileButtonImageOver")));
            this.fileManagerVideo.DeleteFileButtonImageUp = ((System.Drawing.Image)(resources.GetObject("fileManagerVideo.DeleteFileButtonImageUp")));
            this.fileManagerVideo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fileManagerVideo.Font =  new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.fileManagerVideo.IsSimpleView = false;
            this.fileManagerVideo.LeftCornerImage = ((System.Drawing.Image)(resources.GetObject("fileManagerVideo.LeftCornerImage")));
            this.fileManagerVideo.ListButtonEnabled = true;
            this.fileManagerVideo.ListViewButtonImageDown = ((System.Drawing.Image)(resources.GetObject("fileManagerVideo.ListViewButtonImageDown")));
            this.fileManagerVideo.ListViewButtonImageOver = ((System.Drawing.Image)(resources.GetObject("fileManagerVideo.ListViewButtonImageOver")));
            this.fileManagerVideo.ListViewButtonImageUp = ((System.Drawing.Image)(resources.GetObject("fileManagerVideo.ListViewButtonImageUp")));
            this.fileManagerVideo.Location = new System.Drawing.Point(258, 0);
            this.fileManagerVideo.Name = "fileManagerVideo";
            this.fileManagerVideo.RightCornerImage = ((System.Drawing.Image)(resources.GetObject("fileManagerVideo.RightCornerImage")));
            this.fileManagerVideo.SeparatorImage = ((System.Drawing.Image)(resources.GetObject("fileManagerVideo.SeparatorImage")));
            this.fileManagerVideo.Size = new System.Drawing.Size(514, 483);
            this.fileManagerVideo.TabIndex = 29;
            this.fileManagerVideo.ThumbnailButtonEnabled = true;
            this.fileManagerVideo.ThumbnailButtonImageDisabled = ((System.Drawing.Image)(resources.GetObject("fileManagerVideo.ThumbnailButtonImageDisabled")));
            this.fileManagerVideo.ThumbnailButtonImageDown = ((System.Drawing.Image)(resources.GetObject("fileManagerVideo.ThumbnailButtonImageDown")));
            this.fileManagerVideo.ThumbnailButtonImageOver = ((System.Drawing.Image)(resources.GetObject("fileManagerVideo.ThumbnailButtonImageOver")));
            this.fileManagerVideo.ThumbnailButtonImageUp = ((System.Drawing.Image)(resources.GetObject("fileManagerVideo.ThumbnailButtonImageUp")));
            this.fileManagerVideo.Leave += new System.EventHandler(this.fileManager1_Leave);
            this.fileManagerVideo.AddClick += new System.EventHandler(this.fileManager1_AddClick);
            this.fileManagerVideo.DeleteClick += new System.EventHandler(this.fileManager1_DeleteClick);
            // 
            // talvetraSplitterVideo
            // 
            this.talvetraSplitterVideo.Location = new System.Drawing.Point(248, 0);
            this.talvetraSplitterVideo.Name = "talvetraSplitterVideo";
            this.talvetraSplitterVideo.Size = new System.Drawing.Size(10, 483);
            this.talvetraSplitterVideo.TabIndex = 28;
            this.talvetraSplitterVideo.TabStop = false;
            // 
            // talvetraTreeGridVideo
            // 
            this.talvetraTreeGridVideo.Dock = System.Windows.Forms.DockStyle.Left;
            this.talvetraTreeGridVideo.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.talvetraTreeGridVideo.Location = new System.Drawing.Point(0, 0);
            this.talvetraTreeGridVideo.Name = "talvetraTreeGridVideo";
            this.talvetraTreeGridVideo.Size = new System.Drawing.Size(248, 483);
            this.talvetraTreeGridVideo.TabIndex = 27;
            this.talvetraTreeGridVideo.SelectChanged += new TreeContainer.ChangedHadler(this.talvetraTreeGrid_SelectChanged);
            this.talvetraTreeGridVideo.ExpandedChanged += new TreeContainer.ChangedHadler(this.talvetraTreeGrid_ExpandedChanged);
            this.talvetraTreeGridVideo.CheckedChanged += new TreeContainer.ChangedHadler(this.talvetraTreeGrid_CheckedChanged);
            // 
            // panelMusic
            // 
            this.panelMusic.BackColor = System.Drawing.Color.Transparent;
            this.panelMusic.Controls.Add(this.fileManagerMusic);
            this.panelMusic.Controls.Add(this.talvetraSplitterMusic);
            this.panelMusic.Controls.Add(this.talvetraTreeGridMusic);
            this.panelMusic.Location = new System.Drawing.Point(5, 5);
            this.panelMusic.Name = "panelMusic";
            this.panelMusic.Size = new System.Drawing.Size(772, 483);
            this.panelMusic.TabIndex = 2;
            this.panelMusic.Visible = false;
            // 
            // fileManagerMusic
            // 
            this.fileManagerMusic.AddButtonEnabled = false;
            this.fileManagerMusic.AddFilesToProfileButtonEnabled = true;
            this.fileManagerMusic.AddFileButtonImageDisable = ((System.Drawing.Image)(resources.GetObject("fileManagerMusic.AddFileButtonImageDisable")));
            this.fileManagerMusic.AddFileButtonImageDown = ((System.Drawing.Image)(resources.GetObject("fileManagerMusic.AddFileButtonImageDown")));
            this.fileManagerMusic.AddFileButtonImageOver = ((System.Drawing.Image)(resources.GetObject("fileManagerMusic.AddFileButtonImageOver")));
            this.fileManagerMusic.AddFileButtonImageUp = ((System.Drawing.Image)(resources.GetObject("fileManagerMusic.AddFileButtonImageUp")));
            this.fileManagerMusic.BackGroundImage = ((System.Drawing.Image)(resources.GetObject("fileManagerMusic.BackGroundImage")));
            this.fileManagerMusic.DeleteButtonEnabled = false;
            this.fileManagerMusic.DeleteFileButtonImageDisable = ((System.Drawing.Image)(resources.GetObject("fileManagerMusic.DeleteFileButtonImageDisable")));
            this.fileManagerMusic.DeleteFileButtonImageDown = ((System.Drawing.Image)(resources.GetObject("fileManagerMusic.DeleteFileButtonImageDown")));
            this.fileManagerMusic.DeleteFileButtonImageOver = ((System.Drawing.Image)(resources.GetObject("fileManagerMusic.DeleteFileButtonImageOver")));
            this.fileManagerMusic.DeleteFileButtonImageUp = ((System.Drawing.Image)(resources.GetObject("fileManagerMusic.DeleteFileButtonImageUp")));
            this.fileManagerMusic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fileManagerMusic.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.fileManagerMusic.IsSimpleView = false;
            this.fileManagerMusic.LeftCornerImage = ((System.Drawing.Image)(resources.GetObject("fileManagerMusic.LeftCornerImage")));
            this.fileManagerMusic.ListButtonEnabled = true;
            this.fileManagerMusic.ListViewButtonImageDown = ((System.Drawing.Image)(resources.GetObject("fileManagerMusic.ListViewButtonImageDown")));
            this.fileManagerMusic.ListViewButtonImageOver = ((System.Drawing.Image)(resources.GetObject("fileManagerMusic.ListViewButtonImageOver")));
            this.fileManagerMusic.ListViewButtonImageUp = ((System.Drawing.Image)(resources.GetObject("fileManagerMusic.ListViewButtonImageUp")));
            this.fileManagerMusic.Location = new System.Drawing.Point(258, 0);
            this.fileManagerMusic.Name = "fileManagerMusic";
            this.fileManagerMusic.RightCornerImage = ((System.Drawing.Image)(resources.GetObject("fileManagerMusic.RightCornerImage")));
            this.fileManagerMusic.SeparatorImage = ((System.Drawing.Image)(resources.GetObject("fileManagerMusic.SeparatorImage")));
            this.fileManagerMusic.Size = new System.Drawing.Size(514, 483);
            this.fileManagerMusic.TabIndex = 29;
            this.fileManagerMusic.ThumbnailButtonEnabled = true;
            this.fileManagerMusic.ThumbnailButtonImageDisabled = ((System.Drawing.Image)(resources.GetObject("fileManagerMusic.ThumbnailButtonImageDisabled")));
            this.fileManagerMusic.ThumbnailButtonImageDown = ((System.Drawing.Image)(resources.GetObject("fileManagerMusic.ThumbnailButtonImageDown")));
            this.fileManagerMusic.ThumbnailButtonImageOver = ((System.Drawing.Image)(resources.GetObject("fileManagerMusic.ThumbnailButtonImageOver")));
            this.fileManagerMusic.ThumbnailButtonImageUp = ((System.Drawing.Image)(resources.GetObject("fileManagerMusic.ThumbnailButtonImageUp")));
            this.fileManagerMusic.Leave += new System.EventHandler(this.fileManager1_Leave);
            this.fileManagerMusic.AddClick += new System.EventHandler(this.fileManager1_AddClick);
            this.fileManagerMusic.DeleteClick += new System.EventHandler(this.fileManager1_DeleteClick);
            // 
            // talvetraSplitterMusic
            // 
            this.talvetraSplitterMusic.Location = new System.Drawing.Point(248, 0);
            this.talvetraSplitterMusic.Name = "talvetraSplitterMusic";
            this.talvetraSplitterMusic.Size = new System.Drawing.Size(10, 483);
            this.talvetraSplitterMusic.TabIndex = 28;
            this.talvetraSplitterMusic.TabStop = false;
            // 
            // talvetraTreeGridMusic
            // 
            this.talvetraTreeGridMusic.Dock = System.Windows.Forms.DockStyle.Left;
            this.talvetraTreeGridMusic.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.talvetraTreeGridMusic.Location = new System.Drawing.Point(0, 0);
            this.talvetraTreeGridMusic.Name = "talvetraTreeGridMusic";
            this.talvetraTreeGridMusic.Size = new System.Drawing.Size(248, 483);
            this.talvetraTreeGridMusic.TabIndex = 27;
            this.talvetraTreeGridMusic.SelectChanged += new TreeContainer.ChangedHadler(this.talvetraTreeGrid_SelectChanged);
            this.talvetraTreeGridMusic.ExpandedChanged += new TreeContainer.ChangedHadler(this.talvetraTreeGrid_ExpandedChanged);
            this.talvetraTreeGridMusic.CheckedChanged += new TreeContainer.ChangedHadler(this.talvetraTreeGrid_CheckedChanged);
            // 
            // panelPicture
            // 
            this.panelPicture.BackColor = System.Drawing.Color.Transparent;
            this.panelPicture.Controls.Add(this.fileManagerPicture);
            this.panelPicture.Controls.Add(this.talvetraSplitterPicture);
            this.panelPicture.Controls.Add(this.talvetraTreeGridPicture);
            this.panelPicture.Location = new System.Drawing.Point(5, 5);
            this.panelPicture.Name = "panelPicture";
            this.panelPicture.Size = new System.Drawing.Size(772, 483);
            this.panelPicture.TabIndex = 1;
            this.panelPicture.Visible = false;
            // 
            // fileManagerPicture
            // 
            this.fileManagerPicture.AddButtonEnabled = false;
            this.fileManagerPicture.AddFilesToProfileButtonEnabled = true;
            this.fileManagerPicture.AddFileButtonImageDisable = ((System.Drawing.Image)(resources.GetObject("fileManagerPicture.AddFileButtonImageDisable")));
            this.fileManagerPicture.AddFileButtonImageDown = ((System.Drawing.Image)(resources.GetObject("fileManagerPicture.AddFileButtonImageDown")));
            this.fileManagerPicture.AddFileButtonImageOver = ((System.Drawing.Image)(resources.GetObject("fileManagerPicture.AddFileButtonImageOver")));
            this.fileManagerPicture.AddFileButtonImageUp = ((System.Drawing.Image)(resources.GetObject("fileManagerPicture.AddFileButtonImageUp")));
            this.fileManagerPicture.BackGroundImage = ((System.Drawing.Image)(resources.GetObject("fileManagerPicture.BackGroundImage")));
            this.fileManagerPicture.DeleteButtonEnabled = false;
            this.fileManagerPicture.DeleteFileButtonImageDisable = ((System.Drawing.Image)(resources.GetObject("fileManagerPicture.DeleteFileButtonImageDisable")));
            this.fileManagerPicture.DeleteFileButtonImageDown = ((System.Drawing.Image)(resources.GetObject("fileManagerPicture.DeleteFileButtonImageDown")));
            this.fileManagerPicture.DeleteFileButtonImageOver = ((System.Drawing.Image)(resources.GetObject("fileManagerPicture.DeleteFileButtonImageOver")));
            this.fileManagerPicture.DeleteFileButtonImageUp = ((System.Drawing.Image)(resources.GetObject("fileManagerPicture.DeleteFileButtonImageUp")));
            this.fileManagerPicture.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fileManagerPicture.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.fileManagerPicture.IsSimpleView = false;
            this.fileManagerPicture.LeftCornerImage = ((System.Drawing.Image)(resources.GetObject("fileManagerPicture.LeftCornerImage")));
            this.fileManagerPicture.ListButtonEnabled = true;
            this.fileManagerPicture.ListViewButtonImageDown = ((System.Drawing.Image)(resources.GetObject("fileManagerPicture.ListViewButtonImageDown")));
            this.fileManagerPicture.ListViewButtonImageOver = ((System.Drawing.Image)(resources.GetObject("fileManagerPicture.ListViewButtonImageOver")));
            this.fileManagerPicture.ListViewButtonImageUp = ((System.Drawing.Image)(resources.GetObject("fileManagerPicture.ListViewButtonImageUp")));
            this.fileManagerPicture.Location = new System.Drawing.Point(258, 0);
            this.fileManagerPicture.Name = "fileManagerPicture";
            this.fileManagerPicture.RightCornerImage = ((System.Drawing.Image)(resources.GetObject("fileManagerPicture.RightCornerImage")));
            this.fileManagerPicture.SeparatorImage = ((System.Drawing.Image)(resources.GetObject("fileManagerPicture.SeparatorImage")));
            this.fileManagerPicture.Size = new System.Drawing.Size(514, 483);
            this.fileManagerPicture.TabIndex = 29;
            this.fileManagerPicture.ThumbnailButtonEnabled = true;
            this.fileManagerPicture.ThumbnailButtonImageDisabled = ((System.Drawing.Image)(resources.GetObject("fileManagerPicture.ThumbnailButtonImageDisabled")));
            this.fileManagerPicture.ThumbnailButtonImageDown = ((System.Drawing.Image)(resources.GetObject("fileManagerPicture.ThumbnailButtonImageDown")));
            this.fileManagerPicture.ThumbnailButtonImageOver = ((System.Drawing.Image)(resources.GetObject("fileManagerPicture.ThumbnailButtonImageOver")));
            this.fileManagerPicture.ThumbnailButtonImageUp = ((System.Drawing.Image)(resources.GetObject("fileManagerPicture.ThumbnailButtonImageUp")));
            this.fileManagerPicture.Leave += new System.EventHandler(this.fileManager1_Leave);
            this.fileManagerPicture.AddClick += new System.EventHandler(this.fileManager1_AddClick);
            this.fileManagerPicture.DeleteClick += new System.EventHandler(this.fileManager1_DeleteClick);

            // 
            // talvetraSplitterPicture
            // 
            this.talvetraSplitterPicture.Location = new System.Drawing.Point(248, 0);
            this.talvetraSplitterPicture.Name = "talvetraSplitterPicture";
            this.talvetraSplitterPicture.Size = new System.Drawing.Size(10, 483);
            this.talvetraSplitterPicture.TabIndex = 28;
            this.talvetraSplitterPicture.TabStop = false;
            // 
            // talvetraTreeGridPicture
            // 
            this.talvetraTreeGridPicture.Dock = System.Windows.Forms.DockStyle.Left;
            this.talvetraTreeGridPicture.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.talvetraTreeGridPicture.Location = new System.Drawing.Point(0, 0);
            this.talvetraTreeGridPicture.Name = "talvetraTreeGridPicture";
            this.talvetraTreeGridPicture.Size = new System.Drawing.Size(248, 483);
            this.talvetraTreeGridPicture.TabIndex = 27;
            this.talvetraTreeGridPicture.SelectChanged += new TreeContainer.ChangedHadler(this.talvetraTreeGrid_SelectChanged);
            this.talvetraTreeGridPicture.ExpandedChanged += new TreeContainer.ChangedHadler(this.talvetraTreeGrid_ExpandedChanged);
            this.talvetraTreeGridPicture.CheckedChanged += new TreeContainer.ChangedHadler(this.talvetraTreeGrid_CheckedChanged);
            // 
            // panelInstruction
            // 
            this.panelInstruction.BackColor = System.Drawing.Color.Transparent;
            this.panelInstruction.Controls.Add(this.labelMarker3);
            this.panelInstruction.Controls.Add(this.labelMarker2);
            this.panelInstruction.Controls.Add(this.labelMarker1);
            this.panelInstruction.Controls.Add(this.labelInstruction3);
            this.panelInstruction.Controls.Add(this.labelInstruction2);
            this.panelInstruction.Controls.Add(this.labelInstruction1);
            this.panelInstruction.Controls.Add(this.labelCaption);
            this.panelInstruction.Location = new System.Drawing.Point(0, 0);
            this.panelInstruction.Name = "panelInstruction";
            this.panelInstruction.Size = new System.Drawing.Size(772, 483);
            this.panelInstruction.TabIndex = 30;
            this.panelInstruction.Visible = false;
            // 
            // labelMarker3
            // 
            this.labelMarker3.BackColor = System.Drawing.Color.Transparent;
            this.labelMarker3.Font = new System.Drawing.Font("Symbol", 12F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
            this.labelMarker3.ForeColor = System.Drawing.Color.DarkRed;
            this.labelMarker3.Location = new System.Drawing.Point(48, 113);
            this.labelMarker3.Name = "labelMarker3";
            this.labelMarker3.Size = new System.Drawing.Size(16, 16);
            this.labelMarker3.TabIndex = 6;
            this.labelMarker3.Text = "·";
            // 
            // labelMarker2
            // 
            this.labelMarker2.BackColor = System.Drawing.Color.Transparent;
            this.labelMarker2.Font = new System.Drawing.Font("Symbol", 12F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
            this.labelMarker2.ForeColor = System.Drawing.Color.DarkRed;
            this.labelMarker2.Location = new System.Drawing.Point(48, 84);
            this.labelMarker2.Name = "labelMarker2";
            this.labelMarker2.Size = new System.Drawing.Size(16, 16);
            this.labelMarker2.TabIndex = 5;
            this.labelMarker2.Text = "·";
            // 
            // labelMarker1
            // 
            this.labelMarker1.BackColor = System.Drawing.Color.Transparent;
            this.labelMarker1.Font = new System.Drawing.Font("Symbol", 12F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
            this.labelMarker1.FlatStyle = FlatStyle.Flat;
            this.labelMarker1.ForeColor = System.Drawing.Color.DarkRed;
            this.labelMarker1.Location = new System.Drawing.Point(48, 56);
            this.labelMarker1.Name = "labelMarker1";
            this.labelMarker1.Size = new System.Drawing.Size(16, 16);
            this.labelMarker1.TabIndex = 4;
            this.labelMarker1.Text = "·";
            // 
            // labelInstruction3
            // 
            this.labelInstruction3.BackColor = System.Drawing.Color.Transparent;
            this.labelInstruction3.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.labelInstruction3.Location = new System.Drawing.Point(64, 116);
            this.labelInstruction3.Name = "labelInstruction3";
            this.labelInstruction3.Size = new System.Drawing.Size(312, 40);
            this.labelInstruction3.TabIndex = 3;
            this.labelInstruction3.Text = "Click on \"PHOTOS\", \"MUSIC\" or \"VIDEO\" to display content on your PC";
            // 
            // labelInstruction2
            // 
            this.labelInstruction2.BackColor = System.Drawing.Color.Transparent;
            this.labelInstruction2.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.labelInstruction2.Location = new System.Drawing.Point(64, 88);
            this.labelInstruction2.Name = "labelInstruction2";
            this.labelInstruction2.Size = new System.Drawing.Size(200, 24);
            this.labelInstruction2.TabIndex = 2;
            this.labelInstruction2.Text = "Plug in your device.";
            // 
            // labelInstruction1
            // 
            this.labelInstruction1.BackColor = System.Drawing.Color.Transparent;
            this.labelInstruction1.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.labelInstruction1.Location = new System.Drawing.Point(64, 59);
            this.labelInstruction1.Name = "labelInstruction1";
            this.labelInstruction1.Size = new System.Drawing.Size(200, 24);
            this.labelInstruction1.TabIndex = 1;
            this.labelInstruction1.Text = "Click \"Add Profile\" to your new profile.";
            // 
            // labelCaption
            // 
            this.labelCaption.BackColor = System.Drawing.Color.Transparent;
            this.labelCaption.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold);
            this.labelCaption.Location = new System.Drawing.Point(24, 16);
            this.labelCaption.Name = "labelCaption";
            this.labelCaption.Size = new System.Drawing.Size(120, 32);
            this.labelCaption.TabIndex = 0;
            this.labelCaption.Text = "(Instruction)";
            // 
            // horizontalScrollBar7
            // 
            this.horizontalScrollBar7.ArrowDown = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar7.ArrowDown")));
            this.horizontalScrollBar7.ArrowUp = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar7.ArrowUp")));
            this.horizontalScrollBar7.DownArrovDown = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar7.DownArrovDown")));
            this.horizontalScrollBar7.DownArrovUp = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar7.DownArrovUp")));
            this.horizontalScrollBar7.LargeChange = 1;
            this.horizontalScrollBar7.Location = new System.Drawing.Point(192, 688);
            this.horizontalScrollBar7.Maximum = 0;
            this.horizontalScrollBar7.Minimum = 0;
            this.horizontalScrollBar7.Name = "horizontalScrollBar7";
            this.horizontalScrollBar7.OverArrowDown = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar7.OverArrowDown")));
            this.horizontalScrollBar7.OverArrowUp = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar7.OverArrowUp")));
            this.horizontalScrollBar7.Size = new System.Drawing.Size(216, 17);
            this.horizontalScrollBar7.SmallChange = 1;
            this.horizontalScrollBar7.TabIndex = 1;
            this.horizontalScrollBar7.Value = 0;
            this.horizontalScrollBar7.Visible = false;
            // 
            // fennoRex11
            // 
            this.fennoRex11.ArrowDown = ((System.Drawing.Image)(resources.GetObject("fennoRex11.ArrowDown")));
            this.fennoRex11.ArrowUp = ((System.Drawing.Image)(resources.GetObject("fennoRex11.ArrowUp")));
            this.fennoRex11.DownArrovDown = ((System.Drawing.Image)(resources.GetObject("fennoRex11.DownArrovDown")));
            this.fennoRex11.DownArrovUp = ((System.Drawing.Image)(resources.GetObject("fennoRex11.DownArrovUp")));
            this.fennoRex11.LargeChange = 0;
            this.fennoRex11.Location = new System.Drawing.Point(403, 0);
            this.fennoRex11.Maximum = 100;
            this.fennoRex11.Minimum = 0;
            this.fennoRex11.Name = "fennoRex11";
            this.fennoRex11.OverArrowDown = ((System.Drawing.Image)(resources.GetObject("fennoRex11.OverArrowDown")));
            this.fennoRex11.OverArrowUp = ((System.Drawing.Image)(resources.GetObject("fennoRex11.OverArrowUp")));
            this.fennoRex11.Size = new System.Drawing.Size(17, 192);
            this.fennoRex11.SmallChange = 1;
            this.fennoRex11.TabIndex = 0;
            this.fennoRex11.Value = 0;
            this.fennoRex11.Visible = false;
            // 
            // listViewEx4
            // 
            this.listViewEx4.AllowDrop = true;
            this.listViewEx4.BitmapDrawingMode = true;
            this.listViewEx4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listViewEx4.FullRowSelect = true;
            this.listViewEx4.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewEx4.HideSelection = false;
            this.listViewEx4.IsDragAndDropEnabled = true;
            this.listViewEx4.Location = new System.Drawing.Point(0, 0);
            this.listViewEx4.Name = "listViewEx4";
            this.listViewEx4.Size = new System.Drawing.Size(420, 259);
            this.listViewEx4.TabIndex = 3;
            // 
            // bitmapButton13
            // 
            this.bitmapButton13.BackColor = System.Drawing.Color.Transparent;
            this.bitmapButton13.Image = ((System.Drawing.Image)(resources.GetObject("bitmapButton13.Image")));
            this.bitmapButton13.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("bitmapButton13.ImageButtonDisabled")));
            this.bitmapButton13.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("bitmapButton13.ImageButtonMouseDown")));
            this.bitmapButton13.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapButton13.ImageButtonMouseEnter")));
            this.bitmapButton13.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("bitmapButton13.ImageButtonNormal")));
            this.bitmapButton13.Location = new System.Drawing.Point(104, 2);
            this.bitmapButton13.Name = "bitmapButton13";
            this.bitmapButton13.Size = new System.Drawing.Size(19, 23);
            this.bitmapButton13.TabIndex = 3;
            this.bitmapButton13.TextPoint = new System.Drawing.Point(0, 0);
            // 
            // bitmapButton14
            // 
            this.bitmapButton14.BackColor = System.Drawing.Color.Transparent;
            this.bitmapButton14.Image = ((System.Drawing.Image)(resources.GetObject("bitmapButton14.Image")));
            this.bitmapButton14.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("bitmapButton14.ImageButtonMouseDown")));
            this.bitmapButton14.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapButton14.ImageButtonMouseEnter")));
            this.bitmapButton14.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("bitmapButton14.ImageButtonNormal")));
            this.bitmapButton14.Location = new System.Drawing.Point(72, 2);
            this.bitmapButton14.Name = "bitmapButton14";
            this.bitmapButton14.Size = new System.Drawing.Size(19, 23);
            this.bitmapButton14.TabIndex = 2;
            this.bitmapButton14.TextPoint = new System.Drawing.Point(0, 0);
            // 
            // bitmapButton15
            // 
            this.bitmapButton15.BackColor = System.Drawing.Color.Transparent;
            this.bitmapButton15.Enabled = false;
            this.bitmapButton15.Image = ((System.Drawing.Image)(resources.GetObject("bitmapButton15.Image")));
            this.bitmapButton15.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("bitmapButton15.ImageButtonDisabled")));
            this.bitmapButton15.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("bitmapButton15.ImageButtonMouseDown")));
            this.bitmapButton15.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapButton15.ImageButtonMouseEnter")));
            this.bitmapButton15.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("bitmapButton15.ImageButtonNormal")));
            this.bitmapButton15.Location = new System.Drawing.Point(32, 3);
            this.bitmapButton15.Name = "bitmapButton15";
            this.bitmapButton15.Size = new System.Drawing.Size(19, 23);
            this.bitmapButton15.TabIndex = 1;
            this.bitmapButton15.TextPoint = new System.Drawing.Point(0, 0);
            // 
            // bitmapButton16
            // 
            this.bitmapButton16.BackColor = System.Drawing.Color.Transparent;
            this.bitmapButton16.Enabled = false;
            this.bitmapButton16.Image = ((System.Drawing.Image)(resources.GetObject("bitmapButton16.Image")));
            this.bitmapButton16.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("bitmapButton16.ImageButtonDisabled")));
            this.bitmapButton16.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("bitmapButton16.ImageButtonMouseDown")));
            this.bitmapButton16.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapButton16.ImageButtonMouseEnter")));
            this.bitmapButton16.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("bitmapButton16.ImageButtonNormal")));
            this.bitmapButton16.Location = new System.Drawing.Point(8, 3);
            this.bitmapButton16.Name = "bitmapButton16";
            this.bitmapButton16.Size = new System.Drawing.Size(19, 23);
            this.bitmapButton16.TabIndex = 0;
            this.bitmapButton16.TextPoint = new System.Drawing.Point(0, 0);
            // 
            // horizontalScrollBar5
            // 
            this.horizontalScrollBar5.ArrowDown = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar5.ArrowDown")));
            this.horizontalScrollBar5.ArrowUp = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar5.ArrowUp")));
            this.horizontalScrollBar5.DownArrovDown = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar5.DownArrovDown")));
            this.horizontalScrollBar5.DownArrovUp = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar5.DownArrovUp")));
            this.horizontalScrollBar5.LargeChange = 1;
            this.horizontalScrollBar5.Location = new System.Drawing.Point(192, 688);
            this.horizontalScrollBar5.Maximum = 0;
            this.horizontalScrollBar5.Minimum = 0;
            this.horizontalScrollBar5.Name = "horizontalScrollBar5";
            this.horizontalScrollBar5.OverArrowDown = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar5.OverArrowDown")));
            this.horizontalScrollBar5.OverArrowUp = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar5.OverArrowUp")));
            this.horizontalScrollBar5.Size = new System.Drawing.Size(216, 17);
            this.horizontalScrollBar5.SmallChange = 1;
            this.horizontalScrollBar5.TabIndex = 1;
            this.horizontalScrollBar5.Value = 0;
            this.horizontalScrollBar5.Visible = false;
            // 
            // fennoRex9
            // 
            this.fennoRex9.ArrowDown = ((System.Drawing.Image)(resources.GetObject("fennoRex9.ArrowDown")));
            this.fennoRex9.ArrowUp = ((System.Drawing.Image)(resources.GetObject("fennoRex9.ArrowUp")));
            this.fennoRex9.DownArrovDown = ((System.Drawing.Image)(resources.GetObject("fennoRex9.DownArrovDown")));
            this.fennoRex9.DownArrovUp = ((System.Drawing.Image)(resources.GetObject("fennoRex9.DownArrovUp")));
            this.fennoRex9.LargeChange = 0;
            this.fennoRex9.Location = new System.Drawing.Point(403, 0);
            this.fennoRex9.Maximum = 100;
            this.fennoRex9.Minimum = 0;
            this.fennoRex9.Name = "fennoRex9";
            this.fennoRex9.OverArrowDown = ((System.Drawing.Image)(resources.GetObject("fennoRex9.OverArrowDown")));
            this.fennoRex9.OverArrowUp = ((System.Drawing.Image)(resources.GetObject("fennoRex9.OverArrowUp")));
            this.fennoRex9.Size = new System.Drawing.Size(17, 192);
            this.fennoRex9.SmallChange = 1;
            this.fennoRex9.TabIndex = 0;
            this.fennoRex9.Value = 0;
            this.fennoRex9.Visible = false;
            // 
            // listViewEx3
            // 
            this.listViewEx3.AllowDrop = true;
            this.listViewEx3.BitmapDrawingMode = true;
            this.listViewEx3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listViewEx3.FullRowSelect = true;
            this.listViewEx3.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewEx3.HideSelection = false;
            this.listViewEx3.IsDragAndDropEnabled = true;
            this.listViewEx3.Location = new System.Drawing.Point(0, 0);
            this.listViewEx3.Name = "listViewEx3";
            this.listViewEx3.Size = new System.Drawing.Size(420, 259);
            this.listViewEx3.TabIndex = 3;
            // 
            // bitmapButton9
            // 
            this.bitmapButton9.BackColor = System.Drawing.Color.Transparent;
            this.bitmapButton9.Image = ((System.Drawing.Image)(resources.GetObject("bitmapButton9.Image")));
            this.bitmapButton9.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("bitmapButton9.ImageButtonDisabled")));
            this.bitmapButton9.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("bitmapButton9.ImageButtonMouseDown")));
            this.bitmapButton9.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapButton9.ImageButtonMouseEnter")));
            this.bitmapButton9.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("bitmapButton9.ImageButtonNormal")));
            this.bitmapButton9.Location = new System.Drawing.Point(104, 2);
            this.bitmapButton9.Name = "bitmapButton9";
            this.bitmapButton9.Size = new System.Drawing.Size(19, 23);
            this.bitmapButton9.TabIndex = 3;
            this.bitmapButton9.TextPoint = new System.Drawing.Point(0, 0);
            // 
            // bitmapButton10
            // 
            this.bitmapButton10.BackColor = System.Drawing.Color.Transparent;
            this.bitmapButton10.Image = ((System.Drawing.Image)(resources.GetObject("bitmapButton10.Image")));
            this.bitmapButton10.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("bitmapButton10.ImageButtonMouseDown")));
            this.bitmapButton10.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapButton10.ImageButtonMouseEnter")));
            this.bitmapButton10.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("bitmapButton10.ImageButtonNormal")));
            this.bitmapButton10.Location = new System.Drawing.Point(72, 2);
            this.bitmapButton10.Name = "bitmapButton10";
            this.bitmapButton10.Size = new System.Drawing.Size(19, 23);
            this.bitmapButton10.TabIndex = 2;
            this.bitmapButton10.TextPoint = new System.Drawing.Point(0, 0);
            // 
            // bitmapButton11
            // 
            this.bitmapButton11.BackColor = System.Drawing.Color.Transparent;
            this.bitmapButton11.Enabled = false;
            this.bitmapButton11.Image = ((System.Drawing.Image)(resources.GetObject("bitmapButton11.Image")));
            this.bitmapButton11.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("bitmapButton11.ImageButtonDisabled")));
            this.bitmapButton11.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("bitmapButton11.ImageButtonMouseDown")));
            this.bitmapButton11.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapButton11.ImageButtonMouseEnter")));
            this.bitmapButton11.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("bitmapButton11.ImageButtonNormal")));
            this.bitmapButton11.Location = new System.Drawing.Point(32, 3);
            this.bitmapButton11.Name = "bitmapButton11";
            this.bitmapButton11.Size = new System.Drawing.Size(19, 23);
            this.bitmapButton11.TabIndex = 1;
            this.bitmapButton11.TextPoint = new System.Drawing.Point(0, 0);
            // 
            // bitmapButton12
            // 
            this.bitmapButton12.BackColor = System.Drawing.Color.Transparent;
            this.bitmapButton12.Enabled = false;
            this.bitmapButton12.Image = ((System.Drawing.Image)(resources.GetObject("bitmapButton12.Image")));
            this.bitmapButton12.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("bitmapButton12.ImageButtonDisabled")));
            this.bitmapButton12.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("bitmapButton12.ImageButtonMouseDown")));
            this.bitmapButton12.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapButton12.ImageButtonMouseEnter")));
            this.bitmapButton12.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("bitmapButton12.ImageButtonNormal")));
            this.bitmapButton12.Location = new System.Drawing.Point(8, 3);
            this.bitmapButton12.Name = "bitmapButton12";
            this.bitmapButton12.Size = new System.Drawing.Size(19, 23);
            this.bitmapButton12.TabIndex = 0;
            this.bitmapButton12.TextPoint = new System.Drawing.Point(0, 0);
            // 
            // horizontalScrollBar3
            // 
            this.horizontalScrollBar3.ArrowDown = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar3.ArrowDown")));
            this.horizontalScrollBar3.ArrowUp = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar3.ArrowUp")));
            this.horizontalScrollBar3.DownArrovDown = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar3.DownArrovDown")));
            this.horizontalScrollBar3.DownArrovUp = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar3.DownArrovUp")));
            this.horizontalScrollBar3.LargeChange = 1;
            this.horizontalScrollBar3.Location = new System.Drawing.Point(192, 688);
            this.horizontalScrollBar3.Maximum = 0;
            this.horizontalScrollBar3.Minimum = 0;
            this.horizontalScrollBar3.Name = "horizontalScrollBar3";
            this.horizontalScrollBar3.OverArrowDown = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar3.OverArrowDown")));
            this.horizontalScrollBar3.OverArrowUp = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar3.OverArrowUp")));
            this.horizontalScrollBar3.Size = new System.Drawing.Size(216, 17);
            this.horizontalScrollBar3.SmallChange = 1;
            this.horizontalScrollBar3.TabIndex = 1;
            this.horizontalScrollBar3.Value = 0;
            this.horizontalScrollBar3.Visible = false;
            // 
            // fennoRex7
            // 
            this.fennoRex7.ArrowDown = ((System.Drawing.Image)(resources.GetObject("fennoRex7.ArrowDown")));
            this.fennoRex7.ArrowUp = ((System.Drawing.Image)(resources.GetObject("fennoRex7.ArrowUp")));
            this.fennoRex7.DownArrovDown = ((System.Drawing.Image)(resources.GetObject("fennoRex7.DownArrovDown")));
            this.fennoRex7.DownArrovUp = ((System.Drawing.Image)(resources.GetObject("fennoRex7.DownArrovUp")));
            this.fennoRex7.LargeChange = 0;
            this.fennoRex7.Location = new System.Drawing.Point(403, 0);
            this.fennoRex7.Maximum = 100;
            this.fennoRex7.Minimum = 0;
            this.fennoRex7.Name = "fennoRex7";
            this.fennoRex7.OverArrowDown = ((System.Drawing.Image)(resources.GetObject("fennoRex7.OverArrowDown")));
            this.fennoRex7.OverArrowUp = ((System.Drawing.Image)(resources.GetObject("fennoRex7.OverArrowUp")));
            this.fennoRex7.Size = new System.Drawing.Size(17, 192);
            this.fennoRex7.SmallChange = 1;
            this.fennoRex7.TabIndex = 0;
            this.fennoRex7.Value = 0;
            this.fennoRex7.Visible = false;
            // 
            // listViewEx2
            // 
            this.listViewEx2.AllowDrop = true;
            this.listViewEx2.BitmapDrawingMode = true;
            this.listViewEx2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listViewEx2.FullRowSelect = true;
            this.listViewEx2.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewEx2.HideSelection = false;
            this.listViewEx2.IsDragAndDropEnabled = true;
            this.listViewEx2.Location = new System.Drawing.Point(0, 0);
            this.listViewEx2.Name = "listViewEx2";
            this.listViewEx2.Size = new System.Drawing.Size(420, 259);
            this.listViewEx2.TabIndex = 3;
            // 
            // bitmapButton5
            // 
            this.bitmapButton5.BackColor = System.Drawing.Color.Transparent;
            this.bitmapButton5.Image = ((System.Drawing.Image)(resources.GetObject("bitmapButton5.Image")));
            this.bitmapButton5.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("bitmapButton5.ImageButtonDisabled")));
            this.bitmapButton5.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("bitmapButton5.ImageButtonMouseDown")));
            this.bitmapButton5.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapButton5.ImageButtonMouseEnter")));
            this.bitmapButton5.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("bitmapButton5.ImageButtonNormal")));
            this.bitmapButton5.Location = new System.Drawing.Point(104, 2);
            this.bitmapButton5.Name = "bitmapButton5";
            this.bitmapButton5.Size = new System.Drawing.Size(19, 23);
            this.bitmapButton5.TabIndex = 3;
            this.bitmapButton5.TextPoint = new System.Drawing.Point(0, 0);
            // 
            // bitmapButton6
            // 
            this.bitmapButton6.BackColor = System.Drawing.Color.Transparent;
            this.bitmapButton6.Image = ((System.Drawing.Image)(resources.GetObject("bitmapButton6.Image")));
            this.bitmapButton6.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("bitmapButton6.ImageButtonMouseDown")));
            this.bitmapButton6.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapButton6.ImageButtonMouseEnter")));
            this.bitmapButton6.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("bitmapButton6.ImageButtonNormal")));
            this.bitmapButton6.Location = new System.Drawing.Point(72, 2);
            this.bitmapButton6.Name = "bitmapButton6";
            this.bitmapButton6.Size = new System.Drawing.Size(19, 23);
            this.bitmapButton6.TabIndex = 2;
            this.bitmapButton6.TextPoint = new System.Drawing.Point(0, 0);
            // 
            // bitmapButton7
            // 
            this.bitmapButton7.BackColor = System.Drawing.Color.Transparent;
            this.bitmapButton7.Enabled = false;
            this.bitmapButton7.Image = ((System.Drawing.Image)(resources.GetObject("bitmapButton7.Image")));
            this.bitmapButton7.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("bitmapButton7.ImageButtonDisabled")));
            this.bitmapButton7.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("bitmapButton7.ImageButtonMouseDown")));
            this.bitmapButton7.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapButton7.ImageButtonMouseEnter")));
            this.bitmapButton7.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("bitmapButton7.ImageButtonNormal")));
            this.bitmapButton7.Location = new System.Drawing.Point(32, 3);
            this.bitmapButton7.Name = "bitmapButton7";
            this.bitmapButton7.Size = new System.Drawing.Size(19, 23);
            this.bitmapButton7.TabIndex = 1;
            this.bitmapButton7.TextPoint = new System.Drawing.Point(0, 0);
            // 
            // bitmapButton8
            // 
            this.bitmapButton8.BackColor = System.Drawing.Color.Transparent;
            this.bitmapButton8.Enabled = false;
            this.bitmapButton8.Image = ((System.Drawing.Image)(resources.GetObject("bitmapButton8.Image")));
            this.bitmapButton8.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("bitmapButton8.ImageButtonDisabled")));
            this.bitmapButton8.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("bitmapButton8.ImageButtonMouseDown")));
            this.bitmapButton8.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapButton8.ImageButtonMouseEnter")));
            this.bitmapButton8.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("bitmapButton8.ImageButtonNormal")));
            this.bitmapButton8.Location = new System.Drawing.Point(8, 3);
            this.bitmapButton8.Name = "bitmapButton8";
            this.bitmapButton8.Size = new System.Drawing.Size(19, 23);
            this.bitmapButton8.TabIndex = 0;
            this.bitmapButton8.TextPoint = new System.Drawing.Point(0, 0);
            // 
            // horizontalScrollBar1
            // 
            this.horizontalScrollBar1.ArrowDown = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar1.ArrowDown")));
            this.horizontalScrollBar1.ArrowUp = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar1.ArrowUp")));
            this.horizontalScrollBar1.DownArrovDown = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar1.DownArrovDown")));
            this.horizontalScrollBar1.DownArrovUp = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar1.DownArrovUp")));
            this.horizontalScrollBar1.LargeChange = 1;
            this.horizontalScrollBar1.Location = new System.Drawing.Point(192, 688);
            this.horizontalScrollBar1.Maximum = 0;
            this.horizontalScrollBar1.Minimum = 0;
            this.horizontalScrollBar1.Name = "horizontalScrollBar1";
            this.horizontalScrollBar1.OverArrowDown = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar1.OverArrowDown")));
            this.horizontalScrollBar1.OverArrowUp = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar1.OverArrowUp")));
            this.horizontalScrollBar1.Size = new System.Drawing.Size(216, 17);
            this.horizontalScrollBar1.SmallChange = 1;
            this.horizontalScrollBar1.TabIndex = 1;
            this.horizontalScrollBar1.Value = 0;
            this.horizontalScrollBar1.Visible = false;
            // 
            // fennoRex2
            // 
            this.fennoRex2.ArrowDown = ((System.Drawing.Image)(resources.GetObject("fennoRex2.ArrowDown")));
            this.fennoRex2.ArrowUp = ((System.Drawing.Image)(resources.GetObject("fennoRex2.ArrowUp")));
            this.fennoRex2.DownArrovDown = ((System.Drawing.Image)(resources.GetObject("fennoRex2.DownArrovDown")));
            this.fennoRex2.DownArrovUp = ((System.Drawing.Image)(resources.GetObject("fennoRex2.DownArrovUp")));
            this.fennoRex2.LargeChange = 0;
            this.fennoRex2.Location = new System.Drawing.Point(403, 0);
            this.fennoRex2.Maximum = 100;
            this.fennoRex2.Minimum = 0;
            this.fennoRex2.Name = "fennoRex2";
            this.fennoRex2.OverArrowDown = ((System.Drawing.Image)(resources.GetObject("fennoRex2.OverArrowDown")));
            this.fennoRex2.OverArrowUp = ((System.Drawing.Image)(resources.GetObject("fennoRex2.OverArrowUp")));
            this.fennoRex2.Size = new System.Drawing.Size(17, 192);
            this.fennoRex2.SmallChange = 1;
            this.fennoRex2.TabIndex = 0;
            this.fennoRex2.Value = 0;
            this.fennoRex2.Visible = false;
            // 
            // listViewEx1
            // 
            this.listViewEx1.AllowDrop = true;
            this.listViewEx1.BitmapDrawingMode = true;
            this.listViewEx1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listViewEx1.FullRowSelect = true;
            this.listViewEx1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewEx1.HideSelection = false;
            this.listViewEx1.IsDragAndDropEnabled = true;
            this.listViewEx1.Location = new System.Drawing.Point(0, 0);
            this.listViewEx1.Name = "listViewEx1";
            this.listViewEx1.Size = new System.Drawing.Size(420, 259);
            this.listViewEx1.TabIndex = 3;
            // 
            // bitmapButton1
            // 
            this.bitmapButton1.BackColor = System.Drawing.Color.Transparent;
            this.bitmapButton1.Image = ((System.Drawing.Image)(resources.GetObject("bitmapButton1.Image")));
            this.bitmapButton1.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("bitmapButton1.ImageButtonDisabled")));
            this.bitmapButton1.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("bitmapButton1.ImageButtonMouseDown")));
            this.bitmapButton1.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapButton1.ImageButtonMouseEnter")));
            this.bitmapButton1.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("bitmapButton1.ImageButtonNormal")));
            this.bitmapButton1.Location = new System.Drawing.Point(104, 2);
            this.bitmapButton1.Name = "bitmapButton1";
            this.bitmapButton1.Size = new System.Drawing.Size(19, 23);
            this.bitmapButton1.TabIndex = 3;
            this.bitmapButton1.TextPoint = new System.Drawing.Point(0, 0);
            // 
            // bitmapButton2
            // 
            this.bitmapButton2.BackColor = System.Drawing.Color.Transparent;
            this.bitmapButton2.Image = ((System.Drawing.Image)(resources.GetObject("bitmapButton2.Image")));
            this.bitmapButton2.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("bitmapButton2.ImageButtonMouseDown")));
            this.bitmapButton2.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapButton2.ImageButtonMouseEnter")));
            this.bitmapButton2.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("bitmapButton2.ImageButtonNormal")));
            this.bitmapButton2.Location = new System.Drawing.Point(72, 2);
            this.bitmapButton2.Name = "bitmapButton2";
            this.bitmapButton2.Size = new System.Drawing.Size(19, 23);
            this.bitmapButton2.TabIndex = 2;
            this.bitmapButton2.TextPoint = new System.Drawing.Point(0, 0);
            // 
            // bitmapButton3
            // 
            this.bitmapButton3.BackColor = System.Drawing.Color.Transparent;
            this.bitmapButton3.Enabled = false;
            this.bitmapButton3.Image = ((System.Drawing.Image)(resources.GetObject("bitmapButton3.Image")));
            this.bitmapButton3.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("bitmapButton3.ImageButtonDisabled")));
            this.bitmapButton3.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("bitmapButton3.ImageButtonMouseDown")));
            this.bitmapButton3.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapButton3.ImageButtonMouseEnter")));
            this.bitmapButton3.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("bitmapButton3.ImageButtonNormal")));
            this.bitmapButton3.Location = new System.Drawing.Point(32, 3);
            this.bitmapButton3.Name = "bitmapButton3";
            this.bitmapButton3.Size = new System.Drawing.Size(19, 23);
            this.bitmapButton3.TabIndex = 1;
            this.bitmapButton3.TextPoint = new System.Drawing.Point(0, 0);
            // 
            // bitmapButton4
            // 
            this.bitmapButton4.BackColor = System.Drawing.Color.Transparent;
            this.bitmapButton4.Enabled = false;
            this.bitmapButton4.Image = ((System.Drawing.Image)(resources.GetObject("bitmapButton4.Image")));
            this.bitmapButton4.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("bitmapButton4.ImageButtonDisabled")));
            this.bitmapButton4.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("bitmapButton4.ImageButtonMouseDown")));
            this.bitmapButton4.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapButton4.ImageButtonMouseEnter")));
            this.bitmapButton4.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("bitmapButton4.ImageButtonNormal")));
            this.bitmapButton4.Location = new System.Drawing.Point(8, 3);
            this.bitmapButton4.Name = "bitmapButton4";
            this.bitmapButton4.Size = new System.Drawing.Size(19, 23);
            this.bitmapButton4.TabIndex = 0;
            this.bitmapButton4.TextPoint = new System.Drawing.Point(0, 0);
            // 
            // bottomPanel3
            // 
            this.bottomPanel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel3.Location = new System.Drawing.Point(4, 260);
            this.bottomPanel3.Name = "bottomPanel3";
            this.bottomPanel3.Size = new System.Drawing.Size(188, 4);
            this.bottomPanel3.TabIndex = 3;
            // 
            // topPanel3
            // 
            this.topPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel3.Location = new System.Drawing.Point(4, 0);
            this.topPanel3.Name = "topPanel3";
            this.topPanel3.Size = new System.Drawing.Size(188, 4);
            this.topPanel3.TabIndex = 2;
            // 
            // leftPanel3
            // 
            this.leftPanel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftPanel3.Location = new System.Drawing.Point(0, 0);
            this.leftPanel3.Name = "leftPanel3";
            this.leftPanel3.Size = new System.Drawing.Size(4, 264);
            this.leftPanel3.TabIndex = 1;
            // 
            // fennoRex4
            // 
            this.fennoRex4.ArrowDown = ((System.Drawing.Image)(resources.GetObject("fennoRex4.ArrowDown")));
            this.fennoRex4.ArrowUp = ((System.Drawing.Image)(resources.GetObject("fennoRex4.ArrowUp")));
            this.fennoRex4.Dock = System.Windows.Forms.DockStyle.Right;
            this.fennoRex4.DownArrovDown = ((System.Drawing.Image)(resources.GetObject("fennoRex4.DownArrovDown")));
            this.fennoRex4.DownArrovUp = ((System.Drawing.Image)(resources.GetObject("fennoRex4.DownArrovUp")));
            this.fennoRex4.LargeChange = 11;
            this.fennoRex4.Location = new System.Drawing.Point(175, 0);
            this.fennoRex4.Maximum = -1;
            this.fennoRex4.Minimum = 0;
            this.fennoRex4.Name = "fennoRex4";
            this.fennoRex4.OverArrowDown = ((System.Drawing.Image)(resources.GetObject("fennoRex4.OverArrowDown")));
            this.fennoRex4.OverArrowUp = ((System.Drawing.Image)(resources.GetObject("fennoRex4.OverArrowUp")));
            this.fennoRex4.Size = new System.Drawing.Size(17, 517);
            this.fennoRex4.SmallChange = 1;
            this.fennoRex4.TabIndex = 0;
            this.fennoRex4.Value = 0;
            this.fennoRex4.Visible = false;
            // 
            // bottomPanel4
            // 
            this.bottomPanel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel4.Location = new System.Drawing.Point(4, 282);
            this.bottomPanel4.Name = "bottomPanel4";
            this.bottomPanel4.Size = new System.Drawing.Size(188, 4);
            this.bottomPanel4.TabIndex = 3;
            // 
            // topPanel4
            // 
            this.topPanel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel4.Location = new System.Drawing.Point(4, 0);
            this.topPanel4.Name = "topPanel4";
            this.topPanel4.Size = new System.Drawing.Size(188, 4);
            this.topPanel4.TabIndex = 2;
            // 
            // leftPanel4
            // 
            this.leftPanel4.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftPanel4.Location = new System.Drawing.Point(0, 0);
            this.leftPanel4.Name = "leftPanel4";
            this.leftPanel4.Size = new System.Drawing.Size(4, 286);
            this.leftPanel4.TabIndex = 1;
            // 
            // fennoRex6
            // 
            this.fennoRex6.ArrowDown = ((System.Drawing.Image)(resources.GetObject("fennoRex6.ArrowDown")));
            this.fennoRex6.ArrowUp = ((System.Drawing.Image)(resources.GetObject("fennoRex6.ArrowUp")));
            this.fennoRex6.Dock = System.Windows.Forms.DockStyle.Right;
            this.fennoRex6.DownArrovDown = ((System.Drawing.Image)(resources.GetObject("fennoRex6.DownArrovDown")));
            this.fennoRex6.DownArrovUp = ((System.Drawing.Image)(resources.GetObject("fennoRex6.DownArrovUp")));
            this.fennoRex6.LargeChange = 12;
            this.fennoRex6.Location = new System.Drawing.Point(175, 0);
            this.fennoRex6.Maximum = -1;
            this.fennoRex6.Minimum = 0;
            this.fennoRex6.Name = "fennoRex6";
            this.fennoRex6.OverArrowDown = ((System.Drawing.Image)(resources.GetObject("fennoRex6.OverArrowDown")));
            this.fennoRex6.OverArrowUp = ((System.Drawing.Image)(resources.GetObject("fennoRex6.OverArrowUp")));
            this.fennoRex6.Size = new System.Drawing.Size(17, 85);
            this.fennoRex6.SmallChange = 1;
            this.fennoRex6.TabIndex = 0;
            this.fennoRex6.Value = 0;
            this.fennoRex6.Visible = false;
            // 
            // defaultPreviewImagesForListView
            // 
            this.defaultPreviewImagesForListView.ImageSize = new System.Drawing.Size(16, 16);
            this.defaultPreviewImagesForListView.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("defaultPreviewImagesForListView.ImageStream")));
            this.defaultPreviewImagesForListView.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // contextMenuDropDown
            // 
            this.contextMenuDropDown.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemCheckForUpdates,
            this.menuItemSupport,
            this.menuItemAbout});
            // 
            // menuItemCheckForUpdates
            // 
            this.menuItemCheckForUpdates.Index = 0;
            this.menuItemCheckForUpdates.OwnerDraw = true;
            this.menuItemCheckForUpdates.Text = "Check for Updates";
            this.menuItemCheckForUpdates.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItemReleaseNotes_DrawItem);
            this.menuItemCheckForUpdates.Click += new System.EventHandler(this.menuItemCheckForUpdates_Click);
            this.menuItemCheckForUpdates.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItemReleaseNotes_MeasureItem);
            // 
            // menuItemSupport
            // 
            this.menuItemSupport.Index = 1;
            this.menuItemSupport.OwnerDraw = true;
            this.menuItemSupport.Text = "TalvetraMobile MEDIA Support";
            this.menuItemSupport.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItemReleaseNotes_DrawItem);
            this.menuItemSupport.Click += new System.EventHandler(this.menuItemSupport_Click);
            this.menuItemSupport.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItemReleaseNotes_MeasureItem);
            // 
            // menuItemAbout
            // 
            this.menuItemAbout.Index = 2;
            this.menuItemAbout.OwnerDraw = true;
            this.menuItemAbout.Text = "About TalvetraMobile MEDIA";
            this.menuItemAbout.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItemReleaseNotes_DrawItem);
            this.menuItemAbout.Click += new System.EventHandler(this.menuItemAbout_Click);
            this.menuItemAbout.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItemReleaseNotes_MeasureItem);
            // 
            // fennoRex5
            // 
            this.fennoRex5.ArrowDown = ((System.Drawing.Image)(resources.GetObject("fennoRex5.ArrowDown")));
            this.fennoRex5.ArrowUp = ((System.Drawing.Image)(resources.GetObject("fennoRex5.ArrowUp")));
            this.fennoRex5.DownArrovDown = ((System.Drawing.Image)(resources.GetObject("fennoRex5.DownArrovDown")));
            this.fennoRex5.DownArrovUp = ((System.Drawing.Image)(resources.GetObject("fennoRex5.DownArrovUp")));
            this.fennoRex5.LargeChange = 12;
            this.fennoRex5.Location = new System.Drawing.Point(175, 0);
            this.fennoRex5.Maximum = 0;
            this.fennoRex5.Minimum = 0;
            this.fennoRex5.Name = "fennoRex5";
            this.fennoRex5.OverArrowDown = ((System.Drawing.Image)(resources.GetObject("fennoRex5.OverArrowDown")));
            this.fennoRex5.OverArrowUp = ((System.Drawing.Image)(resources.GetObject("fennoRex5.OverArrowUp")));
            this.fennoRex5.Size = new System.Drawing.Size(17, 286);
            this.fennoRex5.SmallChange = 1;
            this.fennoRex5.TabIndex = 0;
            this.fennoRex5.Value = 0;
            this.fennoRex5.Visible = false;
            // 
            // horizontalScrollBar2
            // 
            this.horizontalScrollBar2.ArrowDown = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar2.ArrowDown")));
            this.horizontalScrollBar2.ArrowUp = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar2.ArrowUp")));
            this.horizontalScrollBar2.DownArrovDown = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar2.DownArrovDown")));
            this.horizontalScrollBar2.DownArrovUp = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar2.DownArrovUp")));
            this.horizontalScrollBar2.LargeChange = 188;
            this.horizontalScrollBar2.Location = new System.Drawing.Point(0, 269);
            this.horizontalScrollBar2.Maximum = 0;
            this.horizontalScrollBar2.Minimum = 0;
            this.horizontalScrollBar2.Name = "horizontalScrollBar2";
            this.horizontalScrollBar2.OverArrowDown = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar2.OverArrowDown")));
            this.horizontalScrollBar2.OverArrowUp = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar2.OverArrowUp")));
            this.horizontalScrollBar2.Size = new System.Drawing.Size(192, 17);
            this.horizontalScrollBar2.SmallChange = 1;
            this.horizontalScrollBar2.TabIndex = 0;
            this.horizontalScrollBar2.Value = 0;
            this.horizontalScrollBar2.Visible = false;
            // 
            // bottomPanel5
            // 
            this.bottomPanel5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel5.Location = new System.Drawing.Point(4, 282);
            this.bottomPanel5.Name = "bottomPanel5";
            this.bottomPanel5.Size = new System.Drawing.Size(188, 4);
            this.bottomPanel5.TabIndex = 3;
            // 
            // topPanel5
            // 
            this.topPanel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel5.Location = new System.Drawing.Point(4, 0);
            this.topPanel5.Name = "topPanel5";
            this.topPanel5.Size = new System.Drawing.Size(188, 4);
            this.topPanel5.TabIndex = 2;
            // 
            // leftPanel5
            // 
            this.leftPanel5.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftPanel5.Location = new System.Drawing.Point(0, 0);
            this.leftPanel5.Name = "leftPanel5";
            this.leftPanel5.Size = new System.Drawing.Size(4, 286);
            this.leftPanel5.TabIndex = 1;
            // 
            // fennoRex8
            // 
            this.fennoRex8.ArrowDown = ((System.Drawing.Image)(resources.GetObject("fennoRex8.ArrowDown")));
            this.fennoRex8.ArrowUp = ((System.Drawing.Image)(resources.GetObject("fennoRex8.ArrowUp")));
            this.fennoRex8.DownArrovDown = ((System.Drawing.Image)(resources.GetObject("fennoRex8.DownArrovDown")));
            this.fennoRex8.DownArrovUp = ((System.Drawing.Image)(resources.GetObject("fennoRex8.DownArrovUp")));
            this.fennoRex8.LargeChange = 12;
            this.fennoRex8.Location = new System.Drawing.Point(175, 0);
            this.fennoRex8.Maximum = 0;
            this.fennoRex8.Minimum = 0;
            this.fennoRex8.Name = "fennoRex8";
            this.fennoRex8.OverArrowDown = ((System.Drawing.Image)(resources.GetObject("fennoRex8.OverArrowDown")));
            this.fennoRex8.OverArrowUp = ((System.Drawing.Image)(resources.GetObject("fennoRex8.OverArrowUp")));
            this.fennoRex8.Size = new System.Drawing.Size(17, 286);
            this.fennoRex8.SmallChange = 1;
            this.fennoRex8.TabIndex = 0;
            this.fennoRex8.Value = 0;
            this.fennoRex8.Visible = false;
            // 
            // horizontalScrollBar4
            // 
            this.horizontalScrollBar4.ArrowDown = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar4.ArrowDown")));
            this.horizontalScrollBar4.ArrowUp = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar4.ArrowUp")));
            this.horizontalScrollBar4.DownArrovDown = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar4.DownArrovDown")));
            this.horizontalScrollBar4.DownArrovUp = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar4.DownArrovUp")));
            this.horizontalScrollBar4.LargeChange = 188;
            this.horizontalScrollBar4.Location = new System.Drawing.Point(0, 269);
            this.horizontalScrollBar4.Maximum = 0;
            this.horizontalScrollBar4.Minimum = 0;
            this.horizontalScrollBar4.Name = "horizontalScrollBar4";
            this.horizontalScrollBar4.OverArrowDown = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar4.OverArrowDown")));
            this.horizontalScrollBar4.OverArrowUp = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar4.OverArrowUp")));
            this.horizontalScrollBar4.Size = new System.Drawing.Size(192, 17);
            this.horizontalScrollBar4.SmallChange = 1;
            this.horizontalScrollBar4.TabIndex = 0;
            this.horizontalScrollBar4.Value = 0;
            this.horizontalScrollBar4.Visible = false;
            // 
            // bottomPanel6
            // 
            this.bottomPanel6.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel6.Location = new System.Drawing.Point(4, 282);
            this.bottomPanel6.Name = "bottomPanel6";
            this.bottomPanel6.Size = new System.Drawing.Size(188, 4);
            this.bottomPanel6.TabIndex = 3;
            // 
            // topPanel6
            // 
            this.topPanel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel6.Location = new System.Drawing.Point(4, 0);
            this.topPanel6.Name = "topPanel6";
            this.topPanel6.Size = new System.Drawing.Size(188, 4);
            this.topPanel6.TabIndex = 2;
            // 
            // leftPanel6
            // 
            this.leftPanel6.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftPanel6.Location = new System.Drawing.Point(0, 0);
            this.leftPanel6.Name = "leftPanel6";
            this.leftPanel6.Size = new System.Drawing.Size(4, 286);
            this.leftPanel6.TabIndex = 1;
            // 
            // fennoRex10
            // 
            this.fennoRex10.ArrowDown = ((System.Drawing.Image)(resources.GetObject("fennoRex10.ArrowDown")));
            this.fennoRex10.ArrowUp = ((System.Drawing.Image)(resources.GetObject("fennoRex10.ArrowUp")));
            this.fennoRex10.DownArrovDown = ((System.Drawing.Image)(resources.GetObject("fennoRex10.DownArrovDown")));
            this.fennoRex10.DownArrovUp = ((System.Drawing.Image)(resources.GetObject("fennoRex10.DownArrovUp")));
            this.fennoRex10.LargeChange = 12;
            this.fennoRex10.Location = new System.Drawing.Point(175, 0);
            this.fennoRex10.Maximum = 0;
            this.fennoRex10.Minimum = 0;
            this.fennoRex10.Name = "fennoRex10";
            this.fennoRex10.OverArrowDown = ((System.Drawing.Image)(resources.GetObject("fennoRex10.OverArrowDown")));
            this.fennoRex10.OverArrowUp = ((System.Drawing.Image)(resources.GetObject("fennoRex10.OverArrowUp")));
            this.fennoRex10.Size = new System.Drawing.Size(17, 286);
            this.fennoRex10.SmallChange = 1;
            this.fennoRex10.TabIndex = 0;
            this.fennoRex10.Value = 0;
            this.fennoRex10.Visible = false;
            // 
            // horizontalScrollBar6
            // 
            this.horizontalScrollBar6.ArrowDown = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar6.ArrowDown")));
            this.horizontalScrollBar6.ArrowUp = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar6.ArrowUp")));
            this.horizontalScrollBar6.DownArrovDown = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar6.DownArrovDown")));
            this.horizontalScrollBar6.DownArrovUp = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar6.DownArrovUp")));
            this.horizontalScrollBar6.LargeChange = 188;
            this.horizontalScrollBar6.Location = new System.Drawing.Point(0, 269);
            this.horizontalScrollBar6.Maximum = 0;
            this.horizontalScrollBar6.Minimum = 0;
            this.horizontalScrollBar6.Name = "horizontalScrollBar6";
            this.horizontalScrollBar6.OverArrowDown = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar6.OverArrowDown")));
            this.horizontalScrollBar6.OverArrowUp = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar6.OverArrowUp")));
            this.horizontalScrollBar6.Size = new System.Drawing.Size(192, 17);
            this.horizontalScrollBar6.SmallChange = 1;
            this.horizontalScrollBar6.TabIndex = 0;
            this.horizontalScrollBar6.Value = 0;
            this.horizontalScrollBar6.Visible = false;
            // 
            // bottomPanel7
            // 
            this.bottomPanel7.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel7.Location = new System.Drawing.Point(4, 282);
            this.bottomPanel7.Name = "bottomPanel7";
            this.bottomPanel7.Size = new System.Drawing.Size(188, 4);
            this.bottomPanel7.TabIndex = 3;
            // 
            // topPanel7
            // 
            this.topPanel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel7.Location = new System.Drawing.Point(4, 0);
            this.topPanel7.Name = "topPanel7";
            this.topPanel7.Size = new System.Drawing.Size(188, 4);
            this.topPanel7.TabIndex = 2;
            // 
            // leftPanel7
            // 
            this.leftPanel7.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftPanel7.Location = new System.Drawing.Point(0, 0);
            this.leftPanel7.Name = "leftPanel7";
            this.leftPanel7.Size = new System.Drawing.Size(4, 286);
            this.leftPanel7.TabIndex = 1;
            // 
            // fennoRex12
            // 
            this.fennoRex12.ArrowDown = ((System.Drawing.Image)(resources.GetObject("fennoRex12.ArrowDown")));
            this.fennoRex12.ArrowUp = ((System.Drawing.Image)(resources.GetObject("fennoRex12.ArrowUp")));
            this.fennoRex12.DownArrovDown = ((System.Drawing.Image)(resources.GetObject("fennoRex12.DownArrovDown")));
            this.fennoRex12.DownArrovUp = ((System.Drawing.Image)(resources.GetObject("fennoRex12.DownArrovUp")));
            this.fennoRex12.LargeChange = 12;
            this.fennoRex12.Location = new System.Drawing.Point(175, 0);
            this.fennoRex12.Maximum = 0;
            this.fennoRex12.Minimum = 0;
            this.fennoRex12.Name = "fennoRex12";
            this.fennoRex12.OverArrowDown = ((System.Drawing.Image)(resources.GetObject("fennoRex12.OverArrowDown")));
            this.fennoRex12.OverArrowUp = ((System.Drawing.Image)(resources.GetObject("fennoRex12.OverArrowUp")));
            this.fennoRex12.Size = new System.Drawing.Size(17, 286);
            this.fennoRex12.SmallChange = 1;
            this.fennoRex12.TabIndex = 0;
            this.fennoRex12.Value = 0;
            this.fennoRex12.Visible = false;
            // 
            // horizontalScrollBar8
            // 
            this.horizontalScrollBar8.ArrowDown = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar8.ArrowDown")));
            this.horizontalScrollBar8.ArrowUp = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar8.ArrowUp")));
            this.horizontalScrollBar8.DownArrovDown = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar8.DownArrovDown")));
            this.horizontalScrollBar8.DownArrovUp = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar8.DownArrovUp")));
            this.horizontalScrollBar8.LargeChange = 188;
            this.horizontalScrollBar8.Location = new System.Drawing.Point(0, 269);
            this.horizontalScrollBar8.Maximum = 0;
            this.horizontalScrollBar8.Minimum = 0;
            this.horizontalScrollBar8.Name = "horizontalScrollBar8";
            this.horizontalScrollBar8.OverArrowDown = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar8.OverArrowDown")));
            this.horizontalScrollBar8.OverArrowUp = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar8.OverArrowUp")));
            this.horizontalScrollBar8.Size = new System.Drawing.Size(192, 17);
            this.horizontalScrollBar8.SmallChange = 1;
            this.horizontalScrollBar8.TabIndex = 0;
            this.horizontalScrollBar8.Value = 0;
            this.horizontalScrollBar8.Visible = false;
            // 
            // bottomPanel8
            // 
            this.bottomPanel8.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel8.Location = new System.Drawing.Point(4, 282);
            this.bottomPanel8.Name = "bottomPanel8";
            this.bottomPanel8.Size = new System.Drawing.Size(188, 4);
            this.bottomPanel8.TabIndex = 3;
            // 
            // topPanel8
            // 
            this.topPanel8.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel8.Location = new System.Drawing.Point(4, 0);
            this.topPanel8.Name = "topPanel8";
            this.topPanel8.Size = new System.Drawing.Size(188, 4);
            this.topPanel8.TabIndex = 2;
            // 
            // leftPanel8
            // 
            this.leftPanel8.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftPanel8.Location = new System.Drawing.Point(0, 0);
            this.leftPanel8.Name = "leftPanel8";
            this.leftPanel8.Size = new System.Drawing.Size(4, 286);
            this.leftPanel8.TabIndex = 1;
            // 
            // devicePictures
            // 
            this.devicePictures.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.devicePictures.ImageSize = new System.Drawing.Size(71, 87);
            this.devicePictures.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("devicePictures.ImageStream")));
            this.devicePictures.TransparentColor = System.Drawing.Color.Black;
            // 
            // pictureListBoxButton8
            // 
            this.pictureListBoxButton8.Alignment = System.Drawing.StringAlignment.Center;
            this.pictureListBoxButton8.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButton8.BackgroundImage")));
            this.pictureListBoxButton8.Caption = "";
            this.pictureListBoxButton8.Checked = false;
            this.pictureListBoxButton8.Data = null;
            this.pictureListBoxButton8.Data2 = null;
            this.pictureListBoxButton8.Editable = true;
            this.pictureListBoxButton8.Image = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButton8.Image")));
            this.pictureListBoxButton8.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButton8.ImageButtonDisabled")));
            this.pictureListBoxButton8.ImageButtonDisabledPushed = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButton8.ImageButtonDisabledPushed")));
            this.pictureListBoxButton8.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButton8.ImageButtonMouseDown")));
            this.pictureListBoxButton8.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButton8.ImageButtonMouseEnter")));
            this.pictureListBoxButton8.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButton8.ImageButtonNormal")));
            this.pictureListBoxButton8.LineAlignment = System.Drawing.StringAlignment.Near;
            this.pictureListBoxButton8.Location = new System.Drawing.Point(692, 45);
            this.pictureListBoxButton8.Name = "pictureListBoxButton8";
            this.pictureListBoxButton8.Size = new System.Drawing.Size(71, 78);
            this.pictureListBoxButton8.TabIndex = 53;
            this.pictureListBoxButton8.TabStop = false;
            this.pictureListBoxButton8.TextColor = System.Drawing.Color.Black;
            this.pictureListBoxButton8.TextColorDisabled = System.Drawing.Color.Black;
            this.pictureListBoxButton8.TextFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.pictureListBoxButton8.TextRectangle = new System.Drawing.Rectangle(5, 52, 60, 18);
            this.pictureListBoxButton8.TitleAlignment = System.Drawing.StringAlignment.Center;
            this.pictureListBoxButton8.TitleColor = System.Drawing.Color.Black;
            this.pictureListBoxButton8.TitleColorDisabled = System.Drawing.Color.Black;
            this.pictureListBoxButton8.TitleFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));  
            this.pictureListBoxButton8.TitleLineAlignment = System.Drawing.StringAlignment.Center;
            this.pictureListBoxButton8.TitleRectangle = new System.Drawing.Rectangle(0, 13, 65, 86);
            this.pictureListBoxButton8.TitleText = "";
            this.pictureListBoxButton8.TrimTextEnabled = true;
            // 
            // pictureListBoxButton7
            // 
            this.pictureListBoxButton7.Alignment = System.Drawing.StringAlignment.Center;
            this.pictureListBoxButton7.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButton7.BackgroundImage")));
            this.pictureListBoxButton7.Caption = "";
            this.pictureListBoxButton7.Checked = false;
            this.pictureListBoxButton7.Data = null;
            this.pictureListBoxButton7.Data2 = null;
            this.pictureListBoxButton7.Editable = true;
            this.pictureListBoxButton7.Image = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButton7.Image")));
            this.pictureListBoxButton7.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButton7.ImageButtonDisabled")));
            this.pictureListBoxButton7.ImageButtonDisabledPushed = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButton7.ImageButtonDisabledPushed")));
            this.pictureListBoxButton7.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButton7.ImageButtonMouseDown")));
            this.pictureListBoxButton7.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButton7.ImageButtonMouseEnter")));
            this.pictureListBoxButton7.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButton7.ImageButtonNormal")));
            this.pictureListBoxButton7.LineAlignment = System.Drawing.StringAlignment.Near;
            this.pictureListBoxButton7.Location = new System.Drawing.Point(619, 45);
            this.pictureListBoxButton7.Name = "pictureListBoxButton7";
            this.pictureListBoxButton7.Size = new System.Drawing.Size(71, 78);
            this.pictureListBoxButton7.TabIndex = 52;
            this.pictureListBoxButton7.TabStop = false;
            this.pictureListBoxButton7.TextColor = System.Drawing.Color.Black;
            this.pictureListBoxButton7.TextColorDisabled = System.Drawing.Color.Black;
            this.pictureListBoxButton7.TextFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.pictureListBoxButton7.TextRectangle = new System.Drawing.Rectangle(5, 52, 60, 18);
            this.pictureListBoxButton7.TitleAlignment = System.Drawing.StringAlignment.Center;
            this.pictureListBoxButton7.TitleColor = System.Drawing.Color.Black;
            this.pictureListBoxButton7.TitleColorDisabled = System.Drawing.Color.Black;
            this.pictureListBoxButton7.TitleFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.pictureListBoxButton7.TitleLineAlignment = System.Drawing.StringAlignment.Center;
            this.pictureListBoxButton7.TitleRectangle = new System.Drawing.Rectangle(0, 13, 65, 86);
            this.pictureListBoxButton7.TitleText = "";
            this.pictureListBoxButton7.TrimTextEnabled = true;
            // 
            // pictureListBoxButton6
            // 
            this.pictureListBoxButton6.Alignment = System.Drawing.StringAlignment.Center;
            this.pictureListBoxButton6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButton6.BackgroundImage")));
            this.pictureListBoxButton6.Caption = "";
            this.pictureListBoxButton6.Checked = false;
            this.pictureListBoxButton6.Data = null;
            this.pictureListBoxButton6.Data2 = null;
            this.pictureListBoxButton6.Editable = true;
            this.pictureListBoxButton6.Image = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButton6.Image")));
            this.pictureListBoxButton6.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButton6.ImageButtonDisabled")));
            this.pictureListBoxButton6.ImageButtonDisabledPushed = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButton6.ImageButtonDisabledPushed")));
            this.pictureListBoxButton6.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButton6.ImageButtonMouseDown")));
            this.pictureListBoxButton6.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButton6.ImageButtonMouseEnter")));
            this.pictureListBoxButton6.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButton6.ImageButtonNormal")));
            this.pictureListBoxButton6.LineAlignment = System.Drawing.StringAlignment.Near;
            this.pictureListBoxButton6.Location = new System.Drawing.Point(546, 45);
            this.pictureListBoxButton6.Name = "pictureListBoxButton6";
            this.pictureListBoxButton6.Size = new System.Drawing.Size(71, 78);
            this.pictureListBoxButton6.TabIndex = 51;
            this.pictureListBoxButton6.TabStop = false;
            this.pictureListBoxButton6.TextColor = System.Drawing.Color.Black;
            this.pictureListBoxButton6.TextColorDisabled = System.Drawing.Color.Black;
            this.pictureListBoxButton6.TextFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.pictureListBoxButton6.TextRectangle = new System.Drawing.Rectangle(5, 52, 60, 18);
            this.pictureListBoxButton6.TitleAlignment = System.Drawing.StringAlignment.Center;
            this.pictureListBoxButton6.TitleColor = System.Drawing.Color.Black;
            this.pictureListBoxButton6.TitleColorDisabled = System.Drawing.Color.Black;
            this.pictureListBoxButton6.TitleFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.pictureListBoxButton6.TitleLineAlignment = System.Drawing.StringAlignment.Center;
            this.pictureListBoxButton6.TitleRectangle = new System.Drawing.Rectangle(0, 13, 65, 86);
            this.pictureListBoxButton6.TitleText = "";
            this.pictureListBoxButton6.TrimTextEnabled = true;
            // 
            // pictureListBoxButton5
            // 
            this.pictureListBoxButton5.Alignment = System.Drawing.StringAlignment.Center;
            this.pictureListBoxButton5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButton5.BackgroundImage")));
            this.pictureListBoxButton5.Caption = "";
            this.pictureListBoxButton5.Checked = false;
            this.pictureListBoxButton5.Data = null;
            this.pictureListBoxButton5.Data2 = null;
            this.pictureListBoxButton5.Editable = true;
            this.pictureListBoxButton5.Image = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButton5.Image")));
            this.pictureListBoxButton5.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButton5.ImageButtonDisabled")));
            this.pictureListBoxButton5.ImageButtonDisabledPushed = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButton5.ImageButtonDisabledPushed")));
            this.pictureListBoxButton5.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButton5.ImageButtonMouseDown")));
            this.pictureListBoxButton5.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButton5.ImageButtonMouseEnter")));
            this.pictureListBoxButton5.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButton5.ImageButtonNormal")));
            this.pictureListBoxButton5.LineAlignment = System.Drawing.StringAlignment.Near;
            this.pictureListBoxButton5.Location = new System.Drawing.Point(473, 45);
            this.pictureListBoxButton5.Name = "pictureListBoxButton5";
            this.pictureListBoxButton5.Size = new System.Drawing.Size(71, 78);
            this.pictureListBoxButton5.TabIndex = 50;
            this.pictureListBoxButton5.TabStop = false;
            this.pictureListBoxButton5.TextColor = System.Drawing.Color.Black;
            this.pictureListBoxButton5.TextColorDisabled = System.Drawing.Color.Black;
            this.pictureListBoxButton5.TextFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.pictureListBoxButton5.TextRectangle = new System.Drawing.Rectangle(5, 52, 60, 18);
            this.pictureListBoxButton5.TitleAlignment = System.Drawing.StringAlignment.Center;
            this.pictureListBoxButton5.TitleColor = System.Drawing.Color.Black;
            this.pictureListBoxButton5.TitleColorDisabled = System.Drawing.Color.Black;
            this.pictureListBoxButton5.TitleFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.pictureListBoxButton5.TitleLineAlignment = System.Drawing.StringAlignment.Center;
            this.pictureListBoxButton5.TitleRectangle = new System.Drawing.Rectangle(0, 13, 65, 86);
            this.pictureListBoxButton5.TitleText = "";
            this.pictureListBoxButton5.TrimTextEnabled = true;
            // 
            // pictureListBoxButton4
            // 
            this.pictureListBoxButton4.Alignment = System.Drawing.StringAlignment.Center;
            this.pictureListBoxButton4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButton4.BackgroundImage")));
            this.pictureListBoxButton4.Caption = "";
            this.pictureListBoxButton4.Checked = false;
            this.pictureListBoxButton4.Data = null;
            this.pictureListBoxButton4.Data2 = null;
            this.pictureListBoxButton4.Editable = true;
            this.pictureListBoxButton4.Image = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButton4.Image")));
            this.pictureListBoxButton4.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButton4.ImageButtonDisabled")));
            this.pictureListBoxButton4.ImageButtonDisabledPushed = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButton4.ImageButtonDisabledPushed")));
            this.pictureListBoxButton4.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButton4.ImageButtonMouseDown")));
            this.pictureListBoxButton4.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButton4.ImageButtonMouseEnter")));
            this.pictureListBoxButton4.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButton4.ImageButtonNormal")));
            this.pictureListBoxButton4.LineAlignment = System.Drawing.StringAlignment.Near;
            this.pictureListBoxButton4.Location = new System.Drawing.Point(401, 45);
            this.pictureListBoxButton4.Name = "pictureListBoxButton4";
            this.pictureListBoxButton4.Size = new System.Drawing.Size(71, 78);
            this.pictureListBoxButton4.TabIndex = 49;
            this.pictureListBoxButton4.TabStop = false;
            this.pictureListBoxButton4.TextColor = System.Drawing.Color.Black;
            this.pictureListBoxButton4.TextColorDisabled = System.Drawing.Color.Black;
            this.pictureListBoxButton4.TextFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.pictureListBoxButton4.TextRectangle = new System.Drawing.Rectangle(5, 52, 60, 18);
            this.pictureListBoxButton4.TitleAlignment = System.Drawing.StringAlignment.Center;
            this.pictureListBoxButton4.TitleColor = System.Drawing.Color.Black;
            this.pictureListBoxButton4.TitleColorDisabled = System.Drawing.Color.Black;
            this.pictureListBoxButton4.TitleFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));  
            this.pictureListBoxButton4.TitleLineAlignment = System.Drawing.StringAlignment.Center;
            this.pictureListBoxButton4.TitleRectangle = new System.Drawing.Rectangle(0, 13, 65, 86);
            this.pictureListBoxButton4.TitleText = "";
            this.pictureListBoxButton4.TrimTextEnabled = true;
            // 
            // pictureListBoxButton3
            // 
            this.pictureListBoxButton3.Alignment = System.Drawing.StringAlignment.Center;
            this.pictureListBoxButton3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButton3.BackgroundImage")));
            this.pictureListBoxButton3.Caption = "";
            this.pictureListBoxButton3.Checked = false;
            this.pictureListBoxButton3.Data = null;
            this.pictureListBoxButton3.Data2 = null;
            this.pictureListBoxButton3.Editable = true;
            this.pictureListBoxButton3.Image = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButton3.Image")));
            this.pictureListBoxButton3.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButton3.ImageButtonDisabled")));
            this.pictureListBoxButton3.ImageButtonDisabledPushed = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButton3.ImageButtonDisabledPushed")));
            this.pictureListBoxButton3.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButton3.ImageButtonMouseDown")));
            this.pictureListBoxButton3.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButton3.ImageButtonMouseEnter")));
            this.pictureListBoxButton3.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButton3.ImageButtonNormal")));
            this.pictureListBoxButton3.LineAlignment = System.Drawing.StringAlignment.Near;
            this.pictureListBoxButton3.Location = new System.Drawing.Point(329, 45);
            this.pictureListBoxButton3.Name = "pictureListBoxButton3";
            this.pictureListBoxButton3.Size = new System.Drawing.Size(71, 78);
            this.pictureListBoxButton3.TabIndex = 48;
            this.pictureListBoxButton3.TabStop = false;
            this.pictureListBoxButton3.TextColor = System.Drawing.Color.Black;
            this.pictureListBoxButton3.TextColorDisabled = System.Drawing.Color.Black;
            this.pictureListBoxButton3.TextFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.pictureListBoxButton3.TextRectangle = new System.Drawing.Rectangle(5, 52, 60, 18);
            this.pictureListBoxButton3.TitleAlignment = System.Drawing.StringAlignment.Center;
            this.pictureListBoxButton3.TitleColor = System.Drawing.Color.Black;
            this.pictureListBoxButton3.TitleColorDisabled = System.Drawing.Color.Black;
            this.pictureListBoxButton3.TitleFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.pictureListBoxButton3.TitleLineAlignment = System.Drawing.StringAlignment.Center;
            this.pictureListBoxButton3.TitleRectangle = new System.Drawing.Rectangle(0, 13, 65, 86);
            this.pictureListBoxButton3.TitleText = "";
            this.pictureListBoxButton3.TrimTextEnabled = true;
            // 
            // pictureListBoxButton2
            // 
            this.pictureListBoxButton2.Alignment = System.Drawing.StringAlignment.Center;
            this.pictureListBoxButton2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButton2.BackgroundImage")));
            this.pictureListBoxButton2.Caption = "";
            this.pictureListBoxButton2.Checked = false;
            this.pictureListBoxButton2.Data = null;
            this.pictureListBoxButton2.Data2 = null;
            this.pictureListBoxButton2.Editable = true;
            this.pictureListBoxButton2.Image = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButton2.Image")));
            this.pictureListBoxButton2.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButton2.ImageButtonDisabled")));
            this.pictureListBoxButton2.ImageButtonDisabledPushed = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButton2.ImageButtonDisabledPushed")));
            this.pictureListBoxButton2.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButton2.ImageButtonMouseDown")));
            this.pictureListBoxButton2.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButton2.ImageButtonMouseEnter")));
            this.pictureListBoxButton2.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButton2.ImageButtonNormal")));
            this.pictureListBoxButton2.LineAlignment = System.Drawing.StringAlignment.Near;
            this.pictureListBoxButton2.Location = new System.Drawing.Point(257, 45);
            this.pictureListBoxButton2.Name = "pictureListBoxButton2";
            this.pictureListBoxButton2.Size = new System.Drawing.Size(71, 78);
            this.pictureListBoxButton2.TabIndex = 47;
            this.pictureListBoxButton2.TabStop = false;
            this.pictureListBoxButton2.TextColor = System.Drawing.Color.Black;
            this.pictureListBoxButton2.TextColorDisabled = System.Drawing.Color.Black;
            this.pictureListBoxButton2.TextFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.pictureListBoxButton2.TextRectangle = new System.Drawing.Rectangle(5, 52, 60, 18);
            this.pictureListBoxButton2.TitleAlignment = System.Drawing.StringAlignment.Center;
            this.pictureListBoxButton2.TitleColor = System.Drawing.Color.Black;
            this.pictureListBoxButton2.TitleColorDisabled = System.Drawing.Color.Black;
            this.pictureListBoxButton2.TitleFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));  
            this.pictureListBoxButton2.TitleLineAlignment = System.Drawing.StringAlignment.Center;
            this.pictureListBoxButton2.TitleRectangle = new System.Drawing.Rectangle(0, 13, 65, 86);
            this.pictureListBoxButton2.TitleText = "";
            this.pictureListBoxButton2.TrimTextEnabled = true;
            // 
            // pictureListBoxButton1
            // 
            this.pictureListBoxButton1.Alignment = System.Drawing.StringAlignment.Center;
            this.pictureListBoxButton1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButton1.BackgroundImage")));
            this.pictureListBoxButton1.Caption = "";
            this.pictureListBoxButton1.Checked = false;
            this.pictureListBoxButton1.Data = null;
            this.pictureListBoxButton1.Data2 = null;
            this.pictureListBoxButton1.Editable = true;
            this.pictureListBoxButton1.Image = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButton1.Image")));
            this.pictureListBoxButton1.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButton1.ImageButtonDisabled")));
            this.pictureListBoxButton1.ImageButtonDisabledPushed = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButton1.ImageButtonDisabledPushed")));
            this.pictureListBoxButton1.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButton1.ImageButtonMouseDown")));
            this.pictureListBoxButton1.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButton1.ImageButtonMouseEnter")));
            this.pictureListBoxButton1.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButton1.ImageButtonNormal")));
            this.pictureListBoxButton1.LineAlignment = System.Drawing.StringAlignment.Near;
            this.pictureListBoxButton1.Location = new System.Drawing.Point(186, 45);
            this.pictureListBoxButton1.Name = "pictureListBoxButton1";
            this.pictureListBoxButton1.Size = new System.Drawing.Size(71, 78);
            this.pictureListBoxButton1.TabIndex = 46;
            this.pictureListBoxButton1.TabStop = false;
            this.pictureListBoxButton1.TextColor = System.Drawing.Color.Black;
            this.pictureListBoxButton1.TextColorDisabled = System.Drawing.Color.Black;
            this.pictureListBoxButton1.TextFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.pictureListBoxButton1.TextRectangle = new System.Drawing.Rectangle(5, 52, 60, 18);
            this.pictureListBoxButton1.TitleAlignment = System.Drawing.StringAlignment.Center;
            this.pictureListBoxButton1.TitleColor = System.Drawing.Color.Black;
            this.pictureListBoxButton1.TitleColorDisabled = System.Drawing.Color.Black;
            this.pictureListBoxButton1.TitleFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));  
            this.pictureListBoxButton1.TitleLineAlignment = System.Drawing.StringAlignment.Center;
            this.pictureListBoxButton1.TitleRectangle = new System.Drawing.Rectangle(0, 13, 65, 86);
            this.pictureListBoxButton1.TitleText = "";
            this.pictureListBoxButton1.TrimTextEnabled = true;
            // 
            // pictureButtonProfileArrowRight
            // 
            this.pictureButtonProfileArrowRight.Alignment = System.Drawing.StringAlignment.Center;
            this.pictureButtonProfileArrowRight.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureButtonProfileArrowRight.BackgroundImage")));
            this.pictureButtonProfileArrowRight.Caption = "";
            this.pictureButtonProfileArrowRight.Image = ((System.Drawing.Image)(resources.GetObject("pictureButtonProfileArrowRight.Image")));
            this.pictureButtonProfileArrowRight.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("pictureButtonProfileArrowRight.ImageButtonDisabled")));
            this.pictureButtonProfileArrowRight.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("pictureButtonProfileArrowRight.ImageButtonMouseDown")));
            this.pictureButtonProfileArrowRight.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("pictureButtonProfileArrowRight.ImageButtonMouseEnter")));
            this.pictureButtonProfileArrowRight.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("pictureButtonProfileArrowRight.ImageButtonNormal")));
            this.pictureButtonProfileArrowRight.LineAlignment = System.Drawing.StringAlignment.Center;
            this.pictureButtonProfileArrowRight.Location = new System.Drawing.Point(771, 68);
            this.pictureButtonProfileArrowRight.Name = "pictureButtonProfileArrowRight";
            this.pictureButtonProfileArrowRight.Size = new System.Drawing.Size(23, 21);
            this.pictureButtonProfileArrowRight.TabIndex = 45;
            this.pictureButtonProfileArrowRight.TabStop = false;
            this.pictureButtonProfileArrowRight.TextColor = System.Drawing.Color.Black;
            this.pictureButtonProfileArrowRight.TextFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.pictureButtonProfileArrowRight.TextRectangle = new System.Drawing.Rectangle(0, 13, 65, 86);
            this.pictureButtonProfileArrowRight.TrimTextEnabled = true;
            // 
            // pictureButtonProfileArrowLeft
            // 
            this.pictureButtonProfileArrowLeft.Alignment = System.Drawing.StringAlignment.Center;
            this.pictureButtonProfileArrowLeft.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureButtonProfileArrowLeft.BackgroundImage")));
            this.pictureButtonProfileArrowLeft.Caption = "";
            this.pictureButtonProfileArrowLeft.Image = ((System.Drawing.Image)(resources.GetObject("pictureButtonProfileArrowLeft.Image")));
            this.pictureButtonProfileArrowLeft.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("pictureButtonProfileArrowLeft.ImageButtonDisabled")));
            this.pictureButtonProfileArrowLeft.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("pictureButtonProfileArrowLeft.ImageButtonMouseDown")));
            this.pictureButtonProfileArrowLeft.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("pictureButtonProfileArrowLeft.ImageButtonMouseEnter")));
            this.pictureButtonProfileArrowLeft.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("pictureButtonProfileArrowLeft.ImageButtonNormal")));
            this.pictureButtonProfileArrowLeft.LineAlignment = System.Drawing.StringAlignment.Center;
            this.pictureButtonProfileArrowLeft.Location = new System.Drawing.Point(156, 68);
            this.pictureButtonProfileArrowLeft.Name = "pictureButtonProfileArrowLeft";
            this.pictureButtonProfileArrowLeft.Size = new System.Drawing.Size(23, 21);
            this.pictureButtonProfileArrowLeft.TabIndex = 44;
            this.pictureButtonProfileArrowLeft.TabStop = false;
            this.pictureButtonProfileArrowLeft.TextColor = System.Drawing.Color.Black;
            this.pictureButtonProfileArrowLeft.TextFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.pictureButtonProfileArrowLeft.TextRectangle = new System.Drawing.Rectangle(0, 13, 65, 86);
            this.pictureButtonProfileArrowLeft.TrimTextEnabled = true;
            // 
            // pictureDeviceBoxButton3
            // 
            this.pictureDeviceBoxButton3.Alignment = System.Drawing.StringAlignment.Near;
            this.pictureDeviceBoxButton3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureDeviceBoxButton3.BackgroundImage")));
            this.pictureDeviceBoxButton3.Caption = "";
            this.pictureDeviceBoxButton3.Data = null;
            this.pictureDeviceBoxButton3.Data2 = null;
            this.pictureDeviceBoxButton3.Image = ((System.Drawing.Image)(resources.GetObject("pictureDeviceBoxButton3.Image")));
            this.pictureDeviceBoxButton3.ImageButtonActiveSelected = ((System.Drawing.Image)(resources.GetObject("pictureDeviceBoxButton3.ImageButtonActiveSelected")));
            this.pictureDeviceBoxButton3.ImageButtonActiveUnselectedOver = ((System.Drawing.Image)(resources.GetObject("pictureDeviceBoxButton3.ImageButtonActiveUnselectedOver")));
            this.pictureDeviceBoxButton3.ImageButtonActiveUnselectedUp = ((System.Drawing.Image)(resources.GetObject("pictureDeviceBoxButton3.ImageButtonActiveUnselectedUp")));
            this.pictureDeviceBoxButton3.ImageButtonInactiveOver = ((System.Drawing.Image)(resources.GetObject("pictureDeviceBoxButton3.ImageButtonInactiveOver")));
            this.pictureDeviceBoxButton3.ImageButtonInactiveUp = ((System.Drawing.Image)(resources.GetObject("pictureDeviceBoxButton3.ImageButtonInactiveUp")));
            this.pictureDeviceBoxButton3.LineAlignment = System.Drawing.StringAlignment.Center;
            this.pictureDeviceBoxButton3.Location = new System.Drawing.Point(1, 634);
            this.pictureDeviceBoxButton3.Name = "pictureDeviceBoxButton3";
            this.pictureDeviceBoxButton3.Size = new System.Drawing.Size(153, 35);
            this.pictureDeviceBoxButton3.TabIndex = 43;
            this.pictureDeviceBoxButton3.TabStop = false;
            this.pictureDeviceBoxButton3.TextColor = System.Drawing.Color.Black;
            this.pictureDeviceBoxButton3.TextFont = new System.Drawing.Font("Verdana", 9f, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.pictureDeviceBoxButton3.TextRectangle = new System.Drawing.Rectangle(30, 0, 102, 35);
            this.pictureDeviceBoxButton3.TrimTextEnabled = true;
            // 
            // pictureDeviceBoxButton2
            // 
            this.pictureDeviceBoxButton2.Alignment = System.Drawing.StringAlignment.Near;
            this.pictureDeviceBoxButton2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureDeviceBoxButton2.BackgroundImage")));
            this.pictureDeviceBoxButton2.Caption = "";
            this.pictureDeviceBoxButton2.Data = null;
            this.pictureDeviceBoxButton2.Data2 = null;
            this.pictureDeviceBoxButton2.Image = ((System.Drawing.Image)(resources.GetObject("pictureDeviceBoxButton2.Image")));
            this.pictureDeviceBoxButton2.ImageButtonActiveSelected = ((System.Drawing.Image)(resources.GetObject("pictureDeviceBoxButton2.ImageButtonActiveSelected")));
            this.pictureDeviceBoxButton2.ImageButtonActiveUnselectedOver = ((System.Drawing.Image)(resources.GetObject("pictureDeviceBoxButton2.ImageButtonActiveUnselectedOver")));
            this.pictureDeviceBoxButton2.ImageButtonActiveUnselectedUp = ((System.Drawing.Image)(resources.GetObject("pictureDeviceBoxButton2.ImageButtonActiveUnselectedUp")));
            this.pictureDeviceBoxButton2.ImageButtonInactiveOver = ((System.Drawing.Image)(resources.GetObject("pictureDeviceBoxButton2.ImageButtonInactiveOver")));
            this.pictureDeviceBoxButton2.ImageButtonInactiveUp = ((System.Drawing.Image)(resources.GetObject("pictureDeviceBoxButton2.ImageButtonInactiveUp")));
            this.pictureDeviceBoxButton2.LineAlignment = System.Drawing.StringAlignment.Center;
            this.pictureDeviceBoxButton2.Location = new System.Drawing.Point(1, 598);
            this.pictureDeviceBoxButton2.Name = "pictureDeviceBoxButton2";
            this.pictureDeviceBoxButton2.Size = new System.Drawing.Size(153, 35);
            this.pictureDeviceBoxButton2.TabIndex = 42;
            this.pictureDeviceBoxButton2.TabStop = false;
            this.pictureDeviceBoxButton2.TextColor = System.Drawing.Color.Black;
            this.pictureDeviceBoxButton2.TextFont = new System.Drawing.Font("Verdana", 9f, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.pictureDeviceBoxButton2.TextRectangle = new System.Drawing.Rectangle(30, 0, 102, 35);
            this.pictureDeviceBoxButton2.TrimTextEnabled = true;
            // 
            // pictureDeviceBoxButton1
            // 
            this.pictureDeviceBoxButton1.Alignment = System.Drawing.StringAlignment.Near;
            this.pictureDeviceBoxButton1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureDeviceBoxButton1.BackgroundImage")));
            this.pictureDeviceBoxButton1.Caption = "";
            this.pictureDeviceBoxButton1.Data = null;
            this.pictureDeviceBoxButton1.Data2 = null;
            this.pictureDeviceBoxButton1.Image = ((System.Drawing.Image)(resources.GetObject("pictureDeviceBoxButton1.Image")));
            this.pictureDeviceBoxButton1.ImageButtonActiveSelected = ((System.Drawing.Image)(resources.GetObject("pictureDeviceBoxButton1.ImageButtonActiveSelected")));
            this.pictureDeviceBoxButton1.ImageButtonActiveUnselectedOver = ((System.Drawing.Image)(resources.GetObject("pictureDeviceBoxButton1.ImageButtonActiveUnselectedOver")));
            this.pictureDeviceBoxButton1.ImageButtonActiveUnselectedUp = ((System.Drawing.Image)(resources.GetObject("pictureDeviceBoxButton1.ImageButtonActiveUnselectedUp")));
            this.pictureDeviceBoxButton1.ImageButtonInactiveOver = ((System.Drawing.Image)(resources.GetObject("pictureDeviceBoxButton1.ImageButtonInactiveOver")));
            this.pictureDeviceBoxButton1.ImageButtonInactiveUp = ((System.Drawing.Image)(resources.GetObject("pictureDeviceBoxButton1.ImageButtonInactiveUp")));
            this.pictureDeviceBoxButton1.LineAlignment = System.Drawing.StringAlignment.Center;
            this.pictureDeviceBoxButton1.Location = new System.Drawing.Point(1, 562);
            this.pictureDeviceBoxButton1.Name = "pictureDeviceBoxButton1";
            this.pictureDeviceBoxButton1.Size = new System.Drawing.Size(153, 35);
            this.pictureDeviceBoxButton1.TabIndex = 41;
            this.pictureDeviceBoxButton1.TabStop = false;
            this.pictureDeviceBoxButton1.TextColor = System.Drawing.Color.Black;
            this.pictureDeviceBoxButton1.TextFont = new System.Drawing.Font("Verdana", 9f, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.pictureDeviceBoxButton1.TextRectangle = new System.Drawing.Rectangle(30, 0, 102, 35);
            this.pictureDeviceBoxButton1.TrimTextEnabled = true;
            // 
            // pictureButtonDeviceArrowDown
            // 
            this.pictureButtonDeviceArrowDown.Alignment = System.Drawing.StringAlignment.Center;
            this.pictureButtonDeviceArrowDown.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureButtonDeviceArrowDown.BackgroundImage")));
            this.pictureButtonDeviceArrowDown.Caption = "";
            this.pictureButtonDeviceArrowDown.Image = ((System.Drawing.Image)(resources.GetObject("pictureButtonDeviceArrowDown.Image")));
            this.pictureButtonDeviceArrowDown.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("pictureButtonDeviceArrowDown.ImageButtonDisabled")));
            this.pictureButtonDeviceArrowDown.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("pictureButtonDeviceArrowDown.ImageButtonMouseDown")));
            this.pictureButtonDeviceArrowDown.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("pictureButtonDeviceArrowDown.ImageButtonMouseEnter")));
            this.pictureButtonDeviceArrowDown.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("pictureButtonDeviceArrowDown.ImageButtonNormal")));
            this.pictureButtonDeviceArrowDown.LineAlignment = System.Drawing.StringAlignment.Center;
            this.pictureButtonDeviceArrowDown.Location = new System.Drawing.Point(4, 672);
            this.pictureButtonDeviceArrowDown.Name = "pictureButtonDeviceArrowDown";
            this.pictureButtonDeviceArrowDown.Size = new System.Drawing.Size(120, 14);
            this.pictureButtonDeviceArrowDown.TabIndex = 40;
            this.pictureButtonDeviceArrowDown.TabStop = false;
            this.pictureButtonDeviceArrowDown.TextColor = System.Drawing.Color.Black;
            this.pictureButtonDeviceArrowDown.TextFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.pictureButtonDeviceArrowDown.TextRectangle = new System.Drawing.Rectangle(0, 13, 65, 86);
            this.pictureButtonDeviceArrowDown.TrimTextEnabled = true;
            // 
            // pictureButtonDeviceArrowUp
            // 
            this.pictureButtonDeviceArrowUp.Alignment = System.Drawing.StringAlignment.Center;
            this.pictureButtonDeviceArrowUp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureButtonDeviceArrowUp.BackgroundImage")));
            this.pictureButtonDeviceArrowUp.Caption = "";
            this.pictureButtonDeviceArrowUp.Image = ((System.Drawing.Image)(resources.GetObject("pictureButtonDeviceArrowUp.Image")));
            this.pictureButtonDeviceArrowUp.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("pictureButtonDeviceArrowUp.ImageButtonDisabled")));
            this.pictureButtonDeviceArrowUp.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("pictureButtonDeviceArrowUp.ImageButtonMouseDown")));
            this.pictureButtonDeviceArrowUp.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("pictureButtonDeviceArrowUp.ImageButtonMouseEnter")));
            this.pictureButtonDeviceArrowUp.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("pictureButtonDeviceArrowUp.ImageButtonNormal")));
            this.pictureButtonDeviceArrowUp.LineAlignment = System.Drawing.StringAlignment.Center;
            this.pictureButtonDeviceArrowUp.Location = new System.Drawing.Point(4, 544);
            this.pictureButtonDeviceArrowUp.Name = "pictureButtonDeviceArrowUp";
            this.pictureButtonDeviceArrowUp.Size = new System.Drawing.Size(120, 14);
            this.pictureButtonDeviceArrowUp.TabIndex = 39;
            this.pictureButtonDeviceArrowUp.TabStop = false;
            this.pictureButtonDeviceArrowUp.TextColor = System.Drawing.Color.Black;
            this.pictureButtonDeviceArrowUp.TextFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.pictureButtonDeviceArrowUp.TextRectangle = new System.Drawing.Rectangle(0, 13, 65, 86);
            this.pictureButtonDeviceArrowUp.TrimTextEnabled = true;
            // 
            // pictureListBoxButtonContacts
            // 
            this.pictureListBoxButtonContacts.Alignment = System.Drawing.StringAlignment.Near;
            this.pictureListBoxButtonContacts.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButtonContacts.BackgroundImage")));
            this.pictureListBoxButtonContacts.Caption = "";
            this.pictureListBoxButtonContacts.Checked = false;
            this.pictureListBoxButtonContacts.Data = null;
            this.pictureListBoxButtonContacts.Data2 = null;
            this.pictureListBoxButtonContacts.Image = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButtonContacts.Image")));
            this.pictureListBoxButtonContacts.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButtonContacts.ImageButtonDisabled")));
            this.pictureListBoxButtonContacts.ImageButtonDisabled2 = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButtonContacts.ImageButtonDisabled2")));
            this.pictureListBoxButtonContacts.ImageButtonDisabledPushed = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButtonContacts.ImageButtonDisabledPushed")));
            this.pictureListBoxButtonContacts.ImageButtonDisabledPushed2 = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButtonContacts.ImageButtonDisabledPushed2")));
            this.pictureListBoxButtonContacts.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButtonContacts.ImageButtonMouseDown")));
            this.pictureListBoxButtonContacts.ImageButtonMouseDown2 = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButtonContacts.ImageButtonMouseDown2")));
            this.pictureListBoxButtonContacts.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButtonContacts.ImageButtonMouseEnter")));
            this.pictureListBoxButtonContacts.ImageButtonMouseEnter2 = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButtonContacts.ImageButtonMouseEnter2")));
            this.pictureListBoxButtonContacts.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButtonContacts.ImageButtonNormal")));
            this.pictureListBoxButtonContacts.ImageButtonNormal2 = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButtonContacts.ImageButtonNormal2")));
            this.pictureListBoxButtonContacts.LineAlignment = System.Drawing.StringAlignment.Center;
            this.pictureListBoxButtonContacts.Location = new System.Drawing.Point(1, 262);
            this.pictureListBoxButtonContacts.Name = "pictureListBoxButtonContacts";
            this.pictureListBoxButtonContacts.Size = new System.Drawing.Size(153, 70);
            this.pictureListBoxButtonContacts.TabIndex = 38;
            this.pictureListBoxButtonContacts.TabStop = false;
            this.pictureListBoxButtonContacts.TextColor = System.Drawing.Color.Black;
            this.pictureListBoxButtonContacts.TextColorDisabled = System.Drawing.Color.Black;
            this.pictureListBoxButtonContacts.TextFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.pictureListBoxButtonContacts.TextRectangle = new System.Drawing.Rectangle(70, 10, 67, 50);
            this.pictureListBoxButtonContacts.TitleAlignment = System.Drawing.StringAlignment.Center;
            this.pictureListBoxButtonContacts.TitleColor = System.Drawing.Color.Black;
            this.pictureListBoxButtonContacts.TitleColorDisabled = System.Drawing.Color.Black;
            this.pictureListBoxButtonContacts.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.pictureListBoxButtonContacts.TitleLineAlignment = System.Drawing.StringAlignment.Center;
            this.pictureListBoxButtonContacts.TitleRectangle = new System.Drawing.Rectangle(0, 13, 65, 86);
            this.pictureListBoxButtonContacts.TitleText = "Contacts";
            this.pictureListBoxButtonContacts.TrimTextEnabled = false;
            this.pictureListBoxButtonContacts.DragEnter += new System.Windows.Forms.DragEventHandler(this.panelDragAndDrop_DragEnter);
            this.pictureListBoxButtonContacts.DragDrop += new System.Windows.Forms.DragEventHandler(this.panelDragAndDrop_DragDrop);
            // 
            // pictureListBoxButtonVideos
            // 
            this.pictureListBoxButtonVideos.Alignment = System.Drawing.StringAlignment.Near;
            this.pictureListBoxButtonVideos.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButtonVideos.BackgroundImage")));
            this.pictureListBoxButtonVideos.Caption = "";
            this.pictureListBoxButtonVideos.Checked = false;
            this.pictureListBoxButtonVideos.Data = null;
            this.pictureListBoxButtonVideos.Data2 = null;
            this.pictureListBoxButtonVideos.Image = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButtonVideos.Image")));
            this.pictureListBoxButtonVideos.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButtonVideos.ImageButtonDisabled")));
            this.pictureListBoxButtonVideos.ImageButtonDisabled2 = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButtonVideos.ImageButtonDisabled2")));
            this.pictureListBoxButtonVideos.ImageButtonDisabledPushed = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButtonVideos.ImageButtonDisabledPushed")));
            this.pictureListBoxButtonVideos.ImageButtonDisabledPushed2 = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButtonVideos.ImageButtonDisabledPushed2")));
            this.pictureListBoxButtonVideos.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButtonVideos.ImageButtonMouseDown")));
            this.pictureListBoxButtonVideos.ImageButtonMouseDown2 = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButtonVideos.ImageButtonMouseDown2")));
            this.pictureListBoxButtonVideos.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButtonVideos.ImageButtonMouseEnter")));
            this.pictureListBoxButtonVideos.ImageButtonMouseEnter2 = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButtonVideos.ImageButtonMouseEnter2")));
            this.pictureListBoxButtonVideos.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButtonVideos.ImageButtonNormal")));
            this.pictureListBoxButtonVideos.ImageButtonNormal2 = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButtonVideos.ImageButtonNormal2")));
            this.pictureListBoxButtonVideos.LineAlignment = System.Drawing.StringAlignment.Center;
            this.pictureListBoxButtonVideos.Location = new System.Drawing.Point(1, 191);
            this.pictureListBoxButtonVideos.Name = "pictureListBoxButtonVideos";
            this.pictureListBoxButtonVideos.Size = new System.Drawing.Size(153, 70);
            this.pictureListBoxButtonVideos.TabIndex = 37;
            this.pictureListBoxButtonVideos.TabStop = false;
            this.pictureListBoxButtonVideos.TextColor = System.Drawing.Color.Black;
            this.pictureListBoxButtonVideos.TextColorDisabled = System.Drawing.Color.Black;
            this.pictureListBoxButtonVideos.TextFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.pictureListBoxButtonVideos.TextRectangle = new System.Drawing.Rectangle(70, 10, 67, 50);
            this.pictureListBoxButtonVideos.TitleAlignment = System.Drawing.StringAlignment.Center;
            this.pictureListBoxButtonVideos.TitleColor = System.Drawing.Color.Black;
            this.pictureListBoxButtonVideos.TitleColorDisabled = System.Drawing.Color.Black;
            this.pictureListBoxButtonVideos.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.pictureListBoxButtonVideos.TitleLineAlignment = System.Drawing.StringAlignment.Center;
            this.pictureListBoxButtonVideos.TitleRectangle = new System.Drawing.Rectangle(0, 13, 65, 86);
            this.pictureListBoxButtonVideos.TitleText = "Video";
            this.pictureListBoxButtonVideos.TrimTextEnabled = false;
            this.pictureListBoxButtonVideos.DragEnter += new System.Windows.Forms.DragEventHandler(this.panelDragAndDrop_DragEnter);
            this.pictureListBoxButtonVideos.DragDrop += new System.Windows.Forms.DragEventHandler(this.panelDragAndDrop_DragDrop);
            // 
            // pictureListBoxButtonMusic
            // 
            this.pictureListBoxButtonMusic.Alignment = System.Drawing.StringAlignment.Near;
            this.pictureListBoxButtonMusic.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButtonMusic.BackgroundImage")));
            this.pictureListBoxButtonMusic.Caption = "";
            this.pictureListBoxButtonMusic.Checked = false;
            this.pictureListBoxButtonMusic.Data = null;
            this.pictureListBoxButtonMusic.Data2 = null;
            this.pictureListBoxButtonMusic.Image = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButtonMusic.Image")));
            this.pictureListBoxButtonMusic.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButtonMusic.ImageButtonDisabled")));
            this.pictureListBoxButtonMusic.ImageButtonDisabledPushed = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButtonMusic.ImageButtonDisabledPushed")));
            this.pictureListBoxButtonMusic.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButtonMusic.ImageButtonMouseDown")));
            this.pictureListBoxButtonMusic.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButtonMusic.ImageButtonMouseEnter")));
            this.pictureListBoxButtonMusic.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButtonMusic.ImageButtonNormal")));
            this.pictureListBoxButtonMusic.LineAlignment = System.Drawing.StringAlignment.Center;
            this.pictureListBoxButtonMusic.Location = new System.Drawing.Point(1, 120);
            this.pictureListBoxButtonMusic.Name = "pictureListBoxButtonMusic";
            this.pictureListBoxButtonMusic.Size = new System.Drawing.Size(153, 70);
            this.pictureListBoxButtonMusic.TabIndex = 36;
            this.pictureListBoxButtonMusic.TabStop = false;
            this.pictureListBoxButtonMusic.TextColor = System.Drawing.Color.Black;
            this.pictureListBoxButtonMusic.TextColorDisabled = System.Drawing.Color.Black;
            this.pictureListBoxButtonMusic.TextFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.pictureListBoxButtonMusic.TextRectangle = new System.Drawing.Rectangle(70, 10, 67, 50);
            this.pictureListBoxButtonMusic.TitleAlignment = System.Drawing.StringAlignment.Center;
            this.pictureListBoxButtonMusic.TitleColor = System.Drawing.Color.Black;
            this.pictureListBoxButtonMusic.TitleColorDisabled = System.Drawing.Color.Black;
            this.pictureListBoxButtonMusic.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.pictureListBoxButtonMusic.TitleLineAlignment = System.Drawing.StringAlignment.Center;
            this.pictureListBoxButtonMusic.TitleRectangle = new System.Drawing.Rectangle(0, 13, 65, 86);
            this.pictureListBoxButtonMusic.TitleText = "Music";
            this.pictureListBoxButtonMusic.TrimTextEnabled = false;
            this.pictureListBoxButtonMusic.DragEnter += new System.Windows.Forms.DragEventHandler(this.panelDragAndDrop_DragEnter);
            this.pictureListBoxButtonMusic.DragDrop += new System.Windows.Forms.DragEventHandler(this.panelDragAndDrop_DragDrop);
            // 
            // pictureListBoxButtonPhotos
            // 
            this.pictureListBoxButtonPhotos.Alignment = System.Drawing.StringAlignment.Near;
            this.pictureListBoxButtonPhotos.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButtonPhotos.BackgroundImage")));
            this.pictureListBoxButtonPhotos.Caption = "";
            this.pictureListBoxButtonPhotos.Checked = false;
            this.pictureListBoxButtonPhotos.Data = null;
            this.pictureListBoxButtonPhotos.Data2 = null;
            this.pictureListBoxButtonPhotos.Image = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButtonPhotos.Image")));
            this.pictureListBoxButtonPhotos.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButtonPhotos.ImageButtonDisabled")));
            this.pictureListBoxButtonPhotos.ImageButtonDisabledPushed = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButtonPhotos.ImageButtonDisabledPushed")));
            this.pictureListBoxButtonPhotos.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButtonPhotos.ImageButtonMouseDown")));
            this.pictureListBoxButtonPhotos.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButtonPhotos.ImageButtonMouseEnter")));
            this.pictureListBoxButtonPhotos.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("pictureListBoxButtonPhotos.ImageButtonNormal")));
            this.pictureListBoxButtonPhotos.LineAlignment = System.Drawing.StringAlignment.Center;
            this.pictureListBoxButtonPhotos.Location = new System.Drawing.Point(1, 49);
            this.pictureListBoxButtonPhotos.Name = "pictureListBoxButtonPhotos";
            this.pictureListBoxButtonPhotos.Size = new System.Drawing.Size(153, 70);
            this.pictureListBoxButtonPhotos.TabIndex = 35;
            this.pictureListBoxButtonPhotos.TabStop = false;
            this.pictureListBoxButtonPhotos.TextColor = System.Drawing.Color.Black;
            this.pictureListBoxButtonPhotos.TextColorDisabled = System.Drawing.Color.Black;
            this.pictureListBoxButtonPhotos.TextFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.pictureListBoxButtonPhotos.TextRectangle = new System.Drawing.Rectangle(70, 10, 67, 50);
            this.pictureListBoxButtonPhotos.TitleAlignment = System.Drawing.StringAlignment.Center;
            this.pictureListBoxButtonPhotos.TitleColor = System.Drawing.Color.Black;
            this.pictureListBoxButtonPhotos.TitleColorDisabled = System.Drawing.Color.Black;
            this.pictureListBoxButtonPhotos.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.pictureListBoxButtonPhotos.TitleLineAlignment = System.Drawing.StringAlignment.Center;
            this.pictureListBoxButtonPhotos.TitleRectangle = new System.Drawing.Rectangle(0, 13, 65, 86);
            this.pictureListBoxButtonPhotos.TitleText = "Photos";
            this.pictureListBoxButtonPhotos.TrimTextEnabled = false;
            this.pictureListBoxButtonPhotos.DragEnter += new System.Windows.Forms.DragEventHandler(this.panelDragAndDrop_DragEnter);
            this.pictureListBoxButtonPhotos.DragDrop += new System.Windows.Forms.DragEventHandler(this.panelDragAndDrop_DragDrop);
            // 
            // pictureButtonSync
            // 
            this.pictureButtonSync.Alignment = System.Drawing.StringAlignment.Center;
            this.pictureButtonSync.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureButtonSync.BackgroundImage")));
            this.pictureButtonSync.Caption = "";
            this.pictureButtonSync.Image = ((System.Drawing.Image)(resources.GetObject("pictureButtonSync.Image")));
            this.pictureButtonSync.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("pictureButtonSync.ImageButtonDisabled")));
            this.pictureButtonSync.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("pictureButtonSync.ImageButtonMouseDown")));
            this.pictureButtonSync.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("pictureButtonSync.ImageButtonMouseEnter")));
            this.pictureButtonSync.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("pictureButtonSync.ImageButtonNormal")));
            this.pictureButtonSync.LineAlignment = System.Drawing.StringAlignment.Center;
            this.pictureButtonSync.Location = new System.Drawing.Point(812, 38);
            this.pictureButtonSync.Name = "pictureButtonSync";
            this.pictureButtonSync.Size = new System.Drawing.Size(133, 84);
            this.pictureButtonSync.TabIndex = 34;
            this.pictureButtonSync.TabStop = false;
            this.pictureButtonSync.TextColor = System.Drawing.Color.Black;
            this.pictureButtonSync.TextFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.pictureButtonSync.TextRectangle = new System.Drawing.Rectangle(0, 13, 65, 86);
            this.pictureButtonSync.TrimTextEnabled = true;
            this.pictureButtonSync.Click += new System.EventHandler(this.pictureButtonSync_Click);
            // 
            // pictureButtonDeleteProfile
            // 
            this.pictureButtonDeleteProfile.Alignment = System.Drawing.StringAlignment.Near;
            this.pictureButtonDeleteProfile.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureButtonDeleteProfile.BackgroundImage")));
            this.pictureButtonDeleteProfile.Caption = "Delete Profile";
            this.pictureButtonDeleteProfile.Image = ((System.Drawing.Image)(resources.GetObject("pictureButtonDeleteProfile.Image")));
            this.pictureButtonDeleteProfile.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("pictureButtonDeleteProfile.ImageButtonDisabled")));
            this.pictureButtonDeleteProfile.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("pictureButtonDeleteProfile.ImageButtonMouseDown")));
            this.pictureButtonDeleteProfile.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("pictureButtonDeleteProfile.ImageButtonMouseEnter")));
            this.pictureButtonDeleteProfile.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("pictureButtonDeleteProfile.ImageButtonNormal")));
            this.pictureButtonDeleteProfile.LineAlignment = System.Drawing.StringAlignment.Center;
            this.pictureButtonDeleteProfile.Location = new System.Drawing.Point(5, 80);
            this.pictureButtonDeleteProfile.Name = "pictureButtonDeleteProfile";
            this.pictureButtonDeleteProfile.Size = new System.Drawing.Size(125, 38);
            this.pictureButtonDeleteProfile.TabIndex = 33;
            this.pictureButtonDeleteProfile.TabStop = false;
            this.pictureButtonDeleteProfile.TextColor = System.Drawing.Color.WhiteSmoke;
            this.pictureButtonDeleteProfile.TextFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));  
            this.pictureButtonDeleteProfile.TextRectangle = new System.Drawing.Rectangle(45, 0, 75, 38);
            this.pictureButtonDeleteProfile.TrimTextEnabled = false;
            this.pictureButtonDeleteProfile.Click += new System.EventHandler(this.pictureButtonDeleteProfile_Click);
            // 
            // pictureButtonAddProfile
            // 
            this.pictureButtonAddProfile.Alignment = System.Drawing.StringAlignment.Near;
            this.pictureButtonAddProfile.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureButtonAddProfile.BackgroundImage")));
            this.pictureButtonAddProfile.Caption = "Add Profile";
            this.pictureButtonAddProfile.Image = ((System.Drawing.Image)(resources.GetObject("pictureButtonAddProfile.Image")));
            this.pictureButtonAddProfile.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("pictureButtonAddProfile.ImageButtonDisabled")));
            this.pictureButtonAddProfile.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("pictureButtonAddProfile.ImageButtonMouseDown")));
            this.pictureButtonAddProfile.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("pictureButtonAddProfile.ImageButtonMouseEnter")));
            this.pictureButtonAddProfile.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("pictureButtonAddProfile.ImageButtonNormal")));
            this.pictureButtonAddProfile.LineAlignment = System.Drawing.StringAlignment.Center;
            this.pictureButtonAddProfile.Location = new System.Drawing.Point(5, 39);
            this.pictureButtonAddProfile.Name = "pictureButtonAddProfile";
            this.pictureButtonAddProfile.Size = new System.Drawing.Size(125, 38);
            this.pictureButtonAddProfile.TabIndex = 32;
            this.pictureButtonAddProfile.TabStop = false;
            this.pictureButtonAddProfile.TextColor = System.Drawing.Color.WhiteSmoke;
            this.pictureButtonAddProfile.TextFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.pictureButtonAddProfile.TextRectangle = new System.Drawing.Rectangle(50, 0, 70, 38);
            this.pictureButtonAddProfile.TrimTextEnabled = false;
            this.pictureButtonAddProfile.Click += new System.EventHandler(this.pictureButtonAddProfile_Click);
            // 
            // pictureButtonSetting
            // 
            this.pictureButtonSetting.Alignment = System.Drawing.StringAlignment.Center;
            this.pictureButtonSetting.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureButtonSetting.BackgroundImage")));
            this.pictureButtonSetting.Caption = "";
            this.pictureButtonSetting.Image = ((System.Drawing.Image)(resources.GetObject("pictureButtonSetting.Image")));
            this.pictureButtonSetting.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("pictureButtonSetting.ImageButtonDisabled")));
            this.pictureButtonSetting.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("pictureButtonSetting.ImageButtonMouseDown")));
            this.pictureButtonSetting.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("pictureButtonSetting.ImageButtonMouseEnter")));
            this.pictureButtonSetting.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("pictureButtonSetting.ImageButtonNormal")));
            this.pictureButtonSetting.LineAlignment = System.Drawing.StringAlignment.Center;
            this.pictureButtonSetting.Location = new System.Drawing.Point(851, 6);
            this.pictureButtonSetting.Name = "pictureButtonSetting";
            this.pictureButtonSetting.Size = new System.Drawing.Size(21, 21);
            this.pictureButtonSetting.TabIndex = 31;
            this.pictureButtonSetting.TabStop = false;
            this.pictureButtonSetting.TextColor = System.Drawing.Color.Black;
            this.pictureButtonSetting.TextFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.pictureButtonSetting.TextRectangle = new System.Drawing.Rectangle(0, 13, 65, 86);
            this.pictureButtonSetting.TrimTextEnabled = true;
            this.pictureButtonSetting.Click += new System.EventHandler(this.pictureButtonSetting_Click);
            // 
            // pictureButtonHelp
            // 
            this.pictureButtonHelp.Alignment = System.Drawing.StringAlignment.Center;
            this.pictureButtonHelp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureButtonHelp.BackgroundImage")));
            this.pictureButtonHelp.Caption = "";
            this.pictureButtonHelp.Image = ((System.Drawing.Image)(resources.GetObject("pictureButtonHelp.Image")));
            this.pictureButtonHelp.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("pictureButtonHelp.ImageButtonDisabled")));
            this.pictureButtonHelp.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("pictureButtonHelp.ImageButtonMouseDown")));
            this.pictureButtonHelp.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("pictureButtonHelp.ImageButtonMouseEnter")));
            this.pictureButtonHelp.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("pictureButtonHelp.ImageButtonNormal")));
            this.pictureButtonHelp.LineAlignment = System.Drawing.StringAlignment.Center;
            this.pictureButtonHelp.Location = new System.Drawing.Point(875, 6);
            this.pictureButtonHelp.Name = "pictureButtonHelp";
            this.pictureButtonHelp.Size = new System.Drawing.Size(21, 21);
            this.pictureButtonHelp.TabIndex = 30;
            this.pictureButtonHelp.TabStop = false;
            this.pictureButtonHelp.TextColor = System.Drawing.Color.Black;
            this.pictureButtonHelp.TextFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.pictureButtonHelp.TextRectangle = new System.Drawing.Rectangle(0, 13, 65, 86);
            this.pictureButtonHelp.TrimTextEnabled = true;
            this.pictureButtonHelp.Click += new System.EventHandler(this.pictureButtonHelp_Click);
            // 
            // pictureButtonMinimize
            // 
            this.pictureButtonMinimize.Alignment = System.Drawing.StringAlignment.Center;
            this.pictureButtonMinimize.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureButtonMinimize.BackgroundImage")));
            this.pictureButtonMinimize.Caption = "";
            this.pictureButtonMinimize.Image = ((System.Drawing.Image)(resources.GetObject("pictureButtonMinimize.Image")));
            this.pictureButtonMinimize.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("pictureButtonMinimize.ImageButtonDisabled")));
            this.pictureButtonMinimize.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("pictureButtonMinimize.ImageButtonMouseDown")));
            this.pictureButtonMinimize.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("pictureButtonMinimize.ImageButtonMouseEnter")));
            this.pictureButtonMinimize.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("pictureButtonMinimize.ImageButtonNormal")));
            this.pictureButtonMinimize.LineAlignment = System.Drawing.StringAlignment.Center;
            this.pictureButtonMinimize.Location = new System.Drawing.Point(899, 6);
            this.pictureButtonMinimize.Name = "pictureButtonMinimize";
            this.pictureButtonMinimize.Size = new System.Drawing.Size(21, 21);
            this.pictureButtonMinimize.TabIndex = 29;
            this.pictureButtonMinimize.TabStop = false;
            this.pictureButtonMinimize.TextColor = System.Drawing.Color.Black;
            this.pictureButtonMinimize.TextFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.pictureButtonMinimize.TextRectangle = new System.Drawing.Rectangle(0, 13, 65, 86);
            this.pictureButtonMinimize.TrimTextEnabled = true;
            this.pictureButtonMinimize.Click += new System.EventHandler(this.pictureButtonMinimize_Click);
            // 
            // pictureButtonClose
            // 
            this.pictureButtonClose.Alignment = System.Drawing.StringAlignment.Center;
            this.pictureButtonClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureButtonClose.BackgroundImage")));
            this.pictureButtonClose.Caption = "";
            this.pictureButtonClose.Image = ((System.Drawing.Image)(resources.GetObject("pictureButtonClose.Image")));
            this.pictureButtonClose.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("pictureButtonClose.ImageButtonDisabled")));
            this.pictureButtonClose.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("pictureButtonClose.ImageButtonMouseDown")));
            this.pictureButtonClose.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("pictureButtonClose.ImageButtonMouseEnter")));
            this.pictureButtonClose.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("pictureButtonClose.ImageButtonNormal")));
            this.pictureButtonClose.LineAlignment = System.Drawing.StringAlignment.Center;
            this.pictureButtonClose.Location = new System.Drawing.Point(923, 6);
            this.pictureButtonClose.Name = "pictureButtonClose";
            this.pictureButtonClose.Size = new System.Drawing.Size(21, 21);
            this.pictureButtonClose.TabIndex = 28;
            this.pictureButtonClose.TabStop = false;
            this.pictureButtonClose.TextColor = System.Drawing.Color.Black;
            this.pictureButtonClose.TextFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));  
            this.pictureButtonClose.TextRectangle = new System.Drawing.Rectangle(0, 13, 65, 86);
            this.pictureButtonClose.TrimTextEnabled = true;
            this.pictureButtonClose.Click += new System.EventHandler(this.pictureButtonClose_Click);
            // 
            // panelDragAndDrop
            // 
            this.panelDragAndDrop.AllowDrop = true;
            this.panelDragAndDrop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelDragAndDrop.BackgroundImage")));
            this.panelDragAndDrop.Controls.Add(this.labelMyMedia);
            this.panelDragAndDrop.Controls.Add(this.pictureListBoxButtonMusic);
            this.panelDragAndDrop.Controls.Add(this.pictureListBoxButtonPhotos);
            this.panelDragAndDrop.Controls.Add(this.pictureListBoxButtonContacts);
            this.panelDragAndDrop.Controls.Add(this.pictureListBoxButtonVideos);
            this.panelDragAndDrop.Location = new System.Drawing.Point(0, 137);
            this.panelDragAndDrop.Name = "panelDragAndDrop";
            this.panelDragAndDrop.Size = new System.Drawing.Size(156, 341);
            this.panelDragAndDrop.TabIndex = 54;
            this.panelDragAndDrop.DragEnter += new System.Windows.Forms.DragEventHandler(this.panelDragAndDrop_DragEnter);
            this.panelDragAndDrop.DragDrop += new System.Windows.Forms.DragEventHandler(this.panelDragAndDrop_DragDrop);
            // 
            // labelMyMedia
            // 
            this.labelMyMedia.BackColor = System.Drawing.Color.Transparent;
            this.labelMyMedia.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelMyMedia.Location = new System.Drawing.Point(48, 11);
            this.labelMyMedia.Name = "labelMyMedia";
            this.labelMyMedia.Size = new System.Drawing.Size(80, 18);
            this.labelMyMedia.TabIndex = 39;
            this.labelMyMedia.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelDeviceInfo
            // 
            this.panelDeviceInfo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelDeviceInfo.BackgroundImage")));
            this.panelDeviceInfo.Controls.Add(this.deviceInfo);
            this.panelDeviceInfo.Controls.Add(this.deviceOptions);
            this.panelDeviceInfo.Location = new System.Drawing.Point(159, 167);
            this.panelDeviceInfo.Name = "panelDeviceInfo";
            this.panelDeviceInfo.Size = new System.Drawing.Size(782, 523);
            this.panelDeviceInfo.TabIndex = 55;
            this.panelDeviceInfo.Visible = false;
            // 
            // deviceOptions
            // 
            this.deviceOptions.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("deviceOptions.BackgroundImage")));
            this.deviceOptions.Location = new System.Drawing.Point(0, 136);
            this.deviceOptions.mediaDBCollection = null;
            this.deviceOptions.Name = "deviceOptions";
            this.deviceOptions.profileCustomData = null;
            this.deviceOptions.Size = new System.Drawing.Size(778, 395);
            this.deviceOptions.TabIndex = 1;
            // 
            // deviceInfo
            // 
            this.deviceInfo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("deviceInfo.BackgroundImage")));
            this.deviceInfo.DeviceGeneric = null;
            this.deviceInfo.Location = new System.Drawing.Point(3, 1);
            this.deviceInfo.Name = "deviceInfo";
            this.deviceInfo.Size = new System.Drawing.Size(773, 128);
            this.deviceInfo.TabIndex = 0;
            // 
            // labelNavigationInfo
            // 
            this.labelNavigationInfo.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.labelNavigationInfo.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.labelNavigationInfo.Image = ((System.Drawing.Image)(resources.GetObject("labelNavigationInfo.Image")));
            this.labelNavigationInfo.Location = new System.Drawing.Point(159, 138);
            this.labelNavigationInfo.Name = "labelNavigationInfo";
            this.labelNavigationInfo.Size = new System.Drawing.Size(782, 29);
            this.labelNavigationInfo.TabIndex = 56;
            this.labelNavigationInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // imageListDefaultPreviews
            // 
            this.imageListDefaultPreviews.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.imageListDefaultPreviews.ImageSize = new System.Drawing.Size(65, 65);
            this.imageListDefaultPreviews.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListDefaultPreviews.ImageStream")));
            this.imageListDefaultPreviews.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // labelMyDevices
            // 
            this.labelMyDevices.BackColor = System.Drawing.Color.Transparent;
            this.labelMyDevices.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelMyDevices.Location = new System.Drawing.Point(40, 505);
            this.labelMyDevices.Name = "labelMyDevices";
            this.labelMyDevices.Size = new System.Drawing.Size(80, 13);
            this.labelMyDevices.TabIndex = 57;
            this.labelMyDevices.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelSync
            // 
            this.labelSync.BackColor = System.Drawing.Color.Transparent; 
            this.labelSync.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelSync.ForeColor = System.Drawing.Color.SteelBlue;
            this.labelSync.Location = new System.Drawing.Point(832, 72);
            this.labelSync.Name = "labelSync";
            this.labelSync.Size = new System.Drawing.Size(40, 16);
            this.labelSync.TabIndex = 58;
            // 
            // DesktopWindow
            // 
            this.AutoScale = false;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(950, 700);
            this.Controls.Add(this.labelSync);
            this.Controls.Add(this.labelMyDevices);
            this.Controls.Add(this.panelDeviceInfo);
            this.Controls.Add(this.panelDragAndDrop);
            this.Controls.Add(this.panelExplorer);
            this.Controls.Add(this.profileContentsContainer);
            this.Controls.Add(this.pictureListBoxButton8);
            this.Controls.Add(this.pictureListBoxButton7);
            this.Controls.Add(this.pictureListBoxButton6);
            this.Controls.Add(this.pictureListBoxButton5);
            this.Controls.Add(this.pictureListBoxButton4);
            this.Controls.Add(this.pictureListBoxButton3);
            this.Controls.Add(this.pictureListBoxButton2);
            this.Controls.Add(this.pictureListBoxButton1);
            this.Controls.Add(this.pictureButtonProfileArrowRight);
            this.Controls.Add(this.pictureButtonProfileArrowLeft);
            this.Controls.Add(this.pictureDeviceBoxButton3);
            this.Controls.Add(this.pictureDeviceBoxButton2);
            this.Controls.Add(this.pictureDeviceBoxButton1);
            this.Controls.Add(this.pictureButtonDeviceArrowDown);
            this.Controls.Add(this.pictureButtonDeviceArrowUp);
            this.Controls.Add(this.pictureButtonSync);
            this.Controls.Add(this.pictureButtonDeleteProfile);
            this.Controls.Add(this.pictureButtonAddProfile);
            this.Controls.Add(this.pictureButtonSetting);
            this.Controls.Add(this.pictureButtonHelp);
            this.Controls.Add(this.pictureButtonMinimize);
            this.Controls.Add(this.pictureButtonClose);
            this.Controls.Add(this.labelNavigationInfo);            
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "DesktopWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Mobile Media";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DesktopWindow_KeyDown);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseDown);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.DesktopWindow_Closing);
            this.Load += new System.EventHandler(this.DesktopWindow_Load);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mouseUp);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mouseMove);
            this.panelExplorer.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.profileContentsContainer.ResumeLayout(false);
            this.panelContact.ResumeLayout(false);
            this.panelVideo.ResumeLayout(false);
            this.panelMusic.ResumeLayout(false);
            this.panelPicture.ResumeLayout(false);
            this.panelInstruction.ResumeLayout(false);
            this.panelDragAndDrop.ResumeLayout(false);
            this.panelDeviceInfo.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion Designer generated code
    }
}
