// Stand-in for the identity hub's trader accounts (part of the hub stand-in, see HubServer.cs): each user's trader
// accounts (broker, deposit currency, balance, leverage, demo or live) added from the command line (--account) or by
// AddAccount; the hub answers the account list and an account's auth token for the trading server (HubServer.Trading.cs)
// and pushes an account update event to the owner's hub connections when an account is added or changes (AccountChanged).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Core.Connection.Protobuf.CId.Messages;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Common;

namespace CIdHub
{
    public sealed partial class HubServer
    {
        /// <summary>A trader account of a user on a broker's trading server.</summary>
        public sealed partial class TraderAccount
        {
            public long Id, Login, TraderId, GroupId;
            public User Owner;
            public string BrokerName, Currency, Name;
            /// <summary>The balance and the broker's bonus in the currency's cents (MoneyDigits digits).</summary>
            public long Balance, Bonus;
            public int MoneyDigits = 2, Leverage;
            public bool Live;
            public ProtoCHTraderAccountAccessRights AccessRights;
            public DateTime Registered;
            /// <summary>The account a copy's own sub-account belongs to (HubServer.Copy.cs); null for the user's own accounts.</summary>
            public TraderAccount Parent;
        }

        public sealed partial class User
        {
            public readonly List<TraderAccount> Accounts = new List<TraderAccount>();
        }

        private readonly List<TraderAccount> _accounts = new List<TraderAccount>();

        /// <summary>USD for one unit of a currency (--usd-rate EUR=1.08), for the accounts' balance in USD.</summary>
        public readonly Dictionary<string, decimal> UsdRates = new Dictionary<string, decimal>();
        private readonly Dictionary<string, TraderAccount> _accountTokens = new Dictionary<string, TraderAccount>();

        /// <summary>Adds a trader account to the user with the e-mail; the balance in whole currency units, the leverage as 1:leverage.</summary>
        public TraderAccount AddAccount(string email, string brokerName, string currency, decimal balance, int leverage, bool live,
            ProtoCHTraderAccountAccessRights accessRights = ProtoCHTraderAccountAccessRights.FULL_ACCESS, decimal bonus = 0)
        {
            lock (_lock)
            {
                var owner = _users.FirstOrDefault(u => string.Equals(u.Email, email, StringComparison.OrdinalIgnoreCase))
                    ?? throw new ArgumentException($"No user {email}");
                var n = _accounts.Count + 1;
                var account = new TraderAccount
                {
                    Id = 2000000 + n, Login = 5000000 + n, TraderId = 3000000 + n, GroupId = live ? 2 : 1, Owner = owner, BrokerName = brokerName,
                    Currency = currency, Name = $"{(live ? "Live" : "Demo")} {5000000 + n}", Balance = (long) Math.Round(balance * 100), Leverage = leverage,
                    Live = live, AccessRights = accessRights, Registered = DateTime.UtcNow, Bonus = (long) Math.Round(bonus * 100)
                };
                _accounts.Add(account);
                owner.Accounts.Add(account);
                Push(account, ProtoCHTraderAccountUpdateAction.LINK_TRADER_ACCOUNT);
                return account;
            }
        }

        /// <summary>
        /// Adds the account that a --account option names: e-mail:broker:currency:balance:leverage:demo|live[:access rights[:bonus]],
        /// for example ann@example.com:DemoBroker:USD:10000:100:demo or ann@example.com:LiveBroker:EUR:500:30:live:FULL_ACCESS:50.
        /// </summary>
        public TraderAccount AddAccount(string option)
        {
            var parts = option.Split(':');
            if (parts.Length < 6)
                throw new ArgumentException($"--account {option}: e-mail:broker:currency:balance:leverage:demo|live[:access rights]");
            return AddAccount(parts[0], parts[1], parts[2], decimal.Parse(parts[3], CultureInfo.InvariantCulture), int.Parse(parts[4]),
                parts[5].Equals("live", StringComparison.OrdinalIgnoreCase),
                parts.Length > 6 ? Enum.Parse<ProtoCHTraderAccountAccessRights>(parts[6], true) : ProtoCHTraderAccountAccessRights.FULL_ACCESS,
                parts.Length > 7 ? decimal.Parse(parts[7], CultureInfo.InvariantCulture) : 0);
        }

