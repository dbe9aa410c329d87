using System;
using System.Globalization;
using Common.Domain.Account;
using Common.Domain.Assets.DepositAsset;
using Common.Domain.CId.Account;
using Common.Domain.Context;
using Common.Domain.Symbols;
using Common.Domain.Symbols.TradingSessions;
using Common.Domain.Time;
using Common.Domain.Trading.Positions;
using Common.Domain.User;
using Core.Container.Attributes;
using Core.Container;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Controls.BalanceLine
{
    /// <summary>
    /// A page of the balance strip over the figures of the trader account the connection is signed in
    /// to: any change of the account or its figures shows as a change of every property. Amounts are
    /// formatted with the deposit currency's digits; empty while no account is signed in or a figure
    /// is not known.
    /// </summary>
    public abstract class AccountFiguresPageViewModel : NotifyPropertyChangedBase
    {
        protected AccountFiguresPageViewModel(ICurrentTraderAccountProvider currentTraderAccountProvider, AccountCalculatedInfoProvider figures)
        {
            CurrentTraderAccountProvider = currentTraderAccountProvider;
            Figures = figures;
            Figures.Updated += RaiseAllChanged;
            CurrentTraderAccountProvider.CurrentTraderAccountChanged += RaiseAllChanged;
        }

        protected ICurrentTraderAccountProvider CurrentTraderAccountProvider { get; }
        protected AccountCalculatedInfoProvider Figures { get; }
        protected ICIdTraderAccount Account => CurrentTraderAccountProvider.CurrentTraderAccount;

        protected void RaiseAllChanged() => RaisePropertyChanged(string.Empty);

        protected string Money(decimal? amount, string currency = null) =>
            Account == null || amount == null
                ? string.Empty
                : amount.Value.ToString("N" + Account.DepositCurrencyDigits, CultureInfo.CurrentCulture) + " " + (currency ?? Account.DepositCurrency);

        protected static string Percent(decimal? value) => value == null ? string.Empty : value.Value.ToString("N2", CultureInfo.CurrentCulture) + "%";

        protected static ProfitSign Sign(decimal? value) => value > 0 ? ProfitSign.Positive : value < 0 ? ProfitSign.Negative : ProfitSign.Zero;
    }

    /// <summary>The balance page: balance, equity and the open positions' profits in the deposit currency; the bonus as credit when there is one.</summary>
    [Export(typeof(IBalancePageViewModel), InstanceKind.PerDependency)]
    public class BalancePageViewModel : AccountFiguresPageViewModel, IBalancePageViewModel, ICreditPageElementViewModel
    {
        public BalancePageViewModel(ICurrentTraderAccountProvider currentTraderAccountProvider, AccountCalculatedInfoProvider figures)
            : base(currentTraderAccountProvider, figures)
        {
        }

        public string Balance => Money(Account?.Balance);
        public string Equity => Money(Figures.Equity);
        public string NetProfit => Money(Figures.NetProfit);
        public ProfitSign NetProfitSign => Sign(Figures.NetProfit);
        public string GrossProfit => Money(Figures.GrossProfit);
        public ProfitSign GrossProfitSign => Sign(Figures.GrossProfit);
        public ICreditPageElementViewModel CreditPageElementViewModelForAndroid => this;
        public string Credit => Money(Figures.TotalBonus);
        public bool IsCreditVisible => Account != null && Figures.TotalBonus != 0;
    }

    /// <summary>The balance page in USD: the balance page's figures converted at the deposit currency's USD rate (empty while it is not known).</summary>
    [Export(typeof(IBalanceInUsdPageViewModel), InstanceKind.PerDependency)]
    public class BalanceInUsdPageViewModel : AccountFiguresPageViewModel, IBalanceInUsdPageViewModel, IDisposable
    {
        private readonly IFluidOnBoardingDepositToUsdExchangerDecorator _toUsd;

        public BalanceInUsdPageViewModel(ICurrentTraderAccountProvider currentTraderAccountProvider, AccountCalculatedInfoProvider figures,
            IFactory<IFluidOnBoardingDepositToUsdExchangerDecorator> toUsdFactory) : base(currentTraderAccountProvider, figures)
        {
            _toUsd = toUsdFactory.Create();
            _toUsd.Changed += RaiseAllChanged;
        }

        private decimal? Usd(decimal? amount) => amount != null && _toUsd.CanExchange ? _toUsd.Exchange(amount.Value) : (decimal?) null;

        public string Balance => Money(Usd(Account?.Balance), "USD");
        public string Equity => Money(Usd(Figures.Equity), "USD");
        public string NetProfit => Money(Usd(Figures.NetProfit), "USD");
        public ProfitSign NetProfitSign => Sign(Figures.NetProfit);
        public string GrossProfit => Money(Usd(Figures.GrossProfit), "USD");
        public ProfitSign GrossProfitSign => Sign(Figures.GrossProfit);

        public void Dispose() => _toUsd.Dispose();
    }

    /// <summary>The free margin page: free and used margin, the margin level and the group's stop-out level.</summary>
    [Export(typeof(IFreeMarginPageViewModel), InstanceKind.PerDependency)]
    public class FreeMarginPageViewModel : AccountFiguresPageViewModel, IFreeMarginPageViewModel
    {
        private readonly TradingAccountInfoRepository _tradingAccountInfo;

        public FreeMarginPageViewModel(ICurrentTraderAccountProvider currentTraderAccountProvider, AccountCalculatedInfoProvider figures,
            TradingAccountInfoRepository tradingAccountInfo) : base(currentTraderAccountProvider, figures)
        {
            _tradingAccountInfo = tradingAccountInfo;
        }

        public string FreeMargin => Money(Figures.FreeMargin);
        public string MarginUsed => Money(Figures.UsedMargin);
        public string MarginLevel => Account == null ? string.Empty : Percent(Figures.MarginLevel);
        public string MarginStopoutLevel =>
            Account == null || !_tradingAccountInfo.IsReady ? string.Empty : Percent((_tradingAccountInfo.TradingAccountInfo as TradingAccountInfo)?.MarginStopout);
    }

    /// <summary>
    /// The trading sessions page: the trading session of the symbol the app shows first (the current watchlist's first, as
    /// the symbol context picks it) - the session now open, else when the next one starts - and the user's time; both
    /// are read again every half minute.
    /// </summary>
    [Export(typeof(ITradingSessionsPageViewModel), InstanceKind.PerDependency)]
    public class TradingSessionsPageViewModel : NotifyPropertyChangedBase, ITradingSessionsPageViewModel, IDisposable
    {
        private readonly ICurrentTradingSessionService _currentSession;
        private readonly INextTradingSessionService _nextSession;
        private readonly IUserTimeService _userTime;
        private readonly System.Threading.Timer _timer;
        private ISymbol _symbol;

        public TradingSessionsPageViewModel(ISymbolContextFactoryWithoutLifetimeScope symbolContextFactory, ICurrentTradingSessionService currentSession,
            INextTradingSessionService nextSession, IUserTimeService userTime, IMainThreadDispatcher mainThread)
        {
            _currentSession = currentSession;
            _nextSession = nextSession;
            _userTime = userTime;
            // The symbol waits for the watchlists and symbols, which are the main thread's.
            mainThread.ExecuteAsync(async () =>
            {
                _symbol = (await symbolContextFactory.CreateForSomeSymbolAsync(null, PublicCancellationToken.None)).Value;
                RaisePropertyChanged(string.Empty);
            });
            _timer = new System.Threading.Timer(_ => RaisePropertyChanged(string.Empty), null, TimeSpan.FromSeconds(30), TimeSpan.FromSeconds(30));
        }

        public string TradingSessionsPrefix => _symbol == null ? string.Empty : _symbol.Name + ":";

        public string TradingSessions
        {
            get
            {
                var now = _symbol == null ? null : _userTime.GetServerNowInTimeZone(_symbol.ScheduleTimeZone);
                if (now == null)
                    return string.Empty;
                if (_currentSession.TryToGetCurrentTradingSessionInfo(_symbol, now.Value) is { } current)
                    return UserTime(current.TradingTimeLimitsInterval.StartTime) + " - " + UserTime(current.TradingTimeLimitsInterval.EndTime);
                return _nextSession.GetNextTradingSessionInfo(_symbol, now.Value) is { } next
                    ? MobileStrings.MarketDepthView_NextSessionStartsOn + " " + UserTime(next.TradingTimeLimitsInterval.StartTime)
                    : MobileStrings.Trading_TheMarketForThisSymbolIsClosed;
            }
        }

        public string Time => (_userTime.UserNow ?? DateTime.Now).ToString("t", CultureInfo.CurrentCulture);

        private string UserTime(DateTimeWithTimeZone time)
        {
            var userTime = _userTime.UtcToUserTime(time.DateTimeInUtc);
            return userTime.ToString("ddd", CultureInfo.CurrentCulture) + " " + userTime.ToString("t", CultureInfo.CurrentCulture);
        }

        public void Dispose() => _timer.Dispose();
    }
}
