// Stand-in for the hub's copy trading (part of the hub stand-in, see HubServer.cs): strategy providers with their daily
// trading results (from --provider options), from which balance, time-weighted ROI per period and fund figures are
// computed; each user's copies (followers) of a provider, funded from one of the user's trader accounts
// (HubServer.Accounts.cs): starting, adding and removing funds and stopping move money between that account and the copy
// (the account's change is pushed by AccountChanged), and the equity stop loss is kept per copy; favourites per user;
// conversion rates between currencies through the accounts' USD rates (--usd-rate). A provider's trades (--provider-trade) are its open
// positions and, closed, its closing deals (their results count in their closing days' results); its balance per day is its equity history.
// The 006 JM messages answered are listed by the Handle methods.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Core.Connection.Protobuf.CId.Messages;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.JavaMirror.Messages;

namespace CIdHub
{
    public sealed partial class HubServer
    {
        /// <summary>A strategy provider: its account's start balance and the result (profit or loss) of each trading day.</summary>
        public sealed class Provider
        {
            public long Id, Login;
            public string Name, Nickname, Currency, Description;
            public bool Live;
            public int Leverage = 100, ManagementFee, PerformanceFee;
            /// <summary>Cents: the balance the history starts from, and the least a copy may invest (0: none).</summary>
            public long InitialBalance, MinInvestment;
            public DateTime Created;
            /// <summary>Each day's result in cents, the last one yesterday.</summary>
            public readonly List<long> DailyResults = new List<long>();
            public readonly List<ProviderTrade> Trades = new List<ProviderTrade>();

            public long Balance => InitialBalance + DailyResults.Sum();
            public DateTime Day(int index) => DateTime.UtcNow.Date.AddDays(index - DailyResults.Count);

            /// <summary>Each day's time-weighted return: the day's result over the balance it started with.</summary>
            public IEnumerable<(DateTime Day, decimal Rate)> DailyRois()
            {
                var balance = (decimal) InitialBalance;
                for (var i = 0; i < DailyResults.Count; i++)
                {
                    yield return (Day(i), balance == 0 ? 0m : DailyResults[i] / balance);
                    balance += DailyResults[i];
                }
            }

            /// <summary>The chained return of the days from the date on: (1 + r1)(1 + r2)… - 1.</summary>
            public decimal Roi(DateTime from) => DailyRois().Where(d => d.Day >= from).Aggregate(1m, (p, d) => p * (1 + d.Rate)) - 1;
        }

        /// <summary>A trade of a provider's account: open (a position), or closed (a closing deal).</summary>
        public sealed class ProviderTrade
        {
            public long Id;
            public string Symbol;
            public int Digits;
            public bool Sell;
            /// <summary>Hundredths of a unit.</summary>
            public long Volume;
            public double EntryPrice;
            public double? ClosePrice;
            public DateTime Opened;
            public DateTime? Closed;
            /// <summary>The channel the trade came through (none when not given).</summary>
            public string Channel;

            /// <summary>Cents in the provider's currency at the price: the price move times the units, reversed for a sell.</summary>
            public long ProfitAt(double price) => Cents((decimal) (price - EntryPrice) * (Sell ? -1 : 1) * Volume / 100m);
        }

        /// <summary>
        /// A user's copy of a provider: its own sub-account Own (hidden, of the trader account Parent that funds it) holds
        /// the copy's funds, its equity.
        /// </summary>
        public sealed class Copy
        {
            public long Id;
            public User Owner;
            public TraderAccount Parent, Own;
            public Provider Provider;
            /// <summary>Cents in the parent account's currency: the equity stop loss (0: none).</summary>
            public long EquityStopLoss;
            public long Login => Own.Login;
            public long Funds { get => Own.Balance; set => Own.Balance = value; }
            public bool Stopped;
            public DateTime Started;
        }

        public sealed partial class User
        {
            public readonly List<Copy> Copies = new List<Copy>();
            public readonly HashSet<long> Favorites = new HashSet<long>();
        }

        private readonly List<Provider> _providers = new List<Provider>();
        private readonly List<Copy> _copies = new List<Copy>();

