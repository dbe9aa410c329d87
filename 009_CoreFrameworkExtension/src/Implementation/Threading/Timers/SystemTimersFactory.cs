/*
 * Supplies the timer primitives DispatcherTimer builds on: a system timer that fires its callback
 * once on the thread pool, and sessions that start active and stay inactive once disposed.
 */
using Core.Container.Attributes;
using System;
using System.Threading;
using Core.Framework.Extension.Threading.Timers;

namespace Core.Framework.Extension.Implementation.Threading.Timers;

[Export(InstanceKind.Singleton, typeof(ISystemTimersFactory))]
public class SystemTimersFactory : ISystemTimersFactory
{
    /// <summary>
    /// An infinite period makes the timer fire only once.
    /// </summary>
    public IDisposable StartOnce(TimeSpan dueTime, Action callback) => new Timer(_ => callback(), null, dueTime, Timeout.InfiniteTimeSpan);
}

[Export(InstanceKind.Singleton, typeof(ITimerSessionFactory))]
public class TimerSessionFactory : ITimerSessionFactory
{
    public ITimerSession Create() => new TimerSession();

    private sealed class TimerSession : ITimerSession
    {
        public bool IsActive { get; private set; } = true;

        public void Dispose() => IsActive = false;
    }
}
