/*
 * Outcomes of a failed connection attempt, overlapping AuthenticationError and adding
 * ConnectionFailed and DepositCurrencyInvalid.
 */
namespace Common.Domain.Connection
{
    public enum ConnectionFailedResult
    {
        AuthenticationFailed,
        ProxyAuthenticationFailed,
        ProxyConnectionFailed,
        ConnectionFailed,
        AccountDisabled,
        Unknown,
        AccountNotFound,
        DepositCurrencyInvalid,
    }
}
