using System.Linq;
using Common.Domain.ChartFrames;
using Common.Domain.Repositories.Collections;
using Common.Domain.TrendBars;
using Core.Container.Attributes;

namespace Common.Domain.Chart
{
    /// <summary>
    /// The user's favourite chart periods (the chart's quick period switch), kept for the app's life. The first list
    /// (one and five minutes, quarter-hour, hour, four hours, day) is this program's choice.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IFavoriteChartFramePeriodPersistenceService))]
    public class FavoriteChartFramePeriodPersistenceService : IFavoriteChartFramePeriodPersistenceService
    {
        private readonly RepositoryItemsCollection<ChartFramePeriod> _items = new RepositoryItemsCollection<ChartFramePeriod>(
            new[] { TimeFrame.Minute, TimeFrame.Minute5, TimeFrame.Minute15, TimeFrame.Hour, TimeFrame.Hour4, TimeFrame.Daily }
                .Select(timeFrame => (ChartFramePeriod) new StandardTimeFramePeriod(timeFrame)));

        public IRepositoryItems<ChartFramePeriod> Items => _items;

        public void AddFavorite(ChartFramePeriod chartFramePeriod)
        {
            if (_items.IndexOf(chartFramePeriod) < 0)
                _items.Add(chartFramePeriod);
        }

        public void RemoveFavorite(ChartFramePeriod chartFramePeriod) => _items.Remove(chartFramePeriod);
    }
}
