/*
 * Exposes a static read-only flag that is set to true.
 */
namespace Common.Domain.Threading
{
    public static class DroidMainThreadFeature
    {
        public static readonly bool IsOn = true;
    }
}
