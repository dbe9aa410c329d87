/*
 * Scales a chart panel to fit when the user double-taps its Y axis. The controller subscribes to
 * the axis's Touch event and feeds every touch into a GestureDetector. The detector reports double
 * taps to DoubleTapRelayListener, which runs the controller's OnDoubleTap, and that calls
 * ScaleToFit on the panel view model. Dispose detaches the touch handler and releases the
 * detector.
 */
using System;
using Android.Content;
using Android.Views;
using Mobile.Droid.miriNex.Views.Chart.Axes.Y;
using Mobile.ViewModels.Chart.Panels;
using static Android.Views.GestureDetector;

namespace Mobile.Droid.miriNex.Views.Chart.AutoScale
{
    public class ScaleToFitOnDoubleTapController : IDisposable
    {
        private readonly GestureDetector _gestureDetector;
        private readonly IPanelViewModel _panelViewModel;
        private readonly YAxis _yAxis;

        public ScaleToFitOnDoubleTapController(IPanelViewModel panelViewModel, YAxis yAxis)
        {
            _panelViewModel = panelViewModel;
            _yAxis = yAxis;
            // The axis keeps a reference to this controller through the handler until Dispose
            // removes it.
            _yAxis.Touch += OnTouch;
            var listener = new DoubleTapRelayListener(OnDoubleTap);
            _gestureDetector = new GestureDetector(yAxis.Context, listener);
        }

        private void OnDoubleTap()
        {
            _panelViewModel.ScaleToFit();
        }

        private void OnTouch(object sender, View.TouchEventArgs e)
        {
            // Every touch event is forwarded, because the detector must see the full down and up
            // sequence to recognise a double tap.
            _gestureDetector.OnTouchEvent(e.Event);
        }

        public void Dispose()
        {
            _yAxis.Touch -= OnTouch;
            _gestureDetector.Dispose();
        }
    }

    public class DoubleTapRelayListener : SimpleOnGestureListener
    {
        private readonly System.Action _action;

        public DoubleTapRelayListener(System.Action action)
        {
            _action = action;
        }

        /// <summary>
        /// Runs the relayed action first, then returns whatever the base listener returns.
        /// </summary>
        public override bool OnDoubleTap(MotionEvent e)
        {
            _action.Invoke();

            return base.OnDoubleTap(e);
        }
    }
}
