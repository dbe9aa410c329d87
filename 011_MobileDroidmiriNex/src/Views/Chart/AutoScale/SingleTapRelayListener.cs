/*
 * Gesture listener that runs a supplied action each time the GestureDetector reports a single
 * tap-up, then returns the base listener's result.
 */
using Android.Views;
using static Android.Views.GestureDetector;

namespace Mobile.Droid.miriNex.Views.Chart.AutoScale
{
    public class SingleTapRelayListener : SimpleOnGestureListener
    {
        private readonly System.Action _action;

        public SingleTapRelayListener(System.Action action)
        {
            _action = action;
        }

        public override bool OnSingleTapUp(MotionEvent e)
        {
            _action.Invoke();

            return base.OnSingleTapUp(e);
        }
    }
}
