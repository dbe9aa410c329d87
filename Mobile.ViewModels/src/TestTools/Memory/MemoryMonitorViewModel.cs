/*
 * Drives the memory monitor overlay. The recording toggle starts and stops a one-second UI-thread
 * timer that calls Sample. Static MemoryMonitorService events bump per-second allocation and
 * collection counters. Sample drains those counters into running totals and appends one point to
 * each chart list, capping each at sixty entries. The chart properties hand out copies, so the
 * view never holds a list that Sample is changing. Reset zeroes the counters and clears the
 * allocated and collected charts, and another command trims the oldest ten points of the
 * tracked-object chart.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Common.Domain.MemoryProfiling;
using Core.Binding.Core;
using Core.Framework.Extension.Threading.Timers;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.TestTools.Memory
{
    public interface IMemoryMonitorViewModel : INotifyPropertyChanged
    {
        IReadOnlyList<double> MemoryTrackingObjectsChartPoints { get; }
        IReadOnlyList<double> MemoryTrackingObjectsAllocatedPerPeriodChartPoints { get; }
        IReadOnlyList<double> MemoryTrackingObjectsCollectedPerPeriodChartPoints { get; }
        IReadOnlyList<double> ManagedMemoryUsedChartPoints { get; }
        int? MemoryTrackingObjectsCount { get; }
        bool IsRecording { get; }
        long? CustomValue { get; }
        long? ManagedMegabytes { get; }
        int? AllocatedCount { get; }
        int? CollectedCount { get; }
        IMobileCommand ResetTrafficStatisticsCommand { get; }
        IMobileCommand CollectGarbageCommand { get; }
        IMobileCommand Remove10TicksFromMemoryTrackingObjectsDataCommand { get; }
        IMobileCommand OpenReportCommand { get; }
        IMobileCommand ToggleRecordingCommand { get; }
    }

    /// <summary>
    /// The memory monitor overlay: while recording it samples, once a second, the number of live
    /// tracked objects, the tracked objects allocated and collected in that second and the managed
    /// memory in use (none while the platform does not report it), and keeps the last minute of samples for the charts.
    /// </summary>
    public sealed class MemoryMonitorViewModel : NotifyPropertyChangedBase, IMemoryMonitorViewModel
    {
        /// <summary>
        /// At one sample a second, 60 points cover one minute.
        /// </summary>
        private const int MaxPoints = 60;

        private readonly List<double> _trackingObjects = new List<double>();
        private readonly List<double> _allocated = new List<double>();
        private readonly List<double> _collected = new List<double>();
        private readonly List<double> _managed = new List<double>();
        private readonly IUIThreadTimer _timer;
        /// <summary>
        /// Counts for the current second, raised by the service's events and swapped to zero by
        /// Sample.
        /// </summary>
        private int _allocatedInPeriod;
        private int _collectedInPeriod;
        /// <summary>
        /// Running totals since the last reset, exposed as AllocatedCount and CollectedCount.
        /// </summary>
        private int _allocatedCount;
        private int _collectedCount;
        private long? _customValue;

        public MemoryMonitorViewModel(IUIThreadTimerFactory timerFactory, INavigationService navigationService, Func<object> createReport)
        {
            _timer = timerFactory.CreateUIThreadTimer(Sample, TimeSpan.FromSeconds(1), false);
            // Interlocked keeps an increment from being lost if these events fire while Sample is
            // exchanging the counter.
            MemoryMonitorService.TrackingObjectAllocated += _ => System.Threading.Interlocked.Increment(ref _allocatedInPeriod);
            MemoryMonitorService.TrackingObjectCollected += _ => System.Threading.Interlocked.Increment(ref _collectedInPeriod);
            ResetTrafficStatisticsCommand = new MobileCommand(Reset);
            CollectGarbageCommand = new MobileCommand(() =>
            {
                // Collect, wait for finalizers, then collect again, so objects released by
                // finalizers run in the first pass are reclaimed by the second.
                System.GC.Collect();
                System.GC.WaitForPendingFinalizers();
                System.GC.Collect();
            });
            Remove10TicksFromMemoryTrackingObjectsDataCommand = new MobileCommand(() =>
            {
                // Math.Min keeps RemoveRange from throwing when fewer than ten points remain.
                _trackingObjects.RemoveRange(0, Math.Min(10, _trackingObjects.Count));
                RaisePropertyChanged(nameof(MemoryTrackingObjectsChartPoints));
            });
            OpenReportCommand = new MobileCommand(() => navigationService.Navigate(createReport()));
            ToggleRecordingCommand = new MobileCommand(() =>
            {
                // The flag flips after the timer call, so taps alternate start and stop, beginning
                // with start.
                if (IsRecording)
                    _timer.Stop();
                else
                    _timer.Start();
                IsRecording = !IsRecording;
                RaisePropertyChanged(nameof(IsRecording));
            });
        }

        /// <summary>
        /// ToList builds a fresh copy on each read.
        /// </summary>
        public IReadOnlyList<double> MemoryTrackingObjectsChartPoints => _trackingObjects.ToList();
        public IReadOnlyList<double> MemoryTrackingObjectsAllocatedPerPeriodChartPoints => _allocated.ToList();
        public IReadOnlyList<double> MemoryTrackingObjectsCollectedPerPeriodChartPoints => _collected.ToList();
        public IReadOnlyList<double> ManagedMemoryUsedChartPoints => _managed.ToList();

        public int? MemoryTrackingObjectsCount { get; private set; }
        public bool IsRecording { get; private set; }
        public long? ManagedMegabytes { get; private set; }
        public int? AllocatedCount => _allocatedCount;
        public int? CollectedCount => _collectedCount;

        /// <summary>A value a developer shows next to the counters while investigating.</summary>
        public long? CustomValue
        {
            get => _customValue;
            set => SetProperty(ref _customValue, value);
        }

        public IMobileCommand ResetTrafficStatisticsCommand { get; }
        public IMobileCommand CollectGarbageCommand { get; }
        public IMobileCommand Remove10TicksFromMemoryTrackingObjectsDataCommand { get; }
        public IMobileCommand OpenReportCommand { get; }
        public IMobileCommand ToggleRecordingCommand { get; }

        /// <summary>Takes one sample (the timer calls it every second while recording).</summary>
        public void Sample()
        {
            // Exchange reads and zeroes in one atomic step, so an increment arriving just after is
            // counted in the next second rather than lost.
            var allocated = System.Threading.Interlocked.Exchange(ref _allocatedInPeriod, 0);
            var collected = System.Threading.Interlocked.Exchange(ref _collectedInPeriod, 0);
            _allocatedCount += allocated;
            _collectedCount += collected;
            MemoryTrackingObjectsCount = MemoryMonitorService.TrackingObjectsTotal;
            var managed = MemoryMonitorService.GetManagedUsedMemoryInMegabytes();
            // A negative reading means the figure is not reported. It becomes null and adds no
            // managed point, so the managed chart can hold fewer points than the others and drift
            // out of step with them.
            ManagedMegabytes = managed < 0 ? (long?)null : managed;
            Add(_trackingObjects, MemoryTrackingObjectsCount.Value);
            Add(_allocated, allocated);
            Add(_collected, collected);
            if (ManagedMegabytes != null)
                Add(_managed, ManagedMegabytes.Value);
            // An empty property name tells bindings that every property changed, which refreshes
            // the counters and all four charts at once.
            RaisePropertyChanged(string.Empty);
        }

        private void Reset()
        {
            // The tracked-object and managed charts keep their points; only the totals and the
            // allocated and collected charts start over.
            _allocatedCount = _collectedCount = 0;
            _allocatedInPeriod = _collectedInPeriod = 0;
            _allocated.Clear();
            _collected.Clear();
            RaisePropertyChanged(string.Empty);
        }

        private static void Add(List<double> points, double value)
        {
            points.Add(value);
            // The 61st point drops the oldest, so each list holds the latest 60 samples.
            if (points.Count > MaxPoints)
                points.RemoveAt(0);
        }
    }
}
