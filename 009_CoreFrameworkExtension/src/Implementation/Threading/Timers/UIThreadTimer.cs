/*
 * Binds the DispatcherTimer base to the UI-thread dispatcher; unlike the main-thread timer, this
 * class carries no export attribute.
 */
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Timers;

namespace Core.Framework.Extension.Implementation.Threading.Timers;

public class UIThreadTimer : DispatcherTimer, IUIThreadTimer
{
    /// <summary>
    /// Passes its three dependencies unchanged to the base constructor.
    /// </summary>
    public UIThreadTimer(IUIThreadDispatcher threadDispatcher, ISystemTimersFactory systemTimersFactory, ITimerSessionFactory timerSessionFactory) : base(threadDispatcher, systemTimersFactory, timerSessionFactory)
    {
    }
}
