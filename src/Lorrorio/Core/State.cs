/*
 * Process-wide switches read by Log.Trace and by Messaging's dialog methods.
 */
namespace Lorrorio.Core
{
    public static class State
    {
        public static bool IsTracing { get; set; }
        public static bool SuppressUI { get; set; }
    }
}
