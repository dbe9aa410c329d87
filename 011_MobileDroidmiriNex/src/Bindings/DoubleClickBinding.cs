/*
 * Runs a bound command when the user double-taps a view. Touches come from the view's CustomTouch
 * event when it has one, otherwise from the standard Touch event, and go to a gesture detector
 * whose double-tap callback runs the most recently bound command. Binding a value only replaces
 * the stored command, so no resubscription happens. Disposal detaches the touch handler from the
 * same event and disposes the detector.
 */
using System.Diagnostics.CodeAnalysis;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Core.Binding.Core;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Views.Chart.AutoScale;
using Mobile.Droid.miriNex.Views.Controls;

namespace Mobile.Droid.miriNex.Bindings
{
    [Preserve(AllMembers = true)]
    [SuppressMessage("ReSharper", "RedundantAssignment", Justification = "To be sure.")]
    public class DoubleClickBinding : MvxAndroidTargetBinding<View, IMobileCommand>
    {
        private readonly GestureDetectorForDoubleClickBindingWithLogs _gestureDetector;
        private readonly View _view;
        private IMobileCommand _command;

        public DoubleClickBinding(View view) : base(view)
        {
            _view = view;

            // Dispose repeats this branch so that the handler is removed from the same event it
            // was attached to.
            if (_view is ICustomTouchEvent customTouchEvent)
            {
                customTouchEvent.CustomTouch += OnTouch;
            }
            else
            {
                _view.Touch += OnTouch;
            }

            var listener = new DoubleTapRelayListener(OnDoubleTap);
            _gestureDetector = new GestureDetectorForDoubleClickBindingWithLogs(_view.Context.NotNull(), listener);
        }

        private void OnTouch(object sender, View.TouchEventArgs e)
        {
            // Touches that arrive after the detector has been disposed are dropped before they
            // reach it.
            if (_gestureDetector.IsDisposed)
            {
                return;
            }

            _gestureDetector.OnTouchEvent(e.Event);
        }

        protected override void SetValueImpl(View target, IMobileCommand value)
        {
            _command = value;
        }

        private void OnDoubleTap()
        {
            _command?.Execute();
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                if (_view is ICustomTouchEvent customTouchEvent)
                {
                    customTouchEvent.CustomTouch -= OnTouch;
                }
                else
                {
                    _view.Touch -= OnTouch;
                }

                _gestureDetector.DisposeFromOurCode();
            }

            base.Dispose(isDisposing);
        }
    }
}
