/*
 * Two-way binding of a compound button's Checked state. Source values are written to the button,
 * and its CheckedChange events are reported to the source through FireValueChanged. The
 * subscription is weak, is created only when events are subscribed, and is removed when the
 * binding is disposed.
 */
using System;
using Android.Widget;
using Core.Binding.WeakSubscription;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// Binds the checked state of a check box, switch or radio button both ways: the user's
    /// toggles are reported back to the source.
    /// </summary>
    public sealed class MvxCompoundButtonCheckedTargetBinding2<TCompoundButton> : MvxAndroidTargetBinding<TCompoundButton, bool>
        where TCompoundButton : CompoundButton
    {
        private IDisposable _subscription;

        public MvxCompoundButtonCheckedTargetBinding2(TCompoundButton target)
            : base(target)
        {
        }

        public override void SubscribeToEvents()
        {
            base.SubscribeToEvents();
            var target = Target;
            // When Target is null, nothing is subscribed and Dispose has nothing to release.
            if (target == null)
            {
                return;
            }

            _subscription = target.WeakSubscribe<CompoundButton, CompoundButton.CheckedChangeEventArgs>(nameof(CompoundButton.CheckedChange), OnCheckedChange);
        }

        protected override void SetValueImpl(TCompoundButton target, bool value)
        {
            // Skips writing a value the button already shows, so no change event is raised for it.
            if (target.Checked != value)
            {
                target.Checked = value;
            }
        }

        private void OnCheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            FireValueChanged(e.IsChecked);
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