        /// <summary>
        /// Adds the provider a --provider option names: name:currency:start balance:min investment:demo|live:day results
        /// (comma-separated, oldest first, the last one yesterday), for example Alpha:USD:10000:500:live:120,-40,300.
        /// </summary>
        public Provider AddProvider(string option)
        {
            var parts = option.Split(':');
            if (parts.Length < 6)
                throw new ArgumentException($"--provider {option}: name:currency:balance:min investment:demo|live:day results");
            decimal Money(string text) => decimal.Parse(text, CultureInfo.InvariantCulture);
            lock (_lock)
            {
                var provider = new Provider
                {
                    Id = 7000001 + _providers.Count, Login = 8000001 + _providers.Count, Name = parts[0], Nickname = parts[0].ToLowerInvariant(), Currency = parts[1],
                    InitialBalance = Cents(Money(parts[2])), MinInvestment = Cents(Money(parts[3])), Live = parts[4].Equals("live", StringComparison.OrdinalIgnoreCase),
                    Description = $"{parts[0]}: {parts[1]} strategy"
                };
                provider.DailyResults.AddRange(parts[5].Split(',', StringSplitOptions.RemoveEmptyEntries).Select(r => Cents(Money(r))));
                provider.Created = provider.Day(0);
                _providers.Add(provider);
                return provider;
            }
        }

        /// <summary>
        /// Adds the trade a --provider-trade option names: provider name:symbol:buy|sell:volume:entry price:days ago opened, then for a
        /// closed trade :close price:days ago closed (its result is added to that day's result) and optionally :channel, for example
        /// Alpha:EURUSD:buy:1000:1.08:3:1.09:1 or Alpha:EURUSD:buy:1000:1.08:3:1.09:1:Mobile.
        /// </summary>
        public ProviderTrade AddProviderTrade(string option)
        {
            var parts = option.Split(':');
            double Number(string text) => double.Parse(text, CultureInfo.InvariantCulture);
            lock (_lock)
            {
                var provider = _providers.FirstOrDefault(p => p.Name == parts[0]);
                if (provider == null || (parts.Length != 6 && parts.Length != 8 && parts.Length != 9))
                    throw new ArgumentException($"--provider-trade {option}: provider name:symbol:buy|sell:volume:entry price:days ago opened[:close price:days ago closed[:channel]]");
                var trade = new ProviderTrade
                {
                    Id = 6000001 + _providers.Sum(p => p.Trades.Count), Symbol = parts[1], Sell = parts[2].Equals("sell", StringComparison.OrdinalIgnoreCase),
                    Volume = (long) Math.Round(Number(parts[3]) * 100), EntryPrice = Number(parts[4]), Opened = DateTime.UtcNow.AddDays(-Number(parts[5])),
                    Digits = _market.FirstOrDefault(m => m.Name == parts[1])?.Digits ?? 5, Channel = parts.Length == 9 ? parts[8] : null
                };
                if (parts.Length >= 8)
                {
                    trade.ClosePrice = Number(parts[6]);
                    trade.Closed = DateTime.UtcNow.AddDays(-Number(parts[7]));
                    var day = provider.DailyResults.Count - (int) Math.Ceiling(Number(parts[7]));
                    if (day >= 0 && day < provider.DailyResults.Count)
                        provider.DailyResults[day] += trade.ProfitAt(trade.ClosePrice.Value);
                }
                provider.Trades.Add(trade);
                return trade;
            }
        }

        private static long Cents(decimal amount) => (long) Math.Round(amount * 100, MidpointRounding.AwayFromZero);

        private static long Scaled(decimal rate) => (long) Math.Round(rate * ProtoJMRoiScale.PerRate);

        /// <summary>The rate between two currencies through their USD rates (UsdRates, --usd-rate; USD is 1).</summary>
        private decimal? Rate(string from, string to) =>
            from == to ? 1m : UsdRate(from) is decimal f && UsdRate(to) is decimal t ? f / t : null;

        private decimal? UsdRate(string currency) => currency == "USD" ? 1m : UsdRates.TryGetValue(currency, out var rate) ? rate : null;

