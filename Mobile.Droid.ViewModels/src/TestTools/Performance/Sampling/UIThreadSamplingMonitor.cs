using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Base;

namespace Mobile.Droid.ViewModels.TestTools.Performance.Sampling
{
    /// <summary>
    /// How busy a thread is: the share of time its queue kept work waiting (percent) and the longest wait.
    /// </summary>
    public interface ISamplingViewModel : INotifyPropertyChanged
    {
        int Loading { get; }

        long MaxWaitingTimeInMilliseconds { get; }
    }

    /// <summary>
    /// Test tool: samples the UI thread's responsiveness while it lives.
    /// </summary>
    public interface IUIThreadSamplingMonitor : ISamplingViewModel
    {
    }

    /// <summary>
    /// Every <see cref="SamplePeriodMilliseconds"/> queues a probe on the UI thread and measures how long it waited;
    /// every <see cref="SamplesPerReport"/> probes it publishes the busy share of that time and the longest wait.
    /// </summary>
    public sealed class UIThreadSamplingMonitor : NotifyPropertyChangedBase, IUIThreadSamplingMonitor, IDisposable
    {
        private const int SamplePeriodMilliseconds = 100;
        private const int SamplesPerReport = 10;

        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        private readonly Timer _timer;
        private long _waitedMilliseconds;
        private long _maxWaitMilliseconds;
        private int _samples;
        private int _loading;
        private long _maxWaitingTimeInMilliseconds;

        public UIThreadSamplingMonitor(IUIThreadDispatcher uiThreadDispatcher)
        {
            _uiThreadDispatcher = uiThreadDispatcher;
            _timer = new Timer(_ => Sample(), null, SamplePeriodMilliseconds, Timeout.Infinite);
        }

        public int Loading
        {
            get => _loading;
            private set => SetProperty(ref _loading, value);
        }

        public long MaxWaitingTimeInMilliseconds
        {
            get => _maxWaitingTimeInMilliseconds;
            private set => SetProperty(ref _maxWaitingTimeInMilliseconds, value);
        }

        public void Dispose() => _timer.Dispose();

        private void Sample()
        {
            var waiting = Stopwatch.StartNew();
            _uiThreadDispatcher.ExecuteAsync(() =>
            {
                Record(waiting.ElapsedMilliseconds);
                try
                {
                    _timer.Change(SamplePeriodMilliseconds, Timeout.Infinite);
                }
                catch (ObjectDisposedException)
                {
                }
            }, DispatcherPriority.Normal);
        }

        private void Record(long waitedMilliseconds)
        {
            _waitedMilliseconds += waitedMilliseconds;
            _maxWaitMilliseconds = Math.Max(_maxWaitMilliseconds, waitedMilliseconds);
            if (++_samples < SamplesPerReport)
                return;

            Loading = (int)(100 * _waitedMilliseconds / (_waitedMilliseconds + SamplesPerReport * SamplePeriodMilliseconds));
            MaxWaitingTimeInMilliseconds = _maxWaitMilliseconds;
            _waitedMilliseconds = _maxWaitMilliseconds = _samples = 0;
        }
    }
}