        private IHasPayloadType Handle(Session session, ProtoCHCtidTraderAccountListReq request)
        {
            if (session.User == null)
                return Error("CH_CLIENT_NOT_AUTHENTICATED", "Not signed in");
            var response = new ProtoCHCtidTraderAccountListRes();
            response.CtidTraderAccount.AddRange(session.User.Accounts.Select(ToCtidAccount));
            return response;
        }

        /// <summary>A one-use token that signs in to the account at the trading server (ProtoTraderAuthTokenReq).</summary>
        private IHasPayloadType Handle(Session session, ProtoCHGetTraderAccountAuthTokenReq request)
        {
            if (session.User == null)
                return Error("CH_CLIENT_NOT_AUTHENTICATED", "Not signed in");
            var account = session.User.Accounts.FirstOrDefault(a => a.Id == request.CtidTraderAccountId);
            if (account == null)
                return Error("CH_TRADER_ACCOUNT_NOT_FOUND", "The trading account is not linked to this user");
            var token = NewToken();
            _accountTokens[token] = account;
            return new ProtoCHGetTraderAccountAuthTokenRes { AuthToken = token };
        }

        /// <summary>Tells the account's change (balance, leverage, …) to its trading sessions and to its owner's hub sessions.</summary>
        public void AccountChanged(TraderAccount account)
        {
            lock (_lock)
            {
                foreach (var session in Sessions.Where(s => s.Account == account).ToList())
                    session.Push(new ProtoTraderUpdatedEvent { Trader = ToTrader(account) });
                Push(account, ProtoCHTraderAccountUpdateAction.UPDATE_TRADER_ACCOUNT);
            }
        }

        /// <summary>The hub's account update event to the owner's hub connections.</summary>
        private void Push(TraderAccount account, ProtoCHTraderAccountUpdateAction action)
        {
            foreach (var session in Sessions.Where(s => s.User == account.Owner).ToList())
                session.Push(new ProtoCHTraderAccountUpdateEvent { Action = action, CtidTraderAccount = ToCtidAccount(account) });
        }

        private ProtoCHCtidTraderAccount ToCtidAccount(TraderAccount account)
        {
            var ctid = new ProtoCHCtidTraderAccount
            {
                CtidTraderAccountId = account.Id, PlantId = account.BrokerName, TraderLogin = account.Login, Live = account.Live, BrokerName = account.BrokerName,
                BrokerTitle = account.BrokerName, DepositCurrency = account.Currency, Leverage = account.Leverage, LeverageInCents = account.Leverage * 100,
                Balance = account.Balance, MoneyDigits = (uint) account.MoneyDigits, DepositCurrencyDigits = (uint) account.MoneyDigits, AccountName = account.Name,
                TraderId = account.TraderId, UserId = account.Owner.Id, AccountAccessRights = account.AccessRights, Environment = account.Live ? "live" : "demo",
                IsHidden = account.Hidden, SharedWith = account.SharedWith == null ? null : Nickname(account.SharedWith),
                TraderRegistrationTimestamp = new DateTimeOffset(account.Registered).ToUnixTimeMilliseconds(),
                UtcCreateTimestamp = new DateTimeOffset(account.Registered).ToUnixTimeMilliseconds(),
                AccountStatus = ProtoCHCtidTraderAccountStatus.CTID_TRADER_ACCOUNT_STATUS_ACTIVE, Online = Sessions.Any(s => s.Account == account)
            };
            if (account.Currency == "USD")
                ctid.BalanceInUsd = account.Balance;
            else if (UsdRates.TryGetValue(account.Currency, out var rate))
                ctid.BalanceInUsd = (long) Math.Round(account.Balance * rate);
            if (account.Parent != null)
            {
                ctid.IsSubaccount = ctid.IsHidden = true;
                ctid.SubaccountOf = account.Parent.TraderId;
            }
            return ctid;
        }
    }
}
