/*
 * This form is a borderless wizard that walks the user from picking audio files on the computer to
 * copying them onto a removable flash drive. Nine full-size page controls share one area, and
 * activatePage shows exactly one at a time. On load, the form lists devices, notes whether it was
 * launched from a flash drive, removes any existing profiles and shows either the welcome page or
 * the first page. Files are found by an automatic scan of My Music or of hand-picked folders,
 * chosen on the selection page, and a target drive is picked on the summary page. From there,
 * postSummary builds a fresh profile and sync points its media group at the drive and starts the
 * engine's calculation. Engine callbacks then start synchronization, drive one progress bar, and
 * finish on the complete page or close the form; isSyncingStarted, gotoMainScreen,
 * currentDeviceProfile and the two media groups carry state between these steps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using ButtonsEx;
using VelraLor;
using SlingShot;
using TalleMex;
using TalleMex.DeviceManager;
using TalleMex.Engine;
using TalleMex.Engine.DeviceProfiles;
using TalleMex.Engine.EngineParts;
using TalleMex.Engine.Exceptions;
using TalleMex.Engine.MediaGroups;
using TalleMex.Engine.Notifications;
using TalleMex.Media;
using TalleMex.Media.Exceptions;
using TalleMex.Media.IDS;
using TalleMex.Media.MediaDBs;
using TalleMex.Media.Pathes;
using TalleMex.Util;
using TalleMex.Util.Localization;
using TalleMex.Util.Xml;
using SlingShotMusicPlugIn.MusicPlugInWizardPages;
using Microsoft.Win32;

namespace SlingShotMusicPlugIn
{
  /// <summary>
  /// Music Plug-in wizard implementation.
  /// </summary>
  public class MusicPlugInWizardEx : Form
  {
    /// <summary>
    /// Settings key for the welcome page's "show again" checkbox, stored as the text of a bool; the
    /// constructor reads it and every exit path writes it back before closing or moving on.
    /// </summary>
    private const string ShowAgainWelcomeScreenBranchId = "ShowAgainWelcomeScreen";
    /// <summary>
    /// Window style bits that CreateParams assigns in place of the base style, not OR-ed into it.
    /// </summary>
    private const int WS_CLIPCHILDREN = 0x2000000;
    private const int WS_MINIMIZEBOX = 0x20000;
    private const int WS_MAXIMIZEBOX = 0x10000;
    private const int WS_SYSMENU = 0x80000;
    /// <summary>
    /// Class style that lets the window receive double-click messages.
    /// </summary>
    private const int CS_DBLCLKS = 8;

    #region Data Members

    private AppEngine appEngine;
    private DeviceProfile currentDeviceProfile;
    /// <summary>
    /// Decides how appEngine_onProgress reads notifications: false means the calculation phase,
    /// true means synchronization. startSyncing sets it just before starting sync, and it is
    /// cleared when sync ends or fails to start.
    /// </summary>
    private bool isSyncingStarted = false;
    /// <summary>
    /// Total length of the synchronization phase, taken from NotificationInitSynchronization and
    /// used as the divisor for the upper 70 percent of the bar.
    /// </summary>
    private int syncingStepCount;
    private int syncingAbsolutePosition;
    /// <summary>
    /// Running sum of calculation step lengths since the last NotificationInitCalculation.
    /// </summary>
    private int calculationAbsolutePosition = 0;
    private int calculationStepCount = 0;
    /// <summary>
    /// When true, closing the form asks for confirmation unless the complete page is showing; paths
    /// that have already saved settings set it false so Close goes through silently.
    /// </summary>
    private static bool confirmExit = true;
    /// <summary>
    /// Set once a sync has run or failed to start, so Go Back and Cancel on the summary page return
    /// to the main page instead of the selection or first page; a new search clears it.
    /// </summary>
    private bool gotoMainScreen = false;
    /// <summary>
    /// Percent of the shared progress bar given to calculation; synchronization fills the remaining
    /// 70.
    /// </summary>
    private const int MAX_CALCULATION_PROGRESS = 30;
    /// <summary>
    /// Group from the computer's individual audio DB to the device. Its target is set only just
    /// before calculation and set back to null when synchronization ends.
    /// </summary>
    private MediaGroup m_PC2DeviceMG;
    private MediaGroup PC2DeviceMG { get { return m_PC2DeviceMG; } }
    private Panel panelUp;    
    private FirstScreen firstScreen;
    private MainScreen mainScreen;
    private SyncSummaryScreen deviceOptionScreen;
    private SelectionScreen selectionScreen;
    private CompleteScreen completeScreen;    
    private System.ComponentModel.IContainer components;
    private static string LowSpaceMessage { get { return Localizer.GetString("LowSpaceMessage"); } }
    private static string DeviceDisconnectedMessage { get { return Localizer.GetString("DeviceDisconnectedMessage"); } }
    private static string ConfirmClosingWindow { get { return Localizer.GetString("ConfirmClosingWindow"); } }
    private static string ConfirmCancelScanning { get { return Localizer.GetString("ConfirmCancelScanning"); } }
    private static string WarningText { get { return Localizer.GetString("WarningText"); } }
    private static string ErrorText { get { return Localizer.GetString("ErrorText"); } }
    private static string DeviceEjectedMessage { get { return Localizer.GetString("DeviceEjectedMessage"); } }
    private Panel panelControl;    
    private ScanningScreen scanningScreen;
    private SyncScreen syncScreen;

    /// <summary>
    /// Reverse group, device to computer. postSummary sets it to null; it is only filled when sync
    /// finds a group whose source is null.
    /// </summary>
    private MediaGroup m_Device2PCMG;
    private MediaGroup Device2PCMG { get { return m_Device2PCMG; } }
    private WelcomeScreen welcomeScreen;
    private BitmapButton bitmapButtonClose;
    private BitmapButton bitmapButtonMinimize;

    /// <summary>
    /// Set by the close button during sync, so the end-of-sync handler closes the form instead of
    /// showing the complete page.
    /// </summary>
    private bool endSyncingAndCloseApplication = false;
    private BrowsingScreen browsingScreen;

    /// <summary>
    /// Grows by 0.001 with every scanner UI update and feeds the scan progress curve; reset to 0 at
    /// the start of each scan.
    /// </summary>
    private double scanPositionArg;
    private Scanner scanner;
    /// <summary>
    /// X of -1 means no drag is in progress; a mouse press on the top strip stores the press point
    /// here.
    /// </summary>
    private Point mousePosition = new Point(-1, -1);
    private BitmapButton bitmapButtonMenu;
    private ContextMenu contextMenu;
    private MenuItem menuItemHelp;
    private MenuItem menuItemGuide;
    private MenuItem menuItemReset;
        
    /// <summary>
    /// True when the executable's drive letter matched an active flash drive at load; deviceOption
    /// then requires that drive to still be connected.
    /// </summary>
    private bool startedFromFlashCard = false;
    /// <summary>
    /// Lower-cased first character of the executable's directory; always compared against
    /// lower-cased drive letters.
    /// </summary>
    private char driveLetter;
    #endregion

    #region Delegates
    /// <summary>
    /// Delegates passed to Control.Invoke so that closing and page switching run on the thread that
    /// owns the window.
    /// </summary>
    private delegate void CloseDelegate();
    private delegate void SetVisibleDelegate(UserControl page);
    #endregion

    #region Properties
    /// <summary>
    /// Get or set the flag to confirm the game closing.
    /// </summary>
    public static bool ConfirmExit
    {
      get
      {
        return confirmExit;
      }

      set
      {
        confirmExit = value;
      }
    }
    #endregion

    #region Event Handling

    /// <summary>
    /// Maps engine notifications onto one bar. Calculation fills 0–30: with stepCount 200 and 100
    /// reached, 30*100/200 = 15. Synchronization fills 30–100: 50 of 100 gives 70*50/100 + 30 = 65.
    /// Integer division truncates, and multiplying first keeps small fractions from becoming 0.
    /// </summary>
    private void appEngine_onProgress(DeviceProfile profile, NotificationGeneric notification)
    {
      if (!isSyncingStarted)
      {
        NotificationInitCalculation notifInitCalc = notification as NotificationInitCalculation;
        if (notifInitCalc != null)
        {
          calculationStepCount = notifInitCalc.stepCount;
          calculationAbsolutePosition = 0;

          // A new calculation restarts the bar at zero.
          syncScreen.UpdateProgressBarPosition(0);
        }

        NotificationNextStepCalculation notifNextStep = notification as NotificationNextStepCalculation;
        if (notifNextStep != null)
        {
          calculationAbsolutePosition += notifNextStep.stepLength;

          syncScreen.UpdateProgressBarPosition((MAX_CALCULATION_PROGRESS * calculationAbsolutePosition) / calculationStepCount);
        }
      }

      if (isSyncingStarted)
      {
        NotificationInitSynchronization notifInitSync = notification as NotificationInitSynchronization;
        if (notifInitSync != null)
        {
          syncingStepCount = notifInitSync.stepCount;
          syncingAbsolutePosition = 0;

          // Synchronization starts the bar where the calculation share ended.
          syncScreen.UpdateProgressBarPosition(MAX_CALCULATION_PROGRESS);
        }

        NotificationNextStepSynchronization notifNextStep = notification as NotificationNextStepSynchronization;
        if (notifNextStep != null)
        {          
          syncingAbsolutePosition += notifNextStep.stepLength;

          syncScreen.UpdateProgressBarPosition(((70 * syncingAbsolutePosition) / syncingStepCount) + MAX_CALCULATION_PROGRESS);
        }

        NotificationItemsSyncronizationResult notifSyncItemsResult = notification as NotificationItemsSyncronizationResult;
        if (notifSyncItemsResult != null)
        {
          // The synced count goes to both the main and complete pages, so whichever is shown after
          // sync has it.
          mainScreen.UpdateSyncedItemsCount(notifSyncItemsResult.SynchronizedItemsCount);
          completeScreen.UpdateSyncedItemsCount(notifSyncItemsResult.SynchronizedItemsCount);   
        }
        NotificationError notifError = notification as NotificationError;
        if (notifError != null)
        {
          // Only an upload failure is handled here: the user is told the device is gone and the
          // active profile's sync is aborted. Other notified errors are left alone.
          if (notifError.error is CanNotUploadException)
          {
            MessageBox.Show(this, DeviceDisconnectedMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            AppEngine.instance.abortSynchronizingForActiveProfile();
          }
        }
      }
    }

    /// <summary>
    /// Any calculation error is reported through Program.CheckError, and then startSyncing is
    /// called either way.
    /// </summary>
    private void appEngine_onEndCalculation(DeviceProfile devProf, Exception error)
    {
      Program.CheckError(this, error);
      startSyncing();
    }

    /// <summary>
    /// Runs when the engine finishes or aborts synchronization. A SynchonizerException is treated
    /// as a disconnected device and not reported; other errors go to CheckError. The media groups
    /// are then detached from the device DB and the profile is saved. Finally the form either
    /// closes, when the close button asked for it, or moves to the complete page.
    /// </summary>
    private void appEngine_onEndSynchronization(DeviceProfile devProf, Exception error)
    {
      isSyncingStarted = false;

      try
      {
        if (error != null)
          throw error;
      }
      catch (SynchonizerException)
      {
        // device is disconnected
      }
      catch (Exception ex)
      {
        Program.CheckError(this, ex);
      }

      // remove sync media groups
      Exception syncError = null;

      // Clearing the device-side end leaves the group pointing nowhere until the next sync sets a
      // drive again; a null end is also how sync recognises each group when it has to look them
      // up.
      m_PC2DeviceMG.targetDBId = null;
      appEngine.updateMediaGroup(m_PC2DeviceMG, ref syncError, false);

      if (m_Device2PCMG != null)
      {
        m_Device2PCMG.sourceDBId = null;
        appEngine.updateMediaGroup(m_Device2PCMG, ref syncError, false);
      }

      syncError = null;
      appEngine.saveActiveProfile(ref syncError, false);
      Program.CheckError(this, syncError);

      if (endSyncingAndCloseApplication)
      {
        //here before endling app save current checkbox state for "ShowAgainWelcomeScreen"
        XmlConfig.writeSettingsBranchValue(MusicPlugInWizardEx.ShowAgainWelcomeScreenBranchId, welcomeScreen.ShowAgain.ToString());
        XmlConfig.saveConfig();
        ConfirmExit = false;
        // Close goes through Invoke so it runs on the thread that owns the form's window.
        Invoke(new CloseDelegate(Close));
      }
      else
      {
        this.gotoMainScreen = true;
        activatePage(completeScreen);
      }
    }

    /// <summary>
    /// Acts only on failure: it shows the main page and marks that back navigation should return
    /// there.
    /// </summary>
    public void appEngine_onStartCalculation(DeviceProfile devProf, Exception error)
    {
      if (error != null)
      {
        this.gotoMainScreen = true;
        activatePage(mainScreen);
      }
    }

    /// <summary>
    /// On success the sync page is shown; on failure the sync flag is cleared and the main page is
    /// shown.
    /// </summary>
    public void appEngine_onStartSynchronization(DeviceProfile devProf, Exception error)
    {
      if (error == null)
      {
        activatePage(syncScreen);
      }
      else
      {
        isSyncingStarted = false;
        this.gotoMainScreen = true;
        activatePage(mainScreen);
      }
    }
    #endregion

    #region Initialization

    /// <summary>
    /// Subscribes the five engine callbacks on the shared AppEngine instance; it runs after
    /// InitializeComponent because the handlers use the page controls.
    /// </summary>
    void SetEventHandlersForAppEngine()
    {
      appEngine.onProgress += new EventsAndDelegates.onProgressDelegate(appEngine_onProgress);
      appEngine.onEndCalculation += new EventsAndDelegates.onEndCalculationDelegate(appEngine_onEndCalculation);
      appEngine.onEndSynchronization += new EventsAndDelegates.onEndSynchronizationDelegate(appEngine_onEndSynchronization);
      appEngine.onStartCalculation += new EventsAndDelegates.onStartCalculationDelegate(appEngine_onStartCalculation);
      appEngine.onStartSynchronization += new EventsAndDelegates.onStartSynchronizationDelegate(appEngine_onStartSynchronization);
    }

    public MusicPlugInWizardEx()
    {
      InitializeComponent();
      appEngine = AppEngine.instance;
      SetEventHandlersForAppEngine();

      // The welcome screen's "show next time" choice, as the exit paths saved it.
      System.Xml.XmlNode showAgain = XmlConfig.getSettingsBranch(ShowAgainWelcomeScreenBranchId);
      if (showAgain != null)
      {
        // Convert.ToBoolean accepts "True"/"False" in any case, which matches what bool.ToString
        // wrote, and throws FormatException for other text.
        welcomeScreen.ShowAgain = Convert.ToBoolean(showAgain.InnerText);
      }
    }

    /// <summary>
    /// Replaces the window style instead of adding to it, so no caption or frame bits survive; the
    /// top strip and its buttons take their place.
    /// </summary>
    protected override CreateParams CreateParams
    {
      get
      {
        CreateParams p = base.CreateParams;
            p.Style = WS_CLIPCHILDREN
                     | WS_MINIMIZEBOX
                     | WS_MAXIMIZEBOX
                     | WS_SYSMENU;
            p.ClassStyle = CS_DBLCLKS;
        return p;
      }
    }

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

    /// <summary>
    /// Builds the 850x600 borderless form. A 32-pixel top strip holds the menu, minimize and close
    /// buttons and the drag handlers. Below it sit nine page controls, all at (0,32) and 850x568,
    /// wired to this form's handlers. The main and complete pages' onExit go to
    /// welcomeScreen_onExit. Three of the pages are not hidden here; Load's first activatePage
    /// hides them.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MusicPlugInWizardEx));
      this.panelUp = new System.Windows.Forms.Panel();
      this.panelControl = new System.Windows.Forms.Panel();
      this.bitmapButtonMenu = new ButtonsEx.BitmapButton(this.components);
      this.bitmapButtonMinimize = new ButtonsEx.BitmapButton(this.components);
      this.bitmapButtonClose = new ButtonsEx.BitmapButton(this.components);
      this.firstScreen = new SlingShotMusicPlugIn.MusicPlugInWizardPages.FirstScreen();
      this.mainScreen = new SlingShotMusicPlugIn.MusicPlugInWizardPages.MainScreen();
      this.deviceOptionScreen = new SlingShotMusicPlugIn.MusicPlugInWizardPages.SyncSummaryScreen();
      this.selectionScreen = new SlingShotMusicPlugIn.MusicPlugInWizardPages.SelectionScreen();
      this.scanningScreen = new SlingShotMusicPlugIn.MusicPlugInWizardPages.ScanningScreen();
      this.syncScreen = new SlingShotMusicPlugIn.MusicPlugInWizardPages.SyncScreen();
      this.welcomeScreen = new SlingShotMusicPlugIn.MusicPlugInWizardPages.WelcomeScreen();
      this.browsingScreen = new SlingShotMusicPlugIn.MusicPlugInWizardPages.BrowsingScreen();
      this.completeScreen = new SlingShotMusicPlugIn.MusicPlugInWizardPages.CompleteScreen();
      this.contextMenu = new System.Windows.Forms.ContextMenu();
      this.menuItemHelp = new System.Windows.Forms.MenuItem();
      this.menuItemGuide = new System.Windows.Forms.MenuItem();
      this.menuItemReset = new System.Windows.Forms.MenuItem();
      this.panelUp.SuspendLayout();
      this.panelControl.SuspendLayout();
      this.SuspendLayout();
      // 
      // panelUp
      // 
      this.panelUp.BackColor = System.Drawing.Color.Black;
      this.panelUp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelUp.BackgroundImage")));
      this.panelUp.Controls.Add(this.panelControl);
      this.panelUp.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelUp.Location = new System.Drawing.Point(0, 0);
      this.panelUp.Name = "panelUp";
      this.panelUp.Size = new System.Drawing.Size(850, 32);
      this.panelUp.TabIndex = 0;
      this.panelUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mouseUp);
      this.panelUp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mouseMove);
      this.panelUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseDown);
      // 
      // panelControl
      // 
      this.panelControl.BackColor = System.Drawing.Color.Transparent;
      this.panelControl.Controls.Add(this.bitmapButtonMenu);
      this.panelControl.Controls.Add(this.bitmapButtonMinimize);
      this.panelControl.Controls.Add(this.bitmapButtonClose);
      this.panelControl.Location = new System.Drawing.Point(772, 5);
      this.panelControl.Name = "panelControl";
      this.panelControl.Size = new System.Drawing.Size(72, 24);
      this.panelControl.TabIndex = 3;
      // 
      // bitmapButtonMenu
      // 
      this.bitmapButtonMenu.BackColor = System.Drawing.Color.Transparent;
      this.bitmapButtonMenu.Image = ((System.Drawing.Image)(resources.GetObject("bitmapButtonMenu.Image")));
      this.bitmapButtonMenu.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("bitmapButtonMenu.ImageButtonDisabled")));
      this.bitmapButtonMenu.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("bitmapButtonMenu.ImageButtonMouseDown")));
      this.bitmapButtonMenu.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapButtonMenu.ImageButtonMouseEnter")));
      this.bitmapButtonMenu.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("bitmapButtonMenu.ImageButtonNormal")));
      this.bitmapButtonMenu.Location = new System.Drawing.Point(3, 0);
      this.bitmapButtonMenu.Name = "bitmapButtonMenu";
      this.bitmapButtonMenu.Size = new System.Drawing.Size(21, 21);
      this.bitmapButtonMenu.TabIndex = 13;
      this.bitmapButtonMenu.Click += new System.EventHandler(this.bitmapButtonMenu_Click);
      // 
      // bitmapButtonMinimize
      // 
      this.bitmapButtonMinimize.BackColor = System.Drawing.Color.Transparent;
      this.bitmapButtonMinimize.Image = ((System.Drawing.Image)(resources.GetObject("bitmapButtonMinimize.Image")));
      this.bitmapButtonMinimize.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("bitmapButtonMinimize.ImageButtonDisabled")));
      this.bitmapButtonMinimize.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("bitmapButtonMinimize.ImageButtonMouseDown")));
      this.bitmapButtonMinimize.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapButtonMinimize.ImageButtonMouseEnter")));
      this.bitmapButtonMinimize.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("bitmapButtonMinimize.ImageButtonNormal")));
      this.bitmapButtonMinimize.Location = new System.Drawing.Point(27, 0);
      this.bitmapButtonMinimize.Name = "bitmapButtonMinimize";
      this.bitmapButtonMinimize.Size = new System.Drawing.Size(21, 21);
      this.bitmapButtonMinimize.TabIndex = 12;
      this.bitmapButtonMinimize.Text = "Minimize";
      this.bitmapButtonMinimize.Click += new System.EventHandler(this.bitmapButtonMinimize_Click);
      // 
      // bitmapButtonClose
      // 
      this.bitmapButtonClose.BackColor = System.Drawing.Color.Transparent;
      this.bitmapButtonClose.Image = ((System.Drawing.Image)(resources.GetObject("bitmapButtonClose.Image")));
      this.bitmapButtonClose.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("bitmapButtonClose.ImageButtonDisabled")));
      this.bitmapButtonClose.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("bitmapButtonClose.ImageButtonMouseDown")));
      this.bitmapButtonClose.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapButtonClose.ImageButtonMouseEnter")));
      this.bitmapButtonClose.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("bitmapButtonClose.ImageButtonNormal")));
      this.bitmapButtonClose.Location = new System.Drawing.Point(51, 0);
      this.bitmapButtonClose.Name = "bitmapButtonClose";
      this.bitmapButtonClose.Size = new System.Drawing.Size(21, 21);
      this.bitmapButtonClose.TabIndex = 11;
      this.bitmapButtonClose.Text = "Close";
      this.bitmapButtonClose.Click += new System.EventHandler(this.bitmapButtonClose_Click);
      // 
      // firstScreen
      // 
      this.firstScreen.BackColor = System.Drawing.SystemColors.Control;
      this.firstScreen.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("firstScreen.BackgroundImage")));
      this.firstScreen.Location = new System.Drawing.Point(0, 32);
      this.firstScreen.Name = "firstScreen";
      this.firstScreen.Size = new System.Drawing.Size(850, 568);
      this.firstScreen.TabIndex = 1;
      this.firstScreen.Visible = false;
      this.firstScreen.onAutoScan += new SlingShotMusicPlugIn.MusicPlugInWizardPages.FirstScreen.AutoScanDelegate(this.firstScreen_onAutoScan);
      this.firstScreen.onManual += new SlingShotMusicPlugIn.MusicPlugInWizardPages.FirstScreen.ManualDelegate(this.firstScreen_onManual);
      // 
      // mainScreen
      // 
      this.mainScreen.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mainScreen.BackgroundImage")));
      this.mainScreen.Location = new System.Drawing.Point(0, 32);
      this.mainScreen.Name = "mainScreen";
      this.mainScreen.Size = new System.Drawing.Size(850, 568);
      this.mainScreen.TabIndex = 2;
      this.mainScreen.Visible = false;
      this.mainScreen.onExit += new SlingShotMusicPlugIn.MusicPlugInWizardPages.MainScreen.ExitDelegate(this.welcomeScreen_onExit);
      this.mainScreen.onSync += new SlingShotMusicPlugIn.MusicPlugInWizardPages.MainScreen.SyncDelegate(this.mainScreen_onSync);
      this.mainScreen.onUpgrade += new SlingShotMusicPlugIn.MusicPlugInWizardPages.MainScreen.UpgradeDelegate(this.onUpgrade);
      this.mainScreen.onNewSearch += new SlingShotMusicPlugIn.MusicPlugInWizardPages.MainScreen.NewSearchDelegate(this.mainScreen_onNewSearch);
      // 
      // deviceOptionScreen
      // 
      this.deviceOptionScreen.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("deviceOptionScreen.BackgroundImage")));
      this.deviceOptionScreen.Location = new System.Drawing.Point(0, 32);
      this.deviceOptionScreen.Name = "deviceOptionScreen";
      this.deviceOptionScreen.Size = new System.Drawing.Size(850, 568);
      this.deviceOptionScreen.SongsCount = 0;
      this.deviceOptionScreen.TabIndex = 3;
      this.deviceOptionScreen.Visible = false;
      this.deviceOptionScreen.onSync += new SlingShotMusicPlugIn.MusicPlugInWizardPages.SyncSummaryScreen.SyncDelegate(this.deviceOptionScreen_onSync);
      this.deviceOptionScreen.onCancel += new SlingShotMusicPlugIn.MusicPlugInWizardPages.SyncSummaryScreen.CancelDelegate(this.deviceOptionScreen_onCancel);
      this.deviceOptionScreen.onGoBack += new SlingShotMusicPlugIn.MusicPlugInWizardPages.SyncSummaryScreen.GoBackDelegate(this.deviceOptionScreen_onGoBack);
      // 
      // selectionScreen
      // 
      this.selectionScreen.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("selectionScreen.BackgroundImage")));
      this.selectionScreen.Location = new System.Drawing.Point(0, 32);
      this.selectionScreen.Name = "selectionScreen";
      this.selectionScreen.Size = new System.Drawing.Size(850, 568);
      this.selectionScreen.TabIndex = 5;
      this.selectionScreen.Visible = false;
      this.selectionScreen.onCancel += new SlingShotMusicPlugIn.MusicPlugInWizardPages.SelectionScreen.CancelDelegate(this.selectionScreen_onCancel);
      this.selectionScreen.onContinue += new SlingShotMusicPlugIn.MusicPlugInWizardPages.SelectionScreen.ContinueDelegate(this.selectionScreen_onContinue);
      this.selectionScreen.onGoBack += new SlingShotMusicPlugIn.MusicPlugInWizardPages.SelectionScreen.GoBackDelegate(this.selectionScreen_onGoBack);
      // 
      // scanningScreen
      // 
      this.scanningScreen.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("scanningScreen.BackgroundImage")));
      this.scanningScreen.Location = new System.Drawing.Point(0, 32);
      this.scanningScreen.Name = "scanningScreen";
      this.scanningScreen.Size = new System.Drawing.Size(850, 568);
      this.scanningScreen.TabIndex = 8;
      this.scanningScreen.onStop += new SlingShotMusicPlugIn.MusicPlugInWizardPages.ScanningScreen.StopDelegate(this.scanningScreen_onStop);
      // 
      // syncScreen
      // 
      this.syncScreen.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("syncScreen.BackgroundImage")));
      this.syncScreen.Location = new System.Drawing.Point(0, 32);
      this.syncScreen.Name = "syncScreen";
      this.syncScreen.Size = new System.Drawing.Size(850, 568);
      this.syncScreen.TabIndex = 9;
      this.syncScreen.onStop += new SlingShotMusicPlugIn.MusicPlugInWizardPages.SyncScreen.StopDelegate(this.syncScreen_onStop);
      // 
      // welcomeScreen
      // 
      this.welcomeScreen.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("welcomeScreen.BackgroundImage")));
      this.welcomeScreen.Location = new System.Drawing.Point(0, 32);
      this.welcomeScreen.Name = "welcomeScreen";
      this.welcomeScreen.ShowAgain = true;
      this.welcomeScreen.Size = new System.Drawing.Size(850, 568);
      this.welcomeScreen.TabIndex = 10;
      this.welcomeScreen.Visible = false;
      this.welcomeScreen.onExit += new SlingShotMusicPlugIn.MusicPlugInWizardPages.WelcomeScreen.ExitDelegate(this.welcomeScreen_onExit);
      this.welcomeScreen.onOK += new SlingShotMusicPlugIn.MusicPlugInWizardPages.WelcomeScreen.OKDelegate(this.welcomeScreen_onOK);
      // 
      // browsingScreen
      // 
      this.browsingScreen.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("browsingScreen.BackgroundImage")));
      this.browsingScreen.Location = new System.Drawing.Point(0, 32);
      this.browsingScreen.Name = "browsingScreen";
      this.browsingScreen.Size = new System.Drawing.Size(850, 568);
      this.browsingScreen.TabIndex = 11;
      this.browsingScreen.onCancel += new SlingShotMusicPlugIn.MusicPlugInWizardPages.SelectionScreen.CancelDelegate(this.browsingScreen_onCancel);
      this.browsingScreen.onContinue += new SlingShotMusicPlugIn.MusicPlugInWizardPages.SelectionScreen.ContinueDelegate(this.browsingScreen_onContinue);
      this.browsingScreen.onGoBack += new SlingShotMusicPlugIn.MusicPlugInWizardPages.SelectionScreen.GoBackDelegate(this.browsingScreen_onGoBack);
      // 
      // completeScreen
      // 
      this.completeScreen.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("completeScreen.BackgroundImage")));
      this.completeScreen.Location = new System.Drawing.Point(0, 32);
      this.completeScreen.Name = "completeScreen";
      this.completeScreen.Size = new System.Drawing.Size(850, 568);
      this.completeScreen.TabIndex = 2;
      this.completeScreen.Visible = false;
      this.completeScreen.onExit += new SlingShotMusicPlugIn.MusicPlugInWizardPages.CompleteScreen.ExitDelegate(this.welcomeScreen_onExit);
      // 
      // contextMenu
      // 
      this.contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemHelp,
            this.menuItemGuide,
            this.menuItemReset});
      // 
      // menuItemHelp
      // 
      this.menuItemHelp.Index = 0;
      this.menuItemHelp.OwnerDraw = true;
      this.menuItemHelp.Text = "Help";
      this.menuItemHelp.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItemHelp_DrawItem);
      this.menuItemHelp.Click += new System.EventHandler(this.menuItemHelp_Click);
      this.menuItemHelp.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItemHelp_MeasureItem);
      // 
      // menuItemGuide
      // 
      this.menuItemGuide.Index = 1;
      this.menuItemGuide.OwnerDraw = true;
      this.menuItemGuide.Text = "Quick Start Guide";
      this.menuItemGuide.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItemHelp_DrawItem);
      this.menuItemGuide.Click += new System.EventHandler(this.menuItemGuide_Click);
      this.menuItemGuide.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItemHelp_MeasureItem);
      // 
      // menuItemReset
      // 
      this.menuItemReset.Index = 2;
      this.menuItemReset.OwnerDraw = true;
      this.menuItemReset.Text = "Reset all warning messages";
      this.menuItemReset.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItemHelp_DrawItem);
      this.menuItemReset.Click += new System.EventHandler(this.menuItemReset_Click);
      this.menuItemReset.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItemHelp_MeasureItem);
      // 
      // MusicPlugInWizardEx
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(850, 600);
      this.Controls.Add(this.selectionScreen);
      this.Controls.Add(this.deviceOptionScreen);
      this.Controls.Add(this.syncScreen);
      this.Controls.Add(this.welcomeScreen);
      this.Controls.Add(this.scanningScreen);
      this.Controls.Add(this.mainScreen);
      this.Controls.Add(this.firstScreen);
      this.Controls.Add(this.completeScreen);
      this.Controls.Add(this.browsingScreen);
      this.Controls.Add(this.panelUp);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "MusicPlugInWizardEx";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Talvetra Mobile Tunes";
      this.Closing += new System.ComponentModel.CancelEventHandler(this.MusicPlugInWizardEx_Closing);
      this.Load += new System.EventHandler(this.MusicPlugInWizardEx_Load);
      this.LocationChanged += new System.EventHandler(this.MusicPlugInWizardEx_LocationChanged);
      this.panelUp.ResumeLayout(false);
      this.panelControl.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    #region Initialise Methods
    /// <summary>
    /// Compares free megabytes on the selected drive with the active profile's audio size. For
    /// example, a 700 MB profile and 512 MB free gives false. With no drive selected it returns
    /// false.
    /// </summary>
    private bool enoughSpace()
    {
      bool enough = false;

      Exception error = null;
      ProfileSize profileSize = appEngine.getActiveProfileSize(ref error, false, MediaTypeFlags.Audio);
      Program.CheckError(this, error);

      SyncSummaryScreen.DeviceDisplay displayDevice = deviceOptionScreen.GetSelectedDevice();

      if (displayDevice != null)
      {
        error = null;
        double deviceFreeSpace = appEngine.getDeviceFreeSpaceMB(displayDevice.DeviceId, ref error, false);
        enough = (deviceFreeSpace >= profileSize.sizeMB);
      }

      return enough;
    }

    /// <summary>
    /// The low-space question is skipped when the selection page's AutoFill is on. Answering No
    /// returns to the summary page without starting sync, and isSyncingStarted stays false.
    /// </summary>
    private void startSyncing()
    {
      if (!enoughSpace() && !selectionScreen.AutoFill)
      {
        if (DialogResult.No == MessageBox.Show(this, LowSpaceMessage, WarningText, MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
        {
          activatePage(deviceOptionScreen);
          return;
        }
      }
      
      // The flag must be set before starting, so the first sync notifications are read as sync
      // steps and not calculation steps.
      isSyncingStarted = true;
      appEngine.startSynchronizationForActiveProfileN();
    }
    #endregion

    #region Private Methods
    private void setUnvisiblePage(UserControl page)
    {
      page.Visible = false;
    }

    /// <summary>
    /// page.Invoke runs setVisiblePage on the thread that owns the page's handle, so activatePage
    /// works from engine callbacks too.
    /// </summary>
    private void setVisiblePageInvoke(UserControl page)
    {
      object[] args = new object[] { page };

      page.Invoke(new SetVisibleDelegate(this.setVisiblePage), args);
    }

    private void setUnvisiblePageInvoke(UserControl page)
    {
      object[] args = new object[] { page };

      page.Invoke(new SetVisibleDelegate(this.setUnvisiblePage), args);
    }

    /// <summary>
    /// Hides all nine pages; activatePage relies on this list covering every page.
    /// </summary>
    private void setUnvisibleAllPages()
    {
      setUnvisiblePageInvoke(welcomeScreen);
      setUnvisiblePageInvoke(firstScreen);
      setUnvisiblePageInvoke(mainScreen);
      setUnvisiblePageInvoke(scanningScreen);
      setUnvisiblePageInvoke(selectionScreen);
      setUnvisiblePageInvoke(deviceOptionScreen);
      setUnvisiblePageInvoke(syncScreen);
      setUnvisiblePageInvoke(browsingScreen);
      setUnvisiblePageInvoke(completeScreen);
    }

    /// <summary>
    /// Progress follows 95*(1 - e^(-a/5)), since (e^-a)^0.2 = e^(-a/5). After 1000 updates (a=1)
    /// the bar reads 17, and after 5000 it reads 60. The bar approaches 95 but never reaches it;
    /// 100 is set only on completion.
    /// </summary>
    private void scanner_OnUpdateUI(string currentDirectory)
    {
      scanningScreen.UpdateScanFilesInfo(currentDirectory);
      scanPositionArg += 0.001;
      double position = ((1 - Math.Pow(Math.Exp(-scanPositionArg), 0.2)) * 95);
      scanningScreen.UpdateProgressBarPosition((int)position);      
    }

    private void scanner_OnScanComplete(MediaItemCollectionDisplay items)
    {     
      // The stop and close buttons are disabled while the results load into the selection page,
      // then enabled again.
      scanningScreen.UpdateProgressBarPosition(100);
      scanningScreen.SetButtonStopEnabled(false);
      bitmapButtonClose.Enabled = false;
      
      // The selection page gets its own clone of the scanner's collection.
      MediaItemCollectionDisplay itemsClone = (MediaItemCollectionDisplay)items.Clone();      
      selection(itemsClone);      
      activatePage(selectionScreen);

      bitmapButtonClose.Enabled = true;
      scanningScreen.SetButtonStopEnabled(true);
    }

    /// <summary>
    /// A new Scanner is created for every scan, limited to four audio extensions, given each
    /// location in order, and started.
    /// </summary>
    private void scan(ArrayList scanneredLocations)
    {
      scanner = new Scanner();
      // The scanner raises its events on its own thread; the pages are updated on the form's.
      scanner.OnUpdateUI += delegate(string currentDirectory)
        { BeginInvoke(new Scanner.UpdateUIDelegate(scanner_OnUpdateUI), currentDirectory); };
      scanner.OnScanComplete += delegate(MediaItemCollectionDisplay items)
        { BeginInvoke(new Scanner.ScanCompleteDelegate(scanner_OnScanComplete), items); };
      // Restarts the progress curve from 0 for this scan.
      scanPositionArg = 0;

      scanningScreen.UpdateProgressBarPosition(0);

      scanner.AddFilterExtension(".mp3");
      scanner.AddFilterExtension(".wma");
      scanner.AddFilterExtension(".m4a");
      scanner.AddFilterExtension(".ogg");      

      foreach (string scanPath in scanneredLocations)
      {
        scanner.AddLocation(scanPath);
      }

      scanner.Scan();
    }

    private void selection(MediaItemCollectionDisplay mediaItems)
    {
      selectionScreen.SetMediaCollection(mediaItems);
    }

    /// <summary>
    /// Creates an engine media group, fills in both DB ends, name and media types, and stores it;
    /// any engine error is thrown as is.
    /// </summary>
    private MediaGroup createMediaGroup(MediaDBId sourceMediaDBId, MediaDBId targetMediaDBId, string displayName, MediaTypeFlags mediaTypeFlags)
    {
      Exception error = null;
      MediaGroup mediaGroup = appEngine.createMediaGroup(ref error, false);
      if (error != null)
        throw error;

      mediaGroup.sourceDBId = sourceMediaDBId;
      mediaGroup.targetDBId = targetMediaDBId;
      mediaGroup.displayName = displayName;
      mediaGroup.mediaTypeFlags = mediaTypeFlags;

      error = null;

      appEngine.updateMediaGroup(mediaGroup, ref error, false);

      if (error != null)
        throw error;

      return mediaGroup;
    }

    /// <summary>
    /// Returns the first individual DB whose supported types are exactly Audio, as an equality test
    /// rather than a flag test; null when none match.
    /// </summary>
    private MediaDBDisplay getAudioIndividualMediaDB()
    {
      MediaDBDisplay result = null;

      Exception error = null;

      MediaDBDisplayCollection mediaDBDisplayCollection = appEngine.requestIndividualMediaDBs(ref error, false);

      if (error != null)
        throw error;

      foreach (MediaDBDisplay mediaDBDisplay in mediaDBDisplayCollection.MediaDBs)
      {
        if (mediaDBDisplay.supportedMediaTypes == MediaTypeFlags.Audio)
        {
          result = mediaDBDisplay;
          break;
        }
      }

      return result;
    }

    private void updatePrefs(ArrayList prefs)
    {
      Exception syncError = null;
      appEngine.updateActiveProfilePrefs(ref syncError, false, prefs);
      if (syncError != null)
        throw syncError;
    }

    /// <summary>
    /// Looks through the device's DBs for an audio-only DB whose GUID equals one fixed value; null
    /// when none match.
    /// </summary>
    private MediaDBDisplay getMyMusicMediaDB(DeviceIdGeneric deviceId)
    {
      MediaDBDisplay result = null;

      Exception error = null;

      MediaDBDisplayCollection mediaDBDisplayCollection = appEngine.requestMediaDBs(ref error, false, deviceId);

      if (error != null)
        throw error;

      foreach (MediaDBDisplay mediaDBDisplay in mediaDBDisplayCollection.MediaDBs)
      {
        if (mediaDBDisplay.supportedMediaTypes == MediaTypeFlags.Audio)
        {
          if (mediaDBDisplay.mediaDBId.guid.CompareTo(new Guid("04238D19-783D-48ff-BD17-FF693B87F1E6")) == 0)
          {
            // my music
            result = mediaDBDisplay;
            break;
          }
        }
      }

      return result;
    }

    /// <summary>
    /// Rebuilds the single working profile from the selection page. Any earlier profile is
    /// deactivated and removed, a new one is added and made active, and each chosen file becomes an
    /// individual item. A computer-to-device group with no target is created, item and collection
    /// choices are set, and the profile is saved. currentDeviceProfile is assigned only after every
    /// step succeeded.
    /// </summary>
    private void postSummary(bool convertAllSongsToMP3)
    {
      // Converters are set up with the negated flag: true here means not all songs are forced to
      // MP3.
      MediaManager.initializeConverters(!convertAllSongsToMP3);

      Exception error = null;

      if (currentDeviceProfile != null)
      {
        // The profile is deactivated before it is removed; a failure at either step is thrown.
        AppEngine.instance.setActiveProfile(null, ref error, false);
        if (error == null)
        {
          appEngine.removeProfile(currentDeviceProfile, ref error, false);
          if (error != null)
            throw error;

          currentDeviceProfile = null;
        }
        else
          throw error;
      }

      error = null;
      DeviceProfile deviceProfile = appEngine.addProfile("TalvetraSlingShot Music Plug-in Profile", ref error, false);
      if (error != null)
        throw error;

      error = null;
      appEngine.setActiveProfile(deviceProfile, ref error, false);
      if (error != null)
        throw error;
            		        
      ArrayList filesArray = selectionScreen.GetPaths();
      foreach (string filePath in filesArray)
      {
        error = null;
        appEngine.addNewIndividualItem(ref error, false, filePath);
        if (error != null)
          throw error;
      }

      // This is the individual audio DB that now holds the files just added.
      MediaDBDisplay individualMediaDBDisplay = getAudioIndividualMediaDB();

      m_PC2DeviceMG = createMediaGroup(individualMediaDBDisplay.mediaDBId, null, "MusicPC2FlashCard", MediaTypeFlags.Audio);
      m_Device2PCMG = null;

      error = null;

      ArrayList profilePrefs = appEngine.requestMediaDBMediaCollections(ref error, false, individualMediaDBDisplay);
      if (error != null)
        throw error;

      // A collection counts as selected when any one of its items is chosen; for example, three
      // items with one chosen marks the whole collection selectedToSync.
      foreach (MediaCollectionDisplay mediaCollectionDisplay in profilePrefs)
      {
        bool isCollectionSelected = false;
        foreach (MediaCollectionItemDisplay item in mediaCollectionDisplay.items)
        {
          // Each item's native path is read as a file system path to ask the selection page
          // whether that file was chosen.
          if (selectionScreen.GetUserChoice(((PathFileSystem)item.location.nativePath).devicePath))
            item.userChoice = UserChoice.selectedToSync;
          else
            item.userChoice = UserChoice.notSelectedToSync;

          if (item.userChoice == UserChoice.selectedToSync)
            isCollectionSelected = true;
        }

        if (isCollectionSelected)
          mediaCollectionDisplay.userChoice = UserChoice.selectedToSync;
        else
          mediaCollectionDisplay.userChoice = UserChoice.notSelectedToSync;
      }

      updatePrefs(profilePrefs);

      error = null;
      AppEngine.instance.saveActiveProfile(ref error, false);
      if (error != null)
        throw error;

      currentDeviceProfile = deviceProfile;
    }

    /// <summary>
    /// Shows the song count and refills the drive list from the active flash drives. When the app
    /// was launched from a flash drive, that drive must still be present. Otherwise the user sees
    /// an ejection message and the process kills itself, so nothing after that point runs.
    /// </summary>
    private void deviceOption()
    {
      deviceOptionScreen.SongsCount = selectionScreen.GetResultItemsCount();

      Exception syncError = null;
      SortedList devices = AppEngine.instance.getActiveDevices(DeviceType.FlashDrive, ref syncError, false);

      if (syncError != null)
        throw syncError;

      if (startedFromFlashCard)
      {
        //check that the flash drive the application was started from is still connected
        bool isComeMemoryCard = true;
        foreach (DictionaryEntry item in devices)
        {
          DeviceIdGeneric deviceId = (DeviceIdGeneric)item.Key;

          DeviceFlashDrive flashDrive = appEngine.getDevice(deviceId, ref syncError, false) as DeviceFlashDrive;
          if (syncError != null)
            throw syncError;

          if (flashDrive != null && Char.ToLower(flashDrive.getDriveLetter()) == this.driveLetter)
          {
            isComeMemoryCard = false;
            break;
          }
        }
        if (isComeMemoryCard)
        {
          MessageBox.Show(this, DeviceEjectedMessage, ErrorText, MessageBoxButtons.OK, MessageBoxIcon.Error);
          TalleMex.Util.ProcUtil.KillAll();
          Process.GetCurrentProcess().Kill();
        }
      }

      deviceOptionScreen.ClearDevices();
      foreach (DictionaryEntry item in devices)
      {
        DeviceIdGeneric deviceId = (DeviceIdGeneric)item.Key;
        string driveLetterString = item.Value.ToString();
        // Each entry's value text is shown next to the device ID on the summary page.
        deviceOptionScreen.AddMemoryCard(new SyncSummaryScreen.DeviceDisplay(deviceId, driveLetterString));
      }
    }

    /// <summary>
    /// Prepares the selected drive and starts calculation; with no drive selected it goes straight
    /// to the complete page. When MP3-only conversion is chosen, the device is limited to MP3
    /// before the media groups are pointed at it.
    /// </summary>
    private void sync(bool convertAllSongsToMP3)
    {
      SyncSummaryScreen.DeviceDisplay deviceDisplay = deviceOptionScreen.GetSelectedDevice();

      if (deviceDisplay != null)
      {
        DeviceIdGeneric deviceId = deviceDisplay.DeviceId;

        Exception syncError = null;
        AppEngine.instance.initializeDevice(deviceId, ref syncError, false);
        if (syncError != null)
          throw syncError;
        DeviceGeneric device;
        if (convertAllSongsToMP3)
        {
            device = TalleMex.DeviceManager.DeviceManager.Instance.GetDevice(deviceId);
            if (device != null)
            {
                device.setSupportedMediaFormatsMP3Only();
            }
        }
       

        DeviceIdGeneric computerId = deviceId;

        syncError = null;

        // When no group is held, existing groups are identified by their null end: null source
        // means device to computer, null target means computer to device.
        if (PC2DeviceMG == null)
        {
          MediaGroupCollection mediaGroupCollection = appEngine.requestMediaGroups(ref syncError, false);
          foreach (MediaGroup mediaGroup in mediaGroupCollection.MediaGroups)
          {
            if (mediaGroup.sourceDBId == null)
              m_Device2PCMG = mediaGroup;

            if (mediaGroup.targetDBId == null)
              m_PC2DeviceMG = mediaGroup;
          }
        }


        MediaDBDisplayCollection mediaDBDisplayCollection = appEngine.requestMediaDBs(ref syncError, false, computerId, MediaTypeFlags.Audio);

        // The first audio DB the engine reports for the device becomes the sync target.
        MediaDBDisplay deviceMediaDBDisplay = (MediaDBDisplay) mediaDBDisplayCollection.MediaDBs[0];

        if (Device2PCMG != null)
        {
          // The reverse group, when present, is set to user-choice mode and takes the device DB as
          // its source.
          Device2PCMG.mediaGroupType = MediaGroupType.UserChoiced;
          Device2PCMG.sourceDBId = deviceMediaDBDisplay.mediaDBId;
          appEngine.updateMediaGroup(Device2PCMG, ref syncError, false);
        }

        PC2DeviceMG.targetDBId = deviceMediaDBDisplay.mediaDBId;
        appEngine.updateMediaGroup(PC2DeviceMG, ref syncError, false);

        AppEngine.instance.startCalculatingForActiveProfileN();
      }
      else
      {
        this.gotoMainScreen = true;
        activatePage(completeScreen);
      }
    }

    /// <summary>
    /// Clears the selection and removes the working profile, deactivating it first; errors are
    /// thrown.
    /// </summary>
    private void newSearch()
    {
      selectionScreen.ClearPage();

      Exception error = null;
      AppEngine.instance.setActiveProfile(null, ref error, false);

      if (error == null)
      {
        appEngine.removeProfile(currentDeviceProfile, ref error, false);
        if (error != null)
          throw error;

        currentDeviceProfile = null;
      }
      else
        throw error;
    }

    private void setVisiblePage(UserControl page)
    {
      bool isVisible = true;

      page.Visible = isVisible;
    }

    private bool isVisiblePage(UserControl page)
    {
      bool isVisible = true;

      return page.Visible == isVisible;
    }

    /// <summary>
    /// Does nothing when the page is already visible; otherwise it hides every page, then shows the
    /// requested one.
    /// </summary>
    private void activatePage(UserControl page)
    {
      if (!isVisiblePage(page))
      {
        setUnvisibleAllPages();
        setVisiblePageInvoke(page);        
      }
    }
    #endregion

    #region Ui Event Handling    
    /// <summary>
    /// Gets the root path of the volume that holds the My Music folder.
    /// </summary>
    public static string GetSystemVolumePath()
    {
      string returnValue = string.Empty;

      string myMusicPath = PathGenerator.GetMyMusic();
      if (myMusicPath.Length > 0)
      {
        returnValue = String.Format("{0}:\\", myMusicPath[0]);
      }

      return returnValue;
    }

    private void firstScreen_onAutoScan()
    {
      activatePage(scanningScreen);
      ArrayList scanPaths = new ArrayList();
      scanPaths.Add(PathGenerator.GetMyMusic());
      scan(scanPaths);
    }

    private void selectionScreen_onContinue()
    {
      deviceOption();
      
      activatePage(deviceOptionScreen);
    }

    /// <summary>
    /// Moves the window by the distance between the pointer and the press point, both relative to
    /// the strip, so the grabbed spot stays under the pointer. For example, pressing at (100,10)
    /// and moving to (110,12) moves the form right 10 and down 2.
    /// </summary>
    private void mouseMove(object sender, MouseEventArgs e)
    {
      if (this.mousePosition.X != -1)
      {

        //set the difference between current position and the last position
        int x = e.X - this.mousePosition.X;
        int y = e.Y - this.mousePosition.Y;

        //the start location for the window
        this.Left += x;
        this.Top += y;
      }
    }

    private void mouseDown(object sender, MouseEventArgs e)
    {
      //store mouse location when the user click the main form
      this.mousePosition.X = e.X;
      this.mousePosition.Y = e.Y;
    }

    /// <summary>
    /// Only X is reset, because X alone marks whether a drag is active.
    /// </summary>
    private void mouseUp(object sender, MouseEventArgs e)
    {
      //set the value signifying the mouse is not in a drag state.
      this.mousePosition.X = -1;
    }

    /// <summary>
    /// Any device plug or unplug refreshes the drive list and repeats the ejection check.
    /// </summary>
    private void appEngine_onDeviceConnectedOrDisconnected(Exception error, DeviceType deviceType, ArrayList connectedDevices, ArrayList disconnectedDevices)
    {
      deviceOption();
    }

    /// <summary>
    /// Returns the first key of the sorted list of active computers, or null when there are none.
    /// </summary>
    private DeviceIdGeneric getComputerId()
    {
      DeviceIdGeneric result = null;

      Exception error = null;
      SortedList devices = AppEngine.instance.getActiveDevices(DeviceType.Computer, ref error, false);
      if (error != null)
        throw error;

      if (devices != null && devices.Count > 0)
        result = (DeviceIdGeneric)devices.GetKey(0);

      return result;
    }

    /// <summary>
    /// Startup order: list the computer and flash drives, detect a flash-drive launch, initialise
    /// the computer device, and remove all stored profiles so each run starts with none. Device
    /// events are then subscribed and registered, and the welcome or first page is shown.
    /// </summary>
    private void MusicPlugInWizardEx_Load(object sender, EventArgs e)
    {
      Exception error = null;
      appEngine.listDevices(ref error, false, DeviceType.Computer | DeviceType.FlashDrive);
      if (error != null)
        throw error;

      string directoryPath = PathGenerator.GetExecutableDirectory();

      if (directoryPath.Length > 0)
      {
        // Lower-cased so the comparison below ignores case.
        driveLetter = Char.ToLower(directoryPath[0]);
        SortedList devices = appEngine.getActiveDevices(DeviceType.FlashDrive, ref error, false);
       
            foreach (DictionaryEntry entry in devices)
            {
                DeviceIdGeneric deviceId = (DeviceIdGeneric)entry.Key;

                DeviceFlashDrive flashDrive = appEngine.getDevice(deviceId, ref error, false) as DeviceFlashDrive;
                if (error != null)
                    throw error;

                if (flashDrive != null && driveLetter == Char.ToLower(flashDrive.getDriveLetter()))
                {
                    startedFromFlashCard = true;
                    break;
                }
        }
      }      

      DeviceIdGeneric computerId = TalleMex.DeviceManager.DeviceManager.Instance.Computer.ID;
      if (computerId != null)
      {
        error = null;
        AppEngine.instance.initializeDevice(computerId, ref error, false);
        if (error != null)
          throw error;
      }

      error = null;
      DeviceProfileCollection deviceProfileCollection = appEngine.requestProfiles(ref error, false);
      if (error != null)
        throw error;

      if (deviceProfileCollection.profiles.Count > 0)
      {
        foreach (DeviceProfile deviceProfile in deviceProfileCollection.profiles)
        {
          error = null;
          appEngine.removeProfile(deviceProfile, ref error, false);
          if (error != null)
            throw error;
        }
      }

      // The handler is attached before registerDeviceEvents, so events raised right after
      // registration are not lost.
      AppEngine.instance.onDeviceConnectedOrDisconnected += new EventsAndDelegates.onDeviceConnectedOrDisconnectedDelegate(this.appEngine_onDeviceConnectedOrDisconnected);
      error = null;
      AppEngine.instance.registerDeviceEvents(ref error, false);
      if (error != null)
        throw error;

      // Show welcome screen
      if (this.welcomeScreen.ShowAgain)
      {
        this.activatePage(welcomeScreen);
      }
      else
      {
        this.activatePage(firstScreen);
      }
    }

    /// <summary>
    /// Removes the profile and clears gotoMainScreen, so later back navigation follows the
    /// selection path again.
    /// </summary>
    private void mainScreen_onNewSearch()
    {
      newSearch();

      this.gotoMainScreen = false;
      activatePage(firstScreen);
    }

    private void mainScreen_onSync()
    {
      deviceOption();
      activatePage(deviceOptionScreen);
    }

    private void selectionScreen_onGoBack()
    {
      selectionScreen.ClearPage();
      activatePage(firstScreen);
    }

    /// <summary>
    /// Returns to the main page after a sync, or to the selection page during the first pass.
    /// </summary>
    private void deviceOptionScreen_onGoBack()
    {
      if (this.gotoMainScreen)
      {
        activatePage(mainScreen);
      }
      else
      {
        activatePage(selectionScreen);
      }
    }

    private void onUpgrade()
    {
      // Hands a fixed address to Process.Start for the shell to open.
      Process.Start("www.migosoftware.example");
    }

    /// <summary>
    /// Closing is refused while the top buttons' panel is disabled. Otherwise, when ConfirmExit is
    /// on, the user is asked unless the complete page is showing, and then the working profile is
    /// removed.
    /// </summary>
    private void MusicPlugInWizardEx_Closing(object sender, CancelEventArgs e)
    {
      e.Cancel = !panelControl.Enabled;
      if (!e.Cancel && ConfirmExit)
      {
        if (!completeScreen.Visible)
        {
          if (DialogResult.No == MessageBox.Show(ConfirmClosingWindow, WarningText, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
          {
            e.Cancel = true;
            return;
          }
        }
        newSearch();       
      }
    }

    /// <summary>
    /// We hook into this function to intercept activate messages from new 
    /// instances of Music Plugin.  
    /// </summary>
    protected override void DefWndProc(ref Message m)
    {
      // Another launch of the app sends this message; this instance restores itself from
      // minimized, comes to the front and skips default handling.
      if (m.Msg == Program.ActivateSlingshotDesktopMessage)
      {
        // The instance of the app we are in was activated by another launch of the app.
        if (WindowState == FormWindowState.Minimized)
        {
          Show();
          WindowState = FormWindowState.Normal;
        }
        Activate();
        Focus();          
        return;
      }
      base.DefWndProc(ref m);
    }

    #endregion    

    /// <summary>
    /// Pauses the scanner thread while the user answers. On Yes, the thread is resumed so it can
    /// see Stop, then joined before settings are saved and the form closes without asking again. On
    /// No, scanning simply continues.
    /// </summary>
    private void scanningScreen_onStop()
    {
      if (scanner != null && scanner.IsScanning())
      {
        scanner.scannerThread.Suspend();        
        if (DialogResult.Yes == MessageBox.Show(ConfirmCancelScanning, WarningText, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
        {          
          scanner.scannerThread.Resume();
          scanner.Stop();
          scanner.scannerThread.Join();
          //here saving current state of checkbox ShowAgain welcome screen
          XmlConfig.writeSettingsBranchValue(MusicPlugInWizardEx.ShowAgainWelcomeScreenBranchId, welcomeScreen.ShowAgain.ToString());
          XmlConfig.saveConfig();
          ConfirmExit = false;
          Close();
        }
        else
          scanner.scannerThread.Resume();
      }
    }

    /// <summary>
    /// Blocks until the engine's abort completes; the end-of-sync callback then shows the complete
    /// page.
    /// </summary>
    private void syncScreen_onStop()
    {
      appEngine.abortSynchronizingAndWaitForActiveProfile();
    }

    private void bitmapButtonMinimize_Click(object sender, System.EventArgs e)
    {
      WindowState = FormWindowState.Minimized;
    }

    /// <summary>
    /// Scanning is sent to the stop prompt. Syncing is aborted and the close is left to the
    /// end-of-sync handler. Any other page saves settings and closes, which still goes through the
    /// Closing confirmation.
    /// </summary>
    private void bitmapButtonClose_Click(object sender, System.EventArgs e)
    {
      if (scanningScreen.Visible)
      {
        scanningScreen_onStop();        
      }
      else
        if (syncScreen.Visible)
        {
          endSyncingAndCloseApplication = true;
          appEngine.abortSynchronizingAndWaitForActiveProfile();
        }
        else
        {
          //here before endling app save current checkbox state for "ShowAgainWelcomeScreen"
          XmlConfig.writeSettingsBranchValue(MusicPlugInWizardEx.ShowAgainWelcomeScreenBranchId, welcomeScreen.ShowAgain.ToString());
          XmlConfig.saveConfig();
          Close();
        }
    }

    /// <summary>
    /// Shared exit for the welcome, main and complete pages: save the checkbox state, then close.
    /// </summary>
    private void welcomeScreen_onExit()
    {
      //here before endling app save current checkbox state for "ShowAgainWelcomeScreen"
      XmlConfig.writeSettingsBranchValue(MusicPlugInWizardEx.ShowAgainWelcomeScreenBranchId, welcomeScreen.ShowAgain.ToString());
      XmlConfig.saveConfig();
      Close();
    }

    private void welcomeScreen_onOK()
    {
      //here before going further save current checkbox state for "ShowAgainWelcomeScreen"
      XmlConfig.writeSettingsBranchValue(MusicPlugInWizardEx.ShowAgainWelcomeScreenBranchId, welcomeScreen.ShowAgain.ToString());
      XmlConfig.saveConfig();
      activatePage(firstScreen);
    }

    /// <summary>
    /// The sync page is shown and DoEvents lets it paint before postSummary and sync run on this
    /// thread.
    /// </summary>
    private void deviceOptionScreen_onSync()
    {
      syncScreen.UpdateProgressBarPosition(0);
      activatePage(syncScreen);
      Application.DoEvents();

      bool convertAllSongsToMP3 = deviceOptionScreen.ConvertAllSongsToMP3;
      postSummary(convertAllSongsToMP3);
      sync(convertAllSongsToMP3);
    }

    private void selectionScreen_onCancel()
    {
      activatePage(firstScreen);
    }

    /// <summary>
    /// Mirrors Go Back except that, before any sync, it returns to the first page.
    /// </summary>
    private void deviceOptionScreen_onCancel()
    {
      if (this.gotoMainScreen)
      {
        activatePage(mainScreen);
      }
      else
      {
        activatePage(firstScreen);
      }
    }

    private void MusicPlugInWizardEx_LocationChanged(object sender, EventArgs e)
    {      
    }

    private void firstScreen_onManual()
    {
      // The page is shown before Setup runs.
      activatePage(browsingScreen);
      browsingScreen.Setup();
    }

    private void browsingScreen_onCancel()
    {
      activatePage(firstScreen);
    }

    private void browsingScreen_onGoBack()
    {
      activatePage(firstScreen);
    }

    /// <summary>
    /// Scans only the folders picked on the browsing page.
    /// </summary>
    private void browsingScreen_onContinue()
    {
      activatePage(scanningScreen);
      ArrayList pathScan = browsingScreen.SelectedPaths;
      scan(pathScan);
    }

    /// <summary>
    /// Font and brushes shared by the owner-drawn menu items for drawing and measuring.
    /// </summary>
    private Font dropDownMenuFont = new Font(FontFamily.GenericSerif, 8, FontStyle.Regular);
    private Brush dropDownMenuBackGroundBrush = new SolidBrush(Color.FromArgb(244, 245, 255));
    private Brush dropDownMenuSelectedItemBackGroundBrush = new SolidBrush(Color.Silver);
   
    /// <summary>
    /// Shared by all three menu items. The background is silver only when an item is selected and
    /// enabled, disabled items get gray text, and text is centred vertically in the item's bounds.
    /// </summary>
    private void menuItemHelp_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
    {
      if (((int)e.State & (int)DrawItemState.Disabled) == (int)DrawItemState.Disabled)
      { 
        e.Graphics.FillRectangle(dropDownMenuBackGroundBrush, e.Bounds);
      }
      else if (((int)e.State & (int)DrawItemState.Selected) == (int)DrawItemState.Selected)
      {
        e.Graphics.FillRectangle(dropDownMenuSelectedItemBackGroundBrush, e.Bounds);
      }
      else
      {
        e.Graphics.FillRectangle(dropDownMenuBackGroundBrush, e.Bounds);
      }

      StringFormat sf = new StringFormat();
      sf.LineAlignment = StringAlignment.Center;

      if (((int)e.State & (int)DrawItemState.Disabled) == (int)DrawItemState.Disabled)
      {
        e.Graphics.DrawString(((MenuItem)sender).Text, dropDownMenuFont, Brushes.Gray, e.Bounds, sf);
      }
      else
      {
        e.Graphics.DrawString(((MenuItem)sender).Text, dropDownMenuFont, Brushes.Black, e.Bounds, sf);
      }      
    }    

    private void menuItemHelp_MeasureItem(object sender, System.Windows.Forms.MeasureItemEventArgs e)
    {
      SizeF size = e.Graphics.MeasureString(this.contextMenu.MenuItems[e.Index].Text, this.dropDownMenuFont);

      // The height is cast to int before scaling, so a text height of 12.5 gives 3*12/2 = 18
      // pixels.
      e.ItemHeight = 3 * (int)size.Height / 2;
      e.ItemWidth = (int)size.Width;
    }

    private void bitmapButtonMenu_Click(object sender, System.EventArgs e)
    {      
      // The offset is relative to the menu button and is wider when the reset item is present; for
      // example, a button at (3,0) and 21 high places the menu at (-160,16).
      int x = this.contextMenu.MenuItems.Contains(this.menuItemReset) ? this.bitmapButtonMenu.Location.X - 163 : this.bitmapButtonMenu.Location.X - 110;
      int y = this.bitmapButtonMenu.Location.Y + this.bitmapButtonMenu.Height - 5;
      
      Point p = new Point(x, y);
      contextMenu.Show(bitmapButtonMenu, p);
    }

    private void menuItemHelp_Click(object sender, System.EventArgs e)
    {
    }

    private void menuItemGuide_Click(object sender, System.EventArgs e)
    {
    }

    private void menuItemReset_Click(object sender, System.EventArgs e)
    {
      // The new value is written to the settings only on the next exit or OK that saves the
      // checkbox state.
      welcomeScreen.ShowAgain = true;
    }
  }
}
