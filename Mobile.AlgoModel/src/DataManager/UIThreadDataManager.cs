/*
 * Holds chart bars as parallel column lists that share one index per bar. Reset replaces all bars,
 * InsertHistory prepends older bars, and Update either rewrites the last bar or appends a new one.
 * Every insertion goes through the private Insert, so all columns stay the same length. Each
 * public method raises DataChanged exactly once, after its change is complete.
 */
using System;
using System.Collections.Generic;
using Common.Domain.TrendBars;

namespace Mobile.AlgoModel.DataManager
{
    /// <summary>
    /// The chart's bars in columns (open time, prices, tick volume), ordered by open time.
    /// </summary>
    public sealed class UIThreadDataManager : IUIThreadDataManager
    {
        /// <summary>
        /// Index i in every column refers to the same bar. RecordCount reads only this list, so all
        /// six lists must always grow and shrink together.
        /// </summary>
        private readonly List<DateTimeKey> _openTime = new();
        private readonly List<double> _open = new(), _high = new(), _low = new(), _close = new(), _tickVolume = new();

        public int RecordCount => _openTime.Count;
        public IReadOnlyList<DateTimeKey> OpenTime => _openTime;
        public IReadOnlyList<double> Open => _open;
        public IReadOnlyList<double> High => _high;
        public IReadOnlyList<double> Low => _low;
        public IReadOnlyList<double> Close => _close;
        public IReadOnlyList<double> TickVolume => _tickVolume;

        public event Action DataChanged;

        public void Reset(IReadOnlyList<TrendBar> bars)
        {
            foreach (var list in new[] { _open, _high, _low, _close, _tickVolume })
                list.Clear();
            // The open time list holds a different element type, so it is cleared outside the
            // double-list loop above.
            _openTime.Clear();
            Insert(0, bars);
            DataChanged?.Invoke();
        }

        /// <summary>Older bars loaded as history go in front of the present ones.</summary>
        public void InsertHistory(IReadOnlyList<TrendBar> bars)
        {
            // Bars take indexes 0..n-1 in their given order, so a history batch sorted oldest
            // first stays sorted ahead of the current first bar.
            Insert(0, bars);
            DataChanged?.Invoke();
        }

        /// <summary>A live bar: updates the last one when its open time is the same, else appends it.</summary>
        public void Update(TrendBar bar)
        {
            var last = _openTime.Count - 1;
            // Only the last bar is compared. When its open time matches, High, Low, Close and
            // TickVolume are overwritten and the stored Open is kept.
            if (last >= 0 && _openTime[last].Equals(bar.OpenDateTime))
            {
                _high[last] = bar.High;
                _low[last] = bar.Low;
                _close[last] = bar.Close;
                _tickVolume[last] = bar.TickVolume;
            }
            else
                Insert(_openTime.Count, new[] { bar });
            DataChanged?.Invoke();
        }

        private void Insert(int index, IReadOnlyList<TrendBar> bars)
        {
            // Example: inserting bars A and B at index 0 puts A at 0 and B at 1, which pushes the
            // old first bar to index 2.
            for (var i = 0; i < bars.Count; i++)
            {
                var bar = bars[i];
                _openTime.Insert(index + i, bar.OpenDateTime);
                _open.Insert(index + i, bar.Open);
                _high.Insert(index + i, bar.High);
                _low.Insert(index + i, bar.Low);
                _close.Insert(index + i, bar.Close);
                _tickVolume.Insert(index + i, bar.TickVolume);
            }
        }
    }
}