        private static DateTime PeriodStart(ProtoTimeFrameRoi period, DateTime created) => period switch
        {
            ProtoTimeFrameRoi.ONE_DAY => DateTime.UtcNow.Date.AddDays(-1),
            ProtoTimeFrameRoi.ONE_WEEK => DateTime.UtcNow.Date.AddDays(-7),
            ProtoTimeFrameRoi.ONE_MONTH => DateTime.UtcNow.Date.AddMonths(-1),
            ProtoTimeFrameRoi.THREE_MONTHS => DateTime.UtcNow.Date.AddMonths(-3),
            ProtoTimeFrameRoi.SIX_MONTHS => DateTime.UtcNow.Date.AddMonths(-6),
            ProtoTimeFrameRoi.ONE_YEAR => DateTime.UtcNow.Date.AddYears(-1),
            _ => created
        };

        private IEnumerable<Copy> ActiveCopies(Provider provider) => _copies.Where(c => c.Provider == provider && !c.Stopped);

        private long FundsInUsd(Provider provider) =>
            ActiveCopies(provider).Sum(c => (long) (c.Funds * (Rate(c.Parent.Currency, "USD") ?? 0)));

        private ProtoJMStrategyProvider ToMessage(Provider provider)
        {
            var message = new ProtoJMStrategyProvider
            {
                StrategyProviderId = provider.Id, TraderLogin = provider.Login, StrategyProviderName = provider.Name, UserNickname = provider.Nickname,
                Live = provider.Live, PlantId = "copy", Environment = provider.Live ? "live" : "demo", DepositCurrency = provider.Currency,
                MoneyDigits = 2, DepositCurrencyDigits = 2, Balance = provider.Balance, LeverageInCents = provider.Leverage * 100,
                UtcCreateTimestamp = new DateTimeOffset(provider.Created).ToUnixTimeMilliseconds(),
                TraderRegistrationTimestamp = new DateTimeOffset(provider.Created).ToUnixTimeMilliseconds(),
                ProviderAllTimeTWRoi = Scaled(provider.Roi(provider.Created)), MirroringFundsInUsd = FundsInUsd(provider), Description = provider.Description,
                ManagementFee = provider.ManagementFee, PerformanceFee = provider.PerformanceFee, PrivacySettings = ProtoJMPrivacySettings.NO_LIMITS,
                Status = ProtoJMProviderStatus.PROVIDER_STARTED, LiveFollowersCount = ActiveCopies(provider).Count(c => c.Parent.Live)
            };
            if (provider.MinInvestment > 0)
                message.MinInvestment = provider.MinInvestment;
            foreach (ProtoTimeFrameRoi period in Enum.GetValues(typeof(ProtoTimeFrameRoi)))
                message.PeriodTWRoi.Add(new ProtoJMPeriodTWRoi { TimeFrameRoi = period, Roi = Scaled(provider.Roi(PeriodStart(period, provider.Created))) });
            return message;
        }

        private IHasPayloadType Handle(Session session, ProtoJMStrategyProviderSearchReq request)
        {
            var found = _providers.Where(p =>
                (!request.ShouldSerializeLive() || p.Live == request.Live)
                && (!request.ShouldSerializeStrategyProviderName() || p.Name.Contains(request.StrategyProviderName, StringComparison.OrdinalIgnoreCase))
                && (request.Roi == null || !request.Roi.ShouldSerializeFrom() || Scaled(p.Roi(PeriodStart(request.TimeFrameRoi, p.Created))) >= request.Roi.From)
                && (!request.ShouldSerializeToTimestamp() || new DateTimeOffset(p.Created).ToUnixTimeMilliseconds() <= request.ToTimestamp)
                && (request.FollowersAmount == null || ActiveCopies(p).Count() >= request.FollowersAmount.From)
                && (request.FundsInManagement == null || FundsInUsd(p) >= request.FundsInManagement.From)
                && (request.ManagementFee == null || p.ManagementFee <= request.ManagementFee.To)
                && (request.PerformanceFee == null || p.PerformanceFee <= request.PerformanceFee.To)).ToList();
            var sorted = request.SearchSortingType switch
            {
                ProtoJMSearchSortingType.COPIERS_FROM_MAX => found.OrderByDescending(p => ActiveCopies(p).Count()),
                ProtoJMSearchSortingType.FUNDS_FROM_MAX => found.OrderByDescending(FundsInUsd),
                _ => found.OrderByDescending(p => p.Roi(PeriodStart(request.TimeFrameRoi, p.Created)))
            };
            var response = new ProtoJMStrategyProviderSearchRes { AmountOfStrategyProviders = found.Count };
            response.StrategyProviderRoi.AddRange(sorted.Skip(request.Skip).Take(request.ShouldSerializeLimit() ? request.Limit : int.MaxValue).Select(ToMessage));
            return response;
        }

