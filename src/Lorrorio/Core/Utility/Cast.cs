/*
 * Converts a boolean to an integer: true becomes 1, false 0.
 */
namespace Lorrorio.Core.Utility
{
    public static class Cast
    {
        public static int ToInt(bool value)
        {
            return value ? 1 : 0;
        }
    }
}
