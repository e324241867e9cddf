/*
 * Builds the window's panel tree in one pass. Every child control is constructed first. Each is
 * then given its images from a single resource set, plus its size, docking and handlers. Finally
 * the top-level panels go into m_Middle and the title-bar buttons on m_TopMid and m_TopLeft are
 * wired to methods of this class. Layout is suspended on the form and its nine container panels
 * before any property is set, and resumed in the same order at the end. The four content file
 * managers share one set of handlers, and so do the four tree grids, so those handlers must tell
 * callers apart by sender.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Resources;

using ButtonsEx;
using ExplorerPanel;
using FileManager;
using Container;
using Grid;
using TreeContainer;
using VelraLor;
using TalleMex.Util;
using TalleMex.Util.Localization;
using TalleMex.DeviceManager;
using FennoRex;
using BelnoTix;
using VelraLor.DeviceInfo;
using VelraLor.DeviceOptions;

namespace SlingShotGUI
{
    public partial class DesktopWindowSkinned : Tools.Scale9.Scale9Form
    {
        /// <summary>
        /// Sets up the panels, file managers, lists, scroll controls, menus and window event
        /// wiring. It reads m_Middle.PanelX and adds children to m_Middle, m_TopMid, m_TopLeft and
        /// m_MidLeft, so those fields must already hold their objects when it runs, or a
        /// NullReferenceException stops it partway. It uses += throughout, so a second call would
        /// subscribe every handler again and each click, key or drag would then run its handler
        /// twice.
        /// </summary>
        void InitializePanels()
        {
            // Replaces whatever components held with a fresh container, and every constructor
            // below that takes this.components is handed this one. ImageList's IContainer
            // constructor adds the list to the container, so disposing the container disposes
            // those lists. Anything registered with a container that was here before is no longer
            // reachable through this field.
            this.components = new System.ComponentModel.Container();
            // The resource set is looked up by the type DesktopWindow, not by
            // DesktopWindowSkinned, so every key read below, including the "$this" ones, must
            // exist in DesktopWindow's resources. GetObject returns null for a key that is absent
            // from a found set, and the casts then quietly assign null. A key holding the wrong
            // kind of object throws InvalidCastException. If no resource set for that type can be
            // found at all, the first GetObject call throws MissingManifestResourceException.
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DesktopWindow));
            // All fields are constructed before any is configured, so later Controls.Add calls and
            // property setters can refer to any control regardless of which block comes first.
            // Moving a configuration block above the matching constructor would throw
            // NullReferenceException on the first property set. A Controls.Add given a still-null
            // field adds nothing, so that child would silently never appear.
            this.panelExplorer = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            // Controls built from the FileManager, Container, TreeContainer, FennoRex, BelnoTix,
            // Grid and ButtonsEx libraries receive this.components in their constructors. Panels,
            // labels, menus, the profile container and the device views are built without it.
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
            // This TalvetraContainer is the one parent of the four media panels and the
            // instruction panel. It takes no container argument, unlike the splitters and tree
            // grids created alongside it.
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
            // These three LanguageLabel instances and labelCaption hold the instruction text. The
            // three plain labels created just above hold the marker characters placed to their
            // left.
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
            // Three ImageLists are created from this point on. They are
            // defaultPreviewImagesForListView here, devicePictures and imageListDefaultPreviews.
            // All three take this.components and so are disposed with it.
            this.defaultPreviewImagesForListView = new System.Windows.Forms.ImageList(this.components);
            // The context menu and its three items have no owning container. They are linked only
            // through MenuItems.AddRange further down.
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
            this.panelDeviceInfo = new System.Windows.Forms.Panel();
            // deviceOptions and deviceInfo are created without a container and later become the
            // only two children of panelDeviceInfo.
            this.deviceOptions = new VelraLor.DeviceOptions.DeviceOptions();
            this.deviceInfo = new VelraLor.DeviceInfo.DeviceInfo();
            this.imageListDefaultPreviews = new System.Windows.Forms.ImageList(this.components);

            // Each container is suspended before any child is added to it, so the Controls.Add and
            // Dock assignments below do not trigger a layout pass per call. Every SuspendLayout
            // here has a matching ResumeLayout at the end, ten in all including the form. An
            // unmatched Suspend would leave that control's docking frozen.
            this.panelExplorer.SuspendLayout();
            this.panel2.SuspendLayout();
            this.profileContentsContainer.SuspendLayout();
            this.panelContact.SuspendLayout();
            this.panelVideo.SuspendLayout();
            this.panelMusic.SuspendLayout();
            this.panelPicture.SuspendLayout();
            this.panelInstruction.SuspendLayout();
            this.panelDeviceInfo.SuspendLayout();
            // The form itself is suspended last, after its descendant panels, and is resumed last
            // at the end of the method.
            this.SuspendLayout();
            // panelExplorer
            this.panelExplorer.BackColor = System.Drawing.Color.Transparent;
            // Docking runs in reverse of the order in Controls, so the last control added docks
            // first. explorerHeader is added after panel2, takes the top 36 pixels first, and
            // panel2 then fills what is left. Swapping these two Add calls would let panel2 fill
            // the whole area before the header is placed.
            this.panelExplorer.Controls.Add(this.panel2);
            this.panelExplorer.Controls.Add(this.explorerHeader);
            this.panelExplorer.Name = "panelExplorer";
            // Worked example of the split: 533 total height minus the header's 36 leaves 497,
            // which is exactly the height given to panel2 and, inside it, to fileManager2 and
            // talvetraSplitter2. panelExplorer sets no Location or Dock, so it sits at (0, 0) in
            // m_Middle.
            this.panelExplorer.Size = new System.Drawing.Size(782, 533);
            this.panelExplorer.TabIndex = 18;

            this.panel2.Controls.Add(this.fileManager2);
            this.panel2.Controls.Add(this.talvetraSplitter2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            // The X coordinate is read from m_Middle.PanelX while the Y of 36 matches the header
            // height. Because Dock is Fill, the next layout of panelExplorer replaces both this
            // Location and the Size below with the area left under the header.
            this.panel2.Location = new System.Drawing.Point(m_Middle.PanelX, 36);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(782, 497);
            this.panel2.TabIndex = 2;

            // fileManager2 is configured differently from the four content managers. Its add and
            // delete flags are false and true here, where theirs are false and false. IsSimpleView
            // is true, where theirs is false. It carries images for the add-to-profile button and
            // wires AddFilesToProfileClick, while the others wire AddClick and DeleteClick
            // instead.
            this.fileManager2.AddButtonEnabled = false;
            // Each button state (Down, Over, Up, and Disabled where present) is a separate image
            // key named after the control and property. A missing key leaves that state's image
            // null rather than failing.
            this.fileManager2.AddFileButtonImageDown = ((System.Drawing.Image)(resources.GetObject("fileManager2.AddFileButtonImageDown")));
            this.fileManager2.AddFileButtonImageOver = ((System.Drawing.Image)(resources.GetObject("fileManager2.AddFileButtonImageOver")));
            this.fileManager2.AddFileButtonImageUp = ((System.Drawing.Image)(resources.GetObject("fileManager2.AddFileButtonImageUp")));
            this.fileManager2.AddFilesToProfileButtonEnabled = true;
            this.fileManager2.AddFilesToProfileButtonImageDisabled = ((System.Drawing.Image)(resources.GetObject("fileManager2.AddFilesToProfileButtonImageDisabled")));
            this.fileManager2.AddFilesToProfileButtonImageDown = ((System.Drawing.Image)(resources.GetObject("fileManager2.AddFilesToProfileButtonImageDown")));
            this.fileManager2.AddFilesToProfileButtonImageOver = ((System.Drawing.Image)(resources.GetObject("fileManager2.AddFilesToProfileButtonImageOver")));
            this.fileManager2.AddFilesToProfileButtonImageUp = ((System.Drawing.Image)(resources.GetObject("fileManager2.AddFilesToProfileButtonImageUp")));
            this.fileManager2.BackGroundImage = ((System.Drawing.Image)(resources.GetObject("fileManager2.BackGroundImage")));
            this.fileManager2.DeleteButtonEnabled = true;
            this.fileManager2.DeleteFileButtonImageDown = ((System.Drawing.Image)(resources.GetObject("fileManager2.DeleteFileButtonImageDown")));
            this.fileManager2.DeleteFileButtonImageOver = ((System.Drawing.Image)(resources.GetObject("fileManager2.DeleteFileButtonImageOver")));
            this.fileManager2.DeleteFileButtonImageUp = ((System.Drawing.Image)(resources.GetObject("fileManager2.DeleteFileButtonImageUp")));
            // fileManager2 is added to panel2 before talvetraSplitter2, so with docking in reverse
            // add order the splitter is laid out first and this Fill control takes whatever
            // remains.
            this.fileManager2.Dock = System.Windows.Forms.DockStyle.Fill;
            // The last Font argument is the GDI character set. fileManager2 passes 0, while the
            // four content managers and tree grids below pass 204, so they do not share the same
            // font request.
            this.fileManager2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.fileManager2.IsSimpleView = true;
            this.fileManager2.LeftCornerImage = ((System.Drawing.Image)(resources.GetObject("fileManager2.LeftCornerImage")));
            this.fileManager2.ListButtonEnabled = true;
            this.fileManager2.ListViewButtonImageDown = ((System.Drawing.Image)(resources.GetObject("fileManager2.ListViewButtonImageDown")));
            this.fileManager2.ListViewButtonImageOver = ((System.Drawing.Image)(resources.GetObject("fileManager2.ListViewButtonImageOver")));
            this.fileManager2.ListViewButtonImageUp = ((System.Drawing.Image)(resources.GetObject("fileManager2.ListViewButtonImageUp")));
            // The starting bounds leave room for the splitter: X 10 plus width 772 gives 782, the
            // width of panel2, and the splitter occupies X 0 to 10. Being Fill-docked, the final
            // bounds still come from panel2's layout.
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
            // This is the only event wired on fileManager2. Add, delete and leave events from this
            // manager reach no handler in this method.
            this.fileManager2.AddFilesToProfileClick += new System.EventHandler(this.bitmapButtonAddFilesToProfile_Click);
            // talvetraSplitter2
            this.talvetraSplitter2.BackColor = System.Drawing.Color.LightGray;
            this.talvetraSplitter2.Location = new System.Drawing.Point(0, 0);
            this.talvetraSplitter2.Name = "talvetraSplitter2";
            // The width of 10 matches the 10-pixel offset given to fileManager2, and the height of
            // 497 matches panel2.
            this.talvetraSplitter2.Size = new System.Drawing.Size(10, 497);
            this.talvetraSplitter2.TabIndex = 1;
            // TabStop false keeps the splitter out of keyboard tab navigation, so Tab moves
            // between the header and the file manager without stopping on it.
            this.talvetraSplitter2.TabStop = false;
            // explorerHeader
            this.explorerHeader.Dock = System.Windows.Forms.DockStyle.Top;
            // The header starts with ExplorerVisible false and its visibility button enabled.
            // Changes it raises reach this form through the Change subscription below.
            this.explorerHeader.ExplorerVisible = false;
            this.explorerHeader.Location = new System.Drawing.Point(0, 0);
            this.explorerHeader.Name = "explorerHeader";
            this.explorerHeader.Size = new System.Drawing.Size(782, 36);
            this.explorerHeader.TabIndex = 1;
            this.explorerHeader.VisibleButtonEnabled = true;
            // The Change event of the header is routed to this form's CheckedChanged method, which
            // is then the one place reacting to the header's toggle.
            explorerHeader.Change += new System.EventHandler(this.CheckedChanged);
            // bottomPanel1
            this.bottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            // Dock Bottom overrides this Location once layout runs. The 284 only records where 288
            // − 4 places it.
            this.bottomPanel1.Location = new System.Drawing.Point(4, 284);
            this.bottomPanel1.Name = "bottomPanel1";
            this.bottomPanel1.Size = new System.Drawing.Size(188, 4);
            this.bottomPanel1.TabIndex = 3;
            // topPanel1
            this.topPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel1.Location = new System.Drawing.Point(4, 0);
            this.topPanel1.Name = "topPanel1";
            this.topPanel1.Size = new System.Drawing.Size(188, 4);
            this.topPanel1.TabIndex = 2;
            // leftPanel1
            this.leftPanel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftPanel1.Location = new System.Drawing.Point(0, 0);
            this.leftPanel1.Name = "leftPanel1";
            this.leftPanel1.Size = new System.Drawing.Size(4, 288);
            this.leftPanel1.TabIndex = 1;
            // fennoRex1
            this.fennoRex1.ArrowDown = ((System.Drawing.Image)(resources.GetObject("fennoRex1.ArrowDown")));
            this.fennoRex1.ArrowUp = ((System.Drawing.Image)(resources.GetObject("fennoRex1.ArrowUp")));
            // Right docking overrides the Location of (239, 0), keeping the control flush with the
            // right edge of its parent at its 17-pixel width.
            this.fennoRex1.Dock = System.Windows.Forms.DockStyle.Right;
            this.fennoRex1.DownArrovDown = ((System.Drawing.Image)(resources.GetObject("fennoRex1.DownArrovDown")));
            this.fennoRex1.DownArrovUp = ((System.Drawing.Image)(resources.GetObject("fennoRex1.DownArrovUp")));
            this.fennoRex1.LargeChange = 12;
            this.fennoRex1.Location = new System.Drawing.Point(239, 0);
            // The range starts with Maximum at -1, one below Minimum 0, and Value at 0. Starting
            // ranges differ by instance: fennoRex3, 4 and 6 also start at -1, fennoRex5, 8, 10 and
            // 12 at 0, and fennoRex2, 7, 9 and 11 at 100.
            this.fennoRex1.Maximum = -1;
            this.fennoRex1.Minimum = 0;
            this.fennoRex1.Name = "fennoRex1";
            this.fennoRex1.OverArrowDown = ((System.Drawing.Image)(resources.GetObject("fennoRex1.OverArrowDown")));
            this.fennoRex1.OverArrowUp = ((System.Drawing.Image)(resources.GetObject("fennoRex1.OverArrowUp")));
            this.fennoRex1.Size = new System.Drawing.Size(17, 176);
            this.fennoRex1.SmallChange = 1;
            this.fennoRex1.TabIndex = 0;
            this.fennoRex1.Value = 0;
            // Created hidden. Setting Visible to true is required before it appears, whatever its
            // range.
            this.fennoRex1.Visible = false;
            // bottomPanel2
            this.bottomPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            // Second strip group: the left strip is 264 high here, so the bottom strip starts at
            // 264 − 4 = 260, and the top strip again starts at X 4.
            this.bottomPanel2.Location = new System.Drawing.Point(4, 260);
            this.bottomPanel2.Name = "bottomPanel2";
            this.bottomPanel2.Size = new System.Drawing.Size(188, 4);
            this.bottomPanel2.TabIndex = 3;
            // topPanel2
            this.topPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel2.Location = new System.Drawing.Point(4, 0);
            this.topPanel2.Name = "topPanel2";
            this.topPanel2.Size = new System.Drawing.Size(188, 4);
            this.topPanel2.TabIndex = 2;
            // leftPanel2
            this.leftPanel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftPanel2.Location = new System.Drawing.Point(0, 0);
            this.leftPanel2.Name = "leftPanel2";
            this.leftPanel2.Size = new System.Drawing.Size(4, 264);
            this.leftPanel2.TabIndex = 1;
            // fennoRex3
            this.fennoRex3.ArrowDown = ((System.Drawing.Image)(resources.GetObject("fennoRex3.ArrowDown")));
            this.fennoRex3.ArrowUp = ((System.Drawing.Image)(resources.GetObject("fennoRex3.ArrowUp")));
            // Right-docked with its Location at X 175: 175 plus the 17-pixel width gives 192,
            // which is the 4-pixel left strip plus the 188-pixel top and bottom strips of its
            // group.
            this.fennoRex3.Dock = System.Windows.Forms.DockStyle.Right;
            this.fennoRex3.DownArrovDown = ((System.Drawing.Image)(resources.GetObject("fennoRex3.DownArrovDown")));
            this.fennoRex3.DownArrovUp = ((System.Drawing.Image)(resources.GetObject("fennoRex3.DownArrovUp")));
            // 11 here versus 12 on fennoRex1: the page step for each tree bar is set
            // separately.
            this.fennoRex3.LargeChange = 11;
            this.fennoRex3.Location = new System.Drawing.Point(175, 0);
            this.fennoRex3.Maximum = -1;
            this.fennoRex3.Minimum = 0;
            this.fennoRex3.Name = "fennoRex3";
            this.fennoRex3.OverArrowDown = ((System.Drawing.Image)(resources.GetObject("fennoRex3.OverArrowDown")));
            this.fennoRex3.OverArrowUp = ((System.Drawing.Image)(resources.GetObject("fennoRex3.OverArrowUp")));
            // The height of 264 equals leftPanel2's height, so this control starts level with the
            // group's left strip.
            this.fennoRex3.Size = new System.Drawing.Size(17, 264);
            this.fennoRex3.SmallChange = 1;
            this.fennoRex3.TabIndex = 0;
            this.fennoRex3.Value = 0;
            this.fennoRex3.Visible = false;
            // profileContentsContainer
            this.profileContentsContainer.BackColor = System.Drawing.Color.Transparent;
            // All five panels are added to one parent and none is docked by this code, so they
            // occupy the same container. Which one shows is decided by their Visible flags. The
            // first added sits frontmost in z-order, so panelContact paints over the others
            // wherever two are visible at once.
            this.profileContentsContainer.Controls.Add(this.panelContact);
            this.profileContentsContainer.Controls.Add(this.panelVideo);
            this.profileContentsContainer.Controls.Add(this.panelMusic);
            this.profileContentsContainer.Controls.Add(this.panelPicture);
            this.profileContentsContainer.Controls.Add(this.panelInstruction);
            this.profileContentsContainer.Name = "profileContentsContainer";
            this.profileContentsContainer.TabIndex = 19;
            // Both the container and each of its five panels start hidden, so a panel only appears
            // once Visible is true on the container and on that panel.
            this.profileContentsContainer.Visible = false;
            // panelContact
            this.panelContact.BackColor = System.Drawing.Color.Transparent;
            // Each media panel holds, in add order, a Fill file manager, a splitter and a
            // Left-docked tree grid. The tree grid is added last, so it docks first and claims the
            // left side, and the file manager fills the remainder.
            this.panelContact.Controls.Add(this.fileManagerContact);
            this.panelContact.Controls.Add(this.talvetraSplitterContact);
            this.panelContact.Controls.Add(this.talvetraTreeGridContact);
            this.panelContact.Name = "panelContact";
            this.panelContact.TabIndex = 4;
            // panelContact sets no Size or Location here, unlike panelInstruction, so its bounds
            // stay at the default until set elsewhere.
            this.panelContact.Visible = false;
            // fileManagerContact
            this.fileManagerContact.AddButtonEnabled = false;
            // These managers load a Disable image for the add and delete buttons and a Disabled
            // image for the thumbnail button. The property names differ, Disable versus Disabled,
            // and must be used as the library spells them.
            this.fileManagerContact.AddFileButtonImageDisable = ((System.Drawing.Image)(resources.GetObject("fileManagerContact.AddFileButtonImageDisable")));
            this.fileManagerContact.AddFileButtonImageDown = ((System.Drawing.Image)(resources.GetObject("fileManagerContact.AddFileButtonImageDown")));
            this.fileManagerContact.AddFileButtonImageOver = ((System.Drawing.Image)(resources.GetObject("fileManagerContact.AddFileButtonImageOver")));
            this.fileManagerContact.AddFileButtonImageUp = ((System.Drawing.Image)(resources.GetObject("fileManagerContact.AddFileButtonImageUp")));
            this.fileManagerContact.AddFilesToProfileButtonEnabled = true;
            this.fileManagerContact.BackGroundImage = ((System.Drawing.Image)(resources.GetObject("fileManagerContact.BackGroundImage")));
            // Delete starts disabled here, whereas fileManager2 starts with delete enabled.
            this.fileManagerContact.DeleteButtonEnabled = false;
            this.fileManagerContact.DeleteFileButtonImageDisable = ((System.Drawing.Image)(resources.GetObject("fileManagerContact.DeleteFileButtonImageDisable")));
            this.fileManagerContact.DeleteFileButtonImageDown = ((System.Drawing.Image)(resources.GetObject("fileManagerContact.DeleteFileButtonImageDown")));
            this.fileManagerContact.DeleteFileButtonImageOver = ((System.Drawing.Image)(resources.GetObject("fileManagerContact.DeleteFileButtonImageOver")));
            this.fileManagerContact.DeleteFileButtonImageUp = ((System.Drawing.Image)(resources.GetObject("fileManagerContact.DeleteFileButtonImageUp")));
            this.fileManagerContact.Dock = System.Windows.Forms.DockStyle.Fill;
            // The character set of 204 here matches its sibling tree grid, so both controls in the
            // panel request the same font.
            this.fileManagerContact.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            // IsSimpleView false on all four content managers, in contrast to true on
            // fileManager2.
            this.fileManagerContact.IsSimpleView = false;
            this.fileManagerContact.LeftCornerImage = ((System.Drawing.Image)(resources.GetObject("fileManagerContact.LeftCornerImage")));
            this.fileManagerContact.ListButtonEnabled = true;
            this.fileManagerContact.ListViewButtonImageDown = ((System.Drawing.Image)(resources.GetObject("fileManagerContact.ListViewButtonImageDown")));
            this.fileManagerContact.ListViewButtonImageOver = ((System.Drawing.Image)(resources.GetObject("fileManagerContact.ListViewButtonImageOver")));
            this.fileManagerContact.ListViewButtonImageUp = ((System.Drawing.Image)(resources.GetObject("fileManagerContact.ListViewButtonImageUp")));
            this.fileManagerContact.Name = "fileManagerContact";
            this.fileManagerContact.RightCornerImage = ((System.Drawing.Image)(resources.GetObject("fileManagerContact.RightCornerImage")));
            this.fileManagerContact.SeparatorImage = ((System.Drawing.Image)(resources.GetObject("fileManagerContact.SeparatorImage")));
            this.fileManagerContact.TabIndex = 29;
            this.fileManagerContact.ThumbnailButtonEnabled = true;
            this.fileManagerContact.ThumbnailButtonImageDisabled = ((System.Drawing.Image)(resources.GetObject("fileManagerContact.ThumbnailButtonImageDisabled")));
            this.fileManagerContact.ThumbnailButtonImageDown = ((System.Drawing.Image)(resources.GetObject("fileManagerContact.ThumbnailButtonImageDown")));
            this.fileManagerContact.ThumbnailButtonImageOver = ((System.Drawing.Image)(resources.GetObject("fileManagerContact.ThumbnailButtonImageOver")));
            this.fileManagerContact.ThumbnailButtonImageUp = ((System.Drawing.Image)(resources.GetObject("fileManagerContact.ThumbnailButtonImageUp")));
            // Contact, Video, Music and Picture managers all subscribe the same three methods:
            // fileManager1_Leave, fileManager1_AddClick and fileManager1_DeleteClick. Those
            // methods receive the raising manager as sender, and any per-media behaviour has to
            // come from that argument.
            this.fileManagerContact.Leave += new System.EventHandler(this.fileManager1_Leave);
            this.fileManagerContact.AddClick += new System.EventHandler(this.fileManager1_AddClick);
            this.fileManagerContact.DeleteClick += new System.EventHandler(this.fileManager1_DeleteClick);
            // talvetraSplitterContact
            this.talvetraSplitterContact.Location = new System.Drawing.Point(248, 0);
            this.talvetraSplitterContact.Name = "talvetraSplitterContact";
            this.talvetraSplitterContact.Size = new System.Drawing.Size(10, 483);
            this.talvetraSplitterContact.TabIndex = 28;
            this.talvetraSplitterContact.TabStop = false;
            // talvetraTreeGridContact
            this.talvetraTreeGridContact.Dock = System.Windows.Forms.DockStyle.Left;
            this.talvetraTreeGridContact.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.talvetraTreeGridContact.Name = "talvetraTreeGridContact";
            this.talvetraTreeGridContact.TabIndex = 27;
            // The three tree grid events use the TreeContainer.ChangedHadler delegate type,
            // spelled as that library declares it, and all four grids route them to the same three
            // talvetraTreeGrid_ methods.
            this.talvetraTreeGridContact.SelectChanged += new TreeContainer.ChangedHadler(this.talvetraTreeGrid_SelectChanged);
            this.talvetraTreeGridContact.ExpandedChanged += new TreeContainer.ChangedHadler(this.talvetraTreeGrid_ExpandedChanged);
            this.talvetraTreeGridContact.CheckedChanged += new TreeContainer.ChangedHadler(this.talvetraTreeGrid_CheckedChanged);
            // panelVideo
            this.panelVideo.BackColor = System.Drawing.Color.Transparent;
            // Same three-child arrangement as panelContact: file manager first, splitter second,
            // Left-docked tree grid last, so docking places the tree grid before the Fill manager.
            this.panelVideo.Controls.Add(this.fileManagerVideo);
            this.panelVideo.Controls.Add(this.talvetraSplitterVideo);
            this.panelVideo.Controls.Add(this.talvetraTreeGridVideo);
            this.panelVideo.Name = "panelVideo";
            this.panelVideo.TabIndex = 3;
            this.panelVideo.Visible = false;
            // fileManagerVideo
            this.fileManagerVideo.AddButtonEnabled = false;
            this.fileManagerVideo.AddFileButtonImageDisable = ((System.Drawing.Image)(resources.GetObject("fileManagerVideo.AddFileButtonImageDisable")));
            this.fileManagerVideo.AddFileButtonImageDown = ((System.Drawing.Image)(resources.GetObject("fileManagerVideo.AddFileButtonImageDown")));
            this.fileManagerVideo.AddFileButtonImageOver = ((System.Drawing.Image)(resources.GetObject("fileManagerVideo.AddFileButtonImageOver")));
            this.fileManagerVideo.AddFileButtonImageUp = ((System.Drawing.Image)(resources.GetObject("fileManagerVideo.AddFileButtonImageUp")));
            this.fileManagerVideo.AddFilesToProfileButtonEnabled = true;
            this.fileManagerVideo.BackGroundImage = ((System.Drawing.Image)(resources.GetObject("fileManagerVideo.BackGroundImage")));
            this.fileManagerVideo.DeleteButtonEnabled = false;
            this.fileManagerVideo.DeleteFileButtonImageDisable = ((System.Drawing.Image)(resources.GetObject("fileManagerVideo.DeleteFileButtonImageDisable")));
            this.fileManagerVideo.DeleteFileButtonImageDown = ((System.Drawing.Image)(resources.GetObject("fileManagerVideo.DeleteFileButtonImageDown")));
            this.fileManagerVideo.DeleteFileButtonImageOver = ((System.Drawing.Image)(resources.GetObject("fileManagerVideo.DeleteFileButtonImageOver")));
            this.fileManagerVideo.DeleteFileButtonImageUp = ((System.Drawing.Image)(resources.GetObject("fileManagerVideo.DeleteFileButtonImageUp")));
            this.fileManagerVideo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fileManagerVideo.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.fileManagerVideo.IsSimpleView = false;
            this.fileManagerVideo.LeftCornerImage = ((System.Drawing.Image)(resources.GetObject("fileManagerVideo.LeftCornerImage")));
            this.fileManagerVideo.ListButtonEnabled = true;
            this.fileManagerVideo.ListViewButtonImageDown = ((System.Drawing.Image)(resources.GetObject("fileManagerVideo.ListViewButtonImageDown")));
            this.fileManagerVideo.ListViewButtonImageOver = ((System.Drawing.Image)(resources.GetObject("fileManagerVideo.ListViewButtonImageOver")));
            this.fileManagerVideo.ListViewButtonImageUp = ((System.Drawing.Image)(resources.GetObject("fileManagerVideo.ListViewButtonImageUp")));
            this.fileManagerVideo.Name = "fileManagerVideo";
            this.fileManagerVideo.RightCornerImage = ((System.Drawing.Image)(resources.GetObject("fileManagerVideo.RightCornerImage")));
            this.fileManagerVideo.SeparatorImage = ((System.Drawing.Image)(resources.GetObject("fileManagerVideo.SeparatorImage")));
            this.fileManagerVideo.TabIndex = 29;
            this.fileManagerVideo.ThumbnailButtonEnabled = true;
            this.fileManagerVideo.ThumbnailButtonImageDisabled = ((System.Drawing.Image)(resources.GetObject("fileManagerVideo.ThumbnailButtonImageDisabled")));
            this.fileManagerVideo.ThumbnailButtonImageDown = ((System.Drawing.Image)(resources.GetObject("fileManagerVideo.ThumbnailButtonImageDown")));
            this.fileManagerVideo.ThumbnailButtonImageOver = ((System.Drawing.Image)(resources.GetObject("fileManagerVideo.ThumbnailButtonImageOver")));
            this.fileManagerVideo.ThumbnailButtonImageUp = ((System.Drawing.Image)(resources.GetObject("fileManagerVideo.ThumbnailButtonImageUp")));
            this.fileManagerVideo.Leave += new System.EventHandler(this.fileManager1_Leave);
            this.fileManagerVideo.AddClick += new System.EventHandler(this.fileManager1_AddClick);
            this.fileManagerVideo.DeleteClick += new System.EventHandler(this.fileManager1_DeleteClick);
            // talvetraSplitterVideo
            this.talvetraSplitterVideo.Name = "talvetraSplitterVideo";
            this.talvetraSplitterVideo.TabIndex = 28;
            this.talvetraSplitterVideo.TabStop = false;
            // talvetraTreeGridVideo
            this.talvetraTreeGridVideo.Dock = System.Windows.Forms.DockStyle.Left;
            this.talvetraTreeGridVideo.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.talvetraTreeGridVideo.Name = "talvetraTreeGridVideo";
            this.talvetraTreeGridVideo.TabIndex = 27;
            // The handlers are shared with the other three grids. Selection, expand and check
            // changes from any grid arrive at the same method.
            this.talvetraTreeGridVideo.SelectChanged += new TreeContainer.ChangedHadler(this.talvetraTreeGrid_SelectChanged);
            this.talvetraTreeGridVideo.ExpandedChanged += new TreeContainer.ChangedHadler(this.talvetraTreeGrid_ExpandedChanged);
            this.talvetraTreeGridVideo.CheckedChanged += new TreeContainer.ChangedHadler(this.talvetraTreeGrid_CheckedChanged);
            // panelMusic
            this.panelMusic.BackColor = System.Drawing.Color.Transparent;
            // Music panel follows the same add order, so the last-added tree grid docks first and
            // the file manager fills the rest.
            this.panelMusic.Controls.Add(this.fileManagerMusic);
            this.panelMusic.Controls.Add(this.talvetraSplitterMusic);
            this.panelMusic.Controls.Add(this.talvetraTreeGridMusic);
            this.panelMusic.Name = "panelMusic";
            this.panelMusic.TabIndex = 2;
            this.panelMusic.Visible = false;
            // fileManagerMusic
            this.fileManagerMusic.AddButtonEnabled = false;
            this.fileManagerMusic.AddFileButtonImageDisable = ((System.Drawing.Image)(resources.GetObject("fileManagerMusic.AddFileButtonImageDisable")));
            this.fileManagerMusic.AddFileButtonImageDown = ((System.Drawing.Image)(resources.GetObject("fileManagerMusic.AddFileButtonImageDown")));
            this.fileManagerMusic.AddFileButtonImageOver = ((System.Drawing.Image)(resources.GetObject("fileManagerMusic.AddFileButtonImageOver")));
            this.fileManagerMusic.AddFileButtonImageUp = ((System.Drawing.Image)(resources.GetObject("fileManagerMusic.AddFileButtonImageUp")));
            this.fileManagerMusic.AddFilesToProfileButtonEnabled = true;
            this.fileManagerMusic.BackGroundImage = ((System.Drawing.Image)(resources.GetObject("fileManagerMusic.BackGroundImage")));
            this.fileManagerMusic.DeleteButtonEnabled = false;
            this.fileManagerMusic.DeleteFileButtonImageDisable = ((System.Drawing.Image)(resources.GetObject("fileManagerMusic.DeleteFileButtonImageDisable")));
            this.fileManagerMusic.DeleteFileButtonImageDown = ((System.Drawing.Image)(resources.GetObject("fileManagerMusic.DeleteFileButtonImageDown")));
            this.fileManagerMusic.DeleteFileButtonImageOver = ((System.Drawing.Image)(resources.GetObject("fileManagerMusic.DeleteFileButtonImageOver")));
            this.fileManagerMusic.DeleteFileButtonImageUp = ((System.Drawing.Image)(resources.GetObject("fileManagerMusic.DeleteFileButtonImageUp")));
            this.fileManagerMusic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fileManagerMusic.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.fileManagerMusic.IsSimpleView = false;
            this.fileManagerMusic.LeftCornerImage = ((System.Drawing.Image)(resources.GetObject("fileManagerMusic.LeftCornerImage")));
            this.fileManagerMusic.ListButtonEnabled = true;
            this.fileManagerMusic.ListViewButtonImageDown = ((System.Drawing.Image)(resources.GetObject("fileManagerMusic.ListViewButtonImageDown")));
            this.fileManagerMusic.ListViewButtonImageOver = ((System.Drawing.Image)(resources.GetObject("fileManagerMusic.ListViewButtonImageOver")));
            this.fileManagerMusic.ListViewButtonImageUp = ((System.Drawing.Image)(resources.GetObject("fileManagerMusic.ListViewButtonImageUp")));
            this.fileManagerMusic.Name = "fileManagerMusic";
            this.fileManagerMusic.RightCornerImage = ((System.Drawing.Image)(resources.GetObject("fileManagerMusic.RightCornerImage")));
            this.fileManagerMusic.SeparatorImage = ((System.Drawing.Image)(resources.GetObject("fileManagerMusic.SeparatorImage")));
            this.fileManagerMusic.TabIndex = 29;
            this.fileManagerMusic.ThumbnailButtonEnabled = true;
            this.fileManagerMusic.ThumbnailButtonImageDisabled = ((System.Drawing.Image)(resources.GetObject("fileManagerMusic.ThumbnailButtonImageDisabled")));
            this.fileManagerMusic.ThumbnailButtonImageDown = ((System.Drawing.Image)(resources.GetObject("fileManagerMusic.ThumbnailButtonImageDown")));
            this.fileManagerMusic.ThumbnailButtonImageOver = ((System.Drawing.Image)(resources.GetObject("fileManagerMusic.ThumbnailButtonImageOver")));
            this.fileManagerMusic.ThumbnailButtonImageUp = ((System.Drawing.Image)(resources.GetObject("fileManagerMusic.ThumbnailButtonImageUp")));
            // Shared with the other three content managers. Only the sender argument tells the
            // handler that the music manager raised the event.
            this.fileManagerMusic.Leave += new System.EventHandler(this.fileManager1_Leave);
            this.fileManagerMusic.AddClick += new System.EventHandler(this.fileManager1_AddClick);
            this.fileManagerMusic.DeleteClick += new System.EventHandler(this.fileManager1_DeleteClick);
            // talvetraSplitterMusic
            this.talvetraSplitterMusic.Name = "talvetraSplitterMusic";
            this.talvetraSplitterMusic.TabIndex = 28;
            this.talvetraSplitterMusic.TabStop = false;
            // talvetraTreeGridMusic
            this.talvetraTreeGridMusic.Dock = System.Windows.Forms.DockStyle.Left;
            this.talvetraTreeGridMusic.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.talvetraTreeGridMusic.Name = "talvetraTreeGridMusic";
            this.talvetraTreeGridMusic.TabIndex = 27;
            this.talvetraTreeGridMusic.SelectChanged += new TreeContainer.ChangedHadler(this.talvetraTreeGrid_SelectChanged);
            this.talvetraTreeGridMusic.ExpandedChanged += new TreeContainer.ChangedHadler(this.talvetraTreeGrid_ExpandedChanged);
            this.talvetraTreeGridMusic.CheckedChanged += new TreeContainer.ChangedHadler(this.talvetraTreeGrid_CheckedChanged);
            // panelPicture
            this.panelPicture.BackColor = System.Drawing.Color.Transparent;
            // Picture panel, same three-child pattern, with TabIndex 1 among the profile
            // container's panels.
            this.panelPicture.Controls.Add(this.fileManagerPicture);
            this.panelPicture.Controls.Add(this.talvetraSplitterPicture);
            this.panelPicture.Controls.Add(this.talvetraTreeGridPicture);
            this.panelPicture.Name = "panelPicture";
            this.panelPicture.TabIndex = 1;
            this.panelPicture.Visible = false;
            // fileManagerPicture
            this.fileManagerPicture.AddButtonEnabled = false;
            this.fileManagerPicture.AddFileButtonImageDisable = ((System.Drawing.Image)(resources.GetObject("fileManagerPicture.AddFileButtonImageDisable")));
            this.fileManagerPicture.AddFileButtonImageDown = ((System.Drawing.Image)(resources.GetObject("fileManagerPicture.AddFileButtonImageDown")));
            this.fileManagerPicture.AddFileButtonImageOver = ((System.Drawing.Image)(resources.GetObject("fileManagerPicture.AddFileButtonImageOver")));
            this.fileManagerPicture.AddFileButtonImageUp = ((System.Drawing.Image)(resources.GetObject("fileManagerPicture.AddFileButtonImageUp")));
            this.fileManagerPicture.AddFilesToProfileButtonEnabled = true;
            this.fileManagerPicture.BackGroundImage = ((System.Drawing.Image)(resources.GetObject("fileManagerPicture.BackGroundImage")));
            this.fileManagerPicture.DeleteButtonEnabled = false;
            this.fileManagerPicture.DeleteFileButtonImageDisable = ((System.Drawing.Image)(resources.GetObject("fileManagerPicture.DeleteFileButtonImageDisable")));
            this.fileManagerPicture.DeleteFileButtonImageDown = ((System.Drawing.Image)(resources.GetObject("fileManagerPicture.DeleteFileButtonImageDown")));
            this.fileManagerPicture.DeleteFileButtonImageOver = ((System.Drawing.Image)(resources.GetObject("fileManagerPicture.DeleteFileButtonImageOver")));
            this.fileManagerPicture.DeleteFileButtonImageUp = ((System.Drawing.Image)(resources.GetObject("fileManagerPicture.DeleteFileButtonImageUp")));
            this.fileManagerPicture.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fileManagerPicture.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.fileManagerPicture.IsSimpleView = false;
            this.fileManagerPicture.LeftCornerImage = ((System.Drawing.Image)(resources.GetObject("fileManagerPicture.LeftCornerImage")));
            this.fileManagerPicture.ListButtonEnabled = true;
            this.fileManagerPicture.ListViewButtonImageDown = ((System.Drawing.Image)(resources.GetObject("fileManagerPicture.ListViewButtonImageDown")));
            this.fileManagerPicture.ListViewButtonImageOver = ((System.Drawing.Image)(resources.GetObject("fileManagerPicture.ListViewButtonImageOver")));
            this.fileManagerPicture.ListViewButtonImageUp = ((System.Drawing.Image)(resources.GetObject("fileManagerPicture.ListViewButtonImageUp")));
            this.fileManagerPicture.Name = "fileManagerPicture";
            this.fileManagerPicture.RightCornerImage = ((System.Drawing.Image)(resources.GetObject("fileManagerPicture.RightCornerImage")));
            this.fileManagerPicture.SeparatorImage = ((System.Drawing.Image)(resources.GetObject("fileManagerPicture.SeparatorImage")));
            this.fileManagerPicture.TabIndex = 29;
            this.fileManagerPicture.ThumbnailButtonEnabled = true;
            this.fileManagerPicture.ThumbnailButtonImageDisabled = ((System.Drawing.Image)(resources.GetObject("fileManagerPicture.ThumbnailButtonImageDisabled")));
            this.fileManagerPicture.ThumbnailButtonImageDown = ((System.Drawing.Image)(resources.GetObject("fileManagerPicture.ThumbnailButtonImageDown")));
            this.fileManagerPicture.ThumbnailButtonImageOver = ((System.Drawing.Image)(resources.GetObject("fileManagerPicture.ThumbnailButtonImageOver")));
            this.fileManagerPicture.ThumbnailButtonImageUp = ((System.Drawing.Image)(resources.GetObject("fileManagerPicture.ThumbnailButtonImageUp")));
            // Picture manager subscriptions, identical to the other three content managers'.
            this.fileManagerPicture.Leave += new System.EventHandler(this.fileManager1_Leave);
            this.fileManagerPicture.AddClick += new System.EventHandler(this.fileManager1_AddClick);
            this.fileManagerPicture.DeleteClick += new System.EventHandler(this.fileManager1_DeleteClick);
            // talvetraSplitterPicture
            this.talvetraSplitterPicture.Name = "talvetraSplitterPicture";
            this.talvetraSplitterPicture.TabIndex = 28;
            this.talvetraSplitterPicture.TabStop = false;
            // talvetraTreeGridPicture
            this.talvetraTreeGridPicture.Dock = System.Windows.Forms.DockStyle.Left;
            this.talvetraTreeGridPicture.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.talvetraTreeGridPicture.Name = "talvetraTreeGridPicture";
            this.talvetraTreeGridPicture.TabIndex = 27;
            this.talvetraTreeGridPicture.SelectChanged += new TreeContainer.ChangedHadler(this.talvetraTreeGrid_SelectChanged);
            this.talvetraTreeGridPicture.ExpandedChanged += new TreeContainer.ChangedHadler(this.talvetraTreeGrid_ExpandedChanged);
            this.talvetraTreeGridPicture.CheckedChanged += new TreeContainer.ChangedHadler(this.talvetraTreeGrid_CheckedChanged);
            // panelInstruction
            this.panelInstruction.BackColor = System.Drawing.Color.Transparent;
            this.panelInstruction.Controls.Add(this.labelMarker3);
            this.panelInstruction.Controls.Add(this.labelMarker2);
            this.panelInstruction.Controls.Add(this.labelMarker1);
            this.panelInstruction.Controls.Add(this.labelInstruction3);
            this.panelInstruction.Controls.Add(this.labelInstruction2);
            this.panelInstruction.Controls.Add(this.labelInstruction1);
            this.panelInstruction.Controls.Add(this.labelCaption);
            // Unlike the four media panels, this one sets an explicit Location (0, 0) and Size 772
            // × 483. The width of 772 equals fileManager2's width and the height of 483 equals the
            // contact splitter's height.
            this.panelInstruction.Location = new System.Drawing.Point(0, 0);
            this.panelInstruction.Name = "panelInstruction";
            this.panelInstruction.Size = new System.Drawing.Size(772, 483);
            this.panelInstruction.TabIndex = 30;
            this.panelInstruction.Visible = false;
            // labelMarker3
            this.labelMarker3.BackColor = System.Drawing.Color.Transparent;
            // The markers use the Symbol font at 12 points with GDI character set 2. The glyph
            // drawn for their one-character Text depends on that font's own character mapping, so
            // changing the font changes what the marker looks like.
            this.labelMarker3.Font = new System.Drawing.Font("Symbol", 12F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), ((System.Drawing.GraphicsUnit)(System.Drawing.GraphicsUnit.Point)), ((System.Byte)(2)));
            this.labelMarker3.ForeColor = System.Drawing.Color.DarkRed;
            // The markers stand at X 48, 16 pixels wide, so each ends at 48 + 16 = 64, the X where
            // the instruction labels start. Their Y values of 113, 84 and 56 sit 3 to 4 pixels
            // above the labels' 116, 88 and 59.
            this.labelMarker3.Location = new System.Drawing.Point(48, 113);
            this.labelMarker3.Name = "labelMarker3";
            this.labelMarker3.Size = new System.Drawing.Size(16, 16);
            this.labelMarker3.TabIndex = 6;
            // Text is a single character. The DarkRed ForeColor set above sets its colour.
            this.labelMarker3.Text = "·";
            // labelMarker2
            this.labelMarker2.BackColor = System.Drawing.Color.Transparent;
            this.labelMarker2.Font = new System.Drawing.Font("Symbol", 12F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), ((System.Drawing.GraphicsUnit)(System.Drawing.GraphicsUnit.Point)), ((System.Byte)(2)));
            this.labelMarker2.ForeColor = System.Drawing.Color.DarkRed;
            this.labelMarker2.Location = new System.Drawing.Point(48, 84);
            this.labelMarker2.Name = "labelMarker2";
            this.labelMarker2.Size = new System.Drawing.Size(16, 16);
            this.labelMarker2.TabIndex = 5;
            this.labelMarker2.Text = "·";
            // labelMarker1
            this.labelMarker1.BackColor = System.Drawing.Color.Transparent;
            // Only the first marker sets FlatStyle to Flat. The other two keep the label default.
            this.labelMarker1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.labelMarker1.Font = new System.Drawing.Font("Symbol", 12F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), ((System.Drawing.GraphicsUnit)(System.Drawing.GraphicsUnit.Point)), ((System.Byte)(2)));
            this.labelMarker1.ForeColor = System.Drawing.Color.DarkRed;
            this.labelMarker1.Location = new System.Drawing.Point(48, 56);
            this.labelMarker1.Name = "labelMarker1";
            this.labelMarker1.Size = new System.Drawing.Size(16, 16);
            this.labelMarker1.TabIndex = 4;
            this.labelMarker1.Text = "·";
            // labelInstruction3
            this.labelInstruction3.BackColor = System.Drawing.Color.Transparent;
            // The instruction labels use Verdana 8.25 without a character-set argument, unlike the
            // managers and tree grids.
            this.labelInstruction3.Font = new System.Drawing.Font("Verdana", 8.25F);
            // The third instruction label is 40 pixels tall, against 24 for the other two, so its
            // longer text has room to wrap onto a second line within the 312-pixel width.
            this.labelInstruction3.Location = new System.Drawing.Point(64, 116);
            this.labelInstruction3.Name = "labelInstruction3";
            this.labelInstruction3.Size = new System.Drawing.Size(312, 40);
            this.labelInstruction3.TabIndex = 3;
            // Literal English text assigned here. Any other language would have to come from
            // replacing Text after this point, as Localizer is used nowhere in these labels.
            this.labelInstruction3.Text = "Click on \"PHOTOS\", \"MUSIC\" or \"VIDEO\" to display content on your PC";
            // labelInstruction2
            this.labelInstruction2.BackColor = System.Drawing.Color.Transparent;
            this.labelInstruction2.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.labelInstruction2.Location = new System.Drawing.Point(64, 88);
            this.labelInstruction2.Name = "labelInstruction2";
            this.labelInstruction2.Size = new System.Drawing.Size(200, 24);
            this.labelInstruction2.TabIndex = 2;
            this.labelInstruction2.Text = "Plug in your device.";
            // labelInstruction1
            this.labelInstruction1.BackColor = System.Drawing.Color.Transparent;
            this.labelInstruction1.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.labelInstruction1.Location = new System.Drawing.Point(64, 59);
            this.labelInstruction1.Name = "labelInstruction1";
            this.labelInstruction1.Size = new System.Drawing.Size(200, 24);
            this.labelInstruction1.TabIndex = 1;
            this.labelInstruction1.Text = "Click \"Add Profile\" to your new profile.";
            // labelCaption
            this.labelCaption.BackColor = System.Drawing.Color.Transparent;
            // Caption uses Verdana 12 bold at 120 × 32, larger than the 8.25-point instruction
            // lines below it.
            this.labelCaption.Font = new System.Drawing.Font("Verdana", 12F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)));
            this.labelCaption.Location = new System.Drawing.Point(24, 16);
            this.labelCaption.Name = "labelCaption";
            this.labelCaption.Size = new System.Drawing.Size(120, 32);
            this.labelCaption.TabIndex = 0;
            // Placeholder caption text in parentheses until something replaces it.
            this.labelCaption.Text = "(Instruction)";
            // horizontalScrollBar7
            this.horizontalScrollBar7.ArrowDown = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar7.ArrowDown")));
            this.horizontalScrollBar7.ArrowUp = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar7.ArrowUp")));
            this.horizontalScrollBar7.DownArrovDown = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar7.DownArrovDown")));
            this.horizontalScrollBar7.DownArrovUp = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar7.DownArrovUp")));
            // The odd-numbered horizontal controls start with Minimum, Maximum and Value all 0 and
            // a LargeChange of 1, giving a single-position range until those values are changed.
            this.horizontalScrollBar7.LargeChange = 1;
            // All four odd-numbered horizontal controls share the Location (192, 688) and size 216
            // × 17, so if placed in one parent they would overlap exactly.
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
            // fennoRex11
            this.fennoRex11.ArrowDown = ((System.Drawing.Image)(resources.GetObject("fennoRex11.ArrowDown")));
            this.fennoRex11.ArrowUp = ((System.Drawing.Image)(resources.GetObject("fennoRex11.ArrowUp")));
            this.fennoRex11.DownArrovDown = ((System.Drawing.Image)(resources.GetObject("fennoRex11.DownArrovDown")));
            this.fennoRex11.DownArrovUp = ((System.Drawing.Image)(resources.GetObject("fennoRex11.DownArrovUp")));
            // LargeChange is 0 in all four list groups, against 11 or 12 on the tree-side
            // instances, with Maximum 100 and Minimum 0.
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
            // listViewEx4
            this.listViewEx4.AllowDrop = true;
            // The four list views share these settings: bitmap drawing on, no border, no column
            // header, full-row selection, and HideSelection false, so the selected row stays
            // highlighted when focus leaves the list.
            this.listViewEx4.BitmapDrawingMode = true;
            this.listViewEx4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listViewEx4.FullRowSelect = true;
            this.listViewEx4.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewEx4.HideSelection = false;
            this.listViewEx4.IsDragAndDropEnabled = true;
            this.listViewEx4.Location = new System.Drawing.Point(0, 0);
            this.listViewEx4.Name = "listViewEx4";
            // All four lists are 420 × 259, and their matching FennoRex instances are 192 tall.
            this.listViewEx4.Size = new System.Drawing.Size(420, 259);
            this.listViewEx4.TabIndex = 3;
            // bitmapButton13
            this.bitmapButton13.BackColor = System.Drawing.Color.Transparent;
            this.bitmapButton13.Image = ((System.Drawing.Image)(resources.GetObject("bitmapButton13.Image")));
            this.bitmapButton13.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("bitmapButton13.ImageButtonDisabled")));
            this.bitmapButton13.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("bitmapButton13.ImageButtonMouseDown")));
            this.bitmapButton13.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapButton13.ImageButtonMouseEnter")));
            this.bitmapButton13.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("bitmapButton13.ImageButtonNormal")));
            this.bitmapButton13.Location = new System.Drawing.Point(104, 2);
            this.bitmapButton13.Name = "bitmapButton13";
            // Same 19 × 23 size for all sixteen bitmap buttons. The images for each state are read
            // from keys named after the button.
            this.bitmapButton13.Size = new System.Drawing.Size(19, 23);
            this.bitmapButton13.TabIndex = 3;
            this.bitmapButton13.TextPoint = new System.Drawing.Point(0, 0);
            // bitmapButton14
            this.bitmapButton14.BackColor = System.Drawing.Color.Transparent;
            // The buttons at X 72 (bitmapButton14, 10, 6 and 2) set no ImageButtonDisabled image,
            // while every other button in the groups sets one.
            this.bitmapButton14.Image = ((System.Drawing.Image)(resources.GetObject("bitmapButton14.Image")));
            this.bitmapButton14.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("bitmapButton14.ImageButtonMouseDown")));
            this.bitmapButton14.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapButton14.ImageButtonMouseEnter")));
            this.bitmapButton14.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("bitmapButton14.ImageButtonNormal")));
            this.bitmapButton14.Location = new System.Drawing.Point(72, 2);
            this.bitmapButton14.Name = "bitmapButton14";
            this.bitmapButton14.Size = new System.Drawing.Size(19, 23);
            this.bitmapButton14.TabIndex = 2;
            this.bitmapButton14.TextPoint = new System.Drawing.Point(0, 0);
            // bitmapButton15
            this.bitmapButton15.BackColor = System.Drawing.Color.Transparent;
            // Enabled false at construction, so this button shows its ImageButtonDisabled image
            // and raises no Click until enabled.
            this.bitmapButton15.Enabled = false;
            this.bitmapButton15.Image = ((System.Drawing.Image)(resources.GetObject("bitmapButton15.Image")));
            this.bitmapButton15.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("bitmapButton15.ImageButtonDisabled")));
            this.bitmapButton15.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("bitmapButton15.ImageButtonMouseDown")));
            this.bitmapButton15.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapButton15.ImageButtonMouseEnter")));
            this.bitmapButton15.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("bitmapButton15.ImageButtonNormal")));
            // The two disabled buttons sit at Y 3, one pixel lower than the enabled pair at Y 2.
            this.bitmapButton15.Location = new System.Drawing.Point(32, 3);
            this.bitmapButton15.Name = "bitmapButton15";
            this.bitmapButton15.Size = new System.Drawing.Size(19, 23);
            this.bitmapButton15.TabIndex = 1;
            this.bitmapButton15.TextPoint = new System.Drawing.Point(0, 0);
            // bitmapButton16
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
            // horizontalScrollBar5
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
            // fennoRex9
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
            // listViewEx3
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
            // bitmapButton9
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
            // bitmapButton10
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
            // bitmapButton11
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
            // bitmapButton12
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
            // horizontalScrollBar3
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
            // fennoRex7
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
            // listViewEx2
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
            // bitmapButton5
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
            // bitmapButton6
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
            // bitmapButton7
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
            // bitmapButton8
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
            // horizontalScrollBar1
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
            // fennoRex2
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
            // listViewEx1
            this.listViewEx1.AllowDrop = true;
            this.listViewEx1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listViewEx1.BitmapDrawingMode = true;
            this.listViewEx1.FullRowSelect = true;
            this.listViewEx1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewEx1.HideSelection = false;
            this.listViewEx1.IsDragAndDropEnabled = true;
            this.listViewEx1.Location = new System.Drawing.Point(0, 0);
            this.listViewEx1.Name = "listViewEx1";
            this.listViewEx1.Size = new System.Drawing.Size(420, 259);
            this.listViewEx1.TabIndex = 3;
            // bitmapButton1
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
            // bitmapButton2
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
            // bitmapButton3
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
            // bitmapButton4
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
            // bottomPanel3
            this.bottomPanel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel3.Location = new System.Drawing.Point(4, 260);
            this.bottomPanel3.Name = "bottomPanel3";
            this.bottomPanel3.Size = new System.Drawing.Size(188, 4);
            this.bottomPanel3.TabIndex = 3;
            // topPanel3
            this.topPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel3.Location = new System.Drawing.Point(4, 0);
            this.topPanel3.Name = "topPanel3";
            this.topPanel3.Size = new System.Drawing.Size(188, 4);
            this.topPanel3.TabIndex = 2;
            // leftPanel3
            this.leftPanel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftPanel3.Location = new System.Drawing.Point(0, 0);
            this.leftPanel3.Name = "leftPanel3";
            this.leftPanel3.Size = new System.Drawing.Size(4, 264);
            this.leftPanel3.TabIndex = 1;
            // fennoRex4
            this.fennoRex4.ArrowDown = ((System.Drawing.Image)(resources.GetObject("fennoRex4.ArrowDown")));
            this.fennoRex4.ArrowUp = ((System.Drawing.Image)(resources.GetObject("fennoRex4.ArrowUp")));
            this.fennoRex4.Dock = System.Windows.Forms.DockStyle.Right;
            this.fennoRex4.DownArrovDown = ((System.Drawing.Image)(resources.GetObject("fennoRex4.DownArrovDown")));
            this.fennoRex4.DownArrovUp = ((System.Drawing.Image)(resources.GetObject("fennoRex4.DownArrovUp")));
            // The page step is 11, as on fennoRex3.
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
            // bottomPanel4
            this.bottomPanel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel4.Location = new System.Drawing.Point(4, 282);
            this.bottomPanel4.Name = "bottomPanel4";
            this.bottomPanel4.Size = new System.Drawing.Size(188, 4);
            this.bottomPanel4.TabIndex = 3;
            // topPanel4
            this.topPanel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel4.Location = new System.Drawing.Point(4, 0);
            this.topPanel4.Name = "topPanel4";
            this.topPanel4.Size = new System.Drawing.Size(188, 4);
            this.topPanel4.TabIndex = 2;
            // leftPanel4
            this.leftPanel4.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftPanel4.Location = new System.Drawing.Point(0, 0);
            this.leftPanel4.Name = "leftPanel4";
            this.leftPanel4.Size = new System.Drawing.Size(4, 286);
            this.leftPanel4.TabIndex = 1;
            // fennoRex6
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

            // ImageSize is set before ImageStream. Changing an ImageList's size or colour depth
            // recreates its image handle and drops images already loaded, so moving this line
            // below the stream would empty the list.
            this.defaultPreviewImagesForListView.ImageSize = new System.Drawing.Size(16, 16);
            // The images come in as one serialized ImageListStreamer from the resources. The cast
            // throws if that key holds any other type, and a missing key leaves the list empty.
            this.defaultPreviewImagesForListView.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("defaultPreviewImagesForListView.ImageStream")));
            this.defaultPreviewImagesForListView.TransparentColor = System.Drawing.Color.Transparent;

            // AddRange puts the three items in the order listed. The Index values set just below,
            // 0, 1 and 2, repeat that order, so reordering the array means updating them too.
            this.contextMenuDropDown.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemCheckForUpdates,
            this.menuItemSupport,
            this.menuItemAbout});

            this.menuItemCheckForUpdates.Index = 0;
            // OwnerDraw true means Windows neither measures nor paints these items. That work
            // falls to the MeasureItem and DrawItem handlers, and without them the items would
            // have no size or appearance of their own.
            this.menuItemCheckForUpdates.OwnerDraw = true;
            // The item text is fetched from Localizer by key once, while this method runs, so it
            // stays in the language active at that moment until Text is set again.
            this.menuItemCheckForUpdates.Text = Localizer.GetString("menuCheckForUpdates");
            // All three menu items share menuItemReleaseNotes_DrawItem and
            // menuItemReleaseNotes_MeasureItem for painting and sizing. Each item has its own
            // Click handler.
            this.menuItemCheckForUpdates.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItemReleaseNotes_DrawItem);
            this.menuItemCheckForUpdates.Click += new System.EventHandler(this.menuItemCheckForUpdates_Click);
            this.menuItemCheckForUpdates.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItemReleaseNotes_MeasureItem);

            this.menuItemSupport.Index = 1;
            this.menuItemSupport.OwnerDraw = true;
            // Second item, with its text under the key menuMediaSupport and its clicks routed to
            // menuItemSupport_Click.
            this.menuItemSupport.Text = Localizer.GetString("menuMediaSupport");
            this.menuItemSupport.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItemReleaseNotes_DrawItem);
            this.menuItemSupport.Click += new System.EventHandler(this.menuItemSupport_Click);
            this.menuItemSupport.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItemReleaseNotes_MeasureItem);

            this.menuItemAbout.Index = 2;
            this.menuItemAbout.OwnerDraw = true;
            // Third item, with its text under the key menuAboutTalvetra and its clicks routed to
            // menuItemAbout_Click.
            this.menuItemAbout.Text = Localizer.GetString("menuAboutTalvetra");
            this.menuItemAbout.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItemReleaseNotes_DrawItem);
            this.menuItemAbout.Click += new System.EventHandler(this.menuItemAbout_Click);
            this.menuItemAbout.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItemReleaseNotes_MeasureItem);

            // fennoRex5, 8, 10 and 12 share one configuration: X 175, 17 × 286, range 0 to 0,
            // LargeChange 12, hidden. Unlike fennoRex1, 3, 4 and 6, they set no Dock.
            this.fennoRex5.ArrowDown = ((System.Drawing.Image)(resources.GetObject("fennoRex5.ArrowDown")));
            this.fennoRex5.ArrowUp = ((System.Drawing.Image)(resources.GetObject("fennoRex5.ArrowUp")));
            this.fennoRex5.DownArrovDown = ((System.Drawing.Image)(resources.GetObject("fennoRex5.DownArrovDown")));
            this.fennoRex5.DownArrovUp = ((System.Drawing.Image)(resources.GetObject("fennoRex5.DownArrovUp")));
            this.fennoRex5.LargeChange = 12;
            this.fennoRex5.Location = new System.Drawing.Point(175, 0);
            // Maximum starts at 0 here, equal to Minimum, where the right-docked tree-side
            // instances start at -1.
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
            // horizontalScrollBar2
            this.horizontalScrollBar2.ArrowDown = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar2.ArrowDown")));
            this.horizontalScrollBar2.ArrowUp = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar2.ArrowUp")));
            this.horizontalScrollBar2.DownArrovDown = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar2.DownArrovDown")));
            this.horizontalScrollBar2.DownArrovUp = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar2.DownArrovUp")));
            // LargeChange 188 equals the width of the top and bottom strips, while Minimum,
            // Maximum and Value stay at 0.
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
            // bottomPanel5
            this.bottomPanel5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel5.Location = new System.Drawing.Point(4, 282);
            this.bottomPanel5.Name = "bottomPanel5";
            this.bottomPanel5.Size = new System.Drawing.Size(188, 4);
            this.bottomPanel5.TabIndex = 3;
            // topPanel5
            this.topPanel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel5.Location = new System.Drawing.Point(4, 0);
            this.topPanel5.Name = "topPanel5";
            this.topPanel5.Size = new System.Drawing.Size(188, 4);
            this.topPanel5.TabIndex = 2;
            // leftPanel5
            this.leftPanel5.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftPanel5.Location = new System.Drawing.Point(0, 0);
            this.leftPanel5.Name = "leftPanel5";
            this.leftPanel5.Size = new System.Drawing.Size(4, 286);
            this.leftPanel5.TabIndex = 1;
            // fennoRex8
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
            // horizontalScrollBar4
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
            // bottomPanel6
            this.bottomPanel6.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel6.Location = new System.Drawing.Point(4, 282);
            this.bottomPanel6.Name = "bottomPanel6";
            this.bottomPanel6.Size = new System.Drawing.Size(188, 4);
            this.bottomPanel6.TabIndex = 3;
            // topPanel6
            this.topPanel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel6.Location = new System.Drawing.Point(4, 0);
            this.topPanel6.Name = "topPanel6";
            this.topPanel6.Size = new System.Drawing.Size(188, 4);
            this.topPanel6.TabIndex = 2;
            // leftPanel6
            this.leftPanel6.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftPanel6.Location = new System.Drawing.Point(0, 0);
            this.leftPanel6.Name = "leftPanel6";
            this.leftPanel6.Size = new System.Drawing.Size(4, 286);
            this.leftPanel6.TabIndex = 1;
            // fennoRex10
            this.fennoRex10.ArrowDown = ((System.Drawing.Image)(resources.GetObject("fennoRex10.ArrowDown")));
            this.fennoRex10.ArrowUp = ((System.Drawing.Image)(resources.GetObject("fennoRex10.ArrowUp")));
            this.fennoRex10.DownArrovDown = ((System.Drawing.Image)(resources.GetObject("fennoRex10.DownArrovDown")));
            this.fennoRex10.DownArrovUp = ((System.Drawing.Image)(resources.GetObject("fennoRex10.DownArrovUp")));
            // This bar is configured the same as fennoRex8.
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
            // horizontalScrollBar6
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
            // bottomPanel7
            this.bottomPanel7.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel7.Location = new System.Drawing.Point(4, 282);
            this.bottomPanel7.Name = "bottomPanel7";
            this.bottomPanel7.Size = new System.Drawing.Size(188, 4);
            this.bottomPanel7.TabIndex = 3;
            // topPanel7
            this.topPanel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel7.Location = new System.Drawing.Point(4, 0);
            this.topPanel7.Name = "topPanel7";
            this.topPanel7.Size = new System.Drawing.Size(188, 4);
            this.topPanel7.TabIndex = 2;
            // leftPanel7
            this.leftPanel7.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftPanel7.Location = new System.Drawing.Point(0, 0);
            this.leftPanel7.Name = "leftPanel7";
            this.leftPanel7.Size = new System.Drawing.Size(4, 286);
            this.leftPanel7.TabIndex = 1;
            // fennoRex12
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
            // horizontalScrollBar8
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
            // bottomPanel8
            this.bottomPanel8.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel8.Location = new System.Drawing.Point(4, 282);
            this.bottomPanel8.Name = "bottomPanel8";
            this.bottomPanel8.Size = new System.Drawing.Size(188, 4);
            this.bottomPanel8.TabIndex = 3;
            // topPanel8
            this.topPanel8.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel8.Location = new System.Drawing.Point(4, 0);
            this.topPanel8.Name = "topPanel8";
            this.topPanel8.Size = new System.Drawing.Size(188, 4);
            this.topPanel8.TabIndex = 2;
            // leftPanel8
            this.leftPanel8.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftPanel8.Location = new System.Drawing.Point(0, 0);
            this.leftPanel8.Name = "leftPanel8";
            this.leftPanel8.Size = new System.Drawing.Size(4, 286);
            this.leftPanel8.TabIndex = 1;
            // devicePictures
            this.devicePictures.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.devicePictures.ImageSize = new System.Drawing.Size(71, 87);
            this.devicePictures.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("devicePictures.ImageStream")));
            // Black is treated as transparent in this list, while the two preview lists use
            // Color.Transparent.
            this.devicePictures.TransparentColor = System.Drawing.Color.Black;
            // panelDeviceInfo
            this.panelDeviceInfo.BackColor = System.Drawing.Color.Black;
            // deviceOptions is added before deviceInfo, so deviceOptions is frontmost in the
            // panel's z-order. Neither is docked here.
            this.panelDeviceInfo.Controls.Add(deviceOptions);
            this.panelDeviceInfo.Controls.Add(deviceInfo);
            this.panelDeviceInfo.Name = "panelDeviceInfo";
            this.panelDeviceInfo.TabIndex = 55;
            // Same 782 width as panelExplorer, but 400 high against panelExplorer's 533.
            this.panelDeviceInfo.Size = new Size(782, 400);

            // Hidden at start. Because it is added to m_Middle first below, it sits in front of
            // panelExplorer and the profile container whenever it is made visible.
            this.panelDeviceInfo.Visible = false;
            // deviceOptions
            this.deviceOptions.mediaDBCollection = null;
            this.deviceOptions.Name = "deviceOptions";
            this.deviceOptions.profileCustomData = null;
            this.deviceOptions.TabIndex = 1;
            // deviceInfo
            this.deviceInfo.DeviceGeneric = null;
            this.deviceInfo.Name = "deviceInfo";
            this.deviceInfo.TabIndex = 0;
            // The same field as this.imageListDefaultPreviews, assigned without the prefix. It
            // holds 65 × 65 images at 24-bit depth, with size and depth set before the stream.
            imageListDefaultPreviews.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            imageListDefaultPreviews.ImageSize = new System.Drawing.Size(65, 65);
            imageListDefaultPreviews.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListDefaultPreviews.ImageStream")));
            imageListDefaultPreviews.TransparentColor = System.Drawing.Color.Transparent;

            // The form background comes from the resource key "$this.BackgroundImage". It shows
            // through every panel above that set BackColor to Transparent.
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            // The three top-level panels are added to m_Middle in this order: device info,
            // explorer, profile contents. The earliest added is frontmost, so the device panel
            // covers the others when shown. At start only panelExplorer is visible, since the
            // other two are hidden.
            this.m_Middle.Controls.Add(this.panelDeviceInfo);

            this.m_Middle.Controls.Add(this.panelExplorer);
            this.m_Middle.Controls.Add(this.profileContentsContainer);

            // Title-bar buttons live on m_TopMid and m_TopLeft. Their Click events are routed to
            // this form's pictureButton methods, including sync, settings, help and the window
            // controls.
            this.m_TopMid.SyncButton.Click += new System.EventHandler(this.pictureButtonSync_Click);
            // Profile add and remove buttons live on m_TopLeft, while the rest of the title-bar
            // buttons are on m_TopMid.
            this.m_TopLeft.RemoveProfileButton.Click += new System.EventHandler(this.pictureButtonDeleteProfile_Click);
            this.m_TopLeft.AddProfileButton.Click += new System.EventHandler(this.pictureButtonAddProfile_Click);
            this.m_TopMid.SettingsButton.Click += new System.EventHandler(this.pictureButtonSetting_Click);
            this.m_TopMid.HelpButton.Click += new System.EventHandler(this.pictureButtonHelp_Click);
            // Minimize, maximize, restore and close each have a separate handler, so the window's
            // response to each button lies entirely in those methods.
            this.m_TopMid.MinimizeButton.Click += new System.EventHandler(this.pictureButtonMinimize_Click);
            this.m_TopMid.MaximizeButton.Click += new System.EventHandler(this.pictureButtonMaximize_Click);
            this.m_TopMid.RestoreButton.Click += new System.EventHandler(this.pictureButtonRestore_Click);
            this.m_TopMid.CloseButton.Click += new System.EventHandler(this.pictureButtonClose_Click);

            // Drag-enter and drop on m_MidLeft arrive through its DragEnterExt and DragDropExt
            // events, and the form handles them in panelDragAndDrop_DragEnter and
            // panelDragAndDrop_DragDrop.
            this.m_MidLeft.DragEnterExt += new System.Windows.Forms.DragEventHandler(this.panelDragAndDrop_DragEnter);
            this.m_MidLeft.DragDropExt += new System.Windows.Forms.DragEventHandler(this.panelDragAndDrop_DragDrop);

            // The window icon is read from the same resource set as everything above, under
            // "$this.Icon". The cast throws if that key holds something other than an Icon.
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            // StartPosition only matters when the form is first shown, so it must be set before
            // then, as it is here, for the window to open centred on the screen.
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            // The form's own KeyDown handler. Whether keys typed while a child control has focus
            // reach it first depends on KeyPreview, which this method leaves as it is.
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DesktopWindow_KeyDown);
            // Closing uses a CancelEventHandler, so DesktopWindow_Closing can set Cancel to keep
            // the window open.
            this.Closing += new CancelEventHandler(this.DesktopWindow_Closing);
            // Load is raised before the form is first shown, so wiring it here works only if this
            // method runs before the form is displayed.
            this.Load += new System.EventHandler(this.DesktopWindow_Load);

            // Resumes each panel with false, which re-enables layout without forcing an immediate
            // pass. The docking set up above is applied on the next layout rather than at this
            // call.
            this.panelExplorer.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.profileContentsContainer.ResumeLayout(false);
            this.panelContact.ResumeLayout(false);
            this.panelVideo.ResumeLayout(false);
            this.panelMusic.ResumeLayout(false);
            this.panelPicture.ResumeLayout(false);
            this.panelInstruction.ResumeLayout(false);
            this.panelDeviceInfo.ResumeLayout(false);

            // The form is resumed last, matching the SuspendLayout made on it after all its
            // panels, which closes the ten suspend/resume pairs opened at the start.
            this.ResumeLayout(false);

        }
    }
}
