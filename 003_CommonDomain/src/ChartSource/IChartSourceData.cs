/*
 * Ordered chart data collection with clearing, cloning, range copy, appending and inserting
 * another collection, and index lookup by open time. AddRange and InsertRange return an int.
 * GetIndexByOpenTime takes its key by in reference along with an estimate flag.
 */
using Common.Domain.TrendBars;

namespace Common.Domain.ChartSource
{
    public interface IChartSourceData
    {
        int Count { get; }

        void Clear();

        int AddRange(IChartSourceData anotherData);

        int InsertRange(IChartSourceData anotherData);

        IChartSourceData Clone();

        IChartSourceData GetRange(int index, int count);

        DateTimeKey GetOpenTimeByIndex(int index);
        int GetIndexByOpenTime(in DateTimeKey openTime, bool estimate);

        string GetLastDataForLog();
    }
}
