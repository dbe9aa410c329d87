/*
 * Two-way binding of a SeekBar's Progress. SetValueImpl writes the value, and SubscribeToEvents
 * weakly subscribes to ProgressChanged so that user drags are reported back through
 * FireValueChanged. Dispose releases that subscription.
 */
using System;
using Android.Widget;
using Core.Binding.Bindings;
using Core.Binding.Core;
using SeekBar = Android.Widget.SeekBar;
using Core.Binding.WeakSubscription;

namespace Mobile.Droid.miriNex.Bindings
{
    public sealed class SeekBarProgressTargetBinding : MvxAndroidTargetBinding<SeekBar, int>
    {
        private IDisposable _subscription;

        public SeekBarProgressTargetBinding(SeekBar seekBar)
            : base(seekBar)
        {
        }

        protected override void SetValueImpl(SeekBar target, int value)
        {
            target.Progress = value;
        }

        public override void SubscribeToEvents()
        {
            base.SubscribeToEvents();
            var target = Target;
            // With no target there is nothing to subscribe to, so _subscription stays null.
            if (target == null)
            {
                return;
            }
            _subscription = target.WeakSubscribe<SeekBar, SeekBar.ProgressChangedEventArgs>("ProgressChanged", OnProgressChanged);
        }

        private void OnProgressChanged(
            object sender,
            SeekBar.ProgressChangedEventArgs e)
        {
            // Only user changes are reported; progress set from code, including by SetValueImpl,
            // raises the event with FromUser false and is not echoed back.
            if (Target != null && e.FromUser)
                FireValueChanged(Target.Progress);
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                _subscription?.Dispose();
                _subscription = null;
            }

            base.Dispose(isDisposing);
        }
    }
}