        private IHasPayloadType Handle(Session session, ProtoJMGetStrategyProviderReq request) =>
            _providers.FirstOrDefault(p => p.Id == request.StrategyProviderId) is { } provider
                ? new ProtoJMGetStrategyProviderRes { StrategyProvider = ToMessage(provider) }
                : Error(ProtoJMErrorCodes.StrategyProviderNotFound, "The strategy does not exist");

        private IHasPayloadType Handle(Session session, ProtoJMTWRoiByProviderReq request)
        {
            var response = new ProtoJMTWRoiByProviderRes();
            foreach (var provider in _providers.Where(p => request.StrategyProviderId.Contains(p.Id)))
            {
                response.Roi.AddRange(provider.DailyRois().Where(d => new DateTimeOffset(d.Day).ToUnixTimeMilliseconds() >= request.FromTimestamp)
                    .Select(d => new ProtoJMTWRoiByProvider { StrategyProviderId = provider.Id, Timestamp = new DateTimeOffset(d.Day).ToUnixTimeMilliseconds(), ProviderTimeWeightedRoi = Scaled(d.Rate) }));
            }
            return response;
        }

        private IHasPayloadType Handle(Session session, ProtoJMGetProviderFollowersStatsReq request)
        {
            var provider = _providers.FirstOrDefault(p => p.Id == request.StrategyProviderId);
            if (provider == null)
                return Error(ProtoJMErrorCodes.StrategyProviderNotFound, "The strategy does not exist");
            return new ProtoJMGetProviderFollowersStatsRes
            {
                FollowersCount = _copies.Count(c => c.Provider == provider), ActiveLiveFollowersCount = ActiveCopies(provider).Count(c => c.Parent.Live),
                ActiveDemoFollowersCount = ActiveCopies(provider).Count(c => !c.Parent.Live), AllTimeActiveFollowersCount = _copies.Count(c => c.Provider == provider)
            };
        }

        private IHasPayloadType Handle(Session session, ProtoJMMarkFavoriteStrategyProviderReq request)
        {
            if (session.User == null)
                return Error("CH_CLIENT_NOT_AUTHENTICATED", "Not signed in");
            session.User.Favorites.Add(request.StrategyProviderId);
            return new ProtoJMMarkFavoriteStrategyProviderRes();
        }

        private IHasPayloadType Handle(Session session, ProtoJMUnmarkFavoriteStrategyProviderReq request)
        {
            if (session.User == null)
                return Error("CH_CLIENT_NOT_AUTHENTICATED", "Not signed in");
            session.User.Favorites.Remove(request.StrategyProviderId);
            return new ProtoJMUnmarkFavoriteStrategyProviderRes();
        }

        private IHasPayloadType Handle(Session session, ProtoJMGetConversionRateReq request) =>
            Rate(request.FromAsset, request.ToAsset) is decimal rate
                ? new ProtoJMGetConversionRateRes { ConversionRate = Scaled(rate), Rate = (double) rate }
                : Error("JM_NO_CONVERSION_RATE", $"No rate from {request.FromAsset} to {request.ToAsset}");

        private ProtoJMFollower ToMessage(Copy copy)
        {
            var message = new ProtoJMFollower
            {
                StrategyFollowerId = copy.Id, FollowerTraderId = copy.Login, StrategyProviderId = copy.Provider.Id, StrategyProviderName = copy.Provider.Name,
                StrategyProviderTraderId = copy.Provider.Login, PlantId = copy.Parent.BrokerName, TraderLogin = copy.Login, MoneyDigits = 2,
                Environment = copy.Parent.Live ? "live" : "demo", StartCopingTimestamp = new DateTimeOffset(copy.Started).ToUnixTimeMilliseconds(),
                StrategyProviderTraderLogin = copy.Provider.Login,
                FollowerStatus = copy.Stopped ? ProtoCHStrategyFollowerStatus.FOLLOWING_STOPPED : ProtoCHStrategyFollowerStatus.FOLLOWING_STARTED
            };
            if (copy.EquityStopLoss > 0)
                message.AccountSlEquityThreshold = copy.EquityStopLoss;
            return message;
        }

