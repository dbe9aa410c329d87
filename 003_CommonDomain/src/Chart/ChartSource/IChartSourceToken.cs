/*
 * Disposable handle to one symbol's chart data at one frame period, tracking count, load state,
 * history availability and error. LoadHistoryAsync returns void, so its outcome arrives through
 * HistoryLoaded with an int. The data itself is reached only through InvokeCommand.
 */
using System;
using Common.Domain.ChartFrames;

namespace Common.Domain.Chart.ChartSource
{
    public interface IChartSourceToken : IDisposable
    {
        string SymbolName { get; }
        ChartFramePeriod FramePeriod { get; }
        int Count { get; }
        bool IsInitialLoaded { get; }
        bool IsLoading { get; }
        bool HasMoreHistory { get; }
        ChartSourceErrorType? Error { get; }
        void LoadHistoryAsync();

        event Action InitialLoaded;
        event Action<int> HistoryLoaded;
        event Action<int, bool> LiveDataUpdated;
        event Action ErrorHandled;
        event Action IsLoadingChanged;

        void InvokeCommand(IChartSourceCommand command);
    }
}
