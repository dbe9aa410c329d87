/*
 * Loads historical ticks for a LoadTickDataTask; Loaded passes the provider, the ticks and a
 * DateTime.
 */
using Common.Domain.TickData;
using System;

namespace Common.Domain.Chart
{
    public interface IHistoricalTicksProvider
    {
        event Action<IHistoricalTicksProvider, ITickData[], DateTime> Loaded;
        event Action<IHistoricalTicksProvider> LoadingError;
        void StopLoading();
        void GetTickData(LoadTickDataTask task);
    }
}
