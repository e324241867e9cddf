using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.CSharp;
using Microsoft.Win32;
using TalleMex.Util.Licensing;
using Xunit;

namespace LorreRen.Tests
{
    // The launcher as its Program.Main runs it, in an application domain of its own whose entry
    // assembly is a copy of LorreRenLauncher.exe in a folder beside a small LorreRen.exe that
    // records each start. Phones come from the stand-in (folders under LORREREN_PHONES).
    public class LauncherTests : IDisposable
    {
        private const string RunKey = "Software\\Microsoft\\Windows\\CurrentVersion\\Run";
        private readonly string folder = Path.Combine(Path.GetTempPath(), "launcher-" + Guid.NewGuid().ToString("N"));
        private readonly string phones;
        private readonly AppDomain domain;
        private readonly LauncherProbe launcher;
        private Thread main;

        public LauncherTests()
        {
            // The stand-in notices phones on pool threads, which earlier tests may have kept busy.
            ThreadPool.SetMinThreads(64, 64);
            phones = Path.Combine(folder, "phones");
            Directory.CreateDirectory(phones);
            Environment.SetEnvironmentVariable("LORREREN_PHONES", phones);
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            File.Copy(Path.Combine(bin, "LorreRenLauncher.exe"), Path.Combine(folder, "LorreRenLauncher.exe"));
            CompilerResults program = new CSharpCodeProvider().CompileAssemblyFromSource(
                new CompilerParameters { GenerateExecutable = true, OutputAssembly = Path.Combine(folder, "LorreRen.exe") },
                "class P { static void Main() { System.IO.File.AppendAllText(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, \"started.txt\"), \"x\"); } }");
            Assert.Empty(program.Errors);

            domain = AppDomain.CreateDomain("launcher", null, new AppDomainSetup { ApplicationBase = bin });
            launcher = (LauncherProbe)domain.CreateInstanceAndUnwrap(typeof(LauncherProbe).Assembly.FullName, typeof(LauncherProbe).FullName);
        }

        private void Start(string runValue)
        {
            launcher.License();
            launcher.SetRunValue(runValue);
            main = new Thread(() => domain.ExecuteAssembly(Path.Combine(folder, "LorreRenLauncher.exe")));
            main.SetApartmentState(ApartmentState.STA);
            main.Start();
            Assert.True(launcher.WaitForForm());
        }

        public void Dispose()
        {
            launcher.Close();
            main.Join(10000);
            launcher.SetRunValue(null);
            AppDomain.Unload(domain);
            Environment.SetEnvironmentVariable("LORREREN_PHONES", null);
            Directory.Delete(folder, true);
        }

        private int Starts(int expected)
        {
            string started = Path.Combine(folder, "started.txt");
            for (int i = 0; i < 60 && (File.Exists(started) ? File.ReadAllText(started).Length : 0) < expected; i++)
                Thread.Sleep(100);
            Thread.Sleep(500);
            return File.Exists(started) ? File.ReadAllText(started).Length : 0;
        }

        [Fact]
        public void APhoneArrivingStartsTheProgramOnlyWhileDetectDevicesIsChecked()
        {
            Start(null);
            Directory.CreateDirectory(Path.Combine(phones, "winmobile", Guid.NewGuid().ToString()));
            Assert.Equal(1, Starts(1));

            launcher.Click("menuItemDetectDevices_Click");
            Directory.CreateDirectory(Path.Combine(phones, "symbian", "3543210"));
            Assert.Equal(1, Starts(2));
        }

        [Fact]
        public void LaunchOnStartupWritesAndRemovesTheRunValue()
        {
            Start(null);
            launcher.Click("menuItemLaunchOnStartup_Click");
            Assert.Equal(Path.Combine(folder, "LorreRenLauncher.exe"), launcher.RunValue());

            launcher.Click("menuItemLaunchOnStartup_Click");
            Assert.Null(launcher.RunValue());
        }

        [Fact]
        public void ARunValuePointingElsewhereIsRemovedWhenRead()
        {
            Start("/elsewhere/LorreRenLauncher.exe");
            Assert.Null(launcher.RunValue());
            Assert.False(launcher.LaunchOnStartupChecked());
        }
    }

    // Lives in the launcher's domain: licenses it, keeps the Run key as Windows has it, and reaches
    // the launcher's main form.
    public class LauncherProbe : MarshalByRefObject
    {
        public void License()
        {
            LicensingManager.isFullGui();
            typeof(LicensingManager).GetField("features", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, FeatureFlag.FULL_GUI);
        }

        public void SetRunValue(string value)
        {
            using (RegistryKey run = Registry.CurrentUser.CreateSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run"))
            {
                if (value == null)
                    run.DeleteValue("LorreRen", false);
                else
                    run.SetValue("LorreRen", value);
            }
        }

        public string RunValue()
        {
            return (string)Invoke(() => Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run").GetValue("LorreRen"));
        }

        public bool WaitForForm()
        {
            for (int i = 0; i < 100 && (Application.OpenForms.Count == 0 || !Application.OpenForms[0].IsHandleCreated); i++)
                Thread.Sleep(100);
            return Application.OpenForms.Count > 0 && Invoke(() => true) != null;
        }

        public void Click(string handler)
        {
            Invoke(() => Form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, new object[] { null, EventArgs.Empty }));
        }

        public bool LaunchOnStartupChecked()
        {
            return (bool)Invoke(() => ((MenuItem)Form.GetType().GetField("menuItemLaunchOnStartup", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form)).Checked);
        }

        public void Close()
        {
            if (Application.OpenForms.Count > 0)
                Invoke(() => { Form.Close(); return null; });
        }

        private Form Form
        {
            get { return Application.OpenForms[0]; }
        }

        private object Invoke(Func<object> call)
        {
            return Form.Invoke(call);
        }
    }
}
