using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Symbols;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.EconomicCalendar.Repositories
{
    /// <summary>
    /// The economic calendar's events of an asset pair. No server of this build serves the calendar, so each answer is
    /// a successful empty list and a symbol has no main news: the news card shows none.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IEconomicCalendarRepository), typeof(IMainNewsInfoProvider))]
    public class EconomicCalendarRepository : ReadyStatusProviderBase, IEconomicCalendarRepository, IMainNewsInfoProvider
    {
        public EconomicCalendarRepository() => IsReady = true;

        public Task<LoadingEconomicCalendarResult> GetAsync(string baseAssetName, string quoteAssetName, DateTimeInterval interval, bool useCache,
            IPublicCancellationToken cancellationToken) => Task.FromResult(new LoadingEconomicCalendarResult(true, new IEconomicEventInfo[0]));

        public Task<LoadingEconomicCalendarResult> GetAsync(string baseAssetName, string quoteAssetName, TimeFilter.DateTimeFilter filter, bool useCache,
            IPublicCancellationToken cancellationToken) => Task.FromResult(new LoadingEconomicCalendarResult(true, new IEconomicEventInfo[0]));

        public Task<GetEconomicEventByIdPromiseResult> GetByIdAsync(string asset, string newsInfoId, System.DateTime date, bool useCache,
            IPublicCancellationToken cancellationToken) => Task.FromResult(new GetEconomicEventByIdPromiseResult(false, null));

        public Task<IEconomicEventInfo> GetAsync(ISymbol symbolModel, IPublicCancellationToken cancellationToken) => Task.FromResult<IEconomicEventInfo>(null);
    }
}
