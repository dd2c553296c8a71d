/*
 * Runs the setup.exe in the OC subfolder beside this executable, passing on this program's
 * arguments. If nothing was captured from it, the user is asked whether to run the one in OCI as
 * well. Event handlers append each child's output and error lines to shared static strings. Any
 * text in either string counts as an error and sets the exit code through Cast.ToInt. A first
 * argument of /q sets State.SuppressUI before any setup runs.
 */
using Lorrorio.Common.Source.Classes;
using Lorrorio.Core;
using Lorrorio.Core.Utility;
using Lorrorio.CoreUI;
using Lorrorio.CoreUI.UserControls;
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace SetupOC2I
{
    internal class Program
    {
        /// <summary>
        /// All arguments joined with single spaces and handed unchanged to each child setup, so /q
        /// reaches them too.
        /// </summary>
        static string mArgs;
        static string mAppPath;
        /// <summary>
        /// Both buffers collect lines from every child run and are never reset, so text from the OC
        /// run still counts after OCI runs.
        /// </summary>
        static string mOutput;
        static string mError;

        static int Main(string[] args)
        {
            CoreHelper.Initialize("OC", "Office Connector Setup", "Office Connector Setup");

            State.SuppressUI = IsSilent(args);

            mArgs = String.Join(" ", args);
            mAppPath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            Trace("mArgs", mArgs, "mAppPath", mAppPath);

            RunSetup("OC");
            // Any captured text, even ordinary stdout, makes ErrorOccurred true and skips the OCI
            // prompt.
            if (!ErrorOccurred)
            {
                if (Messaging.AuditMessage("Office Connector has been installed. Would you like to install Office Connector Import as well?", MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    RunSetup("OCI");
                }
            }

            Trace("mOutput", mOutput, "mError", mError);
            // Evaluated after both runs, so text captured from either setup affects the exit code.
            return Cast.ToInt(ErrorOccurred);
        }
        static bool IsSilent(string[] args)
        {
            // Only an exact, case-sensitive /q in first position counts; /Q, or /q later in the
            // list, leaves the UI on.
            return args.Length != 0 && args[0] == "/q";
        }
        public static bool ErrorOccurred
        {
            get
            {
                // For example, mOutput "Done" with mError null still returns true.
                if (string.IsNullOrEmpty(mOutput) && string.IsNullOrEmpty(mError))
                {
                    return false;
                }

                return true;
            }
        }
        static void RunSetup(string subFolder)
        {
            // For example, mAppPath C:\Setup and subFolder OC give C:\Setup\OC\setup.exe.
            ExecuteCommandSync(mAppPath + @"\" + subFolder + @"\setup.exe", mArgs);
        }
        static void ExecuteCommandSync(string executePath, string args)
        {
            Trace("executePath", executePath, "args", args);
            try
            {
                var procStartInfo = new ProcessStartInfo(executePath, args);
                procStartInfo.UseShellExecute = false;
                procStartInfo.RedirectStandardOutput = true;
                // Redirection needs UseShellExecute false. Both streams are read asynchronously so
                // that neither pipe fills and stalls the child.
                procStartInfo.RedirectStandardError = true;

                using (var proc = new Process { StartInfo = procStartInfo, EnableRaisingEvents = true })
                {
                    proc.OutputDataReceived += OnOutputDataReceived;
                    proc.ErrorDataReceived += OnErrorDataReceived;
                    proc.Start();
                    proc.BeginOutputReadLine();
                    proc.BeginErrorReadLine();
                    // The parameterless WaitForExit also waits for the async readers to finish, so
                    // both buffers are complete once it returns.
                    proc.WaitForExit();
                }
            }
            catch (Exception ex)
            {
                // A launch failure is reported here and its message counts as captured error text.
                Program.mError = Program.mError + ex.Message;
                Messaging.HandleUnexpected(ex);
            }
        }
        static void OnErrorDataReceived(object sender, DataReceivedEventArgs e)
        {
            // Lines are joined with no separator, so "a" then "b" give "ab". The null Data sent at
            // end of stream adds nothing.
            Program.mError = Program.mError + e.Data;
            Log.Trace("mError", Program.mError);
        }
        static void OnOutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            Program.mOutput = Program.mOutput + e.Data;
            Log.Trace("mOutput", Program.mOutput);
        }
        static void Trace(params object[] info)
        {
            Log.Trace(info);
        }
    }
}
