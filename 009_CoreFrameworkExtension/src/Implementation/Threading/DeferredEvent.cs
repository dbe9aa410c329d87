/*
 * Coalesces bursts of requests into one main-thread event. The first request starts a one-shot
 * dispatcher timer, and later requests restart it so the event waits for quiet, but only up to the
 * given number of restarts per burst. The factory gives each event its own timer bound to the
 * main-thread dispatcher.
 */
using Core.Container.Attributes;
using System;
using Core.Framework.Extension.Implementation.Threading.Timers;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Timers;

namespace Core.Framework.Extension.Implementation.Threading;

/// <summary>
/// Raised on the main thread by a one-shot timer that each request restarts, until the request burst has
/// been deferred maxDeferIntervals times.
/// </summary>
public sealed class DeferredEvent : IDeferredEvent
{
    private readonly DispatcherTimer _timer;
    private readonly int _maxDeferIntervals;
    private readonly object _sync = new();
    private int _deferrals;

    public DeferredEvent(DispatcherTimer timer, TimeSpan deferInterval, int maxDeferIntervals)
    {
        _timer = timer;
        _timer.Interval = deferInterval;
        _timer.ScheduleMode = ScheduleMode.Once;
        _timer.Tick += OnTick;
        _maxDeferIntervals = maxDeferIntervals;
    }

    public event Action Raised;

    public void RaiseIfNeeded()
    {
        lock (_sync)
        {
            // The timer runs once and stops itself before raising Tick, so a stopped timer means a
            // new burst whose restart count starts again from zero.
            if (!_timer.IsStarted)
            {
                _deferrals = 0;
                _timer.Start();
                return;
            }

            // Example with a 100 ms interval and a maximum of 3: requests at 0, 50, 100 and 150 ms
            // give three restarts, a request at 200 ms is ignored, and Raised fires at 250 ms.
            if (_deferrals >= _maxDeferIntervals) return;

            _deferrals++;
            _timer.Stop();
            _timer.Start();
        }
    }

    public void Dispose()
    {
        _timer.Tick -= OnTick;
        _timer.Dispose();
    }

    private void OnTick() => Raised?.Invoke();
}

[Export(InstanceKind.Singleton, typeof(IDeferredEventsFactory))]
public class DeferredEventsFactory : IDeferredEventsFactory
{
    private readonly IMainThreadDispatcher _mainThreadDispatcher;
    private readonly ISystemTimersFactory _systemTimersFactory;
    private readonly ITimerSessionFactory _timerSessionFactory;

    public DeferredEventsFactory(IMainThreadDispatcher mainThreadDispatcher, ISystemTimersFactory systemTimersFactory, ITimerSessionFactory timerSessionFactory)
    {
        _mainThreadDispatcher = mainThreadDispatcher;
        _systemTimersFactory = systemTimersFactory;
        _timerSessionFactory = timerSessionFactory;
    }

    public IDeferredEvent Create(TimeSpan deferInterval, int maxDeferIntervals) =>
        new DeferredEvent(new DispatcherTimer(_mainThreadDispatcher, _systemTimersFactory, _timerSessionFactory), deferInterval, maxDeferIntervals);
}
