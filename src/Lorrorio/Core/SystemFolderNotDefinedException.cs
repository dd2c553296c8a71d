/*
 * Thrown by AppUI.Initialize when the local application data path is empty.
 */
namespace Lorrorio.Core
{
    using System;

    public class SystemFolderNotDefinedException : Exception
    {
        public SystemFolderNotDefinedException(string message) : base(message)
        {
        }
    }
}
