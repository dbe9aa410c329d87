/*
 * Fetches historical ticks backward from an end time until enough ticks have been collected or the
 * window gets too large. GetTickData stores the task and requests the last hour through a TCP
 * provider from the factory. Each response is prepended to a shared list, and the task's end time
 * moves to just before the oldest tick received. If more ticks are still needed, a window that
 * doubles in hours is requested. The loop stops when the quantity is met or the next window would
 * reach two weeks. At that point Loaded reports every tick gathered, while LoadingError is
 * forwarded from the TCP provider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.TickData;
using Core.Container;
using Core.Container.Attributes;

namespace Common.Domain.Chart
{
    [Export(typeof(IHistoricalTicksProvider), InstanceKind.MultipleInstance)]
    public class HistoricalTicksProvider : IHistoricalTicksProvider
    {
        private readonly IFactory<IGetTickDataViaTcpProvider> _getTickDataViaTcpProviderFactory;
        private readonly List<ITickData> _tickDataList;
        /// <summary>
        /// 14 days is 336 hours. Windows of this size or larger end the loop.
        /// </summary>
        private readonly TimeSpan _twoWeeksTimeSpan = TimeSpan.FromDays(14);
        private DateTime _earliestDateTimeFromTcp;
        private IGetTickDataViaTcpProvider _getTickDataViaTcpProvider;
        private LoadTickDataTask _loadTask;
        /// <summary>
        /// Exponent for the next window length in hours. It starts at 1, so the first follow-up
        /// window is 2 hours.
        /// </summary>
        private int _multiplier = 1;
        private DateTime _startDateTime;

        public HistoricalTicksProvider(IFactory<IGetTickDataViaTcpProvider> getTickDataViaTcpProviderFactory)
        {
            _getTickDataViaTcpProviderFactory = getTickDataViaTcpProviderFactory;
            _tickDataList = new List<ITickData>();
        }

        public event Action<IHistoricalTicksProvider, ITickData[], DateTime> Loaded;
        public event Action<IHistoricalTicksProvider> LoadingError;

        /// <summary>
        /// Only detaches this object's handlers from the current TCP provider. Collected ticks, the
        /// multiplier and the task are left as they are.
        /// </summary>
        public void StopLoading()
        {
            if (_getTickDataViaTcpProvider != null)
            {
                _getTickDataViaTcpProvider.Loaded -= OnTcpProviderTickDataLoaded;
                _getTickDataViaTcpProvider.LoadingError -= OnTcpProviderLoadingError;
            }
        }

        public void GetTickData(LoadTickDataTask task)
        {
            // LoadTickDataTask is a struct, so this changes only the local copy and never the
            // caller's value. A request for -500 ticks becomes 500.
            task.TicksMinimumQuantity = Math.Abs(task.TicksMinimumQuantity);

            _loadTask = task;
            _earliestDateTimeFromTcp = _loadTask.EndDateTime;
            // The first request covers the single hour that ends at the task's end time.
            _startDateTime = _loadTask.EndDateTime.AddHours(-1.0);
            LoadViaTcp();
        }

        private void LoadViaTcp()
        {
            _getTickDataViaTcpProvider = _getTickDataViaTcpProviderFactory.Create();
            _getTickDataViaTcpProvider.Loaded += OnTcpProviderTickDataLoaded;
            _getTickDataViaTcpProvider.LoadingError += OnTcpProviderLoadingError;
            _getTickDataViaTcpProvider.GetTickData(_startDateTime, _loadTask.EndDateTime, _loadTask.Symbol,
                _loadTask.QuoteType);
        }

        private void OnTcpProviderTickDataLoaded(IGetTickDataViaTcpProvider tickDataProvider, ITickData[] tickData)
        {
            // The remaining count can drop to zero or below. That is what ends the loop at the
            // check below.
            _loadTask.TicksMinimumQuantity -= tickData.Length;
            TickDataProcessing(tickData);

            const double pow = 2;

            // Windows grow as 2^multiplier hours: 2, 4, 8 and so on up to 256. After the ninth
            // response 2^9 = 512 hours exceeds 336, so Loaded fires. That means at most nine
            // requests including the first 1-hour one.
            var timeSpanDifference = Math.Pow(pow, _multiplier);
            _multiplier++;

            if (_loadTask.TicksMinimumQuantity > 0 && TimeSpan.FromHours(timeSpanDifference) < _twoWeeksTimeSpan)
            {
                // Each window is measured back from the updated end time, so successive windows
                // move further into the past rather than overlapping the ones already fetched.
                _startDateTime = _loadTask.EndDateTime.AddHours(-timeSpanDifference);
                _getTickDataViaTcpProvider.GetTickData(_startDateTime, _loadTask.EndDateTime, _loadTask.Symbol,
                    _loadTask.QuoteType);
            }
            else
            {
                // The start time passed is the lower bound of the last window requested.
                Loaded?.Invoke(this, _tickDataList.ToArray(), _startDateTime);
            }
        }

        private void OnTcpProviderLoadingError(IGetTickDataViaTcpProvider tickDataProvider)
        {
            LoadingError?.Invoke(this);
        }

        private void TickDataProcessing(ITickData[] tickData)
        {
            if (tickData.Any())
            {
                // The next window ends 1 ms before the oldest tick held, so that tick is not
                // requested again.
                _loadTask.EndDateTime = tickData.Min(data => data.DateTime).AddMilliseconds(-1.0);
                _earliestDateTimeFromTcp = _loadTask.EndDateTime;
                AddHistoricalData(tickData);
            }
            else
            {
                // An empty response moves the end to that window's start, so the next, larger
                // window begins below the empty range.
                _loadTask.EndDateTime = _startDateTime;
            }
        }

        private void AddHistoricalData(IEnumerable<ITickData> tickData)
        {
            // Each batch is older than everything already held, so prepending keeps the list
            // oldest-first across batches.
            _tickDataList.InsertRange(0, tickData);
        }
    }
}
