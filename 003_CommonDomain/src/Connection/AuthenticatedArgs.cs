/*
 * Carries the trader account that has just been authenticated to event handlers.
 */
using Common.Domain.CId.Account;

namespace Common.Domain.Connection
{
    public class AuthenticatedArgs
    {
        public AuthenticatedArgs(ICIdTraderAccount account)
        {
            Account = account;
        }

        public ICIdTraderAccount Account { get; }
    }
}
