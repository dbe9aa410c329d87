/*
 * Container-registered factories that build timers on the main-thread dispatcher and on the
 * UI-thread dispatcher, all sharing the singleton system-timer and session factories. The
 * convenience overloads put a timer in Periodic mode, attach the tick handler and optionally start
 * it. They return the timer, so the caller owns stopping and disposing it.
 */
using Core.Container.Attributes;
using System;
using Core.Framework.Extension.Implementation.Threading.Timers.PowerConsuming;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Timers;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;

namespace Core.Framework.Extension.Implementation.Threading.Timers;

[Export(InstanceKind.Singleton, typeof(IPowerConsumingMainThreadTimerFactory))]
public class PowerConsumingMainThreadTimerFactory : IPowerConsumingMainThreadTimerFactory
{
    private readonly IMainThreadDispatcher _mainThreadDispatcher;
    private readonly ISystemTimersFactory _systemTimersFactory;
    private readonly ITimerSessionFactory _timerSessionFactory;

    public PowerConsumingMainThreadTimerFactory(IMainThreadDispatcher mainThreadDispatcher, ISystemTimersFactory systemTimersFactory, ITimerSessionFactory timerSessionFactory)
    {
        _mainThreadDispatcher = mainThreadDispatcher;
        _systemTimersFactory = systemTimersFactory;
        _timerSessionFactory = timerSessionFactory;
    }

    /// <summary>
    /// The schedule mode is set in an object initializer right after construction, before any
    /// caller can start the timer.
    /// </summary>
    public IPowerConsumingMainThreadTimer Create(ScheduleMode scheduleMode) =>
        new PowerConsumingMainThreadTimer(_mainThreadDispatcher, _systemTimersFactory, _timerSessionFactory) { ScheduleMode = scheduleMode };

    public IPowerConsumingMainThreadTimer Create(Action onTick, TimeSpan interval, bool start)
    {
        // Interval and handler are set before Start, so the timer never runs without them; with
        // start false, the caller calls Start later.
        var timer = Create(ScheduleMode.Periodic);
        timer.Interval = interval;
        timer.Tick += onTick;
        if (start) timer.Start();
        return timer;
    }
}

[Export(InstanceKind.Singleton, typeof(IUIThreadTimerFactory))]
public class UIThreadTimerFactory : IUIThreadTimerFactory
{
    private readonly IUIThreadDispatcher _uiThreadDispatcher;
    private readonly ISystemTimersFactory _systemTimersFactory;
    private readonly ITimerSessionFactory _timerSessionFactory;

    public UIThreadTimerFactory(IUIThreadDispatcher uiThreadDispatcher, ISystemTimersFactory systemTimersFactory, ITimerSessionFactory timerSessionFactory)
    {
        _uiThreadDispatcher = uiThreadDispatcher;
        _systemTimersFactory = systemTimersFactory;
        _timerSessionFactory = timerSessionFactory;
    }

    public IUIThreadTimer CreateUIThreadTimer(Action onTick, TimeSpan interval, bool start, TimerPriority priority = TimerPriority.Normal)
    {
        // Unlike the main-thread overload, this one also takes a priority, and it is applied
        // before the timer can be started.
        var timer = new UIThreadTimer(_uiThreadDispatcher, _systemTimersFactory, _timerSessionFactory) { Interval = interval, Priority = priority, ScheduleMode = ScheduleMode.Periodic };
        timer.Tick += onTick;
        if (start) timer.Start();
        return timer;
    }
}
