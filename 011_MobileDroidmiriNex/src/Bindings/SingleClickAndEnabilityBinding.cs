/*
 * Binds an IMobileCommand to a view so that a single tap, recognised by a gesture detector, runs
 * the command, while the view's Enabled flag follows CanExecute. Touch events come from
 * CustomTouch when the view implements ICustomTouchEvent and from the standard Touch event
 * otherwise. OnTouch forwards them to the detector, whose SingleTapRelayListener calls
 * OnSingleTap. SetValueImpl swaps the command and its CanExecuteChanged subscription, and Dispose
 * detaches the same touch event chosen in the constructor before disposing the detector.
 */
using Android.Views;
using Core.Binding.Core;
using Core.Framework.Extension.Extensions;
using System;
using Core.Binding.WeakSubscription;
using Mobile.Droid.miriNex.Views.Chart.AutoScale;
using Mobile.Droid.miriNex.Views.Controls;

namespace Mobile.Droid.miriNex.Bindings
{
    public class SingleClickAndEnabilityBinding : MvxAndroidTargetBinding<View, IMobileCommand>
    {
        private readonly GestureDetectorForDoubleClickBindingWithLogs _gestureDetector;
        private readonly View _view;
        private IDisposable _canExecuteSubscription;
        private IMobileCommand _command;

        public SingleClickAndEnabilityBinding(View view)
            : base(view)
        {
            _view = view;
            // Dispose repeats this type check so the handler is removed from the same event it was
            // added to.
            if (_view is ICustomTouchEvent touchEventView)
            {
                touchEventView.CustomTouch += OnTouch;
            }
            else
            {
                _view.Touch += OnTouch;
            }

            var singleTapListener = new SingleTapRelayListener(OnSingleTap);
            _gestureDetector = new GestureDetectorForDoubleClickBindingWithLogs(_view.Context.NotNull(), singleTapListener);
        }
        

        private void OnTouch(object sender, View.TouchEventArgs e)
        {
            // Touches that arrive after the detector was disposed are ignored instead of being
            // passed on to it.
            if (!_gestureDetector.IsDisposed)
            {
                _gestureDetector.OnTouchEvent(e.Event);
            }
        }

        protected override void SetValueImpl(View target, IMobileCommand value)
        {
            // The previous command's subscription is released before the new command is stored.
            _canExecuteSubscription?.Dispose();
            _canExecuteSubscription = null;

            _command = value;
            if (_command != null)
            {
                _canExecuteSubscription = _command.WeakSubscribe(OnCanExecuteChanged);
            }

            RefreshEnabledState();
        }

        private void RefreshEnabledState()
        {
            var view = Target;
            if (view == null)
            {
                return;
            }

            var value = false;
            if (_command != null)
            {
                value = _command.CanExecute();
            }

            view.Enabled = value;
        }

        private void OnCanExecuteChanged(object sender, EventArgs e)
        {
            RefreshEnabledState();
        }

        private void OnSingleTap() 
        {
            // Runs on each detected single tap; a null command makes the tap do nothing.
            _command?.Execute();
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                if (_view is ICustomTouchEvent touchEventView)
                {
                    touchEventView.CustomTouch -= OnTouch;
                }
                else
                {
                    _view.Touch -= OnTouch;
                }

                _gestureDetector.DisposeFromOurCode();
                _canExecuteSubscription?.Dispose();
                _canExecuteSubscription = null;
            }

            base.Dispose(isDisposing);
        }
    }
}
