/*
 * Integration tests run SetupOC2I.exe under mono in a fresh temporary directory and check its exit
 * code and the files it leaves; two more tests exercise startup and the monitor in process. Run
 * copies setup.exe into each named subfolder and the program into the root, and points
 * XDG_DATA_HOME at a data subfolder so local application data lands inside the test directory.
 * Dispose deletes that directory.
 */
namespace SetupOC2I.Tests
{
    using Lorrorio.Common.Source.Classes;
    using Lorrorio.Core;
    using Lorrorio.CoreUI.UserControls;
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Windows.Forms;
    using Xunit;

    public class ProgramTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance per test, so each test gets its own directory.
        /// </summary>
        readonly string mDir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;

        int Run(string args, params string[] setups)
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            foreach (var setup in setups)
            {
                Directory.CreateDirectory(Path.Combine(mDir, setup));
                File.Copy(Path.Combine(bin, "setup.exe"), Path.Combine(mDir, setup, "setup.exe"));
            }
            File.Copy(Path.Combine(bin, "SetupOC2I.exe"), Path.Combine(mDir, "SetupOC2I.exe"));
            var info = new ProcessStartInfo("mono", "SetupOC2I.exe " + args) { WorkingDirectory = mDir, UseShellExecute = false };
            info.EnvironmentVariables["XDG_DATA_HOME"] = Path.Combine(mDir, "data");
            using (var proc = Process.Start(info))
            {
                proc.WaitForExit();
                return proc.ExitCode;
            }
        }
        string Read(string path)
        {
            return File.ReadAllText(Path.Combine(mDir, path)).Trim();
        }
        public void Dispose()
        {
            Directory.Delete(mDir, true);
        }

        [Fact]
        public void InstallPassesAllArgumentsToBothSetups()
        {
            Assert.Equal(0, Run("/q a b", "OC", "OCI"));
            // The copied setup.exe is expected to record its arguments in a setup.log beside it.
            Assert.Equal("/q a b", Read("OC/setup.log"));
            Assert.Equal("/q a b", Read("OCI/setup.log"));
        }

        [Fact]
        public void RefusingSetupFailsAndSkipsImportTool()
        {
            // A setup.log already in OC is expected to make that setup refuse, giving exit code 1
            // before OCI runs.
            Directory.CreateDirectory(Path.Combine(mDir, "OC"));
            File.WriteAllText(Path.Combine(mDir, "OC/setup.log"), "");
            Assert.Equal(1, Run("/q", "OC", "OCI"));
            Assert.False(File.Exists(Path.Combine(mDir, "OCI/setup.log")));
        }

        [Fact]
        public void LaunchFailureIsLoggedFailsAndSkipsImportTool()
        {
            // OC gets no setup.exe, so launching it fails; data/OC is created first because
            // AppUI.Initialize throws unless the family folder exists.
            Directory.CreateDirectory(Path.Combine(mDir, "data/OC"));
            Assert.Equal(1, Run("/q", "OCI"));
            Assert.Contains("Exception", Read("data/OC/OC.log"));
            Assert.False(File.Exists(Path.Combine(mDir, "OCI/setup.log")));
        }

        [Fact]
        public void StartsWhenFamilyFolderIsMissing()
        {
            State.SuppressUI = true;
            // A random family name guarantees the folder is missing.
            Assert.Equal(ReturnCode.Success, CoreHelper.Initialize(Guid.NewGuid().ToString(), "T", "T"));
        }

        [Fact]
        public void MonitorShowsTracedLines()
        {
            ApplicationMonitor.IsVisible = true;
            State.IsTracing = true;
            Log.Trace("name", "value", "empty", null);
            State.IsTracing = false;
            // Assumes the monitor is the first open form, whose first control is the
            // ApplicationMonitor and its first the text box; the null value prints as empty.
            Assert.Contains("name=value, empty=", Application.OpenForms[0].Controls[0].Controls[0].Text);
            ApplicationMonitor.IsVisible = false;
        }
    }
}
