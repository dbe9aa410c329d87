/*
 * Two-level speed rating; Slow is the default zero value.
 */
namespace Common.Domain.Connection
{
    public enum ConnectionSpeed
    {
        Slow,
        Normal
    }
}
