/*
 * Sends name=value pair lines and exception text to the registered System.Diagnostics trace
 * listeners.
 */
namespace Lorrorio.Core
{
    using System;
    using System.Collections.Generic;

    public static class Log
    {
        /// <summary>
        /// Writes one line of name=value pairs, only while State.IsTracing.
        /// </summary>
        public static void Trace(params object[] info)
        {
            if (!State.IsTracing)
            {
                return;
            }
            var pairs = new List<string>();
            // An odd trailing item has no partner and is dropped, so ("a", 1, "b") writes "a=1"; a
            // null value concatenates as empty.
            for (int i = 0; i + 1 < info.Length; i += 2)
            {
                pairs.Add(info[i] + "=" + info[i + 1]);
            }
            System.Diagnostics.Trace.WriteLine(String.Join(", ", pairs));
        }
        public static void Exception(Exception ex)
        {
            // Not gated by State.IsTracing.
            System.Diagnostics.Trace.WriteLine(ex.ToString());
        }
    }
}
