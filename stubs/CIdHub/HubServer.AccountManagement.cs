// Stand-in for the identity hub server, account management: a user renames and hides their trader accounts, shares
// one with another user (who then finds it in their own list) and revokes the sharing (either side), and opens demo
// and live accounts (HubServer.Accounts.cs keeps the accounts). Each change is pushed to the users' hub connections.
using System;
using System.Linq;
using Core.Connection.Protobuf.CId.Messages;
using Core.Connection.Protobuf.Common;

namespace CIdHub
{
    public sealed partial class HubServer
    {
        public sealed partial class TraderAccount
        {
            public bool Hidden;
            /// <summary>The user the owner shares the account with (null: not shared).</summary>
            public User SharedWith;
        }

        private static string Nickname(User user) => user.Email.Split('@')[0];

        /// <summary>The account of the session's user (own or shared with them), else the error to answer.</summary>
        private TraderAccount Find(Session session, long ctidTraderAccountId, out IHasPayloadType error)
        {
            error = session.User == null ? Error("CH_CLIENT_NOT_AUTHENTICATED", "Not signed in") : null;
            var account = session.User?.Accounts.FirstOrDefault(a => a.Id == ctidTraderAccountId);
            if (error == null && account == null)
                error = Error("CH_TRADER_ACCOUNT_NOT_FOUND", "The trading account is not linked to this user");
            return error == null ? account : null;
        }

        /// <summary>The change of an account, to the hub connections of its owner and of the user it is shared with.</summary>
        private void Push(TraderAccount account, ProtoCHTraderAccountUpdateAction action, params User[] users)
        {
            var update = new ProtoCHTraderAccountUpdateEvent { Action = action, CtidTraderAccount = ToCtidAccount(account) };
            foreach (var session in Sessions.Where(s => s.User != null && users.Contains(s.User)).ToList())
                session.Push(update);
        }

        private IHasPayloadType Handle(Session session, ProtoCIDSetCtidTraderAccountNameReq request)
        {
            var account = Find(session, request.CtidTraderAccountId, out var error);
            if (account == null)
                return error;
            if (account.Owner != session.User)
                return Error("CH_ACCESS_DENIED", "Only the account's owner can rename it");
            if (string.IsNullOrWhiteSpace(request.AccountName))
                return Error("CH_ACCOUNT_NAME_INVALID", "The account name is empty");
            account.Name = request.AccountName.Trim();
            Push(account, ProtoCHTraderAccountUpdateAction.UPDATE_TRADER_ACCOUNT, account.Owner, account.SharedWith);
            return new ProtoCIDSetCtidTraderAccountNameRes();
        }

        private IHasPayloadType Handle(Session session, ProtoCIDHideCtidTraderAccountReq request)
        {
            var account = Find(session, request.CtidTraderAccountId, out var error);
            if (account == null)
                return error;
            if (account.Owner != session.User)
                return Error("CH_ACCESS_DENIED", "Only the account's owner can hide it");
            account.Hidden = request.IsHidden;
            Push(account, ProtoCHTraderAccountUpdateAction.UPDATE_TRADER_ACCOUNT, account.Owner);
            return new ProtoCIDHideCtidTraderAccountRes();
        }

        private IHasPayloadType Handle(Session session, ProtoCHShareAccountAccessReq request)
        {
            var account = Find(session, request.CtidTraderAccountId, out var error);
            if (account == null)
                return error;
            if (account.Owner != session.User)
                return Error("CH_ACCESS_DENIED", "Only the account's owner can share it");
            if (account.SharedWith != null)
                return Error("CH_ACCOUNT_ALREADY_SHARED", $"The account is already shared with {Nickname(account.SharedWith)}");
            var partner = _users.FirstOrDefault(u => string.Equals(u.Email, request.ShareWith?.Trim(), StringComparison.OrdinalIgnoreCase)
                || u.Id.ToString() == request.ShareWith?.Trim());
            if (partner == null)
                return Error("CH_CTID_NOT_FOUND", "No user with this e-mail or ID");
            if (partner == account.Owner)
                return Error("CH_ACCESS_DENIED", "An account cannot be shared with its owner");
            account.SharedWith = partner;
            partner.Accounts.Add(account);
            Mail(partner.Email, $"{Nickname(account.Owner)} shares the trading account {account.Login} with you");
            Push(account, ProtoCHTraderAccountUpdateAction.UPDATE_TRADER_ACCOUNT, account.Owner);
            Push(account, ProtoCHTraderAccountUpdateAction.LINK_TRADER_ACCOUNT, partner);
            return new ProtoCHShareAccountAccessRes();
        }

        /// <summary>The owner revokes the sharing, or the partner declines it: the account leaves the partner's list.</summary>
        private IHasPayloadType Handle(Session session, ProtoCHRevokeSharedAccountAccessReq request)
        {
            var account = Find(session, request.CtidTraderAccountId, out var error);
            if (account == null)
                return error;
            var partner = account.SharedWith;
            if (partner == null)
                return Error("CH_ACCOUNT_NOT_SHARED", "The account is not shared");
            Push(account, ProtoCHTraderAccountUpdateAction.UNLINK_TRADER_ACCOUNT, partner);
            account.SharedWith = null;
            partner.Accounts.Remove(account);
            Push(account, ProtoCHTraderAccountUpdateAction.UPDATE_TRADER_ACCOUNT, account.Owner);
            return new ProtoCHRevokeSharedAccountAccessRes();
        }

        private IHasPayloadType Handle(Session session, ProtoCHCreateDemoTraderAccountReq request)
        {
            if (session.User == null)
                return Error("CH_CLIENT_NOT_AUTHENTICATED", "Not signed in");
            if (string.IsNullOrWhiteSpace(request.BrokerName))
                return Error("CH_BROKER_NOT_FOUND", "No broker named");
            if (request.Balance <= 0)
                return Error("CH_DEPOSIT_INVALID", "The deposit must be positive");
            var account = Create(session.User, request.BrokerName, request.DepositCurrency, request.Balance / 100m, request.Leverage, false);
            return new ProtoCHCreateDemoTraderAccountRes { CtidTraderAccount = ToCtidAccount(account) };
        }

        /// <summary>A live account opens empty: the deposit comes through the broker.</summary>
        private IHasPayloadType Handle(Session session, ProtoCHVeldarixCreateTraderAccountReq request)
        {
            if (session.User == null)
                return Error("CH_CLIENT_NOT_AUTHENTICATED", "Not signed in");
            if (string.IsNullOrWhiteSpace(request.BrokerName))
                return Error("CH_BROKER_NOT_FOUND", "No broker named");
            var account = Create(session.User, request.BrokerName, request.DepositCurrency, 0, request.Leverage, true);
            return new ProtoCHVeldarixCreateTraderAccountRes { CtidTraderAccount = ToCtidAccount(account) };
        }

        private TraderAccount Create(User user, string brokerName, string currency, decimal balance, int leverage, bool live)
        {
            var account = AddAccount(user.Email, brokerName.Trim(), string.IsNullOrEmpty(currency) ? "USD" : currency, balance, leverage > 0 ? leverage : 100, live);
            Push(account, ProtoCHTraderAccountUpdateAction.LINK_TRADER_ACCOUNT, user);
            return account;
        }
    }
}
