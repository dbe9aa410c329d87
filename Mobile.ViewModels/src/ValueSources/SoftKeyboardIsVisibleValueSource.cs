using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Mobile.Infrastructure.Services;

namespace Mobile.ViewModels.ValueSources
{
    /// <summary>
    /// Whether the soft keyboard is shown, as the platform's keyboard events tell it (hidden until the first event).
    /// </summary>
    [Export(typeof(ISoftKeyboardIsVisibleValueSource))]
    public class SoftKeyboardIsVisibleValueSource : ValueSource<bool>, ISoftKeyboardIsVisibleValueSource
    {
        private bool _isVisible;

        public SoftKeyboardIsVisibleValueSource(IKeyboardUIThreadEventsSource keyboardEvents)
        {
            keyboardEvents.KeyboardWillShowWithHeight += _ => SetVisible(true);
            keyboardEvents.KeyboardWillHide += () => SetVisible(false);
        }

        private void SetVisible(bool isVisible)
        {
            if (_isVisible == isVisible)
                return;
            _isVisible = isVisible;
            Invalidate();
        }

        protected override bool CalculateValue() => _isVisible;
    }
}
