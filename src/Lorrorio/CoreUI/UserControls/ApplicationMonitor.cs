/*
 * Mirrors trace output into a read-only text box in a single shared window. The static IsVisible
 * setter builds the form, the control and a trace listener bound to its text box on the first
 * true; later sets only show or hide the form. The listener is never removed, so text keeps
 * accumulating while the window is hidden.
 */
namespace Lorrorio.CoreUI.UserControls
{
    using System;
    using System.Diagnostics;
    using System.Windows.Forms;

    public class ApplicationMonitor : UserControl
    {
        static Form mWindow;
        readonly TextBox mText = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill };

        /// <summary>
        /// Private: instances come only from the IsVisible setter.
        /// </summary>
        ApplicationMonitor()
        {
            Dock = DockStyle.Fill;
            Controls.Add(mText);
        }

        /// <summary>
        /// The first true creates the window and a listener that shows every traced line in it.
        /// </summary>
        public static bool IsVisible
        {
            get
            {
                return (mWindow != null) && mWindow.Visible;
            }
            set
            {
                // Setting false before the window exists does nothing.
                if (value && (mWindow == null))
                {
                    var monitor = new ApplicationMonitor();
                    mWindow = new Form { Text = "Application Monitor" };
                    mWindow.Controls.Add(monitor);
                    Trace.Listeners.Add(new Listener(monitor.mText));
                }
                if (mWindow != null)
                {
                    mWindow.Visible = value;
                }
            }
        }

        class Listener : TraceListener
        {
            readonly TextBox mBox;

            public Listener(TextBox box)
            {
                mBox = box;
            }
            public override void Write(string message)
            {
                // Lines from other threads are queued: the main thread may be blocked, so Invoke would hang.
                if (mBox.InvokeRequired)
                {
                    mBox.BeginInvoke(new Action<string>(mBox.AppendText), message);
                }
                else
                {
                    mBox.AppendText(message);
                }
            }
            public override void WriteLine(string message)
            {
                // Each WriteLine message ends in the platform newline, so every traced line
                // occupies its own line in the box.
                Write(message + Environment.NewLine);
            }
        }
    }
}
