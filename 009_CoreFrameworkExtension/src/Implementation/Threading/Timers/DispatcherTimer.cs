/*
 * A restartable timer that raises Tick through a dispatcher, built from one-shot system timers
 * that are rescheduled after each tick. Start opens a timer session that every scheduled callback
 * captures. Stop closes the session and disposes the pending system timer, so a callback already
 * queued on the dispatcher finds an inactive session and does nothing. ScheduleMode decides what
 * follows a tick: Once stops, FixedInterval waits a full interval after the handler returns, and
 * Periodic aims at the next multiple of the interval since Start.
 */
using System;
using System.Diagnostics;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Timers;

namespace Core.Framework.Extension.Implementation.Threading.Timers;

/// <summary>
/// A timer driven by one-shot system timers whose ticks are raised through a dispatcher. Each Start opens
/// a timer session; Stop ends it, so a tick already on its way is dropped.
/// </summary>
public class DispatcherTimer : IDispatcherTimer
{
    private readonly IDispatcher _dispatcher;
    private readonly ISystemTimersFactory _systemTimersFactory;
    private readonly ITimerSessionFactory _timerSessionFactory;
    private readonly object _sync = new();
    private readonly Stopwatch _clock = new();
    private ITimerSession _session;
    private IDisposable _systemTimer;
    private long _ticksDone;

    public DispatcherTimer(IDispatcher dispatcher, ISystemTimersFactory systemTimersFactory, ITimerSessionFactory timerSessionFactory)
    {
        _dispatcher = dispatcher;
        _systemTimersFactory = systemTimersFactory;
        _timerSessionFactory = timerSessionFactory;
    }

    public TimeSpan Interval { get; set; }
    public TimerPriority Priority { get; set; } = TimerPriority.Normal;
    public ScheduleMode ScheduleMode { get; set; } = ScheduleMode.FixedInterval;
    public bool IsStarted { get; private set; }

    public event Action Tick;

    public void Start()
    {
        lock (_sync)
        {
            if (IsStarted) return;

            IsStarted = true;
            _session = _timerSessionFactory.Create();
            _ticksDone = 0;
            _clock.Restart();
            Schedule(_session, Interval);
        }
    }

    public void Stop()
    {
        lock (_sync)
        {
            if (!IsStarted) return;

            IsStarted = false;
            _session.Dispose();
            _session = null;
            _systemTimer?.Dispose();
            _systemTimer = null;
        }
    }

    public void Dispose()
    {
        Stop();
        Tick = null;
    }

    private void Schedule(ITimerSession session, TimeSpan dueTime)
    {
        // A Periodic due time uses a second clock reading and can come out slightly negative,
        // while the system timer rejects negative due times.
        if (dueTime < TimeSpan.Zero) dueTime = TimeSpan.Zero;
        _systemTimer?.Dispose();
        // A tick due after its dispatcher was disposed (the process ending) is dropped.
        _systemTimer = _systemTimersFactory.StartOnce(dueTime, () =>
        {
            try { _dispatcher.ExecuteAsync(() => OnElapsed(session), ToDispatcherPriority(Priority)); }
            catch (ObjectDisposedException) { }
        });
    }

    private void OnElapsed(ITimerSession session)
    {
        if (!session.IsActive) return;

        // Once mode stops before raising, so the handler sees IsStarted as false and may call
        // Start for a new run.
        if (ScheduleMode == ScheduleMode.Once) Stop();

        Tick?.Invoke();

        lock (_sync)
        {
            // The handler may have stopped or restarted the timer.
            if (!session.IsActive || ScheduleMode == ScheduleMode.Once) return;

            if (ScheduleMode == ScheduleMode.FixedInterval)
            {
                Schedule(session, Interval);
                return;
            }

            // Periodic: the next multiple of the interval after now.
            var intervalTicks = Math.Max(1, Interval.Ticks);
            _ticksDone = Math.Max(_ticksDone + 1, _clock.Elapsed.Ticks / intervalTicks);
            Schedule(session, TimeSpan.FromTicks((_ticksDone + 1) * intervalTicks) - _clock.Elapsed);
        }
    }

    private static DispatcherPriority ToDispatcherPriority(TimerPriority priority) => priority switch
    {
        TimerPriority.Lowest => DispatcherPriority.Background,
        TimerPriority.BelowNormal => DispatcherPriority.BelowNormal,
        TimerPriority.AboveNormal => DispatcherPriority.Medium,
        TimerPriority.Highest => DispatcherPriority.Highest,
        _ => DispatcherPriority.Normal,
    };
}
