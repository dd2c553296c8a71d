/*
 * Starts the shared UI layer, switching on the application monitor and tracing first when Shift
 * alone is held at launch. The two system-folder exceptions are only logged and still return
 * Success. Any other exception goes to the unexpected-error handler and returns Failure.
 */
namespace Lorrorio.Common.Source.Classes
{
    using Lorrorio.Core;
    using Lorrorio.CoreUI;
    using Lorrorio.CoreUI.UserControls;
    using System;
    using System.Windows.Forms;

    internal static class CoreHelper
    {

        internal static ReturnCode Initialize(
            string family,
            string longTitle,
            string shortTitle
            )
        {
            try
            {
                // Runs first so State.IsTracing is already set while AppUI.Initialize runs.
                CheckForTraceGesture();
                AppUI.Initialize(family, longTitle, shortTitle);
            }
            catch (SystemFolderNotDefinedException ex1)
            {
                Log.Exception(ex1);
            }
            catch (SystemFolderNotFound ex2)
            {
                Log.Exception(ex2);
            }
            catch (Exception ex3)
            {
                Messaging.HandleUnexpected(ex3);
                return ReturnCode.Failure;
            }
            return ReturnCode.Success;
        }

        /// <summary>
        /// The test is for equality, so Shift held together with Ctrl or Alt does not turn tracing
        /// on.
        /// </summary>
        private static void CheckForTraceGesture()
        {
            // REM: We turn on the ApplicationMonitor by holding down a
            //      shift key with a keystroke.

            if (Control.ModifierKeys == Keys.Shift)
            {
                ApplicationMonitor.IsVisible = true;
                State.IsTracing = true;
            }
        }

    }
}
