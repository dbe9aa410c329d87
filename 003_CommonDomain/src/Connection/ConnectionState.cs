/*
 * Connection stages with explicit values, so Disconnected is both zero and the default.
 */
namespace Common.Domain.Connection
{
    public enum ConnectionState
    {
        Disconnected = 0,
        Connected = 1,
        Authenticated = 2,
    }
}
