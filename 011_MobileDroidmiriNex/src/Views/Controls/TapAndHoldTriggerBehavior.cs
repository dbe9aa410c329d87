/*
 * Touch listener that turns a press on one view into repeated Triggered events. On down it starts
 * a UI-thread timer, and each tick restarts the timer and raises Triggered. On up or cancel it
 * stops the timer and raises ButtonUpTriggered with whether any tick happened. Both events are
 * posted through the UI thread dispatcher with a token that Dispose cancels, so events still
 * queued are dropped after disposal. A non-null _handler marks a press in progress.
 */
using System;
using Android.OS;
using Android.Views;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading.Timers;
using Common.Domain.Application;
using Object = Java.Lang.Object;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public class TapAndHoldTriggerBehavior : Object, View.IOnTouchListener
    {
        private readonly Core.Framework.Extension.Cancellation.IPrivateCancellationToken _cancellationToken;
        private readonly TimeSpan _delayBetweenTriggers;
        private readonly Core.Framework.Extension.Threading.IUIThreadDispatcher _uiThreadDispatcher = RootResolver.Instance.Resolve<Core.Framework.Extension.Threading.IUIThreadDispatcher>();
        private readonly IUIThreadTimer _timer;
        private readonly View _view;
        /// <summary>
        /// True once a tick has fired during the current press; on release it tells a hold from a
        /// tap.
        /// </summary>
        private bool _buttonWasHold;
        private Handler _handler;

        public event Action Triggered;
        public event Action<bool> ButtonUpTriggered;

        private TapAndHoldTriggerBehavior(View view, TimeSpan delayBetweenTriggers)
        {
            _view = view;
            _delayBetweenTriggers = delayBetweenTriggers;
            // Android keeps one touch listener per view, so this replaces any listener the view
            // already had.
            _view.SetOnTouchListener(this);

            _timer = Core.Framework.Extension.Application.Resolver.Instance.Resolve<IUIThreadTimerFactory>().CreateUIThreadTimer(OnTick, _delayBetweenTriggers, false, TimerPriority.Highest);
            _cancellationToken = new PrivateCancellationToken();
        }

        /// <summary>
        /// This factory is the only way to create the behavior; the caller keeps the instance and
        /// disposes it to detach from the view.
        /// </summary>
        public static TapAndHoldTriggerBehavior Attach(View view, TimeSpan delayBetweenTriggers)
        {
            return new TapAndHoldTriggerBehavior(view, delayBetweenTriggers);
        }

        public bool OnTouch(View view, MotionEvent? e)
        {
            // Using this listener on any view other than the one it was attached to throws.
            if (!ReferenceEquals(view, _view))
            {
                var message = $"The view {view} differs from the attached view {_view}.";
                throw new InvalidOperationException(message);
            }

            if (e == null)
            {
                return false;
            }

            // Down, Up and Cancel are consumed; any other action returns false and is left to the
            // view.
            return e.Action switch
            {
                MotionEventActions.Down => OnButtonDown(),
                MotionEventActions.Up => OnButtonUp(),
                MotionEventActions.Cancel => OnButtonUp(),
                _ => false
            };
        }

        private void OnTick()
        {
            Core.Framework.Extension.Threading.Asserts.ThreadAssert.IsUI();

            // The timer is restarted on each tick, so Triggered is raised once per delay while
            // the press lasts.
            _timer.Stop();
            _timer.Start();
            // The first tick comes one delay after the press, so a press shorter than the delay
            // raises no Triggered and reports false on release. With a 300 ms delay and a 1 s
            // hold, ticks come at about 300, 600 and 900 ms: three Triggered events, then
            // ButtonUpTriggered(true).
            _buttonWasHold = true;
            TriggerAndScheduleNextTrigger();
        }

        private void TriggerAndScheduleNextTrigger()
        {
            _uiThreadDispatcher.ExecuteAsync(() => Triggered?.Invoke(), Core.Framework.Extension.Threading.DispatcherPriority.Normal, _cancellationToken.PublicToken);
        }

        private void ButtonUpTrigger(bool buttonWasHold)
        {
            _uiThreadDispatcher.ExecuteAsync(() => ButtonUpTriggered?.Invoke(buttonWasHold), Core.Framework.Extension.Threading.DispatcherPriority.Normal, _cancellationToken.PublicToken);
        }

        private bool OnButtonDown()
        {
            _view.Pressed = true;

            // A second Down during a press only keeps the pressed state and does not restart the
            // timer.
            if (_handler != null)
            {
                return true;
            }

            _handler = new Handler(Looper.MainLooper!);
            _buttonWasHold = false;
            _timer.Start();
            return true;
        }

        private bool OnButtonUp()
        {
            _view.Pressed = false;

            // An Up or Cancel without a matching Down only clears the pressed state.
            if (_handler == null)
            {
                return true;
            }

            _timer.Stop();
            _handler.RemoveCallbacks(TriggerAndScheduleNextTrigger);
            _handler = null;
            // The flag is passed as an argument before it is reset, so the queued event still
            // carries the press's value.
            ButtonUpTrigger(_buttonWasHold);
            _buttonWasHold = false;

            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaches from the view, cancels pending dispatched events, then stops and
                // releases the timer.
                _view.SetOnTouchListener(null);

                _cancellationToken.Cancel();
                _timer.Stop();
                _timer.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
