using Common.Domain.ValueSources;

namespace Mobile.Infrastructure.Tutorial
{
    /// <summary>
    /// Whether the tutorial can run now. The tutorial runs through its state machine's steps, which the build does
    /// not hold yet: until it does, the tutorial is never available.
    /// </summary>
    public class UIThreadTutorialAvailabilityValueSource : ValueSource<bool>, IUIThreadTutorialAvailabilityValueSource
    {
        protected override bool CalculateValue() => false;
    }
}
