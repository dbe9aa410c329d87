/*
 * Boolean value source that mirrors the soft keyboard visibility source, so its value is true
 * exactly when that source reports the keyboard visible. It invalidates itself whenever the
 * keyboard source invalidates, and each recalculation just reads the keyboard source's current
 * Value.
 */
using Common.Domain.ValueSources;
using Mobile.ViewModels.Controls.BalanceLine;
using Mobile.ViewModels.ValueSources;

namespace Mobile.Droid.miriNex.ValueSources
{
    public class KeyboardBasedHideBalanceLineValueSource : ValueSource<bool>,
                                                           IKeyboardBasedHideBalanceLineValueSource
    {
        private readonly ISoftKeyboardIsVisibleValueSource _softKeyboardIsVisibleValueSource;

        public KeyboardBasedHideBalanceLineValueSource(ISoftKeyboardIsVisibleValueSource softKeyboardIsVisibleValueSource)
        {
            _softKeyboardIsVisibleValueSource = softKeyboardIsVisibleValueSource;
            // The handler is attached in the constructor and must be removed with Dispose.
            _softKeyboardIsVisibleValueSource.Invalidated += SoftKeyboardIsVisibleValueSourceOnInvalidated;
        }

        private void SoftKeyboardIsVisibleValueSourceOnInvalidated()
        {
            Invalidate();
        }

        protected override bool CalculateValue()
        {
            return _softKeyboardIsVisibleValueSource.Value;
        }

        public void Dispose()
        {
            // Detaches from the keyboard source; after this, keyboard changes no longer invalidate
            // this value.
            _softKeyboardIsVisibleValueSource.Invalidated -= SoftKeyboardIsVisibleValueSourceOnInvalidated;
        }
    }
}
