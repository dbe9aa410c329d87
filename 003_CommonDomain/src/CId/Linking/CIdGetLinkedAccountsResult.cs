/*
 * Carries the outcome of a linked-accounts request: the trader accounts on success, or an error on
 * failure.
 */
using Common.Domain.CId.Account;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using JetBrains.Annotations;


namespace Common.Domain.CId.Linking
{
    [PublicAPI]
    public class CIdGetLinkedAccountsResult : ServerResult
    {
        [NotNull]
        public ICIdTraderAccount[] Accounts { get; } = new ICIdTraderAccount[0];

        public CIdGetLinkedAccountsResult([NotNull] ICIdTraderAccount[] accounts)
        {
            Accounts = accounts;
        }

        public CIdGetLinkedAccountsResult([NotNull] Error error)
            : base(error)
        {
        }
    }
}
