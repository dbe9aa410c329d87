/*
 * Labels subscription generations: GetContextId returns the current number, Increase advances it,
 * and GetInvalidContextId returns -1.
 */
using Core.Container.Attributes;

namespace Common.Domain.Symbols.Quotes
{
    [Export(InstanceKind.InstancePerDependency, typeof (ISubscriptionContextIdProvider))]
    public class SubscriptionContextIdProvider : ISubscriptionContextIdProvider
    {
        private int _currentContextId;

        public int GetContextId() => _currentContextId;

        public int GetInvalidContextId() => -1;

        public void Increase()
        {
            // Wrapping from int.MaxValue to 0 keeps the counter within 0..int.MaxValue, so it
            // never equals the invalid id -1.
            if (_currentContextId == int.MaxValue)
            {
                _currentContextId = 0;
            }
            else
            {
                _currentContextId++;
            }
        }
    }
}
