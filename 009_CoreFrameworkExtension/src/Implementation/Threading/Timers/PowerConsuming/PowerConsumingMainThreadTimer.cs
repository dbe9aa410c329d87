/*
 * Provides a timer that runs on the main-thread dispatcher. The class adds no members of its own,
 * so all timing behaviour comes from the DispatcherTimer base and the dispatcher and factories
 * handed to it.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Timers;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;

namespace Core.Framework.Extension.Implementation.Threading.Timers.PowerConsuming;

/// <summary>
/// Exported with InstanceKind.Single under both IDispatcherTimer and
/// IPowerConsumingMainThreadTimer, so either interface can be used to request it.
/// </summary>
[Export(InstanceKind.Single, typeof(IDispatcherTimer), typeof(IPowerConsumingMainThreadTimer))]
public class PowerConsumingMainThreadTimer : DispatcherTimer, IPowerConsumingMainThreadTimer
{
    public PowerConsumingMainThreadTimer(IMainThreadDispatcher mainThreadDispatcher, ISystemTimersFactory systemTimersFactory, ITimerSessionFactory timerSessionFactory) : base(mainThreadDispatcher, systemTimersFactory, timerSessionFactory)
    {
    }
}
