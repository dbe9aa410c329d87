/*
 * Promise result of an authentication attempt: on success it holds the trader account, and on
 * failure it holds a ConnectionFailedResult reason. The private constructor fixes the pairing. The
 * success constructor sets Succeed true with a null-free account, and the failure constructor sets
 * Succeed false with a null account.
 */
using Common.Domain.CId.Account;
using Common.Domain.Promises;
using Config.Api;
using Mobile.LocalizedStrings;

namespace Common.Domain.Connection
{
    public class AuthenticationActionResult : PromiseResult
    {
        private AuthenticationActionResult(bool succeed, ICIdTraderAccount traderAccount, ConnectionFailedResult authenticationResult) : base(succeed)
        {
            TraderAccount = traderAccount;
            ConnectionFailedResult = authenticationResult;
        }

        /// <summary>
        /// Shared failure instances for common reasons, so callers can return them without
        /// allocating.
        /// </summary>
        public static readonly AuthenticationActionResult AuthenticationFailed = new AuthenticationActionResult(ConnectionFailedResult.AuthenticationFailed);
        public static readonly AuthenticationActionResult AccountNotFound = new AuthenticationActionResult(ConnectionFailedResult.AccountNotFound);
        public static readonly AuthenticationActionResult Unknown = new AuthenticationActionResult(ConnectionFailedResult.Unknown);
        public static readonly AuthenticationActionResult DepositCurrencyInvalid = new AuthenticationActionResult(ConnectionFailedResult.DepositCurrencyInvalid);

        /// <summary>
        /// A successful result still reports ConnectionFailedResult.Unknown, so check Succeed
        /// before reading the failure reason.
        /// </summary>
        public AuthenticationActionResult(ICIdTraderAccount cIdTraderAccount) : this(true, cIdTraderAccount, ConnectionFailedResult.Unknown)
        {
        }

        public AuthenticationActionResult(ConnectionFailedResult authenticationResult) : this(false, null, authenticationResult)
        {
        }

        public ICIdTraderAccount TraderAccount { get; }

        public ConnectionFailedResult ConnectionFailedResult { get; }
    }
}
