/*
 * Starts the desktop application so that only one copy runs at a time. A named mutex decides
 * whether this process runs. If the mutex already exists, the process broadcasts a registered
 * window message to other applications and exits. Otherwise it sets the UI culture and the temp
 * and log paths, then creates the engine. Depending on licensing, it runs either the skinned main
 * form or the plug-in wizard. When the message loop ends, it closes the engine and releases the
 * mutex. It also provides DPI helpers that scale control fonts by dividing their point size by a
 * factor.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

using TalleMex.Engine;
using TalleMex.Util;
using TalleMex.Util.Localization;
using TalleMex.Util.Licensing;
using SlingShotGUI;
using SlingShotGUI.Tools.Scale9;
using System.Threading;
using System.Reflection;
using SlingShotMusicPlugIn;
using System.IO;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;

namespace SlingShot
{
    /// <summary>
    /// 應用程式的主要進入點。
    /// </summary>
    public class Program
    {
        #region Scale
		
		
		private const string ActivateSlingshotDesktopMessageName = "WM_ACTIVATE_SLINGSHOT_DESKTOP";
		private const string ApplicationUniqueMutexName = "SlingShotDesktopMutex";
		/// <summary>
		/// Cached id of the registered message. Zero means it is not registered yet, and
		/// RegisterWindowMessage also returns zero on failure, so a failed registration is retried
		/// on the next read.
		/// </summary>
		private static uint activateSlingshotDesktopMessage = 0;
		[DllImport("User32.dll", EntryPoint = "RegisterWindowMessage",
				 CharSet = CharSet.Auto, SetLastError = true)]
        private static extern UInt32 RegisterWindowMessage(String lpString);
		[DllImport("user32.dll", EntryPoint = "BroadcastSystemMessage", SetLastError = true)]
        private static extern int BroadcastSystemMessageRecipients(
						MessageBroadcastFlags dwFlags, ref MessageBroadcastRecipients lpdwRecipients, uint uiMessage,
						              IntPtr wParam, IntPtr lParam);
		[Flags]
		private enum MessageBroadcastFlags : uint
		{
			BSF_QUERY = 0x00000001,
			BSF_IGNORECURRENTTASK = 0x00000002,
			BSF_FLUSHDISK = 0x00000004,
			BSF_NOHANG = 0x00000008,
			BSF_POSTMESSAGE = 0x00000010,
			BSF_FORCEIFHUNG = 0x00000020,
			BSF_NOTIMEOUTIFNOTHUNG = 0x00000040,
			BSF_ALLOWSFW = 0x00000080,
			BSF_SENDNOTIFYMESSAGE = 0x00000100,
			BSF_RETURNHDESK = 0x00000200,
			BSF_LUID = 0x00000400
		}
		[Flags]
		private enum MessageBroadcastRecipients : uint
		{
			BSM_ALLCOMPONENTS = 0x00000000,
			BSM_VXDS = 0x00000001,
			BSM_NETDRIVER = 0x00000002,
			BSM_INSTALLABLEDRIVERS = 0x00000004,
			BSM_APPLICATIONS = 0x00000008,
			BSM_ALLDESKTOPS = 0x00000010
		}
		/// <summary>
		/// Registered on first read. RegisterWindowMessage returns the same id for the same string
		/// in every process, so separate instances agree on the value without sharing state.
		/// </summary>
		public static uint ActivateSlingshotDesktopMessage {
			get {
				if (activateSlingshotDesktopMessage == 0)
				    activateSlingshotDesktopMessage = RegisterWindowMessage(ActivateSlingshotDesktopMessageName);
				return activateSlingshotDesktopMessage;
			}
		}
		/// <summary>
		/// BSF_IGNORECURRENTTASK leaves this process out of the broadcast. BSF_POSTMESSAGE posts
		/// the message instead of waiting for replies. The recipient mask is passed by reference as
		/// the API requires. The method returns true only when the call reports a positive result.
		/// </summary>
		private static bool activateSlingshotDesktop() {

			MessageBroadcastRecipients recipients = MessageBroadcastRecipients.BSM_APPLICATIONS;
			return BroadcastSystemMessageRecipients(
						MessageBroadcastFlags.BSF_IGNORECURRENTTASK|MessageBroadcastFlags.BSF_POSTMESSAGE,
						ref recipients, ActivateSlingshotDesktopMessage,
						IntPtr.Zero, IntPtr.Zero) > 0;
		}
		
		/// <summary>
		/// Splash視窗
		/// </summary>
        private static SplashWindow splashWindow = null;

		/// <summary>
		/// 偵測並處理異常
		/// </summary>
		/// <param name="owner">異常視窗的Owner</param>
		/// <param name="e">異常</param>
        public static void CheckError(IWin32Window owner, Exception e)
        {
            if (e != null)
            {
                Logger.VerboseWrite(e);
                e = null;
            }
        }

		/// <summary>
		/// 顯示Splash視窗
		/// </summary>
        public static void SplashShow()
        {
            // Each call builds a new window and overwrites the field, so SplashClose only ever
            // closes the most recent splash.
            splashWindow = new SplashWindow();
            splashWindow.Version = SystemInfo.SlingShotBuild;
            splashWindow.Show();
        }

		/// <summary>
		/// 關閉Splash視窗
		/// </summary>
        public static void SplashClose()
        {
            if (splashWindow != null)
            {
                // The field is cleared after closing, so a second SplashClose call does nothing.
                splashWindow.Close();
                splashWindow = null;
            }
        }

		/// <summary>
		/// 適應DPI設定
		/// </summary>
		/// <param name="control">要調整的化佳</param>
		/// <param name="scale">縮放比例, 大於1變小, 小於1變大</param>
        public static void ScaleChildControls(Control control, float scale)
        {
            // Only the immediate children are visited, and ScaleControl does not descend further,
            // so grandchildren keep their fonts.
            foreach (Control child in control.Controls)
            {
                Program.ScaleControl(child, scale);
            }
        }
		/// <summary>
		/// 適應DPI設定
		/// </summary>
		/// <param name="control">要調整的控制項陣列指標</param>
		/// <param name="scale">縮放比例, 大於1變小, 小於1變大</param>
        public static void ScaleControls(System.Collections.ArrayList controls, float scale)
        {
            // Each ArrayList item is cast to Control by the foreach, so a non-Control entry throws
            // InvalidCastException.
            foreach (Control child in controls)
            {
                Program.ScaleControl(child, scale);
            }
        }
		/// <summary>
		/// 取得目前DPI
		/// </summary>
        public static float GetScale(Control control)
        {
            DeviceCaps dc = new DeviceCaps(control.Handle);
            // The factor is horizontal logical DPI over 96. For example, 120 DPI gives 1.25 and 96
            // DPI gives 1.0.
            return ((float)dc.LogPixelsX) / 96;
        }
		/// <summary>
		/// 設定字型
		/// </summary>
		/// <param name="oldFont">原始字型</param>
		/// <param name="scale">縮放比例, 大於1變小, 小於1變大</param>
        public static Font ScaleFont(Font oldFont, float scale)
        {
            // Dividing by the factor shrinks text on high DPI. A 12 pt font at scale 1.25 becomes
            // 9.6 pt. Only the family name and size are passed on, so style such as bold is not
            // kept.
            return new Font(oldFont.FontFamily.Name, oldFont.SizeInPoints / scale);
        }
		/// <summary>
		/// 設定字型
		/// </summary>
        public static void ScaleControl(Control control, float scale)
        {
            control.Font = Program.ScaleFont(control.Font, scale);
        }

        #endregion
		
		/// <summary>
		/// The private constructor stops instances from being created; every member is static.
		/// </summary>
		private Program(){}
		
		#region Locailzation

		/// <summary>
		/// 一些提示字串本地化
		/// </summary>
		private static string TrialPeriodIsOver
		{
			get
			{
				// Each of these properties looks its key up again on every read instead of caching
				// it, so the text is fetched after Main has set the UI culture.
				return Localizer.GetString("TrialPeriodIsOver");
			}
		}
		private static string WarningText
		{
			get
			{
				return Localizer.GetString("WarningText");
			}
		}
		private static string ErrorMessageBoxCaption
		{
			get
			{
				return Localizer.GetString("ErrorMessageBoxCaption");
			}
		}
		private static string ErrorMessageBoxTextFormat
		{
			get
			{
				return Localizer.GetString("ErrorMessageBoxTextFormat");
			}
		}
		private static string AppSupportedOS
		{
			get
			{
				return Localizer.GetString("AppSupportedOS");
			}
		}
		private static string AppSupportedOSCaption
		{
			get
			{
				return Localizer.GetString("AppSupportedOSCaption");
			}
		}
		
		#endregion Localization

        private static bool is120DPI()
        {
            // A window handle of 0 makes GetWindowDC return a device context for the whole screen.
            // The context is released once DpiX has been read.
            int dc = Program.GetWindowDC(0);
            Graphics graphics = Graphics.FromHdc(new IntPtr(dc));
            float dpiX = graphics.DpiX;
            Program.ReleaseDC(0, dc);
            // Only an exact 120 DPI matches; any other value, such as 144, falls to the default
            // skin.
            return (dpiX == 120);
        }

        [DllImport("User32.dll", EntryPoint = "GetWindowDC")]
        public static extern int GetWindowDC(int hWnd);

        [DllImport("User32.dll", EntryPoint = "ReleaseDC")]
        public static extern int ReleaseDC(int hWnd, int hDC);

		/// <summary>
		/// 主要進入點.
		/// </summary>
		[STAThread]
		static void Main()
		{
			try
			{
                if (WindowsVersionUtil.isSupported())
                {
                    bool createNew = false;
                    // Passing true asks for ownership on creation. createNew is false when another
                    // process already made the mutex, in which case this process does not own it.
                    Mutex singleSlingShotDesktopMutex = new Mutex(true, ApplicationUniqueMutexName, out createNew);
                    if (!createNew)
                    {
                        // The second instance only signals the first and then returns without
                        // starting anything.
                        activateSlingshotDesktop();
                    }
                    else
                    {
                        LanguageManager langMan = new LanguageManager();
                        // The culture is set before any localized string or window is created, so
                        // they all use the chosen language.
                        Thread.CurrentThread.CurrentUICulture = langMan.GetLanguage();
                        IxvaRex.CDeviceCorePELRINOR.SetTmpPath(PathGenerator.GetTempPath());

                        string logPath = TalleMex.Util.PathGenerator.GetLogPath();

                        // The log path is set before the first Logger.Write so the start banner
                        // lands in that file.
                        Logger.SetLogFilePath(logPath);
                        Logger.Write("------------------------START APPLICATION--------------------------", Logger.LogStyle.none);
                        SystemInfo.WriteSystemInfo();

                        Thread.CurrentThread.Name = "Main Thread";

                        // The engine instance lives for the whole run and is closed after
                        // whichever message loop ends.
                        AppEngine.createInstance();

                        if (LicensingManager.isFullGui())
                        {

                            // Any return value other than 4 continues to registration and the main
                            // form. The value 4 leads to the trial-over message instead.
                            if (LicensingManager.ActivateLicense() != 4)
                            {
                                LicensingManager.Registration();

                                SplashShow();

                                Scale9Factory scale9Factory = new Scale9Factory();

                                // Skin files are looked up in the directory of the running
                                // assembly.
                                String path = Assembly.GetExecutingAssembly().Location;

                                if (is120DPI())
                                {
                                    scale9Factory.LoadSkin(Path.GetDirectoryName(path) + "\\DefaultSkin120.cab");
                                }
                                else
                                {
                                    scale9Factory.LoadSkin(Path.GetDirectoryName(path) + "\\DefaultSkin.cab");
                                }

                                // Blocks until the main form closes.
                                Application.Run(scale9Factory.MainForm);
                            }
                            else
                            {
                                MessageBox.Show(TrialPeriodIsOver, "TalvetraMobile MEDIA", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                // No message loop is running here, so execution still goes on to
                                // engine shutdown and mutex release below.
                                Application.Exit();
                            }

                        }
                        else
                        {
                            MusicPlugInWizardEx wizardEx = new MusicPlugInWizardEx();
                            Application.Run(wizardEx);
                        }

                        AppEngine.closeInstance();

                        Logger.Write("------------------------STOP APPLICATION--------------------------", Logger.LogStyle.none);
                        Logger.Write("\n\n\n");
                        
                        // Mutex ownership belongs to a thread, so the release must happen on this
                        // main thread, which took ownership at creation.
                        singleSlingShotDesktopMutex.ReleaseMutex();
                    }

				}
                else
                {
                    // On an unsupported OS, the only action is this error box; no mutex or engine
                    // is created.
                    MessageBox.Show(AppSupportedOS, AppSupportedOSCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

			}
			catch(Exception ex)
			{
                // The crash is logged and then rethrown, so the exception still ends the process.
                Logger.Write("Program::Main[Critical ERROR]\n{0}\n{1}", Logger.LogStyle.Red, "", ex.StackTrace);
                Logger.Write("------------------------APPLICATION CRASHES--------------------------", Logger.LogStyle.none);
                throw ex;
			}
		}

    }
}
