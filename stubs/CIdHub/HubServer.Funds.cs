// Stand-in for the trading server's demo funds (part of the hub stand-in, see HubServer.cs): the trader's own balance change
// (ProtoChangeBalanceByTraderReq) on the demo account its trading connection signed in to; a live account's money moves only
// through the broker, a withdrawal takes no more than the balance. Each change is recorded in the account's balance
// history (HubServer.Orders.cs), and the new balance goes out as the account's change.
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Common;

namespace CIdHub
{
    public sealed partial class HubServer
    {
        private IHasPayloadType Handle(Session session, ProtoChangeBalanceByTraderReq request)
        {
            var account = session.Account;
            if (account == null)
                return NotSignedIn();
            if (account.Live)
                return Error(nameof(ProtoCSErrorCode.NOT_ENOUGH_RIGHTS), "Only a demo account's balance changes here");
            if (request.Amount <= 0)
                return Error(nameof(ProtoCSErrorCode.CHANGE_BALANCE_BAD_AMOUNT), "The amount must be positive");
            var withdraw = request.Type == ProtoChangeBalanceType.BALANCE_WITHDRAW;
            if (!withdraw && request.Type != ProtoChangeBalanceType.BALANCE_DEPOSIT)
                return Error(nameof(ProtoCSErrorCode.CHANGE_BALANCE_BAD_AMOUNT), "Only a deposit or a withdrawal");
            if (withdraw && request.Amount > account.Balance)
                return Error(nameof(ProtoCSErrorCode.NOT_ENOUGH_MONEY), "The amount exceeds the balance");
            AddBalanceChange(account, withdraw ? -request.Amount : request.Amount, request.Type, request.ExternalNote);
            return new ProtoChangeBalanceByTraderRes();
        }
    }
}