        /// <summary>Tells the copy's change to its owner's hub connections, and both accounts' balances (AccountChanged).</summary>
        private void CopyChanged(Copy copy, IHasPayloadType copyEvent)
        {
            AccountChanged(copy.Own);
            AccountChanged(copy.Parent);
            foreach (var session in Sessions.Where(s => s.User == copy.Owner).ToList())
                session.Push(copyEvent);
        }

        private IHasPayloadType Handle(Session session, ProtoJMFollowerListReq request)
        {
            if (session.User == null)
                return Error("CH_CLIENT_NOT_AUTHENTICATED", "Not signed in");
            var response = new ProtoJMFollowerListRes();
            response.Follower.AddRange(session.User.Copies.Select(ToMessage));
            return response;
        }

        private IHasPayloadType Handle(Session session, ProtoJMCreateFollowerReq request)
        {
            if (session.User == null)
                return Error("CH_CLIENT_NOT_AUTHENTICATED", "Not signed in");
            var parent = session.User.Accounts.FirstOrDefault(a => a.Login == request.TraderLogin && a.BrokerName == request.PlantId);
            var provider = _providers.FirstOrDefault(p => p.Id == request.StrategyProviderId);
            if (parent == null)
                return Error("CH_TRADER_ACCOUNT_NOT_FOUND", "The trading account is not linked to this user");
            if (provider == null)
                return Error(ProtoJMErrorCodes.StrategyProviderNotFound, "The strategy does not exist");
            if (session.User.Copies.Any(c => c.Provider == provider && c.Parent == parent && !c.Stopped))
                return Error(ProtoJMErrorCodes.AlreadyFollowing, "This account already copies the strategy");
            var rate = Rate(provider.Currency, parent.Currency);
            if (rate == null)
                return Error("JM_NO_CONVERSION_RATE", $"No rate from {provider.Currency} to {parent.Currency}");
            if (request.Deposit < provider.MinInvestment * rate.Value)
                return Error(ProtoJMErrorCodes.MinInvestment, "The investment is below the strategy's minimum");
            if (request.Deposit > parent.Balance)
                return Error(ProtoJMErrorCodes.NotEnoughMoney, "Not enough money on the trading account");
            if (request.ShouldSerializeAccountSlEquityThreshold() && request.AccountSlEquityThreshold >= request.Deposit)
                return Error(ProtoJMErrorCodes.EquityStopLossOutOfRange, "The equity stop loss must be below the investment");
            var own = AddAccount(session.User.Email, parent.BrokerName, parent.Currency, 0, parent.Leverage, parent.Live);
            own.Parent = parent;
            var copy = new Copy
            {
                Id = 9000001 + _copies.Count, Owner = session.User, Parent = parent, Own = own, Provider = provider, Funds = request.Deposit,
                EquityStopLoss = request.ShouldSerializeAccountSlEquityThreshold() ? request.AccountSlEquityThreshold : 0, Started = DateTime.UtcNow
            };
            _copies.Add(copy);
            session.User.Copies.Add(copy);
            parent.Balance -= request.Deposit;
            CopyChanged(copy, new ProtoJMCreateFollowerEvent { LightFollower = ToMessage(copy) });
            return new ProtoJMCreateFollowerRes { StrategyFollowerId = copy.Id };
        }

        private Copy CopyOf(Session session, long id) => session.User?.Copies.FirstOrDefault(c => c.Id == id);

        private IHasPayloadType Handle(Session session, ProtoJMDepositInvestmentReq request)
        {
            if (CopyOf(session, request.StrategyFollowerId) is not { } copy)
                return Error(ProtoJMErrorCodes.FollowerNotFound, "The copy does not exist");
            if (request.Amount <= 0 || request.Amount > copy.Parent.Balance)
                return Error(ProtoJMErrorCodes.NotEnoughMoney, "Not enough money on the trading account");
            copy.Parent.Balance -= request.Amount;
            copy.Funds += request.Amount;
            CopyChanged(copy, new ProtoJMUpdateFollowerEvent { LightFollower = ToMessage(copy) });
            return new ProtoJMDepositInvestmentRes();
        }

