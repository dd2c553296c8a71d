/*
 * Shows messages and errors in message boxes captioned with AppUI.LongTitle, logging each first;
 * State.SuppressUI skips the boxes so unattended runs never wait on a dialog.
 */
namespace Lorrorio.CoreUI
{
    using Lorrorio.Core;
    using System;
    using System.Windows.Forms;

    public static class Messaging
    {
        /// <summary>
        /// With State.SuppressUI nothing is shown and the first button is the answer.
        /// </summary>
        public static DialogResult AuditMessage(string message, MessageBoxIcon icon)
        {
            Log.Trace("message", message);
            // Only the Question icon gets Yes/No buttons; every other icon gets a single OK.
            bool question = (icon == MessageBoxIcon.Question);
            if (State.SuppressUI)
            {
                return question ? DialogResult.Yes : DialogResult.OK;
            }
            return MessageBox.Show(message, AppUI.LongTitle, question ? MessageBoxButtons.YesNo : MessageBoxButtons.OK, icon);
        }
        public static void HandleUnexpected(Exception ex)
        {
            // Logged whether or not tracing is on.
            Log.Exception(ex);
            if (!State.SuppressUI)
            {
                MessageBox.Show(ex.Message, AppUI.LongTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
