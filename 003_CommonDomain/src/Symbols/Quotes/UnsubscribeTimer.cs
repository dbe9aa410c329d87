/*
 * One-shot delayed notice for a single item. The timer is built with the delay read from the delay
 * service at construction, and its tick raises Tick with the item and then stops the timer.
 */
using System;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Timers;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;

namespace Common.Domain.Symbols.Quotes
{
    public class UnsubscribeTimer<T> : IUnsubscribeTimer<T>
    {
        private readonly T _symbol;
        private readonly IPowerConsumingMainThreadTimer _timer;

        public UnsubscribeTimer(T symbol, IPowerConsumingMainThreadTimerFactory timerFactory, IUnsubscriptionDelayService unsubscriptionDelayService)
        {
            _symbol = symbol;
            _timer = timerFactory.Create(OnTick, unsubscriptionDelayService.Delay, true);
        }

        public event Action<T> Tick;

        public void Stop()
        {
            if (_timer == null)
            {
                return;
            }

            // Unhooks and disposes the timer; an owner can call this to cancel before the delay
            // elapses.
            _timer.Tick -= OnTick;
            _timer?.Dispose();
        }

        private void OnTick()
        {
            Tick.Raise(_symbol);
            Stop();
        }
    }
}