        private IHasPayloadType Handle(Session session, ProtoJMWithdrawInvestmentReq request)
        {
            if (CopyOf(session, request.StrategyFollowerId) is not { } copy)
                return Error(ProtoJMErrorCodes.FollowerNotFound, "The copy does not exist");
            if (request.Amount <= 0 || request.Amount >= copy.Funds)
                return Error(ProtoJMErrorCodes.InsufficientFunds, "The copy holds too little to remove this amount");
            copy.Funds -= request.Amount;
            copy.Parent.Balance += request.Amount;
            CopyChanged(copy, new ProtoJMUpdateFollowerEvent { LightFollower = ToMessage(copy) });
            return new ProtoJMWithdrawInvestmentRes();
        }

        private IHasPayloadType Handle(Session session, ProtoJMSetMirroringEquitySLReq request)
        {
            var copy = session.User?.Copies.FirstOrDefault(c => c.Login == request.TraderLogin && c.Parent.BrokerName == request.PlantId);
            if (copy == null)
                return Error(ProtoJMErrorCodes.FollowerNotFound, "The copy does not exist");
            if (request.AccountSlEquityThreshold < 0 || request.AccountSlEquityThreshold >= copy.Funds)
                return Error(ProtoJMErrorCodes.EquityStopLossOutOfRange, "The equity stop loss must be below the copy's equity");
            copy.EquityStopLoss = request.AccountSlEquityThreshold;
            CopyChanged(copy, new ProtoJMUpdateFollowerEvent { LightFollower = ToMessage(copy) });
            return new ProtoJMSetMirroringEquitySLRes();
        }

        private IHasPayloadType Handle(Session session, ProtoJMGetAccountEquityReq request)
        {
            var copy = session.User?.Copies.FirstOrDefault(c => c.Login == request.TraderLogin && c.Parent.BrokerName == request.PlantId);
            return copy == null
                ? Error(ProtoJMErrorCodes.FollowerNotFound, "The copy does not exist")
                : new ProtoJMGetAccountEquityRes { Equity = copy.Funds, MoneyDigits = 2 };
        }

        private IHasPayloadType Handle(Session session, ProtoJMTWRoiByTraderReq request)
        {
            var response = new ProtoJMTWRoiByTraderRes();
            foreach (var trader in request.Trader)
            {
                var copy = session.User?.Copies.FirstOrDefault(c => c.Login == trader.TraderLogin && c.Parent.BrokerName == trader.PlantId);
                if (copy == null)
                    continue;
                // A copy earns its provider's returns from the day it started.
                var from = Math.Max(request.FromTimestamp, new DateTimeOffset(copy.Started.Date).ToUnixTimeMilliseconds());
                var days = copy.Provider.DailyRois().Where(d => new DateTimeOffset(d.Day).ToUnixTimeMilliseconds() >= from).ToList();
                response.Roi.AddRange(days.Select(d => new ProtoJMTWRoiByTrader { Trader = trader, Timestamp = new DateTimeOffset(d.Day).ToUnixTimeMilliseconds(), TraderTimeWeightedRoi = Scaled(d.Rate) }));
                response.AllTimeRoi = Scaled(days.Aggregate(1m, (p, d) => p * (1 + d.Rate)) - 1);
            }
            return response;
        }

        /// <summary>Stopping gives the copy's funds back to its trading account.</summary>
        private IHasPayloadType Handle(Session session, ProtoJMStopFollowingReq request)
        {
            if (CopyOf(session, request.StrategyFollowerId) is not { } copy)
                return Error(ProtoJMErrorCodes.FollowerNotFound, "The copy does not exist");
            copy.Parent.Balance += copy.Funds;
            copy.Funds = 0;
            copy.Stopped = true;
            CopyChanged(copy, new ProtoJMUpdateFollowerEvent { LightFollower = ToMessage(copy) });
            return new ProtoJMStopFollowingRes();
        }

        private IHasPayloadType Handle(Session session, ProtoJMStartFollowingReq request)
        {
            if (CopyOf(session, request.StrategyFollowerId) is not { } copy)
                return Error(ProtoJMErrorCodes.FollowerNotFound, "The copy does not exist");
            copy.Stopped = false;
            copy.EquityStopLoss = request.ShouldSerializeAccountSlEquityThreshold() ? request.AccountSlEquityThreshold : 0;
            CopyChanged(copy, new ProtoJMUpdateFollowerEvent { LightFollower = ToMessage(copy) });
            return new ProtoJMStartFollowingRes();
        }

