// Stand-in for the trading server's sign-in and account state (part of the hub stand-in, see HubServer.cs: the app
// reaches both servers at the same proxy host and port). A connection signs in to a trader account with the one-use
// token that the hub gave for it (HubServer.Accounts.cs); session.Account is then that account, which the other areas'
// handlers read (and after changing it, call AccountChanged). Answers the ready account and group, the server time and
// the logout.
using System;
using Core.Connection.Protobuf.CId.Messages;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Common;

namespace CIdHub
{
    public sealed partial class HubServer
    {
        public sealed partial class Session
        {
            /// <summary>The trader account this trading connection is signed in to; null before the sign-in.</summary>
            public TraderAccount Account;
        }

        /// <summary>The groups' margin call and stop-out levels, in percent (--margin-call, --stop-out).</summary>
        public double MarginCall = 100, MarginStopout = 50;

        private IHasPayloadType Handle(Session session, ProtoTraderAuthTokenReq request)
        {
            if (!_accountTokens.Remove(request.Token ?? string.Empty, out var account))
                return new ProtoTraderAuthTokenErrorRes { ErrorCode = ProtoResultCode.AUTHENTICATION_FAILED };
            if (account.Login != request.Login)
                return new ProtoTraderAuthTokenErrorRes { ErrorCode = ProtoResultCode.ACCOUNT_NOT_FOUND };
            if (account.AccessRights == ProtoCHTraderAccountAccessRights.NO_LOGIN)
                return new ProtoTraderAuthTokenErrorRes { ErrorCode = ProtoResultCode.ACCOUNT_DISABLED };
            session.Account = account;
            return new ProtoTraderAuthTokenRes { ServerTimeOffs = 0, ServerTimeZone = "UTC", Live = account.Live };
        }

        private IHasPayloadType Handle(Session session, ProtoReadyAccountReq request) =>
            session.Account == null ? NotSignedIn() : new ProtoReadyAccountRes { Trader = ToTrader(session.Account) };

        private IHasPayloadType Handle(Session session, ProtoReadyGroupReq request) =>
            session.Account == null
                ? NotSignedIn()
                : new ProtoReadyGroupRes
                {
                    Group = new ProtoGroup
                    {
                        GroupId = session.Account.GroupId, Name = session.Account.Live ? "Live" : "Demo", Enabled = true, MarginCall = MarginCall,
                        MarginStopout = MarginStopout
                    },
                    DepositCurrency = session.Account.Currency, Enabled = true
                };

        private IHasPayloadType Handle(Session session, ProtoServerTimeReq request) =>
            new ProtoServerTimeRes { TimeInMillis = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() };

        /// <summary>The connection leaves the account; a logout gets no reply.</summary>
        private IHasPayloadType Handle(Session session, ProtoTraderLogoutReq request)
        {
            session.Account = null;
            return null;
        }

        /// <summary>The error reply to a trading request on a connection not signed in to an account.</summary>
        internal static ProtoErrorRes NotSignedIn() => Error(nameof(ProtoCSErrorCode.AUTHENTICATION_FAILED), "Not signed in to a trading account");

        private static ProtoTrader ToTrader(TraderAccount account) => new ProtoTrader
        {
            TraderId = account.TraderId, Login = account.Login, GroupId = account.GroupId, Balance = account.Balance, MoneyDigits = (uint) account.MoneyDigits,
            LeverageInCents = (uint) account.Leverage * 100, BrokerName = account.BrokerName, Name = account.Name, ManagerBonus = account.Bonus,
            RegistrationTimestamp = new DateTimeOffset(account.Registered).ToUnixTimeMilliseconds()
        };
    }
}
