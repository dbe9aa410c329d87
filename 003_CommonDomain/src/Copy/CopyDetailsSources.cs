using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Copy.Roi;
using Common.Domain.Repositories.Collections;
using Common.Domain.Statistic;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

// The sources of a strategy's and a copy's detail tabs (ROI and equity charts, trading statistics, positions, deals).
// Not yet filled from the hub: the factories that the navigator calls name no strategy or copy (Create(period),
// Create()), so each source holds no points until the hub's history requests are wired; they are ready and empty.
namespace Common.Domain.Copy.Roi
{
    [Export(InstanceKind.Singleton, typeof(IRoiDataSourceFactory))]
    public class RoiDataSourceFactory : IRoiDataSourceFactory
    {
        public IRoiDataSource Create(StrategyRoiPeriod strategyRoiPeriod) => new RoiDataSource { StrategyRoiPeriod = strategyRoiPeriod };
    }

    public class RoiDataSource : ReadyStatusProviderBase, IRoiDataSource
    {
        public RoiDataSource() => IsReady = true;
        public IReadOnlyList<Roi> Rois { get; } = new Roi[0];
        public Roi PeriodRoi => default;
        public StrategyRoiPeriod StrategyRoiPeriod { set { } }
        public bool? IsLive => null;
        public event Action Updated;
        public void Dispose() => Updated = null;
    }
}

namespace Common.Domain.Copy.Equity
{
    [Export(InstanceKind.Singleton, typeof(IEquityDataSourceFactory))]
    public class EquityDataSourceFactory : IEquityDataSourceFactory
    {
        public IEquityDataSource Create() => new EquityDataSource();
    }

    public class EquityDataSource : ReadyStatusProviderBase, IEquityDataSource
    {
        public EquityDataSource() => IsReady = true;
        public IReadOnlyList<Equity> Equities { get; } = new Equity[0];
        public StrategyRoiPeriod StrategyRoiPeriod { get; set; }
        public bool? IsLive => null;
        public string DepositCurrency => null;
        public event Action Updated;
        public void Dispose() => Updated = null;
    }
}

namespace Common.Domain.Copy.StrategyProviders
{
    [Export(InstanceKind.Singleton, typeof(IStrategyProviderStatisticRepository), typeof(Followers.IFollowerStatisticRepository))]
    public class CopyStatisticRepository : IStrategyProviderStatisticRepository, Followers.IFollowerStatisticRepository
    {
        public Task<IAggregatedSymbolDayStatistic> GetStatisticAsync(IStrategyProvider provider, DateTime fromDate, IPublicCancellationToken cancellationToken) =>
            Task.FromResult<IAggregatedSymbolDayStatistic>(null);

        public Task<IAggregatedSymbolDayStatistic> GetStatisticAsync(Followers.IFollower follower, DateTime fromDate, IPublicCancellationToken cancellationToken) =>
            Task.FromResult<IAggregatedSymbolDayStatistic>(null);

        public IDisposable SubscribeToStatisticsUpdates(IStrategyProvider provider, Action callback) => new Core.Framework.Extension.Disposables.RelayDisposable(() => { });

        public IDisposable SubscribeToStatisticsUpdates(Followers.IFollower follower, Action callback) => new Core.Framework.Extension.Disposables.RelayDisposable(() => { });
    }
}

namespace Common.Domain.Copy.StrategyProviders.History
{
    [Export(InstanceKind.PerDependency, typeof(ICopyDealsRepository))]
    public class CopyDealsRepository : ICopyDealsRepository
    {
        public IRepositoryItems<ICopyDeal> Items { get; } = new RepositoryItemsCollection<ICopyDeal>();
        public bool IsLoading => false;
        public event Action IsLoadingChanged;
        public void Dispose() => IsLoadingChanged = null;
    }
}

namespace Common.Domain.Trading.Copy
{
    [Export(InstanceKind.Singleton, typeof(ICopyStrategyProviderPositionRepositoryFactory))]
    public class CopyStrategyProviderPositionRepositoryFactory : ICopyStrategyProviderPositionRepositoryFactory
    {
        public ICopyStrategyProviderPositionRepository Create(long strategyProviderId) => new CopyStrategyProviderPositionRepository();
    }

    public class CopyStrategyProviderPositionRepository : ReadyStatusProviderBase, ICopyStrategyProviderPositionRepository
    {
        public CopyStrategyProviderPositionRepository() => IsReady = true;
        public IRepositoryItems<ICIdPosition> Items { get; } = new RepositoryItemsCollection<ICIdPosition>();
        public bool CanLoadMore => false;
        public event Action ReadyToLoadMore;
        public void LoadMore() => ReadyToLoadMore?.Invoke();
        public void Dispose() { }
    }
}
