using System;
using System.Collections.Generic;
using Common.Domain.TrendBars;

namespace Mobile.AlgoModel.DataManager
{
    /// <summary>
    /// The chart's data (its bars), read on the UI thread.
    /// </summary>
    public interface IUIThreadDataManager
    {
        /// <summary>How many records (bars) the chart has; none means no price range to draw.</summary>
        int RecordCount { get; }

        IReadOnlyList<DateTimeKey> OpenTime { get; }

        IReadOnlyList<double> Open { get; }

        IReadOnlyList<double> High { get; }

        IReadOnlyList<double> Low { get; }

        IReadOnlyList<double> Close { get; }

        IReadOnlyList<double> TickVolume { get; }

        /// <summary>Raised after the records were replaced, prepended (history) or the last one changed.</summary>
        event Action DataChanged;
    }
}
