/*
 * Records the application title and attaches a trace listener that writes a log file in the
 * family's folder under local application data. Initialize throws instead of creating that folder,
 * and Messaging reads LongTitle for dialog captions, so Initialize should run first.
 */
namespace Lorrorio.CoreUI
{
    using Lorrorio.Core;
    using System;
    using System.Diagnostics;
    using System.IO;

    public static class AppUI
    {
        public static string LongTitle { get; private set; }

        /// <summary>
        /// Once the family's folder is found, the log is kept there as family.log.
        /// </summary>
        public static void Initialize(string family, string longTitle, string shortTitle)
        {
            // Set before either check, so the title stays set even when Initialize throws.
            LongTitle = longTitle;
            // DoNotVerify returns the path even if it is absent; existence is checked below.
            string root = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify);
            if (String.IsNullOrEmpty(root))
            {
                throw new SystemFolderNotDefinedException("LocalApplicationData is not defined.");
            }
            string folder = Path.Combine(root, family);
            if (!Directory.Exists(folder))
            {
                throw new SystemFolderNotFound(folder);
            }
            Trace.Listeners.Add(new TextWriterTraceListener(Path.Combine(folder, family + ".log")));
            Trace.AutoFlush = true;
        }
    }
}
