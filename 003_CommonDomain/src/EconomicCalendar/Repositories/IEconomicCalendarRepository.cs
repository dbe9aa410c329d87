/*
 * Loads economic calendar data for a base and quote asset pair, either over an explicit
 * DateTimeInterval or over a named DateTimeFilter. A separate method fetches one event by asset,
 * id and date. Every method is asynchronous, takes a useCache flag and accepts a public
 * cancellation token. The two loading overloads differ only in how the time range is given and
 * return the same LoadingEconomicCalendarResult type.
 */
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.EconomicCalendar.TimeFilter;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.EconomicCalendar.Repositories
{
    public interface IEconomicCalendarRepository : IReadyStatusProviderExtended
    {
        Task<LoadingEconomicCalendarResult> GetAsync(
            string baseAssetName,
            string quoteAssetName,
            DateTimeInterval interval,
            bool useCache,
            IPublicCancellationToken cancellationToken);

        Task<LoadingEconomicCalendarResult> GetAsync(
            string baseAssetName,
            string quoteAssetName,
            DateTimeFilter filter,
            bool useCache,
            IPublicCancellationToken cancellationToken);

        Task<GetEconomicEventByIdPromiseResult> GetByIdAsync(
            string asset,
            string newsInfoId,
            System.DateTime date,
            bool useCache,
            IPublicCancellationToken cancellationToken);
    }
}
