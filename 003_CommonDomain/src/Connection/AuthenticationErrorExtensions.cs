/*
 * Translates an AuthenticationError into the ConnectionFailedResult used by connection code. Each
 * known value maps one-to-one. For example, Disconnected becomes ConnectionFailed rather than an
 * authentication failure.
 */
using System;

namespace Common.Domain.Connection
{
    public static class AuthenticationErrorExtensions
    {
        /// <summary>
        /// Any enum value not listed here, such as one added to AuthenticationError later, throws
        /// instead of falling back to Unknown. Every new member therefore needs its own case.
        /// </summary>
        public static ConnectionFailedResult ToConnectionFailedResult(this AuthenticationError authenticationError)
        {
            switch (authenticationError)
            {
                case AuthenticationError.Failed:
                    return ConnectionFailedResult.AuthenticationFailed;
                case AuthenticationError.Disconnected:
                    return ConnectionFailedResult.ConnectionFailed;
                case AuthenticationError.AccountDisabled:
                    return ConnectionFailedResult.AccountDisabled;
                case AuthenticationError.Unknown:
                    return ConnectionFailedResult.Unknown;
                case AuthenticationError.ProxyConnectionFailed:
                    return ConnectionFailedResult.ProxyConnectionFailed;
                case AuthenticationError.ProxyAuthenticationFailed:
                    return ConnectionFailedResult.ProxyAuthenticationFailed;
                case AuthenticationError.AccountNotFound:
                    return ConnectionFailedResult.AccountNotFound;
                default:
                    throw new ArgumentOutOfRangeException(nameof(authenticationError), authenticationError, null);
            }
        }
    }
}