        private ProtoCHSymbol SymbolOf(ProviderTrade trade) => new ProtoCHSymbol
        {
            SymbolName = trade.Symbol, Digits = trade.Digits, Description = Market.FirstOrDefault(m => m.Name == trade.Symbol) is { } market ? Description(market) : null
        };

        /// <summary>A provider's open trades; the profit at the symbol's market price when the market has the symbol.</summary>
        private IHasPayloadType Handle(Session session, ProtoJMProviderPositionListReq request)
        {
            var provider = _providers.FirstOrDefault(p => p.Id == request.StrategyProviderId);
            if (provider == null)
                return Error(ProtoJMErrorCodes.StrategyProviderNotFound, "The strategy does not exist");
            var response = new ProtoJMProviderPositionListRes();
            foreach (var trade in provider.Trades.Where(t => t.Closed == null))
            {
                var position = new ProtoCHPosition
                {
                    PositionId = trade.Id, TradeSide = trade.Sell ? ProtoCMTradeSide.SELL : ProtoCMTradeSide.BUY, Symbol = SymbolOf(trade), Volume = trade.Volume,
                    EntryPrice = trade.EntryPrice, OpenTimestamp = Timestamp(trade.Opened), UtcLastUpdateTimestamp = Timestamp(trade.Opened), MoneyDigits = 2
                };
                if (_market.FirstOrDefault(m => m.Name == trade.Symbol) is { } market)
                    position.Profit = trade.ProfitAt(trade.Sell ? market.Ask : market.Bid);
                response.Position.Add(position);
            }
            return response;
        }

        /// <summary>The closing deals of the provider whose trader account the request names, from its timestamp on.</summary>
        private IHasPayloadType Handle(Session session, ProtoJMTraderAccountDealListReq request)
        {
            var provider = _providers.FirstOrDefault(p => p.Login == request.TraderLogin);
            if (provider == null)
                return Error("CH_TRADER_ACCOUNT_NOT_FOUND", "No strategy has this trader account");
            var response = new ProtoJMTraderAccountDealListRes();
            foreach (var trade in provider.Trades.Where(t => t.Closed != null && Timestamp(t.Closed.Value) >= request.FromTimestamp))
            {
                var profit = trade.ProfitAt(trade.ClosePrice.Value);
                response.Deal.Add(new ProtoJMDeal
                {
                    DealId = trade.Id, TradeSide = trade.Sell ? ProtoCMTradeSide.BUY : ProtoCMTradeSide.SELL, Symbol = SymbolOf(trade), ExecutionPrice = trade.ClosePrice.Value,
                    // The symbol's base currency (its name's first three letters) in USD, when the rates know it.
                    BaseToUsdConversionRate = trade.Symbol.Length >= 3 && Rate(trade.Symbol[..3], "USD") is decimal usd ? (double) usd : 0,
                    FilledVolume = trade.Volume, CreateTimestamp = Timestamp(trade.Closed.Value), ExecutionTimestamp = Timestamp(trade.Closed.Value),
                    PositionId = trade.Id, Channel = trade.Channel, Status = ProtoJMDealStatus.FILLED,
                    // The result is in the provider's currency and the stand-in takes no charges: no commissions, no conversion fee.
                    ClosePositionDetail = new ProtoJMClosePositionDetail
                    {
                        PositionOpenTimestamp = Timestamp(trade.Opened), EntryPrice = trade.EntryPrice, Profit = profit, NetProfit = profit, Balance = provider.Balance,
                        ClosedVolume = trade.Volume, PnlConversionFee = 0, MirroringCommission = 0, IntroducingBrokerComission = 0
                    }
                });
            }
            return response;
        }

        /// <summary>A provider's balance at each day's end from the request's timestamp on; with no open-trade prices kept per day, equity is the balance.</summary>
        private IHasPayloadType Handle(Session session, ProtoJMGetProviderFinancialHistoryReq request)
        {
            var provider = _providers.FirstOrDefault(p => p.Id == request.StrategyProviderId);
            if (provider == null)
                return Error(ProtoJMErrorCodes.StrategyProviderNotFound, "The strategy does not exist");
            var response = new ProtoJMGetProviderFinancialHistoryRes();
            var balance = provider.InitialBalance;
            for (var i = 0; i < provider.DailyResults.Count; i++)
            {
                balance += provider.DailyResults[i];
                var day = provider.Day(i);
                if (Timestamp(day) >= request.FromTimestamp)
                    response.FinancialHistory.Add(new ProtoJMTraderFinancialHistory
                    {
                        Timestamp = Timestamp(day), ToTimestamp = Timestamp(day.AddDays(1)), Balance = balance, Equity = balance, MinEquity = balance, MaxEquity = balance, MoneyDigits = 2
                    });
            }
            return response;
        }

