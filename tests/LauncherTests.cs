using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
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
    // The launcher as its Program.Main runs it, in a process of its own as the user starts it: a
    // fresh home whose registry StandInHost.exe has set up (README), a copy of LorreRenLauncher.exe
    // in a folder beside a small LorreRen.exe that records each start, and a small host that
    // licenses it and answers for it (LauncherHost). Phones come from the stand-in (folders under
    // LORREREN_PHONES).
    public class LauncherTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "launcher-" + Guid.NewGuid().ToString("N"));
        private readonly string phones;
        private Process launcher;

        public LauncherTests()
        {
            phones = Path.Combine(folder, "phones");
            Directory.CreateDirectory(phones);
            File.Copy(Path.Combine(Bin, "LorreRenLauncher.exe"), Path.Combine(folder, "LorreRenLauncher.exe"));
            Compile("LorreRen.exe", "class P { static void Main() { System.IO.File.AppendAllText(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, \"started.txt\"), \"x\"); } }");
            Compile("LauncherHost.exe", "class P { static void Main(string[] a) { LorreRen.Tests.LauncherHost.Main(a); } }", typeof(LauncherHost).Assembly.Location);
        }

        private static string Bin
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }

        private void Compile(string name, string source, params string[] references)
        {
            CompilerResults program = new CSharpCodeProvider().CompileAssemblyFromSource(
                new CompilerParameters(references) { GenerateExecutable = true, OutputAssembly = Path.Combine(folder, name) }, source);
            Assert.Empty(program.Errors);
        }

        private Process Mono(string arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", arguments) { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true };
            start.EnvironmentVariables["HOME"] = Path.Combine(folder, "home");
            start.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(folder, "machine");
            start.EnvironmentVariables["MONO_PATH"] = Bin;
            start.EnvironmentVariables["LORREREN_PHONES"] = phones;
            return Process.Start(start);
        }

        private void Start(string runValue)
        {
            Process standIns = Mono("\"" + Path.Combine(Bin, "StandInHost.exe") + "\"");
            Assert.True(standIns.WaitForExit(60000));
            launcher = Mono(string.Format("\"{0}\" \"{1}\" \"{2}\"", Path.Combine(folder, "LauncherHost.exe"), Path.Combine(folder, "LorreRenLauncher.exe"), runValue));
            Assert.Equal("ready", Answer());
        }

        // One command to the host, one answer back.
        private string Ask(string command)
        {
            launcher.StandardInput.WriteLine(command);
            return Answer();
        }

        private string Answer()
        {
            for (;;)
            {
                System.Threading.Tasks.Task<string> line = launcher.StandardOutput.ReadLineAsync();
                Assert.True(line.Wait(60000), "the launcher does not answer");
                if (line.Result == null || line.Result.StartsWith(">"))
                    return line.Result == null ? null : line.Result.Substring(1);
            }
        }

        public void Dispose()
        {
            if (launcher != null)
            {
                if (!launcher.HasExited)
                    launcher.StandardInput.WriteLine("close");
                if (!launcher.WaitForExit(10000))
                    launcher.Kill();
                launcher.WaitForExit();
            }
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
            Start("");
            Directory.CreateDirectory(Path.Combine(phones, "winmobile", Guid.NewGuid().ToString()));
            Assert.Equal(1, Starts(1));

            Ask("menuItemDetectDevices_Click");
            Directory.CreateDirectory(Path.Combine(phones, "symbian", "3543210"));
            Assert.Equal(1, Starts(2));
        }

        [Fact]
        public void LaunchOnStartupWritesAndRemovesTheRunValue()
        {
            Start("");
            Ask("menuItemLaunchOnStartup_Click");
            Assert.Equal(Path.Combine(folder, "LorreRenLauncher.exe"), Ask("run"));

            Ask("menuItemLaunchOnStartup_Click");
            Assert.Equal("", Ask("run"));
        }

        [Fact]
        public void ARunValuePointingElsewhereIsRemovedWhenRead()
        {
            Start("/elsewhere/LorreRenLauncher.exe");
            Assert.Equal("", Ask("run"));
            Assert.Equal("False", Ask("checked"));
        }
    }

    // The launcher's process: starts LorreRenLauncher.exe (args[0]) in an application domain whose
    // entry assembly it is, with the Run value args[1] ("" for none), and then answers each line of
    // its standard input with one line ">answer": a menu handler's name clicks it, "run" reads the
    // Run value, "checked" Launch On Startup's check mark, "close" closes the launcher.
    public static class LauncherHost
    {
        public static void Main(string[] args)
        {
            AppDomain domain = AppDomain.CreateDomain("launcher", null, new AppDomainSetup { ApplicationBase = Path.GetDirectoryName(typeof(LauncherProbe).Assembly.Location) });
            LauncherProbe probe = (LauncherProbe)domain.CreateInstanceAndUnwrap(typeof(LauncherProbe).Assembly.FullName, typeof(LauncherProbe).FullName);
            probe.License();
            probe.SetRunValue(args[1]);
            Thread main = new Thread(() => domain.ExecuteAssembly(args[0]));
            main.SetApartmentState(ApartmentState.STA);
            main.Start();
            Console.WriteLine(probe.WaitForForm() ? ">ready" : ">no window");
            for (string line; (line = Console.ReadLine()) != null && line != "close"; )
                Console.WriteLine(">" + (line == "run" ? probe.RunValue() : line == "checked" ? probe.LaunchOnStartupChecked().ToString() : probe.Click(line)));
            probe.Close();
            main.Join(10000);
            Environment.Exit(0);
        }
    }

    // Lives in the launcher's domain: licenses it, reaches the launcher's main form, and keeps the
    // Run key that StandInHost made open, so that the launcher and the probe share one copy of it
    // (Mono writes registry changes to disk a few seconds later, and reads a key that no open key
    // refers to again from disk).
    public class LauncherProbe : MarshalByRefObject
    {
        private RegistryKey run;

        public void License()
        {
            LicensingManager.isFullGui();
            typeof(LicensingManager).GetField("features", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, FeatureFlag.FULL_GUI);
        }

        public void SetRunValue(string value)
        {
            run = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run", true);
            if (value != "")
                run.SetValue("LorreRen", value);
        }

        public string RunValue()
        {
            return (string)Invoke(() => run.GetValue("LorreRen", ""));
        }

        public bool WaitForForm()
        {
            for (int i = 0; i < 300 && (Application.OpenForms.Count == 0 || !Application.OpenForms[0].IsHandleCreated); i++)
                Thread.Sleep(100);
            return Application.OpenForms.Count > 0 && Invoke(() => true) != null;
        }

        public string Click(string handler)
        {
            Invoke(() => Form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, new object[] { null, EventArgs.Empty }));
            return "";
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
