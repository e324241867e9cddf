/*
 * A skinned main window built on the scale-9 form base, configured from an XML node and reached
 * through a lazily created single instance. InitializeFromXmlNode lets the base build the skin,
 * takes four of its sections by position as specific section types, sets size limits and then runs
 * the panel and general setup. CreateParams fixes the native window and class styles used when the
 * handle is created. The Load handler finishes the work that needs a live window: it lays the
 * window out and then runs the post-initialisation step.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Xml;
using Container;
using TreeContainer;
using Grid;
using SlingShotGUI.Tools.Scale9;

namespace SlingShotGUI
{
    public partial class DesktopWindowSkinned : Scale9Form
    {
        #region Win32 Api

        /// <summary>
        /// Win32 window style bits, OR-ed together in CreateParams below; CS_DBLCLKS is a class
        /// style that makes Windows send double-click messages to the window.
        /// </summary>
        private const int WS_CLIPCHILDREN = 0x2000000;
        private const int WS_MINIMIZEBOX = 0x20000;
        private const int WS_MAXIMIZEBOX = 0x10000;
        private const int WS_SYSMENU = 0x080000;
        private const int WS_BORDER = 0x00800000;
        private const int WS_THICKFRAME = 0x040000;
        private const int CS_DBLCLKS = 0x8;
        private const int WM_NCACTIVATE = 0x0086;
        private const int WM_ERASEBKGND = 0x14;
        private const int WM_SETTINGCHANGE = 0x1A;

        private const int SPI_SETWORKAREA = 47;
        private const int SPI_SETDRAGFULLWINDOWS = 37;
        private const int SPIF_UPDATEINIFILE = 0x1;
        private const int SPIF_SENDWININICHANGE = 0x2;

        /// <summary>
        /// P/Invoke for the Win32 SystemParametersInfo call. SetLastError = true lets
        /// Marshal.GetLastWin32Error read the failure code after a call that returns zero, and
        /// CharSet.Auto picks the Unicode entry point on current Windows.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int SystemParametersInfo(
          int uAction, int uParam, string lpvParam, int fuWinIni);
        #endregion


        #region Class Members
        /// <summary>
        /// Backing field for Instance; it stays null until the first read of Instance creates the
        /// form.
        /// </summary>
        private static DesktopWindowSkinned _instance = null;
        /// <summary>
        /// Typed views of four skin sections, assigned in InitializeFromXmlNode and null until that
        /// method has succeeded. Code that touches them before then sees null.
        /// </summary>
        SlingShotGUI.Tools.Scale9.Scale9ButtonListSection m_TopLeft;
        SlingShotGUI.Tools.Scale9.Scale9MediaDevicesSection m_MidLeft;
        SlingShotGUI.Tools.Scale9.Scale9ProfileListSection m_TopMid;
        SlingShotGUI.Tools.Scale9.Scale9WorkspaceSection m_Middle;
        #endregion


        #region Updated After Upgrade March 2007 Members
        private MediaSelector mediaSelector;
        private DeviceSelector deviceSelector;
        private ProfileSelector profileSelector;
        private BindSelector bindSelector;
        private System.Windows.Forms.Panel panelExplorer;
        private TreeContainer.BottomPanel bottomPanel1;
        private TreeContainer.TopPanel topPanel1;
        private TreeContainer.LeftPanel leftPanel1;
        private FennoRex.FennoRex fennoRex1;
        private TreeContainer.BottomPanel bottomPanel2;
        private TreeContainer.TopPanel topPanel2;
        private TreeContainer.LeftPanel leftPanel2;
        private FennoRex.FennoRex fennoRex3;
        private TreeContainer.BottomPanel bottomPanel3;
        private TreeContainer.TopPanel topPanel3;
        private TreeContainer.LeftPanel leftPanel3;
        private FennoRex.FennoRex fennoRex4;
        private TreeContainer.BottomPanel bottomPanel4;
        private TreeContainer.TopPanel topPanel4;
        private TreeContainer.LeftPanel leftPanel4;
        private FennoRex.FennoRex fennoRex6;
        private System.Windows.Forms.ImageList defaultPreviewImagesForListView;
        private Container.TalvetraContainer profileContentsContainer;
        private ExplorerPanel.TalvetraExplorerPanel explorerHeader;
        private System.Windows.Forms.Panel panel2;
        private FileBrowser.FileBrowserCtrl fileBrowserCtrl;
        private Container.TalvetraSplitter talvetraSplitter2;
        private System.Windows.Forms.ContextMenu contextMenuDropDown;
        private System.Windows.Forms.MenuItem menuItemCheckForUpdates;
        private System.Windows.Forms.MenuItem menuItemSupport;
        private System.Windows.Forms.MenuItem menuItemAbout;
        private FileManager.FileManager fileManager2;
        private Grid.TalvetraGridEx gridProfilePicture;
        private Grid.TalvetraGridEx gridProfileMusic;
        private Grid.TalvetraGridEx gridProfileVideo;
        private Grid.TalvetraGridEx gridProfileContact;
        private Grid.TalvetraGridEx explorerGrid;
        private System.Windows.Forms.Panel panelPicture;
        private BelnoTix.HorizontalScrollBar horizontalScrollBar1;
        private FennoRex.FennoRex fennoRex2;
        private Grid.ListViewEx listViewEx1;
        private ButtonsEx.BitmapButton bitmapButton1;
        private ButtonsEx.BitmapButton bitmapButton2;
        private ButtonsEx.BitmapButton bitmapButton3;
        private ButtonsEx.BitmapButton bitmapButton4;
        private FennoRex.FennoRex fennoRex5;
        private BelnoTix.HorizontalScrollBar horizontalScrollBar2;
        private TreeContainer.BottomPanel bottomPanel5;
        private TreeContainer.TopPanel topPanel5;
        private TreeContainer.LeftPanel leftPanel5;
        private System.Windows.Forms.Panel panelMusic;
        private BelnoTix.HorizontalScrollBar horizontalScrollBar3;
        private FennoRex.FennoRex fennoRex7;
        private Grid.ListViewEx listViewEx2;
        private ButtonsEx.BitmapButton bitmapButton5;
        private ButtonsEx.BitmapButton bitmapButton6;
        private ButtonsEx.BitmapButton bitmapButton7;
        private ButtonsEx.BitmapButton bitmapButton8;
        private FennoRex.FennoRex fennoRex8;
        private BelnoTix.HorizontalScrollBar horizontalScrollBar4;
        private TreeContainer.BottomPanel bottomPanel6;
        private TreeContainer.TopPanel topPanel6;
        private TreeContainer.LeftPanel leftPanel6;
        private System.Windows.Forms.Panel panelVideo;
        private BelnoTix.HorizontalScrollBar horizontalScrollBar5;
        private FennoRex.FennoRex fennoRex9;
        private Grid.ListViewEx listViewEx3;
        private ButtonsEx.BitmapButton bitmapButton9;
        private ButtonsEx.BitmapButton bitmapButton10;
        private ButtonsEx.BitmapButton bitmapButton11;
        private ButtonsEx.BitmapButton bitmapButton12;
        private FennoRex.FennoRex fennoRex10;
        private BelnoTix.HorizontalScrollBar horizontalScrollBar6;
        private TreeContainer.BottomPanel bottomPanel7;
        private TreeContainer.TopPanel topPanel7;
        private TreeContainer.LeftPanel leftPanel7;
        private System.Windows.Forms.Panel panelContact;
        private BelnoTix.HorizontalScrollBar horizontalScrollBar7;
        private FennoRex.FennoRex fennoRex11;
        private Grid.ListViewEx listViewEx4;
        private ButtonsEx.BitmapButton bitmapButton13;
        private ButtonsEx.BitmapButton bitmapButton14;
        private ButtonsEx.BitmapButton bitmapButton15;
        private ButtonsEx.BitmapButton bitmapButton16;
        private FennoRex.FennoRex fennoRex12;
        private BelnoTix.HorizontalScrollBar horizontalScrollBar8;
        private TreeContainer.BottomPanel bottomPanel8;
        private TreeContainer.TopPanel topPanel8;
        private TreeContainer.LeftPanel leftPanel8;
        private Container.TalvetraSplitter talvetraSplitterContact;
        private TreeContainer.TalvetraTreeGrid talvetraTreeGridContact;
        private FileManager.FileManager fileManagerMusic;
        private Container.TalvetraSplitter talvetraSplitterMusic;
        private TreeContainer.TalvetraTreeGrid talvetraTreeGridMusic;
        private FileManager.FileManager fileManagerPicture;
        private Container.TalvetraSplitter talvetraSplitterPicture;
        private TreeContainer.TalvetraTreeGrid talvetraTreeGridPicture;
        private FileManager.FileManager fileManagerVideo;
        private Container.TalvetraSplitter talvetraSplitterVideo;
        private TreeContainer.TalvetraTreeGrid talvetraTreeGridVideo;
        private FileManager.FileManager fileManagerContact;
        #endregion


        /// <summary>
        /// The first get creates the form and later gets return the same object, so every caller
        /// shares one window and one set of sections.
        /// </summary>
        public static DesktopWindowSkinned Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new DesktopWindowSkinned();
                }
                return _instance;
            }
        }


        /// <summary>
        /// Returns false at once, leaving the sections unassigned, when the base cannot build the
        /// skin from the node. Otherwise it assigns the sections, applies the size limits, runs
        /// setup and returns true.
        /// </summary>
        public override bool InitializeFromXmlNode(XmlNode n, string TempPath)
        {
            if (!base.InitializeFromXmlNode(n, TempPath))
            {
                return false;
            }

            // Each explicit cast throws InvalidCastException if the section at that position is of
            // another type, so the skin must put these section types at these positions. If
            // GetSection returns null, the cast yields null and no error is raised here.
            m_TopLeft = (SlingShotGUI.Tools.Scale9.Scale9ButtonListSection)GetSection(Scale9Section.ScaleSection.TopLeft);
            m_MidLeft = (SlingShotGUI.Tools.Scale9.Scale9MediaDevicesSection)GetSection(Scale9Section.ScaleSection.MidLeft);
            m_TopMid = (SlingShotGUI.Tools.Scale9.Scale9ProfileListSection)GetSection(Scale9Section.ScaleSection.TopMid);
            m_Middle = (SlingShotGUI.Tools.Scale9.Scale9WorkspaceSection)GetSection(Scale9Section.ScaleSection.Middle);

            // Sets the smallest size the user can shrink the window to, 800 by 640 pixels, before
            // SetMaximumSize applies the upper limit.
            this.MinimumSize = new Size(800, 640);
            SetMaximumSize();

            // Panel setup runs before the general initialize step, and both run only after the
            // four sections above are assigned and the size limits are set.
            InitializePanels();
            initialize();

            return true;
        }

        private System.Windows.Forms.Panel panelInstruction;
        private VelraLor.LabelsEx.LanguageLabel labelCaption;
        private VelraLor.LabelsEx.LanguageLabel labelInstruction1;
        private System.Windows.Forms.Label labelMarker3;
        private System.Windows.Forms.Label labelMarker2;
        private System.Windows.Forms.Label labelMarker1;
        private VelraLor.LabelsEx.LanguageLabel labelInstruction3;
        private VelraLor.LabelsEx.LanguageLabel labelInstruction2;
        private System.Windows.Forms.ImageList devicePictures;
        private System.Windows.Forms.Panel panelDeviceInfo;
        private VelraLor.DeviceInfo.DeviceInfo deviceInfo;
        private System.Windows.Forms.ImageList imageListDefaultPreviews;
        private VelraLor.DeviceOptions.DeviceOptions deviceOptions;

        /// <summary>
        /// WinForms reads this property when it creates the native handle. The style is assigned,
        /// not OR-ed, so any style bits the base set are replaced. The result has no WS_CAPTION
        /// bit; the frame, system menu and minimise and maximise boxes come only from the bits
        /// listed.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;

                // Worked value: 0x2000000 | 0x800000 | 0x80000 | 0x40000 | 0x20000 | 0x10000 =
                // 0x28F0000. WS_CLIPCHILDREN keeps the parent from painting over its child
                // controls, and WS_THICKFRAME gives a frame the user can drag to resize.
                cp.Style = WS_BORDER | WS_THICKFRAME | WS_SYSMENU |
                   WS_MINIMIZEBOX | WS_MAXIMIZEBOX | WS_CLIPCHILDREN;
                // The class style is also replaced outright, leaving only CS_DBLCLKS, so double
                // clicks arrive as double-click messages rather than as two single clicks.
                cp.ClassStyle = CS_DBLCLKS;
                return cp;
            }
        }

        private void DesktopWindow_Load(object sender, EventArgs e)
        {
            // Load is raised once, just before the form is first shown and after its handle
            // exists. Work that needs a live window belongs here rather than in
            // InitializeFromXmlNode. The panels added after the skin's sections are laid out here
            // at the window's size; OnSizeChanged lays them out again only when the size changes.
            ResizeWindow();
            // Runs after ResizeWindow, so the post-initialisation step works on panels that are
            // already laid out at the window's first size.
            postInitialize();
        }
    }
}