        /// <summary>
        /// A provider's closed trades from the request's date on, as figures per symbol and closing day, each on its side (a buy is long):
        /// results, trades won and lost, largest ones, gross profit and loss, pips, average duration in seconds, volume in USD cents.
        /// </summary>
        private IHasPayloadType Handle(Session session, ProtoJMProviderStatisticsReq request)
        {
            var provider = _providers.FirstOrDefault(p => p.Id == request.StrategyProviderId);
            if (provider == null)
                return Error(ProtoJMErrorCodes.StrategyProviderNotFound, "The strategy does not exist");
            var response = new ProtoJMProviderStatisticsRes();
            var closed = provider.Trades.Where(t => t.Closed != null && Timestamp(t.Closed.Value) >= request.FromDate);
            foreach (var day in closed.GroupBy(t => (t.Symbol, t.Closed.Value.Date)))
            {
                var figures = new ProtoJMTraderStatistics
                {
                    SymbolId = _market.FirstOrDefault(m => m.Name == day.Key.Symbol)?.Id ?? 0, SymbolName = day.Key.Symbol, Date = Timestamp(day.Key.Date), MoneyDigits = 2
                };
                foreach (var side in day.GroupBy(t => t.Sell))
                {
                    var profits = side.Select(t => t.ProfitAt(t.ClosePrice.Value)).ToList();
                    long wins = profits.Count(p => p > 0), losses = profits.Count(p => p <= 0), won = profits.Where(p => p > 0).Sum(), lost = profits.Where(p => p <= 0).Sum();
                    var pips = side.Sum(t => (t.ClosePrice.Value - t.EntryPrice) * (t.Sell ? -1 : 1) * Math.Pow(10, Math.Max(t.Digits - 1, 0)));
                    var seconds = side.Average(t => (t.Closed.Value - t.Opened).TotalSeconds);
                    var volume = side.Sum(t => t.Volume / 100.0 * t.ClosePrice.Value * (double) (Rate(provider.Currency, "USD") ?? 1m) * 100);
                    if (side.Key)
                    {
                        (figures.WinningTradesShort, figures.LosingTradesShort, figures.PositiveNetProfitShort, figures.NegativeNetProfitShort) = (wins, losses, won, lost);
                        (figures.GrossProfitShort, figures.GrossLossShort, figures.LargestWinningTradeShort, figures.LargestLosingTradeShort) = (won, lost, Math.Max(0, profits.Max()), Math.Min(0, profits.Min()));
                        (figures.TotalPipsWonShort, figures.AverageTradeDurationShort, figures.UsdVolumeTradedShort) = (pips, seconds, volume);
                    }
                    else
                    {
                        (figures.WinningTradesLong, figures.LosingTradesLong, figures.PositiveNetProfitLong, figures.NegativeNetProfitLong) = (wins, losses, won, lost);
                        (figures.GrossProfitLong, figures.GrossLossLong, figures.LargestWinningTradeLong, figures.LargestLosingTradeLong) = (won, lost, Math.Max(0, profits.Max()), Math.Min(0, profits.Min()));
                        (figures.TotalPipsWonLong, figures.AverageTradeDurationLong, figures.UsdVolumeTradedLong) = (pips, seconds, volume);
                    }
                }
                response.Statistic.Add(figures);
            }
            return response;
        }

        /// <summary>A copy's statistics: the copy places no trades of its own here, so it has no figures.</summary>
        private IHasPayloadType Handle(Session session, ProtoJMTraderStatisticsReq request) =>
            session.User?.Copies.Any(c => c.Login == request.TraderLogin) == true
                ? new ProtoJMTraderStatisticsRes()
                : Error(ProtoJMErrorCodes.FollowerNotFound, "The copy does not exist");
    }
}
