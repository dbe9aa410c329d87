/*
 * StrategyProviderContext holds the open strategy and raises StrategyProviderChanged for a
 * different id or StrategyProviderUpdated for newer data of the same id. Each source derived from
 * StrategyProviderSourceBase keeps the strategy it started with, reloads only on updates of that
 * id, and uses a generation counter so only its newest load is applied. CopyStatisticRepository
 * folds the hub's per-day figures into long, short and total values. CopyDeal and the position
 * repository convert hub messages, scaling volumes from hundredths and amounts by money digits.
 * Loads in this file pass no real cancellation, so a superseded or disposed load finishes and its
 * answer is dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Connection.ConnectionTasks;
using Common.Domain.Copy.Roi;
using Common.Domain.Copy.StrategyProviders;
using Common.Domain.Copy.StrategyProviders.Equity;
using Common.Domain.Copy.StrategyProviders.Roi;
using Common.Domain.Repositories.Collections;
using Common.Domain.Statistic;
using Common.Domain.Symbols;
using Common.Domain.Trading.Copy;
using Core.Connection.Protobuf.JavaMirror.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

// The sources of a strategy's and a copy's detail tabs (ROI and equity charts, positions, closed deals) over the hub's
// copy messages. The factories that the pages call name no strategy (Create(period), Create()): each source is for the
// strategy that IStrategyProviderContext holds when it is made (the navigator shows the page's strategy there first, the
// followed strategy for a copy's page), and loads again when that strategy's data is updated.
namespace Common.Domain.Copy.StrategyProviders
{
    /// <summary>The strategy whose page is open; newer data of it from the strategy list is an update.</summary>
    [Export(InstanceKind.Singleton, typeof(IStrategyProviderContext), typeof(StrategyProviderContext))]
    public class StrategyProviderContext : IStrategyProviderContext
    {
        private readonly IFilteredStrategyProviderRepository _repository;

        public StrategyProviderContext(IFilteredStrategyProviderRepository repository)
        {
            _repository = repository;
            // The context follows list changes until Dispose unsubscribes.
            _repository.StrategyProviders.Changed += OnStrategyProvidersChanged;
        }

        public IStrategyProvider StrategyProvider { get; private set; }

        public event Action StrategyProviderChanged;
        public event Action StrategyProviderUpdated;

        public void Show(IStrategyProvider strategyProvider)
        {
            // Ids decide the event: showing strategy 7 while 7 is open raises Updated, showing 8
            // raises Changed, and going from or to null counts as a change unless both are null.
            var changed = StrategyProvider?.Id != strategyProvider?.Id;
            StrategyProvider = strategyProvider;
            (changed ? StrategyProviderChanged : StrategyProviderUpdated)?.Invoke();
        }

        private void OnStrategyProvidersChanged()
        {
            // Looked up by id in the filtered list; when the open strategy is filtered out,
            // nothing is found and the current object is kept.
            var newer = StrategyProvider == null ? null : _repository.StrategyProviders.FirstOrDefault(p => p.Id == StrategyProvider.Id);
            // A reference comparison, so only a new object for the same id is shown again, which
            // raises Updated because the ids match.
            if (newer != null && newer != StrategyProvider)
                Show(newer);
        }

        public void Dispose() => _repository.StrategyProviders.Changed -= OnStrategyProvidersChanged;
    }

    /// <summary>A source of one strategy's data: the context's strategy when it was made; each load replaces the last.</summary>
    public abstract class StrategyProviderSourceBase : ReadyStatusProviderBase
    {
        private readonly IStrategyProviderContext _context;
        /// <summary>
        /// Counts loads; a load may apply its answer only while its number is still the latest.
        /// </summary>
        private int _generation;

        protected StrategyProviderSourceBase(IStrategyProviderContext context)
        {
            _context = context;
            // Captured once: a later switch of the context to another strategy does not move this
            // source.
            StrategyProvider = context.StrategyProvider;
            _context.StrategyProviderUpdated += OnStrategyProviderUpdated;
        }

        protected IStrategyProvider StrategyProvider { get; private set; }

        public event Action Updated;

        private void OnStrategyProviderUpdated()
        {
            // A source made for strategy 7 ignores updates while the context shows 8.
            if (_context.StrategyProvider?.Id != StrategyProvider?.Id)
                return;
            StrategyProvider = _context.StrategyProvider;
            Reload();
        }

        /// <summary>Loads the data again; a load that a newer one overtook is dropped.</summary>
        protected async void Reload()
        {
            // Example: a load numbered 1 is still waiting when a newer load becomes 2; load 1 then
            // finds 1 != 2 and is dropped, while load 2 applies.
            var generation = ++_generation;
            IsReady = false;
            // With no strategy no request is made, and the source still becomes ready with its
            // current data.
            var apply = StrategyProvider == null ? null : await LoadAsync(StrategyProvider);
            if (generation != _generation)
                return;
            // The answer is applied only after the generation check, so a stale load never writes
            // the data.
            apply?.Invoke();
            IsReady = true;
            Updated?.Invoke();
        }

        /// <summary>Asks for the strategy's data; the action it returns applies the answer.</summary>
        protected abstract Task<Action> LoadAsync(IStrategyProvider strategyProvider);

        public virtual void Dispose()
        {
            _context.StrategyProviderUpdated -= OnStrategyProviderUpdated;
            // The increment makes any load still in flight drop its answer after disposal.
            _generation++;
            Updated = null;
        }
    }

    /// <summary>Closed deals' and open positions' symbol: its name and price digits.</summary>
    public sealed class CIdSymbolInfo : ICIdSymbolInfo
    {
        public CIdSymbolInfo(ProtoCHSymbol symbol)
        {
            Name = symbol?.SymbolName;
            // Digits 5 and pip position 0 are used only when the symbol itself is missing.
            DigitsInfo = new DigitsInfo(symbol?.Digits ?? 5, symbol?.PipPosition ?? 0);
        }

        public string Name { get; }
        public DigitsInfo DigitsInfo { get; }
    }

    /// <summary>
    /// A strategy's or a copy's trading statistics from the day on, summed per side from the hub's figures per symbol and day
    /// (ProtoJMProviderStatisticsReq, ProtoJMTraderStatisticsReq): net result, trades won and lost, largest ones, averages, pips,
    /// durations (seconds), volume, commission (money in the figures' money digits); the day figures hold no drawdown or ratio,
    /// which stay empty.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IStrategyProviderStatisticRepository), typeof(Followers.IFollowerStatisticRepository))]
    public class CopyStatisticRepository : IStrategyProviderStatisticRepository, Followers.IFollowerStatisticRepository
    {
        private readonly ICIdCommunicator _communicator;

        public CopyStatisticRepository(ICIdCommunicator communicator)
        {
            _communicator = communicator;
        }

        public async Task<IAggregatedSymbolDayStatistic> GetStatisticAsync(IStrategyProvider provider, DateTime fromDate, IPublicCancellationToken cancellationToken)
        {
            var request = new ProtoJMProviderStatisticsReq { StrategyProviderId = provider.Id, FromDate = CopyMessageConverter.ToTimestamp(fromDate) };
            var result = await _communicator.SendRequestAsTask<ProtoJMProviderStatisticsRes>(request, cancellationToken);
            // A failed request gives null rather than an empty statistic.
            return result.Succeed ? Aggregate(result.Response.Statistic) : null;
        }

        public async Task<IAggregatedSymbolDayStatistic> GetStatisticAsync(Followers.IFollower follower, DateTime fromDate, IPublicCancellationToken cancellationToken)
        {
            var request = new ProtoJMTraderStatisticsReq { PlantId = follower.PlantId, TraderLogin = follower.TraderLogin, FromDate = CopyMessageConverter.ToTimestamp(fromDate) };
            var result = await _communicator.SendRequestAsTask<ProtoJMTraderStatisticsRes>(request, cancellationToken);
            return result.Succeed ? Aggregate(result.Response.Statistic) : null;
        }

        // The hub tells no change of statistics: they are asked again when a page opens.
        public IDisposable SubscribeToStatisticsUpdates(IStrategyProvider provider, Action callback) => new Core.Framework.Extension.Disposables.RelayDisposable(() => { });

        /// <summary>
        /// The callback is never invoked and disposing the subscription does nothing.
        /// </summary>
        public IDisposable SubscribeToStatisticsUpdates(Followers.IFollower follower, Action callback) => new Core.Framework.Extension.Disposables.RelayDisposable(() => { });

        public static IAggregatedSymbolDayStatistic Aggregate(IReadOnlyCollection<ProtoJMTraderStatistics> days)
        {
            // Each day's double amount is rounded to a whole number of minor units and scaled by
            // that day's digits, so days with different digits add up in the same units.
            decimal Money(double value, ProtoJMTraderStatistics day) => CopyMessageConverter.FromMoney((long) Math.Round(value), day.MoneyDigits);
            AggregatedStatisticItem Sum(Func<ProtoJMTraderStatistics, decimal> side, Func<ProtoJMTraderStatistics, decimal> other)
            {
                // l is the long side and s the short side; All is their sum.
                decimal l = days.Sum(side), s = days.Sum(other);
                return new AggregatedStatisticItem(l + s, l, s);
            }
            AggregatedStatisticItem Ratio(IAggregatedStatisticItem a, IAggregatedStatisticItem b)
            {
                // The divisor's absolute value is used, and a zero or null divisor gives null.
                // Example: gross profit 300 over gross loss -150 gives 2.
                decimal? Divide(decimal? x, decimal? y) => y is decimal d && d != 0 ? x / Math.Abs(d) : null;
                return new AggregatedStatisticItem(Divide(a.All, b.All), Divide(a.Long, b.Long), Divide(a.Short, b.Short));
            }
            AggregatedStatisticItem Extreme(Func<ProtoJMTraderStatistics, decimal> side, Func<ProtoJMTraderStatistics, decimal> other, Func<decimal, decimal, decimal> pick)
            {
                // With no days all three values are null; otherwise each side is folded with pick,
                // and All is pick of the two sides, so a largest long win of 50 and a largest
                // short win of 80 give 80.
                decimal? l = days.Count == 0 ? null : days.Select(side).Aggregate(pick), s = days.Count == 0 ? null : days.Select(other).Aggregate(pick);
                return new AggregatedStatisticItem(l is decimal a && s is decimal b ? pick(a, b) : null, l, s);
            }

            // Positive and negative results are added before conversion, so each side's net may be
            // negative.
            var netProfit = Sum(d => Money(d.PositiveNetProfitLong + d.NegativeNetProfitLong, d), d => Money(d.PositiveNetProfitShort + d.NegativeNetProfitShort, d));
            var winning = Sum(d => d.WinningTradesLong, d => d.WinningTradesShort);
            var losing = Sum(d => d.LosingTradesLong, d => d.LosingTradesShort);
            // Total trades per side are the won and lost trades together.
            var trades = new AggregatedStatisticItem(winning.All + losing.All, winning.Long + losing.Long, winning.Short + losing.Short);
            var pips = Sum(d => (decimal) d.TotalPipsWonLong, d => (decimal) d.TotalPipsWonShort);
            // A day's average duration weighs with its trades.
            var duration = Ratio(Sum(d => (decimal) d.AverageTradeDurationLong * (d.WinningTradesLong + d.LosingTradesLong),
                d => (decimal) d.AverageTradeDurationShort * (d.WinningTradesShort + d.LosingTradesShort)), trades);
            // Ratio(netProfit, trades) is the average result per trade: 200 over 4 trades gives
            // 50. Duration works the same way, so averages of 60 s over 2 trades and 120 s over 1
            // trade give (120 + 120) / 3 = 80 s.
            return new AggregatedSymbolDayStatistic(netProfit,
                Ratio(Sum(d => Money(d.GrossProfitLong, d), d => Money(d.GrossProfitShort, d)), Sum(d => Money(d.GrossLossLong, d), d => Money(d.GrossLossShort, d))),
                Sum(d => Money(d.CommissionLong, d), d => Money(d.CommissionShort, d)), null, trades, winning,
                Extreme(d => Money(d.LargestWinningTradeLong, d), d => Money(d.LargestWinningTradeShort, d), Math.Max), losing,
                Extreme(d => Money(d.LargestLosingTradeLong, d), d => Money(d.LargestLosingTradeShort, d), Math.Min),
                Ratio(netProfit, trades), pips, Ratio(pips, trades), duration,
                Sum(d => Money(d.UsdVolumeTradedLong, d), d => Money(d.UsdVolumeTradedShort, d)), null, null);
        }
    }
}

namespace Common.Domain.Copy.StrategyProviders.Equity
{
    /// <summary>A strategy's balance and equity per day of the period, asked from the hub (ProtoJMGetProviderFinancialHistoryReq).</summary>
    [Export(InstanceKind.Singleton, typeof(IStrategyProviderFinancialHistoryRequestService))]
    public class StrategyProviderFinancialHistoryRequestService : ReadyStatusWrapper, IStrategyProviderFinancialHistoryRequestService
    {
        private readonly ICIdCommunicator _communicator;

        public StrategyProviderFinancialHistoryRequestService(ICIdCommunicator communicator) : base(communicator)
        {
            _communicator = communicator;
        }

        public async Task<Copy.Equity.Equity[]> LoadFinancialHistoryAsync(IStrategyProvider strategyProvider, StrategyRoiPeriod strategyRoiPeriod, IPublicCancellationToken cancellationToken)
        {
            // The start comes from the chosen period, the strategy's creation time and the current
            // UTC time, so it depends on when the request is made.
            var request = new ProtoJMGetProviderFinancialHistoryReq
            {
                StrategyProviderId = strategyProvider.Id,
                FromTimestamp = CopyMessageConverter.ToTimestamp(RoiPeriods.From(strategyRoiPeriod, strategyProvider.Details.CreationUtcTime, DateTime.UtcNow))
            };
            var result = await _communicator.SendRequestAsTask<ProtoJMGetProviderFinancialHistoryRes>(request, cancellationToken);
            // A failed request gives null, which the equity source turns into an empty list.
            if (!result.Succeed)
                return null;
            double Money(long value, uint digits) => (double) CopyMessageConverter.FromMoney(value, digits);
            // Points are sorted oldest first, and each point's amounts are scaled by its own money
            // digits.
            return result.Response.FinancialHistory.OrderBy(h => h.Timestamp)
                .Select(h => new Copy.Equity.Equity(CopyMessageConverter.FromTimestamp(h.Timestamp), Money(h.Equity, h.MoneyDigits), Money(h.Balance, h.MoneyDigits),
                    Money(h.MinEquity, h.MoneyDigits), Money(h.MaxEquity, h.MoneyDigits)))
                .ToArray();
        }
    }
}

namespace Common.Domain.Copy.Roi
{
    [Export(InstanceKind.Singleton, typeof(IRoiDataSourceFactory))]
    public class RoiDataSourceFactory : IRoiDataSourceFactory
    {
        private readonly IStrategyProviderContext _context;
        private readonly IStrategyProviderRoiService _roiService;

        public RoiDataSourceFactory(IStrategyProviderContext context, IStrategyProviderRoiService roiService)
        {
            _context = context;
            _roiService = roiService;
        }

        /// <summary>
        /// Each call makes a new source bound to whatever strategy the context holds at that
        /// moment.
        /// </summary>
        public IRoiDataSource Create(StrategyRoiPeriod strategyRoiPeriod) => new RoiDataSource(_context, _roiService, strategyRoiPeriod);
    }

    /// <summary>The strategy's ROI points of the period, chained from its daily returns; the period's ROI is the last point.</summary>
    public class RoiDataSource : StrategyProviderSourceBase, IRoiDataSource
    {
        private readonly IStrategyProviderRoiService _roiService;
        private StrategyRoiPeriod _period;

        public RoiDataSource(IStrategyProviderContext context, IStrategyProviderRoiService roiService, StrategyRoiPeriod period) : base(context)
        {
            _roiService = roiService;
            _period = period;
            // Loading starts in the constructor, so the source is not ready until the first answer
            // is applied.
            Reload();
        }

        public IReadOnlyList<Roi> Rois { get; private set; } = new Roi[0];
        /// <summary>
        /// With no points the period's ROI is the default Roi.
        /// </summary>
        public Roi PeriodRoi => Rois.Count > 0 ? Rois[Rois.Count - 1] : default;
        public bool? IsLive => StrategyProvider?.Details?.IsLive;

        public StrategyRoiPeriod StrategyRoiPeriod
        {
            set
            {
                // Setting a period reloads; when periods change quickly, only the last one's
                // answer is applied.
                _period = value;
                Reload();
            }
        }

        protected override async Task<Action> LoadAsync(IStrategyProvider strategyProvider)
        {
            var rois = await _roiService.GetRoiAsync(strategyProvider, _period, PublicCancellationToken.None);
            // A null answer becomes an empty list, so Rois is never null.
            return () => Rois = rois ?? new Roi[0];
        }
    }
}

namespace Common.Domain.Copy.Equity
{
    [Export(InstanceKind.Singleton, typeof(IEquityDataSourceFactory))]
    public class EquityDataSourceFactory : IEquityDataSourceFactory
    {
        private readonly IStrategyProviderContext _context;
        private readonly IStrategyProviderFinancialHistoryRequestService _history;

        public EquityDataSourceFactory(IStrategyProviderContext context, IStrategyProviderFinancialHistoryRequestService history)
        {
            _context = context;
            _history = history;
        }

        public IEquityDataSource Create() => new EquityDataSource(_context, _history);
    }

    /// <summary>The strategy's equity and balance per day of the period.</summary>
    public class EquityDataSource : StrategyProviderSourceBase, IEquityDataSource
    {
        private readonly IStrategyProviderFinancialHistoryRequestService _history;
        /// <summary>
        /// The constructor does not set the period, so the first load uses the enum's default value
        /// until a period is set.
        /// </summary>
        private StrategyRoiPeriod _period;

        public EquityDataSource(IStrategyProviderContext context, IStrategyProviderFinancialHistoryRequestService history) : base(context)
        {
            _history = history;
            Reload();
        }

        public IReadOnlyList<Equity> Equities { get; private set; } = new Equity[0];
        public bool? IsLive => StrategyProvider?.Details?.IsLive;
        public string DepositCurrency => StrategyProvider?.Details?.DepositCurrency;

        public StrategyRoiPeriod StrategyRoiPeriod
        {
            get => _period;
            set
            {
                _period = value;
                Reload();
            }
        }

        protected override async Task<Action> LoadAsync(IStrategyProvider strategyProvider)
        {
            var equities = await _history.LoadFinancialHistoryAsync(strategyProvider, _period, PublicCancellationToken.None);
            // A null answer, such as a failed request, becomes an empty list.
            return () => Equities = equities ?? new Equity[0];
        }
    }
}

namespace Common.Domain.Copy.StrategyProviders.History
{
    /// <summary>The strategy's closing deals, newest first, asked from the hub (ProtoJMTraderAccountDealListReq for its trader account).</summary>
    [Export(InstanceKind.PerDependency, typeof(ICopyDealsRepository))]
    public class CopyDealsRepository : StrategyProviderSourceBase, ICopyDealsRepository
    {
        private readonly ICIdCommunicator _communicator;
        private readonly RepositoryItemsCollection<ICopyDeal> _items = new RepositoryItemsCollection<ICopyDeal>();

        public CopyDealsRepository(ICIdCommunicator communicator, IStrategyProviderContext context) : base(context)
        {
            _communicator = communicator;
            // IsLoading is the inverse of IsReady, so its event simply follows IsReadyChanged.
            IsReadyChanged += () => IsLoadingChanged?.Invoke();
            Reload();
        }

        public IRepositoryItems<ICopyDeal> Items => _items;
        public bool IsLoading => !IsReady;
        public event Action IsLoadingChanged;

        protected override async Task<Action> LoadAsync(IStrategyProvider strategyProvider)
        {
            var request = new ProtoJMTraderAccountDealListReq
            {
                TraderLogin = strategyProvider.Details.TraderLogin, PlantId = strategyProvider.Details.PlantId, ClosingDealsOnly = true
            };
            var result = await _communicator.SendRequestAsTask<ProtoJMTraderAccountDealListRes>(request, CancellationToken.None);
            // A failed request gives an empty list, which still replaces any earlier items.
            var deals = result.Succeed ? result.Response.Deal.Select(d => (ICopyDeal) new CopyDeal(d)).OrderByDescending(d => d.ExecutionTime).ToList() : new List<ICopyDeal>();
            return () =>
            {
                // Items are cleared and refilled inside the applied action, so only the newest
                // load fills the list.
                _items.Clear();
                _items.AddRange(deals);
            };
        }

        public override void Dispose()
        {
            base.Dispose();
            IsLoadingChanged = null;
        }
    }

    /// <summary>
    /// A strategy's deal with what the hub tells of it: prices, times, status, position, channel, and for a closing deal its position's
    /// result, charges and closed volume.
    /// </summary>
    public sealed class CopyDeal : ICopyDeal, ICopyClosePositionDetail
    {
        public CopyDeal(ProtoJMDeal deal)
        {
            // The close detail decides whether this deal closed a position and whether the closing
            // fields are filled.
            var close = deal.ClosePositionDetail;
            DealId = deal.DealId;
            Symbol = new CIdSymbolInfo(deal.Symbol);
            TradeSide = deal.TradeSide == ProtoCMTradeSide.SELL ? Traders.TradeSide.Sell : Traders.TradeSide.Buy;
            // Volumes come in hundredths: 150 becomes 1.5.
            FilledVolume = deal.FilledVolume / 100m;
            ExecutionTime = CopyMessageConverter.FromTimestamp(deal.ExecutionTimestamp);
            ExecutionPrice = (decimal) deal.ExecutionPrice;
            BaseToUsdConversionRate = (decimal) deal.BaseToUsdConversionRate;
            SymbolDescription = deal.Symbol?.Description;
            CreateTime = CopyMessageConverter.FromTimestamp(deal.CreateTimestamp);
            // Null when the message has no position id, rather than 0.
            PositionId = deal.ShouldSerializePositionId() ? deal.PositionId : null;
            Channel = deal.Channel;
            // Any status other than FILLED counts as an error.
            Status = deal.Status == ProtoJMDealStatus.FILLED ? Deals.DealStatus.Filled : Deals.DealStatus.Error;
            // As a trade deal's: a filled deal opens, or closes when it has close details.
            PositionImpact = Status == Deals.DealStatus.Filled ? close == null ? Deals.PositionImpact.Opening : Deals.PositionImpact.Closing : null;
            if (close == null)
                return;
            // The deal serves as its own close detail; without close data, ClosePositionDetail
            // stays null, NetProfit stays 0 and the nullable amounts stay null.
            ClosePositionDetail = this;
            PositionOpenTime = CopyMessageConverter.FromTimestamp(close.PositionOpenTimestamp);
            EntryPrice = (decimal) close.EntryPrice;
            // The close detail names no money digits: its amounts are in the default ones.
            decimal Money(long value) => CopyMessageConverter.FromMoney(value, 0);
            GrossProfit = Money(close.Profit);
            NetProfit = Money(close.NetProfit);
            Commission = Money(close.Commission);
            Swap = Money(close.Swap);
            // Optional charges stay null when the message lacks them, so they differ from a real
            // zero.
            MirroringCommission = close.ShouldSerializeMirroringCommission() ? Money(close.MirroringCommission) : null;
            IntroducingBrokerCommission = close.ShouldSerializeIntroducingBrokerComission() ? Money(close.IntroducingBrokerComission) : null;
            PnlConversionFee = close.ShouldSerializePnlConversionFee() ? Money(close.PnlConversionFee) : null;
            ClosedVolume = close.ShouldSerializeClosedVolume() ? close.ClosedVolume / 100m : null;
        }

        public long DealId { get; }
        public ICIdSymbolInfo Symbol { get; }
        public Traders.TradeSide TradeSide { get; }
        public decimal FilledVolume { get; }
        public ICopyClosePositionDetail ClosePositionDetail { get; }
        public DateTime ExecutionTime { get; }
        public decimal NetProfit { get; }
        public DateTime PositionOpenTime { get; }

        public decimal ExecutionPrice { get; }
        public decimal BaseToUsdConversionRate { get; }
        public decimal? EntryPrice { get; }
        public decimal? GrossProfit { get; }
        public decimal? Commission { get; }
        public decimal? Swap { get; }
        public decimal? MirroringCommission { get; }
        public decimal? IntroducingBrokerCommission { get; }
        public decimal? PnlConversionFee { get; }
        public decimal? ClosedVolume { get; }
        public string SymbolDescription { get; }
        public DateTime CreateTime { get; }
        public long? PositionId { get; }
        public string Channel { get; }
        public Deals.DealStatus Status { get; }
        public Deals.PositionImpact? PositionImpact { get; }
        /// <summary>
        /// Always the default digits, matching amounts converted above with zero digits.
        /// </summary>
        public int MoneyDigits => CopyMessageConverter.DefaultMoneyDigits;
    }
}

namespace Common.Domain.Trading.Copy
{
    using Common.Domain.Copy;

    [Export(InstanceKind.Singleton, typeof(ICopyStrategyProviderPositionRepositoryFactory))]
    public class CopyStrategyProviderPositionRepositoryFactory : ICopyStrategyProviderPositionRepositoryFactory
    {
        private readonly ICIdCommunicator _communicator;

        public CopyStrategyProviderPositionRepositoryFactory(ICIdCommunicator communicator)
        {
            _communicator = communicator;
        }

        /// <summary>
        /// Each call makes a new repository, which starts its one request at once.
        /// </summary>
        public ICopyStrategyProviderPositionRepository Create(long strategyProviderId) => new CopyStrategyProviderPositionRepository(_communicator, strategyProviderId);
    }

    /// <summary>A strategy's open positions, asked from the hub (ProtoJMProviderPositionListReq: the whole list, one page).</summary>
    public class CopyStrategyProviderPositionRepository : ReadyStatusProviderBase, ICopyStrategyProviderPositionRepository
    {
        private readonly ICIdCommunicator _communicator;
        private readonly long _strategyProviderId;
        private readonly RepositoryItemsCollection<ICIdPosition> _items = new RepositoryItemsCollection<ICIdPosition>();
        private bool _isDisposed;

        public CopyStrategyProviderPositionRepository(ICIdCommunicator communicator, long strategyProviderId)
        {
            _communicator = communicator;
            _strategyProviderId = strategyProviderId;
            // Started without awaiting, so the constructor returns at once with IsReady false.
            _ = LoadAsync();
        }

        public IRepositoryItems<ICIdPosition> Items => _items;
        /// <summary>
        /// The whole list comes in one answer, so there is never more to load.
        /// </summary>
        public bool CanLoadMore => false;
        public event Action ReadyToLoadMore;

        /// <summary>
        /// Makes no request; it only raises ReadyToLoadMore.
        /// </summary>
        public void LoadMore() => ReadyToLoadMore?.Invoke();

        private async Task LoadAsync()
        {
            var result = await _communicator.SendRequestAsTask<ProtoJMProviderPositionListRes>(
                new ProtoJMProviderPositionListReq { StrategyProviderId = _strategyProviderId }, CancellationToken.None);
            // After disposal the answer is dropped and IsReady stays false.
            if (_isDisposed)
                return;
            // On failure the list stays empty but the repository still becomes ready.
            if (result.Succeed)
                _items.AddRange(result.Response.Position.Select(ToPosition));
            IsReady = true;
        }

        private static ICIdPosition ToPosition(ProtoCHPosition p)
        {
            // Optional amounts are null when the message lacks them.
            decimal? Money(bool present, long value) => present ? CopyMessageConverter.FromMoney(value, p.MoneyDigits) : null;
            return new CIdPosition(p.PositionId, p.TradeSide == ProtoCMTradeSide.SELL ? Traders.TradeSide.Sell : Traders.TradeSide.Buy,
                Money(p.ShouldSerializeProfit(), p.Profit), (decimal) p.EntryPrice, CopyMessageConverter.FromTimestamp(p.OpenTimestamp), p.Volume / 100m,
                new Common.Domain.Copy.StrategyProviders.CIdSymbolInfo(p.Symbol), p.MoneyDigits == 0 ? CopyMessageConverter.DefaultMoneyDigits : (int) p.MoneyDigits,
                CopyMessageConverter.FromTimestamp(p.UtcLastUpdateTimestamp), Money(p.ShouldSerializeSwap(), p.Swap), Money(p.ShouldSerializeCommission(), p.Commission),
                null, null);
        }

        /// <summary>
        /// Only sets the flag; the request already sent still completes.
        /// </summary>
        public void Dispose() => _isDisposed = true;
    }
}
