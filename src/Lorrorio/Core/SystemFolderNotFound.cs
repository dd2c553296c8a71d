/*
 * Thrown by AppUI.Initialize, carrying the missing family folder path as message.
 */
namespace Lorrorio.Core
{
    using System;

    public class SystemFolderNotFound : Exception
    {
        public SystemFolderNotFound(string message) : base(message)
        {
        }
    }
}
