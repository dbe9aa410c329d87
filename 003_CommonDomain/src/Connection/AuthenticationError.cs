/*
 * Authentication failure reasons; Failed is the default zero value.
 */
namespace Common.Domain.Connection
{
    public enum AuthenticationError
    {
        Failed,
        Disconnected,
        AccountDisabled,
        Unknown,
        ProxyConnectionFailed,
        ProxyAuthenticationFailed,
        AccountNotFound
    }
}
