/*
 * Keeps the favourite chart frame periods as repository items, with calls to add and remove one.
 */
using Common.Domain.ChartFrames;
using Common.Domain.Repositories.Collections;

namespace Common.Domain.Chart
{
    public interface IFavoriteChartFramePeriodPersistenceService
    {
        IRepositoryItems<ChartFramePeriod> Items { get; }
        void AddFavorite(ChartFramePeriod chartFramePeriod);
        void RemoveFavorite(ChartFramePeriod chartFramePeriod);
    }
}
