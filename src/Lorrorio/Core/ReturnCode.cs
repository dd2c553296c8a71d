/*
 * Two-outcome result; by declaration order Success is 0 and Failure is 1.
 */
namespace Lorrorio.Core
{
    public enum ReturnCode
    {
        Success,
        Failure
    }
}
